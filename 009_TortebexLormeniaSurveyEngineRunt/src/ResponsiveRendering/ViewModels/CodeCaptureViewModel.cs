/*
 * Code capture question: the current value, a camera-only flag, and row and column counts.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class CodeCaptureViewModel : QuestionViewModel
    {
        public string Value { get; set; }
        public bool CameraOnly { get; set; }
        public int Rows { get; set; }
        public int Columns { get; set; }
    }
}
