/*
 * Renders a multi-answer question as one HTML string: a list container holding one item per
 * answer. Each item is drawn as a button, an image tile, a radio-styled control or a
 * checkbox-styled control, and may carry a free-text "other" box. Subclasses supply three things:
 * the selected answer codes, the typed other values keyed by answer code, and whether to use the
 * button layout. Every selected, disabled, colour and other-box state in the markup comes from
 * those members. Render calls TransformText, which appends markup through TemplateBase's Write and
 * returns the GenerationEnvironment text. Column styling, accessibility attributes and element ids
 * come from helpers set up in the constructor.
 */
using System;
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Common.Controls;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates {
    
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal abstract class MultiQuestionContentTemplateBase : TemplateBase, IMultiColumnsTemplate, IHtmlTemplate {
        /// <summary>
        /// View model of the question being rendered. The order of its Answers fixes the order of
        /// the items and of the group summaries, and its AnswerGroups are handed to the group
        /// checks that decide where group wrappers open and close.
        /// </summary>
        private readonly QuestionWithAnswersViewModel Question;
        /// <summary>
        /// Supplies the MultiCount limits, Equal and Max, that IsDisabled compares the number of
        /// selected codes against.
        /// </summary>
        private readonly IMultiCountViewModel _multiCountQuestion;
        /// <summary>
        /// Source of every element id written into the markup: wrapper, control, text and other
        /// box. The same provider instance is handed to the accessibility helper in the
        /// constructor.
        /// </summary>
        private readonly INodeIdProvider _nodeIdProvider;
        private readonly AccessibilityHelper _accessibilityHelper;
        /// <summary>
        /// Wraps the multi-column settings. IsMultiColumns and both grid style methods only forward
        /// to it.
        /// </summary>
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;

        /// <summary>
        /// When true, TransformText adds the multi-columns class to the container and leaves out
        /// the narrow class that button layouts would otherwise get.
        /// </summary>
        public bool IsMultiColumns => _multiColumnsHelper.IsMultiColumns;

        /// <summary>
        /// Short aliases used throughout TransformText for id generation and accessibility
        /// attributes.
        /// </summary>
        private INodeIdProvider ID => _nodeIdProvider;
        private AccessibilityHelper ACC => _accessibilityHelper;

        /// <summary>
        /// Codes of the answers currently selected. IsSelected, IsDisabled and the group summary
        /// all read it, and a single IsDisabled call can enumerate it up to twice through Count()
        /// and once more through IsSelected.
        /// </summary>
        protected abstract IEnumerable<string> SelectedAnswerCodes { get; }
        /// <summary>
        /// Typed text of other answers, keyed by answer code. A missing key means no text is held
        /// for that answer and leads to an empty value rather than an error.
        /// </summary>
        protected abstract IDictionary<string, string> OtherValues { get; }
        /// <summary>
        /// When true, every answer is rendered as a button, and this layout takes precedence over
        /// image settings and over the radio and checkbox layouts.
        /// </summary>
        protected abstract bool isAnswerButtons { get; }

        /// <summary>
        /// Builds the accessibility helper from the same question and id provider stored here, and
        /// the columns helper from the columns view model. The abstract members are not read by the
        /// constructor; they are first used when TransformText runs.
        /// </summary>
        protected MultiQuestionContentTemplateBase(QuestionWithAnswersViewModel question, IMultiCountViewModel multiCountQuestion,
            IMultiColumnsViewModel multiColumnsQuestion, INodeIdProvider nodeIdProvider) {
            Question = question;
            _multiCountQuestion = multiCountQuestion;
            _nodeIdProvider = nodeIdProvider;
            _accessibilityHelper = new AccessibilityHelper(question, nodeIdProvider);
            _multiColumnsHelper = new MultiColumnsTemplateHelper(multiColumnsQuestion);
        }

        /// <summary>
        /// Returns the container style text. It is written straight into the opening tag of the
        /// list div after the class attribute.
        /// </summary>
        public string GetStyleForGridContainer() {
            return _multiColumnsHelper.GetStyleForGridContainer();
        }

        /// <summary>
        /// Returns the per-item style text, written into each cf-list__item div so the item takes
        /// its place in the column grid.
        /// </summary>
        public string GetStyleForGridItem(AnswerViewModel answer) {
            return _multiColumnsHelper.GetStyleForGridItem(answer);
        }

        /// <summary>
        /// Returns the encoded typed text for an other answer, ready to go inside a value
        /// attribute. If the subclass holds no entry for the answer's code, it returns an empty
        /// string. The key check comes first because a Dictionary indexer throws on a missing key.
        /// </summary>
        protected string GetOtherValue(AnswerViewModel answer) {
            if (!OtherValues.ContainsKey(answer.Code)) {
                return string.Empty;
            }

            return OtherValues[answer.Code].Encode();
        }


        /// <summary>
        /// Linear membership test over SelectedAnswerCodes. Duplicate codes do not change the
        /// result, and an empty selection makes every answer unselected.
        /// </summary>
        protected bool IsSelected(AnswerViewModel answer) {
            return SelectedAnswerCodes.Contains(answer.Code);
        }

        /// <summary>
        /// An answer is disabled once the selection count reaches either the Equal or the Max
        /// limit, unless the answer is itself selected or exclusive. Example: with Max at 3 and
        /// three codes selected, an unselected ordinary answer is disabled, a selected one is not,
        /// and an exclusive one never is. With fewer codes selected than both limits, nothing is
        /// disabled.
        /// </summary>
        protected bool IsDisabled(AnswerViewModel answer) {
            return (SelectedAnswerCodes.Count() >= _multiCountQuestion.MultiCount.Equal
                || SelectedAnswerCodes.Count() >= _multiCountQuestion.MultiCount.Max)
                && !IsSelected(answer)
                && !answer.IsExclusive;
        }

        /// <summary>
        /// Builds the short summary for a group. For each selected answer of that group, in
        /// Question.Answers order, it takes the typed other text (empty when none is held) if the
        /// answer has an Other setting, and otherwise the answer text. The query is deferred, so it
        /// runs only when RenderEnd enumerates it.
        /// </summary>
        private IEnumerable<string> GetGroupShortInfo(AnswerGroupViewModel group) {
            var selectedAnswers = from answer in Question.Answers
                                  where @group.Code == answer.GroupCode && SelectedAnswerCodes.Contains(answer.Code)
                                  select answer.Other != null
                                      ? (OtherValues.ContainsKey(answer.Code) ? OtherValues[answer.Code] : string.Empty)
                                      : answer.Text;

            return selectedAnswers;
        }

        /// <summary>
        /// Returns an inline style attribute only for a selected answer with a BackgroundColor, and
        /// paints both background and border with that colour. For example, a selected answer with
        /// colour #3366ff yields style="background-color:#3366ff; border-color:#3366ff". An
        /// unselected answer, or a null or empty colour, gives an empty string, so nothing is added
        /// to the tag.
        /// </summary>
        protected string GetAnswerColorStyle(AnswerViewModel answer) {
            var color = "";
            if (!IsSelected(answer)) {
                return color;
            }

            if (!string.IsNullOrEmpty(answer.BackgroundColor)) {
                color = "style=" + "\"background-color:" + answer.BackgroundColor + "; border-color:" + answer.BackgroundColor + "\"";
            }

            return color;
        }

        /// <summary>
        /// The other box is in the keyboard tab order only while its answer is selected. Otherwise
        /// -1 keeps it reachable by script or click but not by tabbing.
        /// </summary>
        private string OtherTabIndex(AnswerViewModel answer) {
            return IsSelected(answer) ? "0" : "-1";
        }

        /// <summary>
        /// Mirrors OtherTabIndex for aria-hidden, so an unselected answer's other box is also
        /// hidden from assistive technology.
        /// </summary>
        private string OtherHidden(AnswerViewModel answer) {
            return IsSelected(answer) ? "false" : "true";
        }

        /// <summary>
        /// Delegates the image tile's control to ImageControlTemplate. It passes the control id,
        /// the image settings, the answer text, the selected and exclusive flags, the literal
        /// "checkbox" and "0" arguments, the question's aria read-only text and the answer text
        /// again. The rendered string goes inside the cf-image-answer__control div.
        /// </summary>
        private string RenderImageControl(AnswerViewModel answer) {
            return new ImageControlTemplate(ID.AnswerControlId(answer), answer.ImagesSettings, answer.Text, IsSelected(answer), answer.IsExclusive,
                "checkbox", "0", Question.AriaReadOnly(), answer.Text).Render();
        }

        /// <summary>
        /// Public entry point for callers that only know the template as an HTML producer. Each
        /// call runs TransformText.
        /// </summary>
        public string Render() {
            return TransformText();
        }

        /// <summary>
        /// Appends the whole list to the TemplateBase buffer and returns the buffer's contents. For
        /// each answer, in order, it may open a group wrapper, then writes one grid-styled
        /// cf-list__item div filled with one of four layouts, then may close the group.
        /// </summary>
        public override string TransformText() {
            Write("\r\n");
            // The narrow class applies only to button layouts without columns. For example,
            // buttons in two columns get cf-list--multi-columns but not cf-list--narrow, while
            // buttons in a single column get only the narrow class.
            var multiColumnsClass = IsMultiColumns ? "cf-list--multi-columns" : "";
            var narrowClass = isAnswerButtons && !IsMultiColumns ? "cf-list--narrow" : "";
            // The container's attributes are helper results written verbatim between spaces, so
            // each helper yields either a complete attribute or nothing. aria-invalid is always
            // rendered here with false.
            Write("\r\n<div class=\"cf-list ");
            Write(ToStringHelper.ToStringWithCulture(narrowClass));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(multiColumnsClass));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            Write(" role=\"group\" ");
            Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelledByQuestionAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(ACC.AriaInvalidAttr(false)));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(ACC.AriaErrorMessageAttr()));
            Write(">\r\n    ");

            foreach (var answer in Question.Answers) {
                Write("    ");
                // The group is looked up once per answer and reused when the group is closed
                // below, so opening and closing use the same group object.
                var group = answer.GetGroup(Question.AnswerGroups);
                Write("        ");
                // Pairs with the IsLastInGroup check after the item. Together they bracket the
                // items belonging to a group with GroupHelper's start and end markup.
                if (answer.IsFirstInGroup(Question.AnswerGroups)) {
                    Write("            ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
                    Write("\r\n        ");
                }
                Write("\r\n        <div class=\"cf-list__item\" ");
                Write(ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
                Write(" >\r\n\r\n            ");

                // Button layout: selected and disabled states become modifier classes on the outer
                // cf-button-answer div. Selected state is also set on the inner cf-button and in
                // its aria-checked value.
                if (isAnswerButtons) {
                    Write("\r\n                ");
                    var answerSelectedClass = IsSelected(answer) ? "cf-button-answer--selected" : "";
                    Write("                ");
                    var buttonSelectedClass = IsSelected(answer) ? "cf-button--selected" : "";
                    Write("                ");
                    var answerDisabledClass = IsDisabled(answer) ? "cf-button-answer--disabled" : "";
                    Write("                ");
                    var ariaChecked = IsSelected(answer) ? "true" : "false";
                    Write("\r\n                ");

                    // In accessible mode the answer text div always stays inside the button, and
                    // any other box is placed after the button, outside it. The non-accessible
                    // branch instead puts the other box inside the button in place of the text.
                    if (Question.IsAccessible) {
                        Write("\r\n                    <div class=\"cf-button-answer ");
                        Write(ToStringHelper.ToStringWithCulture(answerSelectedClass));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(answerDisabledClass));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-button-answer")));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerId(answer)));
                        Write("\">\r\n                        <div id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerControlId(answer)));
                        Write("\" class=\"cf-button ");
                        Write(ToStringHelper.ToStringWithCulture(buttonSelectedClass));
                        Write(" cf-button-answer__button\" ");
                        Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
                        Write(" role=\"checkbox\" aria-checked=\"");
                        Write(ToStringHelper.ToStringWithCulture(ariaChecked));
                        Write("\" tabindex=\"0\" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(answer)));
                        Write(">\r\n                            <div class=\"cf-button-answer__text\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerTextId(answer)));
                        Write("\">");
                        Write(ToStringHelper.ToStringWithCulture(answer.Text));
                        Write("</div>\r\n                        </div>\r\n\r\n                        ");
                        // The outside other box carries no placeholder, since the answer text is
                        // already shown in the button above it.
                        if (answer.IsOther) {
                            Write("                        <input type=\"text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(answer)));
                            Write("\" class=\"cf-text-box ");
                            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                            Write(" cf-button-answer__other cf-button-answer__other--outside\" ");
                            // The box is disabled under the same selection-limit rule that adds
                            // the disabled class to the button. Browsers do not submit the values
                            // of disabled inputs.
                            Write(ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
                            Write(" value=\"");
                            // GetOtherValue supplies the already encoded typed text, or an empty
                            // value when none is held.
                            Write(ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
                            Write("\" tabindex=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
                            Write("\"  aria-hidden=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelledByAnswerTextAttr(answer)));
                            Write(" ");
                            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                            Write("/>\r\n                        ");
                        }
                        Write("                    </div>\r\n\r\n                ");
                    } else {
                        Write("\r\n                   <div class=\"cf-button-answer ");
                        Write(ToStringHelper.ToStringWithCulture(answerSelectedClass));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(answerDisabledClass));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-button-answer")));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerId(answer)));
                        Write("\">\r\n                        <div id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerControlId(answer)));
                        Write("\" class=\"cf-button ");
                        Write(ToStringHelper.ToStringWithCulture(buttonSelectedClass));
                        Write(" cf-button-answer__button\"  ");
                        Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
                        Write(" role=\"checkbox\" aria-checked=\"");
                        Write(ToStringHelper.ToStringWithCulture(ariaChecked));
                        Write("\" tabindex=\"0\" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(answer)));
                        Write(">\r\n                            ");
                        // Inside the button, the other box stands in for the text div and shows
                        // the encoded answer text as its placeholder.
                        if (answer.IsOther) {
                            Write("                            <input type=\"text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(answer)));
                            Write("\" class=\"cf-text-box ");
                            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                            Write(" cf-button-answer__other cf-button-answer__other--inside\" placeholder=\"");
                            Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
                            Write(" value=\"");
                            Write(ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
                            Write("\" tabindex=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
                            Write("\"  aria-hidden=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerTextAttr(answer)));
                            Write(" ");
                            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                            Write("/>\r\n                            ");
                        } else {
                            Write("                            <div class=\"cf-button-answer__text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.AnswerTextId(answer)));
                            Write("\">");
                            Write(ToStringHelper.ToStringWithCulture(answer.Text));
                            Write("</div>\r\n                            ");
                        }
                        Write("                        </div>\r\n                    </div>\r\n\r\n                ");
                    }
                    Write("                \r\n            ");
                } else if (answer.ImagesSettings != null) {
                    Write(" \r\n\r\n            ");
                    var imageSelectedClass = IsSelected(answer) ? "cf-image-answer--selected" : "";
                    Write("            ");
                    // Image tiles get a disabled modifier under the same limit rule as buttons and
                    // checkboxes.
                    var imageDisabledClass = IsDisabled(answer) ? "cf-image-answer--disabled" : "";
                    Write("            <div class=\"cf-image-answer ");
                    Write(ToStringHelper.ToStringWithCulture(imageSelectedClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(imageDisabledClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-image-answer")));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerId(answer)));
                    Write("\">\r\n                <div class=\"cf-image-answer__control\">\r\n                    ");
                    Write(ToStringHelper.ToStringWithCulture(RenderImageControl(answer)));
                    Write("\r\n                </div>\r\n                ");
                    // The other box for an image answer sits in a separate content div below the
                    // image control, with the answer text as its placeholder.
                    if (answer.IsOther) {
                        Write("                <div class=\"cf-image-answer__content\">\r\n                    <input type=\"text\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(answer)));
                        Write("\" class=\"cf-image-answer__other cf-text-box ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                        Write("\" placeholder=\"");
                        Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
                        Write(" value=\"");
                        Write(ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
                        Write("\" tabindex=\"");
                        Write(ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
                        Write("\"  aria-hidden=\"");
                        Write(ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerTextAttr(answer)));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                        Write("/>\r\n                </div>\r\n                ");
                    }
                    Write("            </div>\r\n\r\n            ");
                } else {
                    Write(" \r\n                ");
                    // Without buttons or images, exclusive answers get the radio-styled markup and
                    // all other answers get the checkbox markup.
                    if (answer.IsExclusive) {
                        Write("\r\n                ");
                        // The radio layout computes no disabled class, and its other box has no
                        // disabled attribute. IsDisabled always returns false for exclusive
                        // answers, so neither would ever be set.
                        var radioAnswerSelectedClass = IsSelected(answer) ? "cf-radio-answer--selected" : "";
                        Write("                <div class=\"cf-radio-answer ");
                        Write(ToStringHelper.ToStringWithCulture(radioAnswerSelectedClass));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-radio-answer")));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerId(answer)));
                        Write("\">\r\n                    <div class=\"cf-radio-answer__control\">\r\n                        ");
                        var radioSelectedClass = IsSelected(answer) ? "cf-radio--selected" : "";
                        Write("                        ");
                        var radioAriaChecked = IsSelected(answer) ? "true" : "false";
                        Write("                        <div id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerControlId(answer)));
                        Write("\" class=\"cf-radio ");
                        Write(ToStringHelper.ToStringWithCulture(radioSelectedClass));
                        Write("\"  ");
                        // Selected radio answers can still carry their background colour through
                        // GetAnswerColorStyle, exactly as buttons and checkboxes do.
                        Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
                        Write(" role=\"checkbox\" aria-checked=\"");
                        Write(ToStringHelper.ToStringWithCulture(radioAriaChecked));
                        Write("\" tabindex=\"0\" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(answer)));
                        Write("></div>\r\n                    </div>\r\n                    <div class=\"cf-radio-answer__content\">\r\n                        ");
                        // An other radio answer shows the text box in place of the text div. The
                        // answer text becomes its placeholder, and the value is the encoded typed
                        // text.
                        if (answer.IsOther) {
                            Write("                            <input type=\"text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(answer)));
                            Write("\" class=\"cf-radio-answer__other cf-text-box ");
                            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                            Write("\" placeholder=\"");
                            Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                            Write("\" value=\"");
                            Write(ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
                            Write("\" tabindex=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
                            Write("\"  aria-hidden=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerTextAttr(answer)));
                            Write(" ");
                            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                            Write("/>\r\n                        ");
                        } else {
                            Write("                        <div class=\"cf-radio-answer__text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.AnswerTextId(answer)));
                            Write("\">\r\n                            ");
                            Write(ToStringHelper.ToStringWithCulture(answer.Text));
                            Write("\r\n                        </div>\r\n                        ");
                        }
                        Write(" \r\n                    </div>\r\n                </div>\r\n\r\n                ");
                    } else {
                        Write(" \r\n\r\n                ");
                        // Checkbox answers get both selected and disabled modifier classes.
                        // Disabled means the selection limit is reached and this answer is neither
                        // selected nor exclusive.
                        var checkboxAnswerSelectedClass = IsSelected(answer) ? "cf-checkbox-answer--selected" : "";
                        Write("                ");
                        var checkboxAnswerDisabledClass = IsDisabled(answer) ? "cf-checkbox-answer--disabled" : "";
                        Write("                <div class=\"cf-checkbox-answer ");
                        Write(ToStringHelper.ToStringWithCulture(checkboxAnswerSelectedClass));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(checkboxAnswerDisabledClass));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-checkbox-answer")));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerId(answer)));
                        Write("\">\r\n                    <div class=\"cf-checkbox-answer__control\">\r\n                        ");
                        var checkboxSelectedClass = IsSelected(answer) ? "cf-checkbox--selected" : "";
                        Write("                        ");
                        var checkboxAriaChecked = IsSelected(answer) ? "true" : "false";
                        Write("                        <div id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerControlId(answer)));
                        Write("\" class=\"cf-checkbox ");
                        Write(ToStringHelper.ToStringWithCulture(checkboxSelectedClass));
                        Write("\"  ");
                        Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
                        Write(" role=\"checkbox\" aria-checked=\"");
                        Write(ToStringHelper.ToStringWithCulture(checkboxAriaChecked));
                        Write("\" tabindex=\"0\" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(answer)));
                        Write("></div>\r\n                    </div>\r\n                    <div class=\"cf-checkbox-answer__content\">\r\n                        ");
                        // The checkbox other box follows the same pattern as the radio one, but
                        // adds the disabled attribute when the limit rule disables its answer.
                        if (answer.IsOther) {
                            Write("                            <input type=\"text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(answer)));
                            Write("\" class=\"cf-checkbox-answer__other cf-text-box ");
                            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                            Write("\" placeholder=\"");
                            Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
                            Write(" value=\"");
                            Write(ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
                            Write("\" tabindex=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
                            Write("\"  aria-hidden=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerTextAttr(answer)));
                            Write(" ");
                            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                            Write("/>\r\n                        ");
                        } else {
                            // Ordinary checkbox answers show their raw text inside a text div
                            // whose id comes from AnswerTextId.
                            Write("                        <div class=\"cf-checkbox-answer__text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.AnswerTextId(answer)));
                            Write("\">\r\n                            ");
                            Write(ToStringHelper.ToStringWithCulture(answer.Text));
                            Write("\r\n                        </div>\r\n                        ");
                        }
                        Write(" \r\n                    </div>\r\n                </div>\r\n\r\n                ");
                    }
                    Write("            ");
                }

                Write("        </div>\r\n\r\n        ");
                // Closes the group after its last answer. GetGroupShortInfo supplies the lazy
                // summary of selected answers to GroupHelper.RenderEnd.
                if (answer.IsLastInGroup(Question.AnswerGroups)) {
                    Write("            ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group, GetGroupShortInfo(group))));
                    Write("\r\n        ");
                }
                Write("\r\n    ");
            }

            // Closes the list container opened before the loop and returns everything written to
            // the generation buffer.
            Write("</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
