/*
 * Unlike its abstract bases it is concrete and can be created directly. It holds the single chosen
 * Value plus other, default and refused values.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class SingleViewModelBase : QuestionWithAnswersViewModel
    {
        public string Value { get; set; }
        public Dictionary<string, string> OtherValues { get; set; }
        public string DefaultValue { get; set; }
        public string RefusedValue { get; set; }
    }
}
