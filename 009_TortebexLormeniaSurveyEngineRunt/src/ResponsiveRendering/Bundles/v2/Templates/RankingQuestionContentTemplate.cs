/*
 * Renders the HTML body of a ranking question, one clickable answer tile per answer, as a single
 * string. The model's Values dictionary maps answer codes to ranks, and OtherValues maps them to
 * typed "other" text. Which answers are selected, disabled, labelled and shown with "other" inputs
 * is worked out from those two maps by the private helpers, and TransformText calls them once per
 * answer while writing markup in document order. Question.IsAccessible switches between two markup
 * layouts. Multi-column layout is handed to a MultiColumnsTemplateHelper built from the same model
 * in the constructor.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 8 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class RankingQuestionContentTemplate : QuestionContentTemplate<RankingViewModel>, IMultiColumnsTemplate
    {
        /// <summary>
        /// Built once from the view model and then only read; every IMultiColumnsTemplate member on
        /// this class forwards to it, so the container style and each item style come from the same
        /// source.
        /// </summary>
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;

        /// <summary>
        /// The model goes both to the base class, where it becomes Question, and to the
        /// multi-column helper, so both read the same answer list.
        /// </summary>
        public RankingQuestionContentTemplate(RankingViewModel model) : base(model)
        {
            _multiColumnsHelper = new MultiColumnsTemplateHelper(model);
        }

        /// <summary>
        /// An "other" text box can be reached with Tab only once its answer has a rank: a selected
        /// answer gives "0" and an unselected one gives "-1". This goes together with OtherHidden,
        /// so a box that is out of the tab order is also marked aria-hidden.
        /// </summary>
        private string OtherTabIndex(AnswerViewModel answer)
        {
            return IsSelected(answer) ? "0" : "-1";
        }

        /// <summary>
        /// Gives the value of the aria-hidden attribute on an "other" input. It is the reverse of
        /// IsSelected, so an answer with a rank gets "false" and one without a rank gets "true".
        /// </summary>
        private string OtherHidden(AnswerViewModel answer)
        {
            return IsSelected(answer) ? "false" : "true";
        }

        /// <summary>
        /// Looks up the answer's rank by its code and returns it as a string passed through Encode.
        /// If the code has no entry it returns null rather than an empty string, and RankText
        /// relies on that to tell the two apart. Example: Values holds code "3" with rank 2, so the
        /// result is "2".
        /// </summary>
        private string Value(AnswerViewModel answer)
        {
            return Question.Values.ContainsKey(answer.Code) ?
                Question.Values[answer.Code].ToString().Encode() : null;
        }

        /// <summary>
        /// Returns the typed "other" text stored for this answer's code, passed through Encode. It
        /// returns null when nothing has been typed for that code. It is used as the value
        /// attribute of both "other" inputs.
        /// </summary>
        private string OtherValue(AnswerViewModel answer)
        {
            return Question.OtherValues.ContainsKey(answer.Code) ?
                Question.OtherValues[answer.Code].Encode() : null;
        }

        /// <summary>
        /// Gives the text shown in the rank badge.
        /// </summary>
        private string RankText(AnswerViewModel answer)
        {
            var value = Value(answer);
            // A missing rank (null from Value) or an all-whitespace one shows as "-". Example:
            // with no entry for the code the badge reads "-"; with rank 4 it reads "4".
            return string.IsNullOrWhiteSpace(value) ? "-" : value.Encode();
        }

        /// <summary>
        /// An answer counts as selected whenever its code is a key in Values, whatever rank is
        /// stored there. The selected class, aria-pressed, disabled state, tab order and
        /// aria-hidden all depend on this one test.
        /// </summary>
        private bool IsSelected(AnswerViewModel answer)
        {
            return Question.Values.ContainsKey(answer.Code);
        }

        /// <summary>
        /// Locks answers that have not been ranked yet once the question has reached its limit.
        /// Answers that already have a rank are never disabled, so they can still be changed.
        /// </summary>
        private bool IsDisabled(AnswerViewModel answer)
        {
            // The limit is reached when the number of ranked answers meets either MultiCount.Equal
            // or MultiCount.Max. Example: Equal 3, Max 5, three answers ranked: 3 >= 3, so every
            // unranked answer is disabled. A limit of 0 is already met when Values is empty.
            return (Question.Values.Count >= Question.MultiCount.Equal || Question.Values.Count >= Question.MultiCount.Max)
                && !IsSelected(answer);
        }

        /// <summary>
        /// An answer is an "other" answer when its Other member is not null. Only these answers get
        /// a text input in either layout.
        /// </summary>
        private bool IsOther(AnswerViewModel answer)
        {
            return answer.Other != null;
        }

        /// <summary>
        /// These three members satisfy IMultiColumnsTemplate by forwarding to the helper, with no
        /// state of their own.
        /// </summary>
        public bool IsMultiColumns  => _multiColumnsHelper.IsMultiColumns;

        public string GetStyleForGridContainer() => _multiColumnsHelper.GetStyleForGridContainer();

        public string GetStyleForGridItem(AnswerViewModel answer) => _multiColumnsHelper.GetStyleForGridItem(answer);

        /// <summary>
        /// Builds an inline style attribute that tints a tile with the answer's BackgroundColor. It
        /// is applied only when the answer is selected and a colour is set; otherwise it returns an
        /// empty string, so nothing is written into the tag.
        /// </summary>
        private string GetAnswerColorStyle(AnswerViewModel answer)
        {
            // Text colour, background and border all get the same value. Example: colour "#c00"
            // gives style="color: #c00; background-color: #c00; border-color:#c00".
            return IsSelected(answer) && !string.IsNullOrEmpty(answer.BackgroundColor) ? "style=\"color: " + answer.BackgroundColor + "; background-color: " + answer.BackgroundColor + "; border-color:" + answer.BackgroundColor + "\"" : "";
        }
#line default
#line hidden
        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            // Output is built by appending fragments in order with Write. Every fragment below is
            // written in the same order it appears in the HTML, so moving a call moves its markup.
            this.Write("\r\n");
            
            #line 60 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 // The class is added only when the helper reports a multi-column layout. It is computed once,
 // before the loop, because it applies to the outer container.
 var multiColumnsClass = IsMultiColumns ? "cf-list--multi-columns" : ""; 

            
            #line default
            #line hidden
            // The outer list container opens here and is closed after the answer loop, just before
            // the status element.
            this.Write("\r\n<div class=\"cf-list cf-list--narrow ");
            
            #line 62 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// Whatever Question.RTL returns for the block name is written into the container's class list.
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 62 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(multiColumnsClass));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 62 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// The grid container style is written inside the opening tag, after the class attribute, so
// whatever it returns becomes part of the tag's attributes.
this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            
            #line default
            #line hidden
            this.Write(">\r\n    ");
            
            #line 63 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 // Answers are written in the order of Question.Answers. Grouping depends on that same order
 // through IsFirstInGroup and IsLastInGroup.
 foreach (var answer in Question.Answers) { 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 64 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 // aria-pressed follows IsSelected, so screen readers report a ranked answer as pressed.
 var isAriaPressed = IsSelected(answer) ? "true" : "false"; 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 65 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 // The selected and disabled classes are computed once per answer and reused by both layout
 // branches.
 var selectedClass = IsSelected(answer) ? "cf-ranking-answer--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 66 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 // Since IsDisabled excludes selected answers, an answer never gets both the selected and the
 // disabled class.
 var disabledClass = IsDisabled(answer) ? "cf-ranking-answer--disabled" : ""; 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 67 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 // The group is looked up once and kept for the whole iteration, so the group end written after
 // the answer uses the same group as the start.
 var group = answer.GetGroup(Question.AnswerGroups); 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 68 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 // A group opening is written before the first answer of the group. Together with the closing
 // check after the answer markup, this wraps each run of answers in one group.
 if (answer.IsFirstInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("         ");
            
            #line 69 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// The group's start markup comes from GroupHelper, which is given both the question and the group.
this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question,group)));
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 70 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("    \r\n    ");
            
            #line 71 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 // Two layouts follow. The non-accessible one puts the rank, the text or "other" input, and the
 // tile itself in one button element. The accessible one wraps a button in a list item and writes
 // any "other" input as a sibling after it.
 if (!Question.IsAccessible) { 
            
            #line default
            #line hidden
            // In this layout the button element is also the list item, so the list item class,
            // state classes, style, ids and the grid item style all go on this one tag.
            this.Write("    <div class=\"cf-list__item cf-ranking-answer ");
            
            #line 72 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 72 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(disabledClass));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 72 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 72 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-ranking-answer")));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 72 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// An unselected or uncoloured answer writes an empty string here, which leaves only the
// surrounding spaces in the tag.
this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
            
            #line default
            #line hidden
            this.Write(" id=\"");
            
            #line 72 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 72 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
            
            #line default
            #line hidden
            // Each tile is focusable with tabindex 0 and announced as a toggle button through role
            // and aria-pressed, even though it is a div.
            this.Write(" tabindex=\"0\" role=\"button\" aria-pressed=\"");
            
            #line 72 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(isAriaPressed));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 72 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// This layout uses the aria label form taken from the answer, not a labelled-by reference. For an
// "other" answer this branch writes no text element with AnswerTextId.
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
            
            #line default
            #line hidden
            this.Write(">\r\n        <div class=\"cf-ranking-answer__rank\">");
            
            #line 73 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// The rank badge shows "-" until the answer has a rank, as worked out in RankText.
this.Write(this.ToStringHelper.ToStringWithCulture(RankText(answer)));
            
            #line default
            #line hidden
            this.Write("</div>\r\n        <div class=\"cf-ranking-answer__content\">\r\n            ");
            
            #line 75 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 // In this layout an "other" answer shows an editable input in place of the answer text, and the
 // answer text becomes the placeholder.
 if (IsOther(answer)) { 
            
            #line default
            #line hidden
            // Question.ReadOnly() goes straight into the tag, just before the id, so its result
            // becomes part of the input's attributes.
            this.Write("            <input class=\"cf-text-box cf-text-box--text-aligned cf-ranking-answer__" +
                    "other-input ");
            
            #line 76 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" type=\"text\" ");
            
            #line 76 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write("id=\"");
            
            #line 76 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 76 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// The input shares the tile's disabled state, so once the limit is reached an unranked "other"
// answer cannot be typed into either.
this.Write(this.ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
            
            #line default
            #line hidden
            this.Write(" value=\"");
            
            #line 76 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(OtherValue(answer)));
            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 76 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture((answer.Text.Encode())));
            
            #line default
            #line hidden
            this.Write("\" autocomplete=\"off\" tabindex=\"");
            
            #line 76 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// Tab order and aria-hidden both follow IsSelected. An unranked "other" input is skipped by Tab
// and hidden from assistive technology until its answer gets a rank.
this.Write(this.ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 76 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// The input is labelled from the answer text through an attribute. The element that holds that
// text is not written in this branch.
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
            
            #line default
            #line hidden
            this.Write(" aria-hidden=\"");
            
            #line 76 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// The aria-hidden value comes from OtherHidden, which pairs with the tabindex written above.
this.Write(this.ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
            
            #line default
            #line hidden
            this.Write("\"/>\r\n            ");
            
            #line 77 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            // A normal answer gets a text element with AnswerTextId. Other markup can point to
            // that id when it needs a label.
            this.Write("            <div class=\"cf-ranking-answer__text\" id=\"");
            
            #line 78 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 78 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// answer.Text is written here without going through Encode, unlike the placeholder uses above.
this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("</div>\r\n            ");
            
            #line 79 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("        </div>\r\n    </div>\r\n    ");
            
            #line 81 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            // The accessible layout puts the grid item style on the outer list item, not on the
            // button, because the "other" input below sits inside the same list item.
            this.Write("    <div class=\"cf-list__item\" ");
            
            #line 82 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
            
            #line default
            #line hidden
            // The button carries the same state classes, colour style and id as in the other
            // layout, but not the list item class.
            this.Write(">\r\n        <div class=\"cf-ranking-answer ");
            
            #line 83 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 83 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(disabledClass));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 83 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 83 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-ranking-answer")));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 83 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
            
            #line default
            #line hidden
            this.Write(" id=\"");
            
            #line 83 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\" tabindex=\"0\" role=\"button\" aria-pressed=\"");
            
            #line 83 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(isAriaPressed));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 83 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// Unlike the other branch, this one always writes an answer text element. That lets the button be
// labelled by reference to it.
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByAnswerTextAttr(answer)));
            
            #line default
            #line hidden
            this.Write(">\r\n            <div class=\"cf-ranking-answer__rank\">");
            
            #line 84 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(RankText(answer)));
            
            #line default
            #line hidden
            // Here the answer text is always shown, including for "other" answers, so the text
            // element is present for the labelled-by references.
            this.Write("</div>\r\n            <div class=\"cf-ranking-answer__content\">\r\n                <div " +
                    "class=\"cf-ranking-answer__text\" id=\"");
            
            #line 86 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 86 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("</div>\r\n            </div>\r\n        </div>\r\n        ");
            
            #line 89 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
            // The "other" input is written after the button closes, inside the same list item. It
            // is therefore not nested in the element that has role="button".
            if (IsOther(answer))
            {        
            
            #line default
            #line hidden
            // A separate wrapper holds the input, with the class Question.RTL returns for the
            // ranking "other" block.
            this.Write("        <div class=\"cf-ranking-answer-other ");
            
            #line 90 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-ranking-other")));
            
            #line default
            #line hidden
            this.Write("\">\r\n             <input class=\"cf-text-box ");
            
            #line 91 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" type=\"text\" id=\"");
            
            #line 91 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 91 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
            
            #line default
            #line hidden
            this.Write(" value=\"");
            
            #line 91 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(OtherValue(answer)));
            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 91 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            
            #line default
            #line hidden
            this.Write("\" autocomplete=\"off\" tabindex=\"");
            
            #line 91 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 91 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// This input reuses the labelled-by reference to the answer text element, which this layout always
// writes.
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByAnswerTextAttr(answer)));
            
            #line default
            #line hidden
            this.Write(" aria-hidden=\"");
            
            #line 91 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 91 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// Here ReadOnly() comes after aria-hidden, at the end of the tag, where the non-accessible branch
// writes it before the id.
this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" />\r\n        </div>\r\n        ");
            
            #line 93 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
            }
            
            #line default
            #line hidden
            this.Write("    </div>\r\n    ");
            
            #line 94 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 95 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 // The group end is written only after the last answer of the group, so a group spans all the
 // answers between its first and last member.
 if (answer.IsLastInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 96 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// RenderEnd is given only the group saved at the top of this iteration, not the question.
this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 97 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 98 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            // After the loop closes the list container, a status element is written outside the
            // list.
            this.Write("</div>\r\n\r\n<div class=\"cf-ranking-status ");
            
            #line 100 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-ranking-status")));
            
            #line default
            #line hidden
            // aria-live="polite" makes screen readers announce changes to this element's text
            // without interrupting, so rank updates can be spoken.
            this.Write("\" aria-live=\"polite\">");
            
            #line 100 "D:\build\release\Lormenia.SurveyEngine_18.0\SurveyEngine\Client\Tortebex.Lormenia.SurveyEngine.Runtime.Web\ResponsiveRendering\Bundles\v2\Templates\RankingQuestionContentTemplate.tt"
// The status text comes from the model, so this markup stays the same whether the list holds any
// answers or none.
this.Write(this.ToStringHelper.ToStringWithCulture(Question.QuestionStatusText()));
            
            #line default
            #line hidden
            this.Write("</div>\r\n");
            // The whole page fragment is returned as one string built from every Write above.
            // Nothing is sent out before this return.
            return this.GenerationEnvironment.ToString();
        }
    }
    
    #line default
    #line hidden
}
