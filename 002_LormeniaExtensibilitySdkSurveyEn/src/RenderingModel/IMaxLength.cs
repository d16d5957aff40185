/*
 * Nullable maximum length; null means no MaxLength value is set.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface IMaxLength
    {
        int? MaxLength { get; set; }
    }
}
