/*
 * Renders one table cell of the desktop 3D grid holding a number input for a single answer of a
 * numeric list question. The constructor only passes the question and answer to the base template.
 * TransformText writes the markup in document order, taking RTL class variants from Question.RTL,
 * the stored number from Value, the element id from GetAnswerId and an optional border color from
 * GetAnswerColorStyle. It returns the accumulated GenerationEnvironment text. Prefix and suffix
 * spans appear around the input wrapper only when the question's affix text is not blank.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Desktop {
    using System;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class InnerNumericAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.NumericListViewModel>, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate {
        public InnerNumericAnswerTemplate(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.NumericListViewModel question, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.AnswerViewModel answer)
                : base(question, answer) {
        }

        /// <summary>
        /// Builds the inline border color for the input, with a trailing space. For example,
        /// BackgroundColor "#c00" gives style="border-color:#c00" followed by a space. A null or
        /// empty color gives an empty string, so no style attribute is emitted.
        /// </summary>
        private string GetAnswerColorStyle(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.AnswerViewModel answer) {
            if (!string.IsNullOrEmpty(answer.BackgroundColor))
                return "style=\"border-color:" + answer.BackgroundColor + "\" ";

            return "";
        }
        
        /// <summary>
        /// Looks up the respondent's stored value by the answer's code and passes it through Encode
        /// before it goes into the value attribute.
        /// </summary>
        private string Value {
            get {
                // An answer with no stored value renders as value="" rather than reaching the
                // indexer with a missing key.
                if (!Question.Values.ContainsKey(Answer.Code))
                    return string.Empty;

                return Question.Values[Answer.Code].Encode();
            }
        }
        
        public override string TransformText()
        {
            // The decorator div's class attribute is left open here, so the RTL variant written
            // next lands inside it before the closing quote.
            this.Write("\r\n<td class=\"cf-table-layout__cell\">\r\n    <div class=\"cf-table-layout-cell\">\r\n        <div class=\"cf-table-layout-cell__content\">\r\n            <div class=\"cf-affix-input-decorator " +
                    "");
            
            #line 53 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-affix-input-decorator")));
            
            #line default
            #line hidden
            this.Write("\">\r\n                ");
            
            #line 54 ""
            // A prefix made only of whitespace counts as absent, so no empty prefix span is
            // rendered.
            if (!String.IsNullOrWhiteSpace(Question.InputAffix.Prefix)) {
            
            #line default
            #line hidden
            this.Write("                <span class=\"cf-affix-input-decorator__input-prefix\">");
            
            #line 55 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.InputAffix.Prefix));
            
            #line default
            #line hidden
            this.Write("</span>\r\n                ");
            
            #line 56 ""
            }
            
            #line default
            #line hidden
            // The input's class list is assembled piece by piece: the numeric-control class and
            // its RTL variant, the text box classes, the answer's StyleName, and the RTL text box
            // variant. The attribute is then closed by the quote that follows.
            this.Write("                <div class=\"cf-affix-input-decorator__input-wrapper\">\r\n             " +
                    "       <input type=\"number\" class=\"cf-grid-3d-desktop__numeric-control " +
                    "");
            
            #line 58 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-3d-desktop__numeric-control")));
            
            #line default
            #line hidden
            this.Write(" cf-text-box cf-text-box--number ");
            
            #line 58 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 58 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 58 ""
            // The color style sits after the class attribute has closed, so an empty result only
            // leaves spacing in the tag.
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(Answer)));
            
            #line default
            #line hidden
            this.Write(" id=\"");
            
            #line 58 ""
            // The id comes from the base template's GetAnswerId, so any script or label that finds
            // this input by id depends on that method's format.
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId()));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 58 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Value));
            
            #line default
            #line hidden
            this.Write("\"");
            
            #line 58 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" />\r\n                </div>\r\n                ");
            
            #line 60 ""
            // Same blank test as the prefix; the suffix span follows the input wrapper so it
            // renders after the field.
            if (!String.IsNullOrWhiteSpace(Question.InputAffix.Suffix)) {
            
            #line default
            #line hidden
            this.Write("                <span class=\"cf-affix-input-decorator__input-suffix\">");
            
            #line 61 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.InputAffix.Suffix));
            
            #line default
            #line hidden
            this.Write("</span>\r\n                ");
            
            #line 62 ""
            }
            
            #line default
            #line hidden
            // Closes the decorator, content and cell divs and the td, in reverse order of how they
            // were opened.
            this.Write("            </div>\r\n        </div>\r\n    </div>\r\n</td>");
            
            #line 66 ""
            // Returns everything written by the calls above as one HTML string.
            return this.GenerationEnvironment.ToString();
        }
    }
}
