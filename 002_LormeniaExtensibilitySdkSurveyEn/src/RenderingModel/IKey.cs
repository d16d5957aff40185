/*
 * SingleQuestion's one Key property satisfies both IKey and IKeyValue.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface IKey
    {
        string Key { get; set; }
    }
}
