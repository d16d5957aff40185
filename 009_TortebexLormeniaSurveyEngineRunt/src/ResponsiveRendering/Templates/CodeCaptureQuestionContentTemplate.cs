/*
 * Renders the answer box of a code-capture question. It writes a single-line text input when
 * Question.Rows is exactly 1, and a textarea otherwise, followed in both cases by an empty
 * capture-button element. Both branches share the modifier classes, input id, read-only flag, aria
 * attributes and encoded Question.Value, and they differ only in sizing: the input takes a size
 * attribute, while the textarea takes rows and cols. Sizing attributes are emitted only for
 * positive values, so zero leaves them out.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class CodeCaptureQuestionContentTemplate : QuestionContentTemplate<CodeCaptureViewModel>
    {
#line hidden
        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-code-capture ");
            
            #line 4 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(this.Question, "cf-code-capture")));
            
            #line default
            #line hidden
            this.Write("\">\r\n    ");
            
            #line 5 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
 // Only a Rows value of exactly 1 selects the input. Values of 0, negative numbers and anything
 // larger all fall through to the textarea.
 if (this.IsSingleRow()) { 
            
            #line default
            #line hidden
            this.Write("\t<input type=\"text\" class=\"cf-code-capture__input cf-text-box ");
            
            #line 6 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
// NoLimit and CameraOnly each return either a modifier class or an empty string, so the class list
// may contain extra spaces.
this.Write(this.ToStringHelper.ToStringWithCulture(this.NoLimit()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 6 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.CameraOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 6 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(this.Question, "cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 6 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.QuestionInputId()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 6 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
// Size is written bare and yields either size="N" or nothing; for example, Columns 20 gives
// size="20".
this.Write(this.ToStringHelper.ToStringWithCulture(this.Size()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 6 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(this.Question)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 6 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.AriaAttributes()));
            
            #line default
            #line hidden
            this.Write(" value=\"");
            
            #line 6 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
// The stored value is encoded here because it sits inside a quoted attribute. The textarea branch
// encodes it as element content.
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(this.Question.Value)));
            
            #line default
            #line hidden
            this.Write("\" />\r\n    ");
            
            #line 7 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("    \r\n    <textarea class=\"cf-code-capture__input cf-text-area ");
            
            #line 8 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.NoLimit()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 8 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.CameraOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 8 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(this.Question, "cf-text-area")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 8 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.QuestionInputId()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 8 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
// With Rows 0 the textarea gets no rows attribute. With Rows 4 and Columns 0 it gets rows="4", no
// cols attribute and no --no-limit class.
this.Write(this.ToStringHelper.ToStringWithCulture(this.Rows()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 8 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.Cols()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 8 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(this.Question)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 8 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.AriaAttributes()));
            
            #line default
            #line hidden
            this.Write(">");
            
            #line 8 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(this.Question.Value)));
            
            #line default
            #line hidden
            this.Write("</textarea>\r\n\t");
            
            #line 9 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            // The capture-button element is written after either branch, so it is present in both
            // the single-row and multi-row layouts.
            this.Write("    <div class=\"cf-code-capture__capture-button\"></div>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
        
        #line 12 "d:\AS-Survey-Engine\root\LormeniaRuntime\ResponsiveRendering\Templates\CodeCaptureQuestionContentTemplate.tt"

        public CodeCaptureQuestionContentTemplate (CodeCaptureViewModel question) 
            : base(question) {
            // Adds the no-padding modifier to QuestionContentContainerCSSClasses once for each
            // template instance.
            this.QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        /// <summary>
        /// Returns true only when Rows equals 1.
        /// </summary>
        private bool IsSingleRow() {
            return Question.Rows == 1;
        }

        /// <summary>
        /// The --no-limit class is added when Columns is positive, which is the same condition that
        /// produces the size and cols attributes. With Columns 0, all three are left out.
        /// </summary>
        private string NoLimit() {
            return this.Question.Columns > 0
                ? "cf-code-capture__input--no-limit"
                : "";
        }

        /// <summary>
        /// Returns the camera-only modifier when the view model's CameraOnly flag is set, and an
        /// empty string otherwise.
        /// </summary>
        private string CameraOnly() {
            return this.Question.CameraOnly
                ? "cf-code-capture__input--camera-only"
                : "";
        }

        /// <summary>
        /// Returns rows="N" for a positive Rows and an empty string otherwise. It is called only in
        /// the textarea branch, where Rows is never 1.
        /// </summary>
        private string Rows() {
            return Question.Rows > 0
                ? $"rows=\"{Question.Rows}\""
                : string.Empty;
        }

        /// <summary>
        /// Returns cols="N" for a positive Columns; it is used only in the textarea branch.
        /// </summary>
        private string Cols() {
            return Question.Columns > 0
                ? $"cols=\"{Question.Columns}\""
                : string.Empty;
        }

        /// <summary>
        /// Returns size="N" for a positive Columns; it is used only in the single-row input branch.
        /// </summary>
        private string Size() {
            return Question.Columns > 0
                ? $"size=\"{Question.Columns}\""
                : string.Empty;
        }

        /// <summary>
        /// Joins four aria attribute strings with single spaces. A helper that returns an empty
        /// string just leaves an extra space, which HTML ignores between attributes. Both branches
        /// write this same set.
        /// </summary>
        private string AriaAttributes() {
            return $"{this.AriaLabelledByQuestionAttr()} {this.AriaRequiredAttr()} {this.AriaInvalidAttr(false)} {this.AriaErrorMessageAttr()}";
        }
        
        #line default
        #line hidden
    }
}
