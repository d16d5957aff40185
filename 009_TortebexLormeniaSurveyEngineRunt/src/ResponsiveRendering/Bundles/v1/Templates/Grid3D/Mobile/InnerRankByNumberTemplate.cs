#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile {
    using System;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "InnerRankByNumberTemplate.tt"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class InnerRankByNumberTemplate : Grid3DMobileInnerQuestionContentTemplate<RankingViewModel>, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate
    {

    #line default
    #line hidden
        public InnerRankByNumberTemplate(RankingViewModel question):base(question)
        {
        }

        public string GetRankText(string answerCode)
        {
            if (Question.Values.ContainsKey(answerCode))
            {
                return Question.Values[answerCode].ToString().Encode();
            }
            return "";
        }

        private int AnswersCount
        {
            get
            {
                return Question.Answers.Count();
            }
        }

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-rank-by-number-layout  ");
            
            #line 22 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-rank-by-number-layout")));
            
            #line default
            #line hidden
            this.Write("\">\r\n\r\n    ");
            
            #line 24 "InnerRankByNumberTemplate.tt"
 foreach (var answer in Question.Answers) { 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 25 "InnerRankByNumberTemplate.tt"
 var group = answer.GetGroup(Question.AnswerGroups); 
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 26 "InnerRankByNumberTemplate.tt"
 if(answer.IsFirstInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 27 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
            
            #line default
            #line hidden
            this.Write("\r\n\t");
            
            #line 28 "InnerRankByNumberTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    <div class=\"cf-rank-by-number-layout__row cf-rank-by-number-answer ");
            
            #line 29 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-rank-by-number-answer")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 29 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\">\n         <div class=\"cf-rank-by-number-layout__row-control cf-rank-by-number-" +
                    "answer__control\">         \n            <div class=\"cf-rank-by-number-answer" +
                    "__input-wrapper\">\n                <input type=\"number\" class=\"cf-rank-by-nu" +
                    "mber-answer__input cf-text-box cf-text-box--rank-by-number ");
            
            #line 34 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 34 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));
            
            #line default
            #line hidden
            this.Write("\" min=\"1\" max=\"");
            
            #line 34 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(AnswersCount));
            
            #line default
            #line hidden
            this.Write("\"  value=\"");
            
            #line 34 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(GetRankText(answer.Code)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 34 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" />\r\n            </div>         \r\n        </div>\r\n\r\n        <div class=\"cf" +
                    "-rank-by-number-layout__row-text\">\r\n            ");
            
            #line 38 "InnerRankByNumberTemplate.tt"
 if (answer.Other != null) {
            
            #line default
            #line hidden
            this.Write("            <input type=\"text\" class=\"cf-rank-by-number-answer__other cf-text-b" +
                    "ox ");
            
            #line 39 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 39 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 39 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 39 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 39 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write("/>\r\n            ");
            
            #line 40 "InnerRankByNumberTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("            <div class=\"cf-rank-by-number-answer__text\" id=\"");
            
            #line 41 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 41 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("</div>\r\n            ");
            
            #line 42 "InnerRankByNumberTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("        </div>\r\n    </div>\r\n\r\n    ");
            
            #line 46 "InnerRankByNumberTemplate.tt"
 if(answer.IsLastInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 47 "InnerRankByNumberTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
            
            #line default
            #line hidden
            this.Write("\r\n\t");
            
            #line 48 "InnerRankByNumberTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 49 "InnerRankByNumberTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
    #line default
    #line hidden
}
#pragma warning restore 1591
