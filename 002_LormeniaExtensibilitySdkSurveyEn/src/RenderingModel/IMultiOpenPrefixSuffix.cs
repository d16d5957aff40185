/*
 * Prefix and suffix text; OpenTextListQuestion implements it, omitting null values.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface IMultiOpenPrefixSuffix
    {
        string InputPrefix { get; set; }

        string InputSuffix { get; set; }
    }
}
