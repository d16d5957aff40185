/*
 * Key and Value strings; SingleQuestion implements it, sharing Key with IKey.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface IKeyValue
    {
        string Key { get; set; }

        string Value { get; set; }
    }
}
