using System;
using System.CodeDom.Compiler;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates {
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "GridBarsGridQuestionTemplate.cs"
[GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class GridBarsGridQuestionContentTemplate : QuestionContentTemplate<GridRatingViewModel> {

        private bool ExcludeNonScored {
            get { return Question.NonScaleItems.Any(); }
        }        
		
		private bool IsFirst(AnswerViewModel answer) {
			return answer.Code == Question.Answers.First().Code;
		}

        private AnswerViewModel Scale(string scaleCode) {
            return Question.Scales.Single(x => x.Code == scaleCode);
        }
        
        private string ScaleText(string scaleCode) {
            return Scale(scaleCode).Text;
        }

        private bool IsSelected(AnswerViewModel answer, string scaleCode) {                        
            if (!Question.Values.ContainsKey(answer.Code))
                return false;
            
            var value = Question.Values[answer.Code];
            if (Question.ScaleItems.Contains(scaleCode) && Question.ScaleItems.Contains(value))
                return Question.ScaleItems.IndexOf(scaleCode) <= Question.ScaleItems.IndexOf(value);        
            
            return value == scaleCode;
        }
        
        private bool IsChecked(AnswerViewModel answer, string scaleCode) {                        
            return Question.Values.ContainsKey(answer.Code)
    		    ? Question.Values[answer.Code] == scaleCode
    		    : false;
        }
        
        private string Opacity(AnswerViewModel answer, string scaleCode) {
            if (!IsSelected(answer, scaleCode))
                return "";
            
            double opacity = (Question.ScaleItems.IndexOf(scaleCode) + 2) / ((double)Question.ScaleItems.Count + 1);        
            return $"style=\"opacity:{opacity.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)};\"";
        }

        private string TabIndex(AnswerViewModel answer, string scaleCode) {
            bool isFocusableScale;
            if (!Question.Values.ContainsKey(answer.Code))
                isFocusableScale = Question.ScaleItems.First() == scaleCode;
            else
                isFocusableScale = IsChecked(answer, scaleCode);

            return isFocusableScale ? "0" : "-1";
        }                        

        private string GetStyleName(string scaleCode) {
            return Question.Scales.FirstOrDefault(scale => scale.Code == scaleCode)?.StyleName;
        }        

        public GridBarsGridQuestionContentTemplate(GridRatingViewModel question) : base(question)
        {
        }

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write(@"
<div class=""cf-gb-grid cf-grid-layout ");
this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-grid-layout")));
this.Write(@" cf-grid-layout--stretched"" ");
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
this.Write(@">
    
    <div class=""cf-gb-grid-answer cf-gb-grid-answer--fake-for-panel cf-grid-layout__row ");
this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-gb-grid-answer")));
this.Write(@""" aria-hidden=""true"">
        <div class=""cf-gb-grid-answer__text cf-grid-layout__row-text""></div>
        <div class=""cf-gb-grid-answer__control cf-grid-layout__row-control"">
            <div class=""cf-gb-grid-answer__scale-container"">
                <div class=""cf-gb-grid-answer__scale-texts"">
                    ");
foreach (var scaleCode in Question.ScaleItems) {
            this.Write("                    <div class=\"cf-gb-grid-answer__scale-text\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleText(scaleCode)));
            this.Write("</div>\r\n                    ");
} 
            this.Write("                </div>\r\n                ");
if (Question.HasLabelPanel) { 
            this.Write("                <div class=\"cf-gb-grid-answer__scale-label-panel cf-label-panel ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-label-panel")));
            this.Write("\">\r\n                    <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.MinLabel));
            this.Write("</span>\r\n                    <span class=\"cf-label-panel__label cf-label-panel__label--max" +
                    "\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.MaxLabel));
            this.Write("</span>\r\n                </div>\r\n                ");
 } 
            this.Write("            </div>\r\n            ");
if (ExcludeNonScored) { 
            this.Write("            <div class=\"cf-gb-grid-answer__na\">\r\n                ");
foreach (var scaleCode in Question.NonScaleItems) { 
            this.Write("                <div class=\"cf-gb-grid-answer__na-item\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleText(scaleCode)));
            this.Write("</div>\r\n                ");
} 
            this.Write("            </div>\r\n            ");
 } 
            this.Write("        </div>\r\n    </div>\r\n\r\n    ");
 foreach (var answer in Question.Answers) { 
            this.Write(" \r\n    ");
var firstAnswer = IsFirst(answer) ? "cf-gb-grid-answer--first" : ""; 
            this.Write("   ");
var answerGroup = answer.GetGroup(Question.AnswerGroups); 
            this.Write("\r\n    ");
if (answer.IsFirstInGroup(Question.AnswerGroups)) { 
            this.Write("         ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, answerGroup)));
            this.Write("\r\n    ");
} 
            this.Write("\r\n    <div class=\"cf-gb-grid-answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(firstAnswer));
            this.Write(" cf-grid-layout__row ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-gb-grid-answer")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");
if (answer.Other != null) { 
            this.Write("            <input class=\"cf-gb-grid-answer__other cf-text-box  ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-text-box")));
            this.Write(" cf-grid-layout__row-text-other\" type=\"text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            this.Write("\" value=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.Encode(answer.Other.Value)));
            this.Write("\" placeholder=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.ReadOnly(Question)));
            this.Write(" />\r\n            ");
 } else { 
            this.Write("            <div class=\"cf-gb-grid-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</div>\r\n            ");
 } 
            this.Write("        </div>\r\n        <div class=\"cf-grid-layout__row-control cf-gb-grid-answer__control\" role=\"r" +
                    "adiogroup\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.AriaReadOnly(Question)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            this.Write(">\r\n            <div class=\"cf-gb-grid-answer__scale-container\">\r\n                ");
if (Question.HasLabelPanel) { 
            this.Write("                <div class=\"cf-gb-grid-answer__scale-label-panel cf-label-panel  ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-label-panel")));
            this.Write("\" aria-hidden=\"true\">\r\n                    <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.MinLabel));
            this.Write("</span>\r\n                    <span class=\"cf-label-panel__label cf-label-panel__label--max" +
                    "\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.MaxLabel));
            this.Write("</span>\r\n                </div>\r\n                ");
 } 
            this.Write(@"                <div class=""cf-gb-grid-answer__scale-texts"" aria-hidden=""true"">
                    ");
foreach (var scaleCode in Question.ScaleItems) { 
            this.Write("                    ");
var selected = IsSelected(answer, scaleCode) ? "cf-gb-grid-answer__scale-text--selected" : ""; 
            this.Write("                    <div class=\"cf-gb-grid-answer__scale-text ");
            this.Write(this.ToStringHelper.ToStringWithCulture(selected));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleTextId(answer, scaleCode)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleText(scaleCode)));
            this.Write("</div>\r\n                    ");
} 
            this.Write("                </div>\r\n                <div class=\"cf-gb-grid-answer__scale\">\r\n         " +
                    "           ");
foreach (var scaleCode in Question.ScaleItems) { 
            this.Write("                    ");
var selected = IsSelected(answer, scaleCode) ? "cf-gb-grid-answer__scale-item--selected" : ""; 
            this.Write("                    ");
var isChecked = IsChecked(answer, scaleCode)?"true":"false"; 
            this.Write("                    <div class=\"cf-gb-grid-answer__scale-item ");
            this.Write(this.ToStringHelper.ToStringWithCulture(selected));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleName(scaleCode)));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleId(answer, scaleCode)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Opacity(answer, scaleCode)));
            this.Write(" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer, scaleCode)));
            this.Write("\" role=\"radio\" aria-checked=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(isChecked));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, Scale(scaleCode))));
            this.Write("></div>\r\n                    ");
} 
            this.Write("                </div>\r\n            </div>\r\n            ");
if (ExcludeNonScored) { 
            this.Write("            <div class=\"cf-gb-grid-answer__na\">\r\n                ");
foreach (var scaleCode in Question.NonScaleItems) { 
            this.Write("                ");
var selected = IsSelected(answer, scaleCode) ? "cf-gb-grid-answer__na-item--selected" : ""; 
            this.Write("                ");
var isChecked = IsChecked(answer, scaleCode)?"true":"false"; 
            this.Write("                <div class=\"cf-gb-grid-answer__na-item ");
            this.Write(this.ToStringHelper.ToStringWithCulture(selected));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleName(scaleCode)));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleId(answer, scaleCode)));
            this.Write("\" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer, scaleCode)));
            this.Write("\" role=\"radio\" aria-checked=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(isChecked));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, Scale(scaleCode))));
            this.Write(">");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleText(scaleCode)));
            this.Write("</div>\r\n                ");
} 
            this.Write("            </div>\r\n            ");
 } 
            this.Write("        </div>\r\n    </div>\r\n\r\n    ");
if (answer.IsLastInGroup(Question.AnswerGroups)) { 
            this.Write("        ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(answerGroup)));
            this.Write("\r\n    ");
} 
            this.Write("\r\n    ");
} 
            this.Write("    \r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
