/*
 * Renders one desktop 3D grid table cell containing a number input in which the respondent types a
 * rank for one answer of a ranking question. The input's range runs from 1 to the number of
 * answers in the question, taken from AnswersCount. Value supplies any rank already stored for
 * this answer. Unlike the numeric and open cells, no affix decorator or answer StyleName is
 * written; only the border color from GetAnswerColorStyle varies per answer.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Desktop {
    using System;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class InnerRankByNumberAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.RankingViewModel>, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate {
        public InnerRankByNumberAnswerTemplate(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.RankingViewModel question, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.AnswerViewModel answer)
                : base(question, answer) {
        }
        
        /// <summary>
        /// Converts the stored rank for this answer's code to text with ToString and then Encode.
        /// An answer with no stored rank yields an empty value attribute.
        /// </summary>
        private string Value {
            get {
                if (!Question.Values.ContainsKey(Answer.Code))
                    return "";

                return Question.Values[Answer.Code].ToString().Encode();
            }
        }

        /// <summary>
        /// Counts the question's answers through LINQ Count on each read; it is read once per
        /// render, as the input's max.
        /// </summary>
        private int AnswersCount {
            get {
                return Question.Answers.Count();
            }
        }

        /// <summary>
        /// Returns a border-color style attribute with a trailing space when a background color is
        /// set, or an empty string when it is null or empty.
        /// </summary>
        private string GetAnswerColorStyle(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.AnswerViewModel answer) {
            if (!string.IsNullOrEmpty(answer.BackgroundColor))
                return "style=\"border-color:" + answer.BackgroundColor + "\" ";

            return "";
        }

        public override string TransformText()
        {
            // The input's class attribute opens inside this literal and stays open for the RTL
            // classes written next.
            this.Write("\r\n<td class=\"cf-table-layout__cell\">\r\n    <div class=\"cf-table-layout-cell\">\r\n  " +
                    "      <div class=\"cf-table-layout-cell__content\">\r\n            <input type=\"" +
                    "number\" class=\"cf-grid-3d-desktop__numeric-control ");
            
            #line 59 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-3d-desktop__numeric-control")));
            
            #line default
            #line hidden
            this.Write(" cf-text-box cf-text-box--rank-by-number ");
            
            #line 59 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 59 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(Answer)));
            
            #line default
            #line hidden
            // The lower bound is fixed at 1. With 5 answers the input gets min="1" max="5",
            // matching one rank per answer.
            this.Write(" min=\"1\"  max=\"");
            
            #line 59 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswersCount));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 59 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Value));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 59 ""
            // The id comes from the base template's GetAnswerId, as in the other inner answer
            // templates.
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 59 ""
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            // Closes the content and cell divs and the td; no affix spans are involved here.
            this.Write(" />\r\n        </div>\r\n    </div>\r\n</td> ");
            
            #line 62 ""
            return this.GenerationEnvironment.ToString();
        }
    }
}
