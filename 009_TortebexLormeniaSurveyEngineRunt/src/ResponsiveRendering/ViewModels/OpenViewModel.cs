/*
 * Holds the state of one open-text question: a single current Value, box size, a Password flag and
 * an optional MaxLength.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class OpenViewModel : QuestionViewModel, IMaxLengthViewModel
    {
        public string Value { get; set; }
        public int Rows { get; set; }
        public int Columns { get; set; }
        public bool Password { get; set; }
        public int? MaxLength { get; set; }
    }
}
