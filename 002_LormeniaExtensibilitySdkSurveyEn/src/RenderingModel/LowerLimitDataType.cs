/*
 * Two values; ItemInclusive is 0, so it is the default.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public enum LowerLimitDataType
    {
        ItemInclusive,
        ItemExclusive
    }
}
