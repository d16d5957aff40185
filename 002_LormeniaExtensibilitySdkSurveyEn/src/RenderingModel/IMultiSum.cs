/*
 * Nullable equal, minimum and maximum sum bounds, plus an AutoSum flag and an EqualsRepresentation
 * string.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface IMultiSum
    {
        double? MultiSumEqual { get; set; }

        double? MultiSumMin { get; set; }

        double? MultiSumMax { get; set; }

        bool AutoSum { get; set; }

        string EqualsRepresentation { get; set; }
    }
}
