using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using System;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    #line 1 "Templates/Bundles/v1/Templates/SearchableMultiQuestionContentTemplate.diff.cshtml"

using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

    #line default
    #line hidden
    
    #line 13 "Templates/Bundles/v1/Templates/SearchableMultiQuestionContentTemplate.diff.cshtml"
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class SearchableMultiQuestionContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.SearchableMultiViewModel>
    {
        private readonly string _searchMessage;
        private readonly string _loadMoreMessage;
        private readonly string _selectedAnswersMessage;
        private readonly string _noResultMessage;
        
        public SearchableMultiQuestionContentTemplate(SearchableMultiViewModel question, string searchMessage, string loadMoreMessage, string selectedAnswersMessage, string noResultMessage) : base(question)
        {
            _searchMessage = searchMessage;
            _loadMoreMessage = loadMoreMessage;
            _selectedAnswersMessage = selectedAnswersMessage;
            _noResultMessage = noResultMessage;
            
            QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }
        
        private int SelectedAnswersCount()
        {
            return Question.SelectedAnswers.Count();
        }
        
        private string SearchableAnswerListId()
        {
            return Question.QuestionId + "_searchable_answers";
        }
        
        private string SelectedAnswerListId()
        {
            return Question.QuestionId + "_selected_answers";
        }
        
        private string SelectedAnswerId(ViewModels.AnswerViewModel answer)
        {
            return AnswerId(answer) + "_selected";
        }
        
        private bool IsSelected(ViewModels.AnswerViewModel answer)
        {
            return Question.Values.Contains(answer.Code);
        }
        
        private string GetSelectedAnswerText(ViewModels.AnswerViewModel answer)
        {
            if(!Question.OtherValues.ContainsKey(answer.Code))
                return answer.Text;
            
            return Question.OtherValues[answer.Code].Encode();
        }
        
        private string GetOtherValue(ViewModels.AnswerViewModel answer)
        {
            if(!Question.OtherValues.ContainsKey(answer.Code))
                return string.Empty;
            
            return Question.OtherValues[answer.Code].Encode();
        }

        public override string TransformText()
        {
            this.Write("\r\n");

var hasMoreAnswersClass = Question.HasMoreAnswers ? "cf-searchable-question--has-more-answers" : "";
            this.Write("<div class=\"cf-searchable-question ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-searchable-question")));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(hasMoreAnswersClass));
            this.Write("\">\n    <div class=\"cf-searchable-question__answers-column\">\n        <div class=\"cf-searchable-question__filtered-answers\">\n            <div class=\"cf-searchable-question__title cf-searchable-question__title--filtered-answers\">\n                <input type=\"text\" class=\"cf-text-box cf-searchable-question__search\" placeholder=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_searchMessage.Encode()));
            this.Write("\"/>\r\n                <div class=\"cf-searchable-question__selected-count cf-searchable-question__selected-count--in-search-panel\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(SelectedAnswersCount()));
            this.Write("</div>\n                <div class=\"cf-searchable-question__expand\"></div>\n            </div>\n            <div class=\"cf-searchable-question__answer-list-wrapper cf-searchable-question__answer-list-wrapper--filtered-answers\">\n                <div class=\"cf-list ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            this.Write(" cf-searchable-question__filtered-answer-list\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(SearchableAnswerListId()));
            this.Write("\">\r\n                    ");
 foreach(var answer in Question.FilteredAnswers) { 
            this.Write("                    ");

                        var answerClass = IsSelected(answer) ? "cf-multi-answer--selected" : "";
                    
            this.Write("                    <div class=\"cf-list__item\">\r\n                        <div class=\"cf-multi-answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answerClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-multi-answer")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\">\r\n                            <div class=\"cf-multi-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</div>\r\n                        </div>\r\n                    </div>\r\n                    ");
 } 
            this.Write("                </div>\r\n                <div class=\"cf-searchable-question__no-result\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(_noResultMessage));
            this.Write("</div>\r\n                <div class=\"cf-searchable-question__load-more\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(_loadMoreMessage));
            this.Write("</div>\n                <div class=\"cf-searchable-question__loader\">\n                    <div class=\"cf-loader\">\n                        <div class=\"cf-loader__element\"></div>\n                        <div class=\"cf-loader__element\"></div>\n                        <div class=\"cf-loader__element\"></div>\n                    </div>\n                </div>\n            </div>\n        </div>\n        ");
 if(Question.OtherAnswers.Count() > 0 || Question.LockedAnswers.Count() > 0) { 
            this.Write("        <div class=\"cf-searchable-question__other-answers\">\r\n            <div class=\"cf-searchable-question__answer-list-wrapper\">\r\n                <div class=\"cf-list ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            this.Write("\">\r\n                    ");
 foreach(var answer in Question.LockedAnswers) { 
            this.Write("                    ");

                        var answerClass = IsSelected(answer) ? "cf-multi-answer--selected" : "";
                    
            this.Write("                    <div class=\"cf-list__item\">\r\n                        <div class=\"cf-multi-answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answerClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-multi-answer")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\">\r\n                            <div class=\"cf-multi-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</div>\r\n                        </div>\r\n                    </div>\r\n                    ");
 } 
            this.Write("\r\n                    ");
 foreach(var answer in Question.OtherAnswers) { 
            this.Write("                    ");

                        var answerClass = IsSelected(answer) ? "cf-multi-answer--selected" : "";
                    
            this.Write("                    <div class=\"cf-list__item\">\r\n                        <div class=\"cf-multi-answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answerClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-multi-answer")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\">\r\n                            <input id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            this.Write("\" type=\"text\" class=\"cf-multi-answer__other-input cf-text-box ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            this.Write("\" value=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
            this.Write("\" placeholder=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            this.Write(" />\r\n                        </div>\r\n                    </div>\r\n                    ");
 } 
            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n        ");
 } 
            this.Write("        ");
 if(Question.ExclusiveAnswers.Count() > 0) { 
            this.Write("        <div class=\"cf-searchable-question__exclusive-answers\">\r\n            <div class=\"cf-searchable-question__answer-list-wrapper\">\r\n                <div class=\"cf-list ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            this.Write("\">\r\n                    ");
 foreach(var answer in Question.ExclusiveAnswers) { 
            this.Write("                    ");

                        var answerClass = IsSelected(answer) ? "cf-multi-answer--selected" : "";
                    
            this.Write("                    <div class=\"cf-list__item\">\r\n                        <div class=\"cf-multi-answer cf-multi-answer--exclusive ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answerClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-multi-answer")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\">\r\n                            ");
 if(answer.Other != null) { 
            this.Write("                            <input id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            this.Write("\" type=\"text\" class=\"cf-multi-answer__other-input cf-text-box ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            this.Write("\" value=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
            this.Write("\" placeholder=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            this.Write(" />\r\n                            ");
 } else { 
            this.Write("                            <div class=\"cf-multi-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</div>\r\n                            ");
 } 
            this.Write("                        </div>\r\n                    </div>\r\n                    ");
 } 
            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n        ");
 } 
            this.Write("    </div>\r\n    <div class=\"cf-searchable-question__selected-answers-column\">\r\n        <div class=\"cf-searchable-question__selected-answers\">\r\n            <div class=\"cf-searchable-question__title\"><div class=\"cf-searchable-question__collapse\"></div>");
            this.Write(this.ToStringHelper.ToStringWithCulture(_selectedAnswersMessage));
            this.Write("<div class=\"cf-searchable-question__selected-count\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(SelectedAnswersCount()));
            this.Write("</div></div>\r\n            <div class=\"cf-searchable-question__answer-list-wrapper\">\r\n                <div class=\"cf-list ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(SelectedAnswerListId()));
            this.Write("\">\r\n                    ");
 foreach(var answer in Question.SelectedAnswers) { 
            this.Write("                    <div class=\"cf-list__item\">\r\n                        <div class=\"cf-searchable-question__selected-answer\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(SelectedAnswerId(answer)));
            this.Write("\">\r\n                            <div class=\"cf-searchable-question__selected-answer-text\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetSelectedAnswerText(answer)));
            this.Write("</div>\r\n                            <div class=\"cf-searchable-question__selected-answer-remove\"></div>\r\n                        </div>\r\n                    </div>\r\n                    ");
 } 
            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
#line default
#line hidden
