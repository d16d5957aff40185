/*
 * Renders a date question as a single native HTML date input inside a wrapper. The input carries
 * the question's input id, the encoded stored value, the read-only flag, and aria attributes for
 * the label, required state, invalid state and error message. The constructor adds a no-padding
 * class to the content container.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\DateQuestionContentTemplate.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class DateQuestionContentTemplate : QuestionContentTemplate<DateViewModel>
    {
#line hidden
        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            // The wrapper's class list is completed by the RTL modifier built from cf-date-answer.
            this.Write("\r\n<div class=\"cf-date-answer ");
            
            #line 4 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\DateQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(this.Question, "cf-date-answer")));
            
            #line default
            #line hidden
            this.Write("\">\r\n    <input type=\"date\" class=\"cf-date-answer__input cf-text-box cf-text-box-" +
                    "-date  ");
            
            #line 5 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\DateQuestionContentTemplate.tt"
// The input gets its own RTL modifier, built from cf-text-box, in addition to its fixed date
// classes.
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(this.Question, "cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 5 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\DateQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.QuestionInputId()));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 5 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\DateQuestionContentTemplate.tt"
// Question.Value is encoded because it is written inside a quoted attribute. A browser date input
// shows only values in the yyyy-mm-dd form and treats any other text as empty.
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(this.Question.Value)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 5 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\DateQuestionContentTemplate.tt"
// ReadOnly and each aria helper are written bare with a space between them, so each must return
// whole attribute text or nothing.
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(this.Question)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 5 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\DateQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.AriaLabelledByQuestionAttr()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 5 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\DateQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.AriaRequiredAttr()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 5 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\DateQuestionContentTemplate.tt"
// AriaInvalidAttr is called with false, the same argument the code-capture template passes.
this.Write(this.ToStringHelper.ToStringWithCulture(this.AriaInvalidAttr(false)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 5 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\DateQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.AriaErrorMessageAttr()));
            
            #line default
            #line hidden
            // Self-closes the input and closes the wrapper; nothing else is emitted after this.
            this.Write("/>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
        
        #line 8 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\DateQuestionContentTemplate.tt"
 
        /// <summary>
        /// Adds the no-padding modifier to the container class list once for each instance, as the
        /// code-capture template does.
        /// </summary>
        public DateQuestionContentTemplate (DateViewModel question) : base(question) {
            this.QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }
        
        #line default
        #line hidden
    }
}
