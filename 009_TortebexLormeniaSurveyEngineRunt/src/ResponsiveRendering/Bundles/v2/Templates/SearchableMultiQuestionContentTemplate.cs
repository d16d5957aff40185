/*
 * Renders the HTML for a multi-choice question whose answers can be searched, as two columns: the
 * left one holds a search box, the filtered answer list, optional locked, other and exclusive
 * answer lists, and the right one lists the answers already chosen. The constructor stores the
 * four display messages and marks the content container as unpadded, and TransformText then walks
 * the question's answer collections in a fixed order, appending markup through Write until
 * GenerationEnvironment holds the whole fragment. Small private helpers derive element ids,
 * selection state, the disabled state from the multi-count limits and the text shown for typed-in
 * answers; each reads the view model afresh on every call, so nothing is cached between answers.
 * Warning 1591, raised for public members without XML comments, is switched off for the file.
 */
#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class SearchableMultiQuestionContentTemplate : QuestionContentTemplate<SearchableMultiViewModel>
    {
    /// <summary>
    /// Placeholder text of the search box; unlike the other three messages it is passed through
    /// Encode before output because it lands inside an HTML attribute value.
    /// </summary>
    private readonly string _searchMessage;
        /// <summary>
        /// Label of the load-more element; written into element content as given, with no Encode
        /// call, whether or not the question reports more answers.
        /// </summary>
        private readonly string _loadMoreMessage;
        /// <summary>
        /// Title of the right-hand column that lists chosen answers; written as given just before
        /// the selected-count element.
        /// </summary>
        private readonly string _selectedAnswersMessage;
        /// <summary>
        /// Text of the no-result element, which is always written after the filtered list
        /// regardless of how many filtered answers there are.
        /// </summary>
        private readonly string _noResultMessage;

        /// <summary>
        /// Keeps the four messages for TransformText and passes the view model to the base class,
        /// which exposes it as Question for every helper below.
        /// </summary>
        public SearchableMultiQuestionContentTemplate(SearchableMultiViewModel question, string searchMessage, string loadMoreMessage, string selectedAnswersMessage, string noResultMessage) : base(question)
        {
            _searchMessage = searchMessage;
            _loadMoreMessage = loadMoreMessage;
            _selectedAnswersMessage = selectedAnswersMessage;
            _noResultMessage = noResultMessage;

            // Adds a modifier to the inherited container class list, so this question's content
            // container carries it alongside any classes the base class adds; being done in the
            // constructor, it is present before any rendering call.
            QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        /// <summary>
        /// Counts the chosen answers with LINQ Count(), which walks the whole sequence unless it is
        /// a collection; it runs twice per answer inside IsDisabled and twice more for the two
        /// counters, so the numbers stay consistent only while SelectedAnswers does not change
        /// during rendering.
        /// </summary>
        private int SelectedAnswersCount()
        {
            return Question.SelectedAnswers.Count();
        }

        /// <summary>
        /// Id of the filtered answer list in the left column; for a QuestionId of "Q5" this gives
        /// "Q5_searchable_answers".
        /// </summary>
        private string SearchableAnswerListId()
        {
            return Question.QuestionId + "_searchable_answers";
        }

        /// <summary>
        /// Id of the chosen-answer list in the right column; for a QuestionId of "Q5" this gives
        /// "Q5_selected_answers", distinct from the searchable list id by suffix alone.
        /// </summary>
        private string SelectedAnswerListId()
        {
            return Question.QuestionId + "_selected_answers";
        }

        /// <summary>
        /// Appends "_selected" to the inherited answer id so that an answer's entry in the right
        /// column never shares an id with the same answer's row in the left column, as both are on
        /// the page at once.
        /// </summary>
        private string SelectedAnswerId(AnswerViewModel answer)
        {
            return AnswerId(answer) + "_selected";
        }

        /// <summary>
        /// Selection is decided only by whether the answer's Code is in Question.Values; the text
        /// plays no part, so two answers sharing a code would both render as selected.
        /// </summary>
        private bool IsSelected(AnswerViewModel answer)
        {
            return Question.Values.Contains(answer.Code);
        }

        /// <summary>
        /// An answer is disabled when the chosen count has reached either MultiCount.Equal or
        /// MultiCount.Max, but answers already chosen are never disabled so they can still be
        /// unticked. Example: with Max 3 and three codes chosen, an unchosen answer gives (3 &gt;=
        /// 3) &amp;&amp; true, so it is disabled, while a chosen one gives true &amp;&amp; false
        /// and stays enabled.
        /// </summary>
        private bool IsDisabled(AnswerViewModel answer)
        {
            return (SelectedAnswersCount() >= Question.MultiCount.Equal
                    || SelectedAnswersCount() >= Question.MultiCount.Max)
                    && !IsSelected(answer);
        }

        /// <summary>
        /// Text for an entry in the chosen-answers column: the respondent's typed text when
        /// OtherValues has an entry for the code, otherwise the answer's own text. Example: Code
        /// "98" with OtherValues["98"] = "Tea" yields Encode("Tea"); with no entry it yields
        /// answer.Text unchanged, without Encode.
        /// </summary>
        private string GetSelectedAnswerText(AnswerViewModel answer)
        {
            // Checks the key first so the indexer below is only reached for codes that have typed
            // text; a standard dictionary indexer throws for a missing key.
            if (!Question.OtherValues.ContainsKey(answer.Code))
            {
                return answer.Text;
            }

            return Question.OtherValues[answer.Code].Encode();
        }

        /// <summary>
        /// Value for the text input of an answer that takes typed text; returns an empty string
        /// when nothing was typed so the value attribute is written as value="" instead of being
        /// left without content.
        /// </summary>
        private string GetOtherValue(AnswerViewModel answer)
        {
            if (!Question.OtherValues.ContainsKey(answer.Code))
            {
                return string.Empty;
            }

            // Typed text goes through Encode here because it is written inside the value attribute
            // of the input.
            return Question.OtherValues[answer.Code].Encode();
        }

        /// <summary>
        /// Builds a complete style attribute, quotes included, that paints both the fill and the
        /// border in the answer's colour. Example: BackgroundColor "#0a0" gives
        /// style="background-color:#0a0; border-color:#0a0".
        /// </summary>
        private string GetAnswerColorStyle(AnswerViewModel answer)
        {
            // Unchosen answers and answers with a null or empty colour get an empty string, so
            // nothing but the separating space is written between the class attribute and the tag
            // end.
            if (!IsSelected(answer) || string.IsNullOrEmpty(answer.BackgroundColor))
            {
                return "";
            }
            return "style=\"background-color:" + answer.BackgroundColor + "; border-color:" + answer.BackgroundColor + "\"";
        }
#line default
#line hidden

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            // Everything below appends to the inherited output buffer in document order, so moving
            // a Write call moves its markup; the buffer is returned as one string at the end.
            this.Write("\r\n");
            
            #line 65 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 // Adds a modifier class to the outer element only when the view model reports that further
 // answers exist beyond those listed; otherwise an empty string leaves just a trailing space in
 // the class attribute.
 var hasMoreAnswers = Question.HasMoreAnswers ? "cf-searchable-question--has-more-answers" : ""; 

#line default
#line hidden
            // Opens the outer element; the class attribute is built from the block name, the
            // Question.RTL result for it and the has-more modifier, each separated by a single
            // space.
            this.Write("<div class=\"cf-searchable-question ");
            
            #line 66 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-searchable-question")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 66 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(hasMoreAnswers));
            
            #line default
            #line hidden
            // Opens the left column, the filtered-answers panel and its title bar, ending inside
            // the search box's placeholder attribute so the encoded search message fills it.
            this.Write("\">\r\n    <div class=\"cf-searchable-question__answers-column\">\r\n        <div class=\"" +
                    "cf-searchable-question__filtered-answers\">\r\n            <div class=\"cf-sear" +
                    "chable-question__title cf-searchable-question__title--filtered-answers\">\r\n   " +
                    "             <input type=\"text\" class=\"cf-text-box cf-searchable-question__s" +
                    "earch\" placeholder=\"");
            
            #line 70 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(_searchMessage.Encode()));
            
            #line default
            #line hidden
            this.Write("\"/>\r\n                <div class=\"cf-searchable-question__selected-count cf-sear" +
                    "chable-question__selected-count--in-search-panel\">");
            
            #line 71 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// The chosen count is shown here in the search panel and again in the right column's title, both
// from the same SelectedAnswersCount call.
Write(ToStringHelper.ToStringWithCulture(SelectedAnswersCount()));
            
            #line default
            #line hidden
            // Closes the title bar, adds an empty expand element, and opens the wrapper and list
            // that hold the filtered answers.
            this.Write("</div>\r\n                <div class=\"cf-searchable-question__expand\"></div>\r\n         " +
                    "   </div>\r\n            <div class=\"cf-searchable-question__answer-list-wra" +
                    "pper cf-searchable-question__answer-list-wrapper--filtered-answers\">\r\n        " +
                    "        <div class=\"cf-list ");
            
            #line 74 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            
            #line default
            #line hidden
            this.Write(" cf-searchable-question__filtered-answer-list\" id=\"");
            
            #line 74 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// Gives the filtered list the "_searchable_answers" id built from the question id.
Write(ToStringHelper.ToStringWithCulture(SearchableAnswerListId()));
            
            #line default
            #line hidden
            this.Write("\">\r\n                    ");
            
            #line 75 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 // Each answer in FilteredAnswers becomes one checkbox row; an empty sequence leaves the list
 // element empty, with the no-result and load-more elements still written after it.
 foreach (var answer in Question.FilteredAnswers) { 
            
            #line default
            #line hidden
            this.Write("                    <div class=\"cf-list__item\">\r\n                        ");
            
            #line 77 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 // Selection and disabled state are both recomputed for every row from Question.Values and the
 // multi-count limits; an empty string leaves only a spare space in the class attribute.
 var selected = IsSelected(answer) ? "cf-checkbox-answer--selected" : ""; 

#line default
#line hidden
            this.Write("                        ");
            
            #line 78 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 var disabled = IsDisabled(answer) ? "cf-checkbox-answer--disabled" : ""; 

#line default
#line hidden
            // The row's class list combines the base block, selected and disabled modifiers, the
            // RTL result and the answer's StyleName, in that order.
            this.Write(" <div class=\"cf-checkbox-answer ");
            
            #line 78 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(selected));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 78 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(disabled));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 78 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-checkbox-answer")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 78 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 78 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// The row id comes from the inherited AnswerId helper; SelectedAnswerId adds a suffix to this same
// value for the right-hand column.
Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                            <div class=\"cf-checkbox-answer__control\">\r\n  " +
                    "                              ");
            
            #line 80 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 // The checkbox icon carries its own selected modifier, separate from the row's, so the icon and
 // the row can be styled independently.
 var selectedIcon = IsSelected(answer) ? "cf-checkbox--selected" : ""; 

#line default
#line hidden
            this.Write("                                <div id=\"");
            
            #line 81 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerControlId(answer)));
            
            #line default
            #line hidden
            this.Write("\" class=\"cf-checkbox ");
            
            #line 81 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(selectedIcon));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 81 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// The colour attribute is written straight into the icon tag after its class attribute, so it is
// only present for a chosen answer with a colour.
Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
            
            #line default
            #line hidden
            this.Write("></div>\r\n                            </div>\r\n                            <div" +
                    " class=\"cf-checkbox-answer__content\">\r\n\r\n                                <d" +
                    "iv class=\"cf-checkbox-answer__text\" id=\"");
            
            #line 85 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// Text container id from the inherited AnswerTextId helper, written without the culture conversion
// used for the other values.
Write(AnswerTextId(answer));
            
            #line default
            #line hidden
            this.Write("\" >\r\n                                    ");
            
            #line 86 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// The answer text is written as element content as given; no Encode call is made on it here.
Write(ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("\r\n                                </div>\r\n                            </div>\r\n    " +
                    "                    </div>\r\n                    </div>\r\n                    " +
                    "");
            
            #line 90 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
     } 
            
            #line default
            #line hidden
            // Closes the filtered list, then writes the no-result and load-more elements as plain
            // text regardless of the list's contents.
            this.Write("                </div>\r\n                <div class=\"cf-searchable-question__no-" +
                    "result\">");
            
            #line 92 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(_noResultMessage));
            
            #line default
            #line hidden
            this.Write("</div>\r\n                <div class=\"cf-searchable-question__load-more\">");
            
            #line 93 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(_loadMoreMessage));
            
            #line default
            #line hidden
            // Writes a loader with three identical child elements and closes the filtered-answers
            // panel.
            this.Write("</div>\r\n                <div class=\"cf-searchable-question__loader\">\r\n       " +
                    "             <div class=\"cf-loader\">\r\n                        <div class=\"c" +
                    "f-loader__element\"></div>\r\n                        <div class=\"cf-loader__" +
                    "element\"></div>\r\n                        <div class=\"cf-loader__element\"></di" +
                    "v>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n " +
                    "       </div>\r\n        ");
            
            #line 101 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
         // The second panel is written only when there is at least one locked or one other answer;
         // if both sequences are empty, no wrapper or list markup appears for it at all.
         if (Question.OtherAnswers.Count() > 0 || Question.LockedAnswers.Count() > 0) { 
            
            #line default
            #line hidden
            this.Write("        <div class=\"cf-searchable-question__other-answers\">\r\n            <div " +
                    "class=\"cf-searchable-question__answer-list-wrapper\">\r\n                <div " +
                    "class=\"cf-list ");
            
            #line 104 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            
            #line default
            #line hidden
            this.Write("\">\r\n                    ");
            
            #line 105 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 // Locked answers come first in this panel and get the same checkbox markup and state helpers as
 // filtered answers, including the disabled check.
 foreach (var answer in Question.LockedAnswers) { 
            
            #line default
            #line hidden
            this.Write("                    <div class=\"cf-list__item\">\r\n                        ");
            
            #line 107 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 // State for locked rows is worked out per row exactly as for filtered rows, so a locked answer is
 // disabled under the same count limits.
 var selected = IsSelected(answer) ? "cf-checkbox-answer--selected" : ""; 

#line default
#line hidden
            this.Write("                        ");
            
            #line 108 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 var disabled = IsDisabled(answer) ? "cf-checkbox-answer--disabled" : ""; 

#line default
#line hidden
            this.Write("                        <div class=\"cf-checkbox-answer ");
            
            #line 109 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(selected));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 109 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(disabled));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 109 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-radio-answer")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 109 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 109 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                            <div class=\"cf-checkbox-answer__control\">\r\n  " +
                    "                              ");
            
            #line 111 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 var selectedIcon = IsSelected(answer) ? "cf-checkbox--selected" : ""; 

#line default
#line hidden
            this.Write("                                <div id=\"");
            
            #line 112 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerControlId(answer)));
            
            #line default
            #line hidden
            this.Write("\" class=\"cf-checkbox ");
            
            #line 112 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(selectedIcon));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 112 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
            
            #line default
            #line hidden
            this.Write("></div>\r\n                            </div>\r\n                            <div" +
                    " class=\"cf-checkbox-answer__content\">\r\n\r\n                                <d" +
                    "iv class=\"cf-checkbox-answer__text\" id=\"");
            
            #line 116 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(AnswerTextId(answer));
            
            #line default
            #line hidden
            this.Write("\">\r\n                                    ");
            
            #line 117 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("\r\n                                </div>\r\n                            </div>\r\n    " +
                    "                    </div>\r\n                    </div>\r\n                    " +
                    "");
            
            #line 121 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
     } 
            
            #line default
            #line hidden
            this.Write("\r\n                    ");
            
            #line 122 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 // Answers that take typed text follow the locked ones in the same list; each row swaps the text
 // element for a text input.
 foreach (var answer in Question.OtherAnswers) { 
            
            #line default
            #line hidden
            this.Write("                    <div class=\"cf-list__item\">\r\n                        ");
            
            #line 124 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 // Selected and disabled state for these rows use the same helpers, so a row that cannot be chosen
 // also has its text input disabled below.
 var selected = IsSelected(answer) ? "cf-checkbox-answer--selected" : ""; 

#line default
#line hidden
            this.Write("                        ");
            
            #line 125 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 var disabled = IsDisabled(answer) ? "cf-checkbox-answer--disabled" : ""; 

#line default
#line hidden
            this.Write("                        <div class=\"cf-checkbox-answer ");
            
            #line 126 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(selected));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 126 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(disabled));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 126 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-checkbox-answer")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 126 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 126 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                            <div class=\"cf-checkbox-answer__control\">\r\n  " +
                    "                              ");
            
            #line 128 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 var selectedIcon = IsSelected(answer) ? "cf-checkbox--selected" : ""; 

#line default
#line hidden
            this.Write("                                <div id=\"");
            
            #line 129 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerControlId(answer)));
            
            #line default
            #line hidden
            this.Write("\" class=\"cf-checkbox ");
            
            #line 129 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(selectedIcon));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 129 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
            
            #line default
            #line hidden
            this.Write("></div>\r\n                            </div>\r\n                            <div" +
                    " class=\"cf-checkbox-answer__content\">\r\n                                <inp" +
                    "ut id=\"");
            
            #line 132 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// The input id comes from the inherited AnswerOtherId helper rather than AnswerTextId, as there is
// no text element in these rows.
Write(AnswerOtherId(answer));
            
            #line default
            #line hidden
            this.Write("\" type=\"text\" class=\"cf-checkbox-answer__other cf-text-box ");
            
            #line 132 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 132 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// Adds the disabled attribute to the input when the count limit is reached and the answer is not
// chosen, matching the row's disabled modifier.
Write(ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
            
            #line default
            #line hidden
            this.Write(" value=\"");
            
            #line 132 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// Prefills the input with the typed text recorded for this code, or leaves it empty when there is
// none.
Write(ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 132 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// The answer's own text is used as the input placeholder, passed through Encode because it sits
// inside an attribute.
Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 132 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// Appends whatever Question.ReadOnly() returns inside the input tag, after the placeholder
// attribute.
Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" />\r\n                            </div>\r\n                        </div>\r\n    " +
                    "                </div>\r\n                    ");
            
            #line 135 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
     } 
            
            #line default
            #line hidden
            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n        ");
            
            #line 139 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
         } 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 140 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
         // The exclusive-answer panel is written only when at least one exclusive answer exists;
         // otherwise nothing for it is output.
         if (Question.ExclusiveAnswers.Count() > 0) { 
            
            #line default
            #line hidden
            this.Write("        <div class=\"cf-searchable-question__exclusive-answers\">\r\n            <div" +
                    " class=\"cf-searchable-question__answer-list-wrapper\">\r\n                <div" +
                    " class=\"cf-list ");
            
            #line 143 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            
            #line default
            #line hidden
            this.Write("\">\r\n                    ");
            
            #line 144 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 // Exclusive answers use radio markup instead of checkboxes and never receive a disabled modifier
 // or attribute, since IsDisabled is not called for them.
 foreach (var answer in Question.ExclusiveAnswers) { 
            
            #line default
            #line hidden
            this.Write("                    <div class=\"cf-list__item\">\r\n                        ");
            
            #line 146 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 // Radio rows use their own selected modifiers for the row and the icon, both decided by
 // IsSelected.
 var selected = IsSelected(answer) ? "cf-radio-answer--selected" : ""; 

#line default
#line hidden
            this.Write("                        <div class=\"cf-radio-answer ");
            
            #line 147 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(selected));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 147 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-radio-answer")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 147 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 147 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                            <div class=\"cf-radio-answer__control\">\r\n      " +
                    "                          ");
            
            #line 149 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 var selectedIcon = IsSelected(answer) ? "cf-radio--selected" : ""; 

#line default
#line hidden
            this.Write("                                <div id=\"");
            
            #line 150 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerControlId(answer)));
            
            #line default
            #line hidden
            this.Write("\" class=\"cf-radio ");
            
            #line 150 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(selectedIcon));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 150 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
            
            #line default
            #line hidden
            this.Write("></div> \r\n                            </div>\r\n                            <div" +
                    " class=\"cf-radio-answer__content\">\r\n                                ");
            
            #line 152 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 // An exclusive answer with a non-null Other gets a text input prefilled from OtherValues; any
 // other exclusive answer gets a plain text element.
 if (answer.Other != null) { 
            
            #line default
            #line hidden
            this.Write("                                    <input id=\"");
            
            #line 153 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            
            #line default
            #line hidden
            this.Write("\" type=\"text\" class=\"cf-radio-answer__other cf-text-box ");
            
            #line 153 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 153 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 153 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 153 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            // Closes the input; the else branch below writes the text element used when the answer
            // takes no typed text.
            this.Write(" />\r\n                                ");
            
            #line 154 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("                                <div class=\"cf-radio-answer__text\" id=\"");
            
            #line 155 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(AnswerTextId(answer));
            
            #line default
            #line hidden
            this.Write("\">\r\n                                    ");
            
            #line 156 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// As with checkbox rows, the exclusive answer's text is written as element content with no Encode
// call.
Write(ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("\r\n                                </div>\r\n                                ");
            
            #line 158 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 } 
            
            #line default
            #line hidden
            this.Write(" \r\n                            </div>\r\n                        </div>\r\n    " +
                    "                </div>\r\n                    ");
            
            #line 161 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
     } 
            
            #line default
            #line hidden
            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n        ");
            
            #line 165 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
         } 
            
            #line default
            #line hidden
            // Closes the left column and opens the right one, whose title holds an empty collapse
            // element followed by the chosen-answers message.
            this.Write("    </div>\r\n    <div class=\"cf-searchable-question__selected-answers-column" +
                    "\">\r\n        <div class=\"cf-searchable-question__selected-answers\">\r\n  " +
                    "          <div class=\"cf-searchable-question__title\"><div class=\"cf-searchabl" +
                    "e-question__collapse\"></div>");
            
            #line 168 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(_selectedAnswersMessage));
            
            #line default
            #line hidden
            this.Write("<div class=\"cf-searchable-question__selected-count\">");
            
            #line 168 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// Second copy of the chosen count, taken from a fresh SelectedAnswersCount call.
Write(ToStringHelper.ToStringWithCulture(SelectedAnswersCount()));
            
            #line default
            #line hidden
            this.Write("</div></div>\r\n            <div class=\"cf-searchable-question__answer-list-" +
                    "wrapper\">\r\n                <div class=\"cf-list ");
            
            #line 170 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 170 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// Gives the chosen-answers list the "_selected_answers" id built from the question id.
Write(ToStringHelper.ToStringWithCulture(SelectedAnswerListId()));
            
            #line default
            #line hidden
            this.Write("\">\r\n                    ");
            
            #line 171 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
 // Each answer in SelectedAnswers gets one entry; with nothing chosen the list is written empty.
 foreach (var answer in Question.SelectedAnswers) { 
            
            #line default
            #line hidden
            this.Write("                    <div class=\"cf-list__item\">\r\n                        <div " +
                    "class=\"cf-searchable-question__selected-answer\" id=\"");
            
            #line 173 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// The entry id is the answer's row id plus "_selected", so each chosen answer's two elements stay
// distinct.
Write(ToStringHelper.ToStringWithCulture(SelectedAnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                            <div class=\"cf-searchable-question__selec" +
                    "ted-answer-text\">");
            
            #line 174 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
// Shows the typed text when one was recorded for the code, otherwise the answer's own text.
Write(ToStringHelper.ToStringWithCulture(GetSelectedAnswerText(answer)));
            
            #line default
            #line hidden
            // Each entry ends with an empty remove element next to its text.
            this.Write("</div>\r\n                            <div class=\"cf-searchable-question__selec" +
                    "ted-answer-remove\"></div>\r\n                        </div>\r\n                " +
                    "    </div>\r\n                    ");
            
            #line 177 "C:\Lormenia\CES_ResponsiveRenderingKit_20.3\Lormenia.SurveyEngine.RuntimeWeb\ResponsiveRenderingKit\Bundles\v2\Templates\QuestionsTemplates\SearchableMulti.tt"
     } 
            
            #line default
            #line hidden
            // Closes the list, the right column and the outer element opened at the start.
            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</" +
                    "div>");
            // Returns everything appended since the start of this call as one string.
            return this.GenerationEnvironment.ToString();
        }
    }
}

#line default
#line hidden
