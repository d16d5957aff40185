/*
 * Two rating-scale flags; SingleQuestion omits each from output when false.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface IHorizontalRatingScale
    {
        bool HorizontalRatingScale { get; set; }

        bool HorizontalRatingScaleExcludeNonScored { get; set; }
    }
}
