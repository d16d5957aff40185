/*
 * Renders the body of a single-choice question that is answered through search, as two columns.
 * The left column holds a search box, the filtered answer list, no-result, load-more and loader
 * elements and, when there are any, the locked and "other" answers. The right column lists the
 * selected answers under a title and a count. TransformText writes the markup in document order
 * and returns the accumulated text. An answer counts as selected when its code equals
 * Question.Value, and typed "other" text is looked up in Question.OtherValues by answer code. The
 * four message strings are stored once by the constructor and used on every render.
 */
#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates {
    
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using System.Linq;
    
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "SearchableSingleQuestionContentTemplate.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class SearchableSingleQuestionContentTemplate : QuestionContentTemplate<SearchableSingleViewModel>
    {
#line hidden
        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n");
 // The modifier class is added only when Question.HasMoreAnswers is true. Otherwise an empty
 // string is written, which leaves only extra spaces in the class attribute.
 var searchableClass = Question.HasMoreAnswers ? "cf-searchable-question--has-more-answers" : ""; 
            this.Write("<div class=\"cf-searchable-question ");
            // Question.RTL receives the base block name, and its result sits next to that name in
            // the class list. The same call is repeated below for the list, answer and text-box
            // classes.
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-searchable-question")));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(searchableClass));
            this.Write("\">\r\n    <div class=\"cf-searchable-question__answers-column\">\r\n        <div class=" +
                    "\"cf-searchable-question__filtered-answers\">\r\n            <div class=\"cf-searchab" +
                    "le-question__title cf-searchable-question__title--filtered-answers\">\r\n        " +
                    "        <input type=\"text\" class=\"cf-text-box cf-searchable-question__search\" p" +
                    "laceholder=\"");
            // Of the four constructor messages, only the search placeholder goes through Encode
            // before it lands in the attribute. The no-result, load-more and selected-answers
            // messages are written exactly as they were given.
            this.Write(this.ToStringHelper.ToStringWithCulture(_searchMessage.Encode()));
            this.Write("\"/>\r\n                <div class=\"cf-searchable-question__selected-count cf-s" +
                    "earchable-question__selected-count--in-search-panel\">");
            // The count appears twice, here in the search panel and again in the selected column
            // at the end. Both come from SelectedAnswersCount and so count
            // Question.SelectedAnswers at render time.
            this.Write(this.ToStringHelper.ToStringWithCulture(SelectedAnswersCount()));
            this.Write("</div>\r\n                <div class=\"cf-searchable-question__expand\"></div>\r\n" +
                    "            </div>\r\n            <div class=\"cf-searchable-question__answer-list" +
                    "-wrapper cf-searchable-question__answer-list-wrapper--filtered-answers\">\r\n     " +
                    "               <div class=\"cf-list ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            this.Write(" cf-searchable-question__filtered-answer-list\" id=\"");
            // The id is QuestionId plus "_searchable_answers", so a question id "q1" gives
            // "q1_searchable_answers".
            this.Write(this.ToStringHelper.ToStringWithCulture(SearchableAnswerListId()));
            this.Write("\">\r\n                    ");
 // Only Question.FilteredAnswers are listed here. If that sequence is empty, the list element is
 // written with no items, but the no-result, load-more and loader elements after it are still
 // emitted.
 foreach(var answer in Question.FilteredAnswers) { 
            this.Write("                    ");
 // Since IsSelected compares against the single Question.Value, at most the answers whose code
 // equals that value get the selected class.
 var selectedClass = IsSelected(answer) ? "cf-single-answer--selected" : ""; 
            this.Write("                    <div class=\"cf-list__item\">\r\n                        <di" +
                    "v class=\"cf-single-answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-single-answer")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\">\r\n                            <div class=\"cf-single-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</div>\r\n                        </div>\r\n                    </div>\r\n          " +
                    "          ");
 } 
            this.Write("                </div>\r\n                <div class=\"cf-searchable-questio" +
                    "n__no-result\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(_noResultMessage));
            this.Write("</div>\r\n                <div class=\"cf-searchable-question__load-more\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(_loadMoreMessage));
            this.Write("</div>\r\n                <div class=\"cf-searchable-question__loader\">\r\n     " +
                    "               <div class=\"cf-loader\">\r\n                        <div class=\"cf-" +
                    "loader__element\"></div>\r\n                        <div class=\"cf-loader__element" +
                    "\"></div>\r\n                        <div class=\"cf-loader__element\"></div>\r\n      " +
                    "              </div>\r\n                </div>\r\n            </div>\r\n        </div>" +
                    "\r\n        ");
 // The whole other-answers block, wrapper included, is written only when at least one locked or
 // other answer exists. With both sequences empty, the left column ends after the filtered list.
 if(Question.OtherAnswers.Count() > 0 || Question.LockedAnswers.Count() > 0) { 
            this.Write("        <div class=\"cf-searchable-question__other-answers\">\r\n            <div c" +
                    "lass=\"cf-searchable-question__answer-list-wrapper\">\r\n                <div class=" +
                    "\"cf-list ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            this.Write("\">                \r\n                    ");
 // Locked answers come before other answers and are rendered as plain text entries, with the same
 // markup as the filtered list.
 foreach(var answer in Question.LockedAnswers)
                    {
                        var selectedClass = IsSelected(answer) ? "cf-single-answer--selected" : "";
                     
            this.Write("                    <div class=\"cf-list__item\">\r\n                        <di" +
                    "v class=\"cf-single-answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-single-answer")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\">\r\n                            <div class=\"cf-single-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</div>\r\n                        </div>\r\n                    </div>\r\n          " +
                    "          ");
 } 
            this.Write("\r\n                    ");
 // Each other answer is rendered as a text input instead of a text div. The input's value comes
 // from OtherValues, and the answer text serves as its placeholder.
 foreach(var answer in Question.OtherAnswers)
                    {
                         var selectedClass = IsSelected(answer) ? "cf-single-answer--selected" : "";
                     
            this.Write("                    <div class=\"cf-list__item\">\r\n                        <di" +
                    "v class=\"cf-single-answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-single-answer")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\">\r\n                            <input id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            this.Write("\" type=\"text\" class=\"cf-single-answer__other-input cf-text-box ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            this.Write("\" value=\"");
            // This is an empty string when OtherValues has no entry for the answer's code, so the
            // input shows only its placeholder.
            this.Write(this.ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
            this.Write("\" placeholder=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            this.Write("\" ");
            // The result of Question.ReadOnly() is inserted as raw text inside the input tag, next
            // to its attributes.
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            this.Write(" />\r\n                        </div>\r\n                    </div>\r\n          " +
                    "          ");
 } 
            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n        ");
 } 
            this.Write("    </div>\r\n    <div class=\"cf-searchable-question__selected-answers-column\">" +
                    "\r\n        <div class=\"cf-searchable-question__selected-answers\">\r\n            <" +
                    "div class=\"cf-searchable-question__title\"><div class=\"cf-searchable-question__col" +
                    "lapse\"></div>");
            this.Write(this.ToStringHelper.ToStringWithCulture(_selectedAnswersMessage));
            this.Write("<div class=\"cf-searchable-question__selected-count\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(SelectedAnswersCount()));
            this.Write("</div></div>\r\n            <div class=\"cf-searchable-question__answer-list-wrapp" +
                    "er\">\r\n                <div class=\"cf-list ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(SelectedAnswerListId()));
            this.Write("\">\r\n                    ");
 // The right column lists Question.SelectedAnswers. Each entry gets the id AnswerId plus
 // "_selected", a text element and a remove element.
 foreach(var answer in Question.SelectedAnswers) { 
            this.Write("                    <div class=\"cf-list__item\">\r\n                        <div c" +
                    "lass=\"cf-searchable-question__selected-answer\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(SelectedAnswerId(answer)));
            this.Write("\">\r\n                            <div class=\"cf-searchable-question__selected-a" +
                    "nswer-text\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetSelectedAnswerText(answer)));
            this.Write("</div>\r\n                            <div class=\"cf-searchable-question__select" +
                    "ed-answer-remove\"></div>\r\n                        </div>\r\n                    </" +
                    "div>\r\n                    ");
 } 
            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>" +
                    "");
            // GenerationEnvironment holds everything written since the start of TransformText.
            return this.GenerationEnvironment.ToString();
        }

#line default
#line hidden
        /// <summary>
        /// These four display strings are set only in the constructor. They are written into the
        /// search placeholder, the load-more element, the selected-column title and the no-result
        /// element.
        /// </summary>
        private readonly string _searchMessage;
        private readonly string _loadMoreMessage;
        private readonly string _selectedAnswersMessage;
        private readonly string _noResultMessage;

        /// <summary>
        /// Besides storing the messages, the constructor adds the no-padding class to the base
        /// class's QuestionContentContainerCSSClasses. Each construction adds it once.
        /// </summary>
        public SearchableSingleQuestionContentTemplate(SearchableSingleViewModel question, string searchMessage, string loadMoreMessage, string selectedAnswersMessage, string noResultMessage) : base(question) {
            _searchMessage = searchMessage;
            _loadMoreMessage = loadMoreMessage;
            _selectedAnswersMessage = selectedAnswersMessage;
            _noResultMessage = noResultMessage;
            QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        /// <summary>
        /// Count() runs over SelectedAnswers on each call, and TransformText calls this twice per
        /// render.
        /// </summary>
        private int SelectedAnswersCount() {
            return Question.SelectedAnswers.Count();
        }

        private string SearchableAnswerListId() {
            // For question id "q1" this returns "q1_searchable_answers". The selected list below
            // uses the same scheme with "_selected_answers".
            return Question.QuestionId + "_searchable_answers";
        }

        private string SelectedAnswerListId() {
            return Question.QuestionId + "_selected_answers";
        }

        private string SelectedAnswerId(AnswerViewModel answer) {
            // Appending "_selected" keeps the id of the right-column entry apart from the AnswerId
            // of the same answer in the left column.
            return this.AnswerId(answer) + "_selected";
        }

        private bool IsSelected(AnswerViewModel answer) {
            // A null, empty or whitespace Question.Value means nothing is selected, even for an
            // answer with a blank code. Otherwise the match is an exact, case-sensitive string
            // comparison.
            return !string.IsNullOrWhiteSpace(Question.Value) && Question.Value == answer.Code;
        }

        private string GetSelectedAnswerText(AnswerViewModel answer) {
            // When OtherValues has an entry for the code, the encoded typed text is shown in place
            // of the answer's label. Otherwise answer.Text is returned unchanged.
            if(!Question.OtherValues.ContainsKey(answer.Code))
                return answer.Text;
            return Question.OtherValues[answer.Code].Encode();
        }

        private string GetOtherValue(AnswerViewModel answer) {
            // This uses the same lookup as GetSelectedAnswerText, but it falls back to an empty
            // string because the result fills an input value rather than a label.
            if(!Question.OtherValues.ContainsKey(answer.Code))
                return string.Empty;
            return Question.OtherValues[answer.Code].Encode();
        }
    }
}

#pragma warning restore 1591
