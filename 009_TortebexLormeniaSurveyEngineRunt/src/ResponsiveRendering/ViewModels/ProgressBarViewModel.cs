/*
 * Carries an integer Value, its display Text and an IsRtl flag for a progress bar.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class ProgressBarViewModel
    {
        public int Value { get; set; }
        public string Text { get; set; }
        public bool IsRtl { get; set; }
    }
}
