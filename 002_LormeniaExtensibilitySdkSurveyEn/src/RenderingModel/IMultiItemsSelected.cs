namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    /// <summary>
    /// Three nullable selection counts, matching ValidationRule's MultiItemsSelectedEqual, Min and
    /// Max members; null leaves one unset.
    /// </summary>
    public interface IMultiItemsSelected
    {
        int? MultiItemsSelectedEqual { get; set; }

        int? MultiItemsSelectedMin { get; set; }

        int? MultiItemsSelectedMax { get; set; }
    }
}
