/*
 * Renders one desktop 3D grid table cell for a single-choice answer in one of three forms. Answer
 * buttons are used when Question.AnswerButtons is set; otherwise an image control is used when the
 * answer has ImagesSettings; otherwise a plain radio control is rendered. Each form calls
 * Question.IsAnswerSelected to choose its selected CSS classes and, for the button and radio
 * forms, aria-checked. The button and radio forms share GetAnswerColorStyle and the ids from
 * ID.AnswerId and ID.AnswerControlId. The image form hands its inner control to
 * ImageControlTemplate through RenderImageControl.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Desktop {
    using System;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;
    using Bundles.v2.Templates.Common.Controls;
    
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class InnerSingleAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.SingleViewModel>, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate {
        public InnerSingleAnswerTemplate(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.SingleViewModel question, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.AnswerViewModel answer)
                : base(question, answer) {
        }
        
        /// <summary>
        /// Colors the control only when this answer is selected and has a background color, setting
        /// both background and border. For example, a selected answer with "#0a0" gives
        /// style="background-color:#0a0; border-color:#0a0". Unselected answers get an empty string
        /// even when a color is set, and no trailing space is added.
        /// </summary>
        private string GetAnswerColorStyle() {
            if(!Question.IsAnswerSelected(Answer) || string.IsNullOrEmpty(Answer.BackgroundColor))
                return "";

            return "style=\"background-color:" + Answer.BackgroundColor + "; border-color:" + Answer.BackgroundColor + "\"";
        }
        
        /// <summary>
        /// Chooses the button label. A non-empty entry in Question.OtherValues for this answer's
        /// code wins and is passed through Encode. A missing key becomes null, and null or empty
        /// falls back to answer.Text, returned as is.
        /// </summary>
        private string GetAnswerButtonText(AnswerViewModel answer) {
            var customOtherButtonText = Question.OtherValues.ContainsKey(answer.Code) ? Question.OtherValues[answer.Code] : null;
            if (!string.IsNullOrEmpty(customOtherButtonText))
                return customOtherButtonText.Encode();
            return answer.Text;
        }

        /// <summary>
        /// Delegates the image form's inner control to ImageControlTemplate. It passes the control
        /// id, the image settings, the answer text twice, the selected and exclusive flags, the
        /// literal "radio" and "0", and the read-only aria output, then returns its rendered HTML.
        /// </summary>
        private String RenderImageControl(AnswerViewModel answer)
        {
            return new ImageControlTemplate(ID.AnswerControlId(answer), answer.ImagesSettings, answer.Text, Question.IsAnswerSelected(answer), answer.IsExclusive, "radio", "0", Question.AriaReadOnly(), answer.Text).Render();
        }
        
        public override string TransformText()
        {
            this.Write("\r\n");
            
            #line 62 ""
// Only the button form stretches the table cell. The image and radio forms leave an empty extra
// class.
var tableCellClass = Question.AnswerButtons ? "cf-table-layout-cell--stretch" : "";
            
            #line default
            #line hidden
            this.Write("<td class=\"cf-table-layout__cell\">\r\n    <div class=\"cf-table-layout-cell " +
                    "");
            
            #line 63 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(tableCellClass));
            
            #line default
            #line hidden
            this.Write("\">\r\n        <div class=\"cf-table-layout-cell__content\">\r\n            ");
            
            #line 65 ""
 // AnswerButtons is tested before ImagesSettings, so in button mode an answer that has images
 // still renders as a text button.
 if (Question.AnswerButtons) {
            
            #line default
            #line hidden
            this.Write("\r\n            ");
            
            #line 66 ""
// Three selection-dependent values are computed, each calling IsAnswerSelected again. They give
// the answer wrapper class, the inner button class and the aria-checked text.
var checkedClass = Question.IsAnswerSelected(Answer) ? "cf-button-answer--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 67 ""
var selectedClass = Question.IsAnswerSelected(Answer) ? "cf-button--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 68 ""
// aria-checked is the literal text "true" or "false" to match the role="radio" written on the
// button div.
var isAriaChecked = Question.IsAnswerSelected(Answer) ? "true" : "false"; 
            
            #line default
            #line hidden
            this.Write("            <div class=\"cf-button-answer cf-button-answer--in-table ");
            
            #line 69 ""
this.Write(this.ToStringHelper.ToStringWithCulture(checkedClass));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 69 ""
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-button-answer")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 69 ""
this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 69 ""
// The outer wrapper takes ID.AnswerId, while the clickable inner div takes ID.AnswerControlId, so
// the two elements carry different ids.
this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerId(Answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                <div id=\"");
            
            #line 70 ""
this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerControlId(Answer)));
            
            #line default
            #line hidden
            this.Write("\" class=\"cf-button ");
            
            #line 70 ""
this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
            
            #line default
            #line hidden
            this.Write(" cf-button-answer__button\" ");
            
            #line 70 ""
// The color style is written between the class attribute and role, so an unselected answer only
// leaves extra spacing.
this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerColorStyle()));
            
            #line default
            #line hidden
            this.Write(" role=\"radio\" aria-checked=\"");
            
            #line 70 ""
this.Write(this.ToStringHelper.ToStringWithCulture(isAriaChecked));
            
            #line default
            #line hidden
            this.Write("\" tabindex=\"0\" ");
            
            #line 70 ""
this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 70 ""
// The output of ACC.AriaLabelByAnswer is written directly into the tag after the read-only aria
// output.
this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(Answer)));
            
            #line default
            #line hidden
            this.Write(">\r\n                    <div class=\"cf-button-answer__text\" id=\"");
            
            #line 71 ""
// The label div gets ID.AnswerTextId, separate from both the wrapper and control ids.
this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerTextId(Answer)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 71 ""
// The label comes from GetAnswerButtonText, so a custom Other text replaces the answer's own text
// here.
this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerButtonText(Answer)));
            
            #line default
            #line hidden
            this.Write("</div>\r\n                </div>\r\n            </div>\r\n\r\n            ");
            
            #line 75 ""
} else if (Answer.ImagesSettings != null) { 
            
            #line default
            #line hidden
            this.Write(" \r\n\r\n            ");
            
            #line 77 ""
// The image form marks selection only on the outer wrapper class; the inner control gets the
// selected flag through RenderImageControl.
var checkedClass = Question.IsAnswerSelected(Answer) ? "cf-image-answer--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("            <div class=\"cf-image-answer ");
            
            #line 78 ""
this.Write(this.ToStringHelper.ToStringWithCulture(checkedClass));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 78 ""
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-image-answer")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 78 ""
this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 78 ""
this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerId(Answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                <div class=\"cf-image-answer__control\">");
            
            #line 79 ""
// The image control's HTML is inserted whole inside the control div.
this.Write(this.ToStringHelper.ToStringWithCulture(RenderImageControl(Answer)));
            
            #line default
            #line hidden
            this.Write("</div>\r\n            </div>\r\n\r\n            ");
            
            #line 82 ""
} else { 
            
            #line default
            #line hidden
            this.Write(" \r\n\r\n            ");
            
            #line 84 ""
// The radio form computes the same three selection values as the button form but uses the radio
// class names.
var checkedClass = Question.IsAnswerSelected(Answer) ? "cf-radio-answer--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 85 ""
var selectedClass = Question.IsAnswerSelected(Answer) ? "cf-radio--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 86 ""
var isAriaChecked = Question.IsAnswerSelected(Answer) ? "true" : "false"; 
            
            #line default
            #line hidden
            this.Write("            <div class=\"cf-radio-answer ");
            
            #line 87 ""
this.Write(this.ToStringHelper.ToStringWithCulture(checkedClass));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 87 ""
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-radio-answer")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 87 ""
this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 87 ""
this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerId(Answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                <div class=\"cf-radio-answer__control\">\r\n                    <di" +
                    "v id=\"");
            
            #line 89 ""
// The radio control div is empty and carries the control id, role, aria-checked and tabindex
// directly.
this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerControlId(Answer)));
            
            #line default
            #line hidden
            this.Write("\" class=\"cf-radio ");
            
            #line 89 ""
this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 89 ""
// Selected radios get the same background and border color style as selected buttons.
this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerColorStyle()));
            
            #line default
            #line hidden
            this.Write(" role=\"radio\" aria-checked=\"");
            
            #line 89 ""
this.Write(this.ToStringHelper.ToStringWithCulture(isAriaChecked));
            
            #line default
            #line hidden
            this.Write("\" tabindex=\"0\" ");
            
            #line 89 ""
this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 89 ""
this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(Answer)));
            
            #line default
            #line hidden
            this.Write("></div>\r\n                </div>\r\n            </div>\r\n\r\n            ");
            
            #line 93 ""
} 
            
            #line default
            #line hidden
            // Closes the content and cell divs and the td shared by all three forms.
            this.Write("        </div>\r\n    </div>\r\n</td>");
            
            #line 96 ""
// Returns the accumulated markup for the chosen form as one string.
return this.GenerationEnvironment.ToString();
        }
    }
}
