#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using System.CodeDom.Compiler;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 2 "DragNDropRankingQuestionContentTemplate.tt"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class DragNDropRankingQuestionContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.RankingViewModel>
    {
        public DragNDropRankingQuestionContentTemplate(RankingViewModel model) : base(model)
        {
            QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }
        
        bool IsSelected(AnswerViewModel answer)
        {
             return Question.Values.ContainsKey(answer.Code); 
        }
        
        string OtherValue(AnswerViewModel answer)
        {
            if(Question.OtherValues.ContainsKey(answer.Code))
            {
                return Question.OtherValues[answer.Code].Encode();
            }
            return null;
        }
        
        int GetRankedAnswersMaxCount()
        {
            if(Question.MultiCount.Equal.HasValue)
            {
                return Question.MultiCount.Equal.Value;
            }
            if(Question.MultiCount.Max.HasValue)
            {
                return Question.MultiCount.Max.Value;
            }
            return Question.Answers.Count();
        }
        
        bool HasCounter()
        {
            return Question.Required || Question.MultiCount.Max.HasValue;
        }
        
        AnswerViewModel GetRankedAnswer(int rank)
        {
            var answerCode = Question.Values.FirstOrDefault(pair => pair.Value == rank).Key;
            if(answerCode == null)
            {
                return null;
            }
            return Question.Answers.First(answer => answer.Code == answerCode);
        }
        
        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-dnd-ranking ");
            
            #line 39 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-dnd-ranking")));
            
            #line default
            #line hidden
            this.Write("\">\r\n    <div class=\"cf-dnd-ranking__unranked-list cf-dnd-ranking-list cf-dnd-rankin" +
                    "g-list--unranked ");
            
            #line 40 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-dnd-ranking-list")));
            
            #line default
            #line hidden
            this.Write("\">\r\n        <div class=\"cf-dnd-ranking-list__item-list\">\r\n        ");
            
            #line 42 "DragNDropRankingQuestionContentTemplate.tt"
 foreach (var answer in Question.Answers) { 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 43 "DragNDropRankingQuestionContentTemplate.tt"
 if (!IsSelected(answer)) {
            
            #line default
            #line hidden
            this.Write("                <div class=\"cf-dnd-ranking-list__item cf-dnd-ranking-answer ");
            
            #line 44 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-dnd-ranking-answer")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 44 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer.Code)));
            
            #line default
            #line hidden
            this.Write("\" data-answer-code=\"");
            
            #line 44 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Code));
            
            #line default
            #line hidden
            this.Write("\">\r\n                    <div class=\"cf-dnd-ranking-answer__rank\"></div>\r\n\r\n    " +
                    "                ");
            
            #line 46 "DragNDropRankingQuestionContentTemplate.tt"
 if(answer.IsOther) { 
            
            #line default
            #line hidden
            this.Write("                        <input class=\"cf-text-box cf-text-box--text-aligned cf-" +
                    "dnd-ranking-answer__other ");
            
            #line 47 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" type=\"text\" ");
            
            #line 47 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" id=\"");
            
            #line 47 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 47 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherValue(answer)));
            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 47 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            
            #line default
            #line hidden
            this.Write("\" autocomplete=\"off\"/>\r\n                    ");
            
            #line 48 "DragNDropRankingQuestionContentTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("                        <div class=\"cf-dnd-ranking-answer__text\">");
            
            #line 49 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("</div>\r\n                    ");
            
            #line 50 "DragNDropRankingQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n                    <div class=\"cf-dnd-ranking-answer__handle\"></div>\r\n       " +
                    "         </div>\r\n            ");
            
            #line 53 "DragNDropRankingQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 54 "DragNDropRankingQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("        </div>\r\n    </div>\r\n    <div class=\"cf-dnd-ranking__ranked-list cf-dnd-ranki" +
                    "ng-list cf-dnd-ranking-list--ranked ");
            
            #line 57 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-dnd-ranking-list")));
            
            #line default
            #line hidden
            this.Write("\">\r\n        <div class=\"cf-dnd-ranking-list__item-list\">\r\n            ");
            
            #line 59 "DragNDropRankingQuestionContentTemplate.tt"
 for (int i = 0; i < GetRankedAnswersMaxCount(); i++) { 
            
            #line default
            #line hidden
            this.Write("                ");
            
            #line 60 "DragNDropRankingQuestionContentTemplate.tt"
 var rank = i + 1; 
            
            #line default
            #line hidden
            this.Write("                ");
            
            #line 61 "DragNDropRankingQuestionContentTemplate.tt"
 var answer = GetRankedAnswer(rank); 
            
            #line default
            #line hidden
            this.Write("                ");
            
            #line 62 "DragNDropRankingQuestionContentTemplate.tt"
 if(answer != null) { 
            
            #line default
            #line hidden
            this.Write("                    <div class=\"cf-dnd-ranking-list__item cf-dnd-ranking-answer cf-" +
                    "dnd-ranking-answer--ranked ");
            
            #line 63 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-dnd-ranking-answer")));
            
            #line default
            #line hidden
            this.Write("\"  id=\"");
            
            #line 63 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer.Code)));
            
            #line default
            #line hidden
            this.Write("\" data-answer-code=\"");
            
            #line 63 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Code));
            
            #line default
            #line hidden
            this.Write("\">\r\n                        <div class=\"cf-dnd-ranking-answer__rank\">");
            
            #line 64 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(rank));
            
            #line default
            #line hidden
            this.Write("</div>\r\n                        ");
            
            #line 65 "DragNDropRankingQuestionContentTemplate.tt"
 if(answer.IsOther) { 
            
            #line default
            #line hidden
            this.Write("                            <input class=\"cf-text-box cf-text-box--text-aligned" +
                    " cf-dnd-ranking-answer__other ");
            
            #line 66 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" type=\"text\" ");
            
            #line 66 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" id=\"");
            
            #line 66 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 66 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherValue(answer)));
            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 66 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            
            #line default
            #line hidden
            this.Write("\" autocomplete=\"off\"/>\r\n                        ");
            
            #line 67 "DragNDropRankingQuestionContentTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("                            <div class=\"cf-dnd-ranking-answer__text\">");
            
            #line 68 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("</div>\r\n                        ");
            
            #line 69 "DragNDropRankingQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n                        <div class=\"cf-dnd-ranking-answer__handle\"></div>\r\n      " +
                    "              </div>  \r\n                ");
            
            #line 72 "DragNDropRankingQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 73 "DragNDropRankingQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("            </div>\r\n        ");
            
            #line 75 "DragNDropRankingQuestionContentTemplate.tt"
 if(HasCounter()) { 
            
            #line default
            #line hidden
            this.Write("\r\n        <div class=\"cf-dnd-ranking-list__counter\">");
            
            #line 76 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.Values.Count));
            
            #line default
            #line hidden
            this.Write(" / ");
            
            #line 76 "DragNDropRankingQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(GetRankedAnswersMaxCount()));
            
            #line default
            #line hidden
            this.Write("</div>\r\n        ");
            
            #line 77 "DragNDropRankingQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("    </div>\r\n</div>\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
    
    #line default
    #line hidden
}
#pragma warning restore 1591
