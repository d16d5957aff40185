/*
 * Image strings for an answer's default, hover and selected states; Scale implements it.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface IAnswerImages
    {
        string DefaultImage { get; set; }

        string HoverImage { get; set; }

        string SelectedImage { get; set; }
    }
}
