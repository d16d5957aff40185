/*
 * Numeric settings: nullable Precision and Scale, and each limit paired with a LowerLimitDataType
 * or UpperLimitDataType value; null leaves a setting unset.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface INumericQuestion
    {
        int? Precision { get; set; }

        int? Scale { get; set; }

        double? LowerLimit { get; set; }

        LowerLimitDataType? LowerLimitType { get; set; }

        double? UpperLimit { get; set; }

        UpperLimitDataType? UpperLimitType { get; set; }
    }
}
