/*
 * Renders one desktop 3D grid table cell containing a free-text field for a single answer of an
 * open text list question. TransformText picks the control by Question.Rows: more than one row
 * gives a textarea sized by Rows() and Cols(), otherwise a single-line text input sized by Size().
 * Both controls share the affix decorator, the RTL class variants, the border color from
 * GetAnswerColorStyle, the id from GetAnswerId and the stored text from Value. The helpers each
 * return an empty string for non-positive settings, so the matching attribute is simply left out.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Desktop {
    using System;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class InnerOpenAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.OpenTextListViewModel>, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate {
        public InnerOpenAnswerTemplate(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.OpenTextListViewModel question, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.AnswerViewModel answer)
                : base(question, answer) {
        }
        
        /// <summary>
        /// Produces a border-color style attribute plus a trailing space when the answer has a
        /// background color. Otherwise it returns an empty string so the control gets no inline
        /// style.
        /// </summary>
        private string GetAnswerColorStyle(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.AnswerViewModel answer) {
            if (!string.IsNullOrEmpty(answer.BackgroundColor))
                return "style=\"border-color:" + answer.BackgroundColor + "\" ";

            return "";
        }

        /// <summary>
        /// Returns the encoded stored text for this answer's code. An answer with no entry yields
        /// an empty string, which leaves an empty field.
        /// </summary>
        private string Value {
            get {
                if (!Question.Values.ContainsKey(Answer.Code))
                    return string.Empty;

                return Question.Values[Answer.Code].Encode();
            }
        }

        /// <summary>
        /// Emits rows="N" only for a positive row count. It is called only in the textarea branch,
        /// where Rows is above 1, so there it always yields an attribute; for example, Rows 4 gives
        /// rows="4".
        /// </summary>
        private string Rows() {
            if (Question.Rows <= 0)
                return string.Empty;

            return string.Format("rows=\"{0}\"", Question.Rows);
        }

        /// <summary>
        /// Emits cols="N" for a positive Question.Columns, for example Columns 30 gives cols="30";
        /// zero or a negative value omits the attribute.
        /// </summary>
        private string Cols() {
            if (Question.Columns <= 0)
                return string.Empty;

            return string.Format("cols=\"{0}\"", Question.Columns);
        }

        /// <summary>
        /// Reuses Question.Columns as the single-line input's size attribute, so Columns 30 gives
        /// size="30" on the text input; non-positive values omit it.
        /// </summary>
        private string Size() {
            if (Question.Columns <= 0)
                return string.Empty;

            return string.Format("size=\"{0}\"", Question.Columns);
        }
        
        public override string TransformText()
        {
            this.Write("\r\n<td class=\"cf-table-layout__cell\">\r\n    <div class=\"cf-table-layout-cell\">\r\n        <div class=\"cf-table-layout-cell__content\">\r\n            <div class=\"cf-affix-input-decorator " +
                    "");
            
            #line 71 ""
            // The decorator's RTL class is written inside the still-open class attribute started
            // on the line above.
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-affix-input-decorator")));
            
            #line default
            #line hidden
            this.Write("\">\r\n                ");
            
            #line 72 ""
            // The prefix span is written only when Prefix has non-whitespace text.
            if (!String.IsNullOrWhiteSpace(Question.InputAffix.Prefix)) {
            
            #line default
            #line hidden
            this.Write("                <span class=\"cf-affix-input-decorator__input-prefix\">");
            
            #line 73 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.InputAffix.Prefix));
            
            #line default
            #line hidden
            this.Write("</span>\r\n                ");
            
            #line 74 ""
            }
            
            #line default
            #line hidden
            this.Write("                <div class=\"cf-affix-input-decorator__input-wrapper\">\r\n         " +
                    "           ");
            
            #line 76 ""
            // The row count picks the control. Rows 3 renders a textarea, while Rows 1, 0 or a
            // negative value render a single-line input.
            if (Question.Rows > 1) { 
            
            #line default
            #line hidden
            this.Write("                    ");
            
            #line 77 ""
            // In the textarea branch, a positive column count adds the textarea's no-limit
            // modifier class. Zero columns adds nothing, leaving a double space in the class list.
            var isNoMarginCssClass = Question.Columns > 0 ? "cf-grid-3d-desktop__open-control--no-limit" : ""; 
            
            #line default
            #line hidden
            this.Write("                    <textarea class=\"cf-grid-3d-desktop__open-control " +
                    "");
            
            #line 78 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-3d-desktop__open-control")));
            
            #line default
            #line hidden
            this.Write(" cf-text-area ");
            
            #line 78 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 78 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-area")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 78 ""
            // The no-limit class is the last entry in the class list, just before the attribute's
            // closing quote.
            this.Write(this.ToStringHelper.ToStringWithCulture(isNoMarginCssClass));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 78 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(Answer)));
            
            #line default
            #line hidden
            this.Write(" id=\"");
            
            #line 78 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 78 ""
            // Rows() and Cols() are written as separate attributes; an empty Cols() result leaves
            // only spacing between them.
            this.Write(this.ToStringHelper.ToStringWithCulture(Rows()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 78 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Cols()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 78 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(">");
            
            #line 78 ""
            // For the textarea, the stored text is written as element content between the tags
            // rather than as a value attribute.
            this.Write(this.ToStringHelper.ToStringWithCulture(Value));
            
            #line default
            #line hidden
            this.Write("</textarea>\r\n                    ");
            
            #line 79 ""
            }
            else { 
            
            #line default
            #line hidden
            this.Write("                    ");
            
            #line 80 ""
            // The single-line branch uses a different no-limit class name from the textarea
            // branch, again only when Columns is positive.
            var isNoMarginCssClass = Question.Columns > 0 ? "cf-grid-open-answer--no-limit" : ""; 
            
            #line default
            #line hidden
            this.Write("                    <input type=\"text\" class=\"cf-grid-3d-desktop__open-control " +
                    "");
            
            #line 81 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-3d-desktop__open-control")));
            
            #line default
            #line hidden
            this.Write(" cf-text-box ");
            
            #line 81 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 81 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 81 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(isNoMarginCssClass));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 81 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(Answer)));
            
            #line default
            #line hidden
            this.Write(" id=\"");
            
            #line 81 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId()));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 81 ""
            // For the single-line input, the same encoded text goes into the value attribute
            // instead.
            this.Write(this.ToStringHelper.ToStringWithCulture(Value));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 81 ""
            // With Columns 0, Size() is empty and the input has no size attribute.
            this.Write(this.ToStringHelper.ToStringWithCulture(Size()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 81 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" />\r\n                    ");
            
            #line 82 ""
            } 
            
            #line default
            #line hidden
            this.Write("                </div>\r\n                ");
            
            #line 84 ""
            // The suffix span follows the input wrapper and, like the prefix, is skipped for blank
            // text.
            if (!String.IsNullOrWhiteSpace(Question.InputAffix.Suffix)) {
            
            #line default
            #line hidden
            this.Write("                <span class=\"cf-affix-input-decorator__input-suffix\">");
            
            #line 85 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.InputAffix.Suffix));
            
            #line default
            #line hidden
            this.Write("</span>\r\n                ");
            
            #line 86 ""
            }
            
            #line default
            #line hidden
            // Closes the decorator, content and cell divs and the td.
            this.Write("            </div>\r\n        </div>\r\n    </div>\r\n</td>");
            
            #line 90 ""
            // Returns the whole cell's markup as a single string.
            return this.GenerationEnvironment.ToString();
        }
    }
}
