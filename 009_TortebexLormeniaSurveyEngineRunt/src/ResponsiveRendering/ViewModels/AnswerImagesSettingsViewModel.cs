/*
 * Image settings for one answer: URLs for the default, hover and selected states, height and width
 * stored as strings, and an appearance value.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class AnswerImagesSettingsViewModel
    {
        public string DefaultImageUrl { get; set; }
        public string HoverImageUrl { get; set; }
        public string SelectImageUrl { get; set; }
        public string Height { get; set; }
        public string Width { get; set; }

        public AnswerImageAppearance Appearance { get; set; }
    }
}
