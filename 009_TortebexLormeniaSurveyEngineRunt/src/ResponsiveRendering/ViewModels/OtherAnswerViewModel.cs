/*
 * Pairs a Value string with a FieldName string; both are settable.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class OtherAnswerViewModel
    {
        public string Value { get; set; }
        public string FieldName { get; set; }
    }
}
