/*
 * Rules a Validation can name, numbered by position from Required = 0; inserting a member shifts
 * every later number, such as Consecutive's 17.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public enum ValidationRule
    {
        Required,
        OtherRequired,
        Numeric,
        Precision,
        Scale,
        MinValue,
        MaxValue,
        MaxLength,
        Date,
        MultiItemsSelectedEqual,
        MultiItemsSelectedMin,
        MultiItemsSelectedMax,
        MultiItemsSelectedRange,
        MultiSumEqual,
        MultiSumMin,
        MultiSumMax,
        MultiSumRange,
        Consecutive
    }
}
