/*
 * Renders a single-choice question as a list with role radiogroup, writing one item for each entry
 * in Question.Answers. Each answer takes one of three shapes: an image tile built by
 * AnswerImagesTemplate when ImagesSettings is set, an item with a separate radio element when
 * Question.IsAccessible is true, or an item that is itself the radio. Answer groups are framed by
 * GroupHelper, which writes start markup before a group's first answer and end markup after its
 * last. The end markup carries the selected answer's text when that answer belongs to the group.
 * Keyboard focus follows the selection: the selected answer, or the first answer when none is
 * selected, gets tabindex 0. Multi-column layout is handled by the helper that the constructor
 * creates.
 */
#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates {
    
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using System.Linq;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "SingleQuestionContentTemplate.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class SingleQuestionContentTemplate : QuestionContentTemplate<SingleViewModel>, IMultiColumnsTemplate
    {
#line hidden
        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n");
 // The multi-column class is added only when the helper reports a multi-column layout, and the
 // helper's container style is written just after it.
 var multiColumnsClass = IsMultiColumns ? "cf-list--multi-columns" : "" ; 
            this.Write("<div class=\"cf-list ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(multiColumnsClass));
            this.Write("\" ");
            // The helper's container style output is inserted as raw text inside the opening tag.
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            this.Write(" role=\"radiogroup\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
            this.Write(">\r\n    ");
 // Answers are written in the order of Question.Answers, and group start and end markup is placed
 // around them.
 foreach(var answer in Question.Answers) { 
            this.Write("    ");
 // Both the selected class and the aria-checked text come from IsSelected, so they always agree
 // for a given answer.
 var isSelectedClass = IsSelected(answer) ? "cf-single-answer--selected" : ""; 
            this.Write("    ");
 var checkedFlag = IsSelected(answer) ? "true" : "false"; 
            this.Write("    ");
 // The group is looked up once per answer because it is needed both for RenderStart here and for
 // RenderEnd after the item.
 var group = answer.GetGroup(Question.AnswerGroups); 
            this.Write("        ");
 // RenderStart runs only before the first answer of a group.
 if(answer.IsFirstInGroup(Question.AnswerGroups)) { 
            this.Write("            ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
            this.Write("\r\n        ");
 } 
            this.Write("\r\n        ");
 // The three shapes are checked in order. An answer with ImagesSettings is shown as an image tile
 // even when the question is accessible.
 if (answer.ImagesSettings != null){ 
            this.Write("\r\n        <div class=\"cf-list__item\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
            this.Write(">\r\n            <div class=\"cf-inline-answer-image-wrapper \">\r\n                <di" +
                    "v class=\"cf-inline-answer-image-wrapper__content\">\r\n                    ");
            this.Write(this.ToStringHelper.ToStringWithCulture(RenderAnswerImages(answer)));
            this.Write("\r\n                </div>\r\n\r\n                ");
 // In the image shape, the other input's value comes from OtherValues through GetOtherValue. The
 // other two shapes write answer.Other.Value, encoded, instead.
 if(answer.Other != null) { 
            this.Write("                <div class=\"cf-inline-answer-image-wrapper__other\">\r\n         " +
                    "           <input id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            this.Write("\" type=\"text\" class=\"cf-text-box ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            this.Write("\" value=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            this.Write(" tabindex=\"");
            // The other input is reachable by Tab (tabindex 0) and visible to assistive technology
            // (aria-hidden "false") only while its answer is selected.
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
            this.Write(" aria-hidden=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
            this.Write("\"/>\r\n                </div>\r\n                ");
 } 
            this.Write("            </div>\r\n        </div>\r\n\r\n        ");
 } else if (Question.IsAccessible) { 
            this.Write("\r\n        <div class=\"cf-list__item\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
            this.Write(" >\r\n            <div class=\"cf-single-answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(isSelectedClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-single-answer")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer)));
            this.Write("\" role=\"radio\" aria-checked=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(checkedFlag));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByAnswerTextAttr(answer)));
            this.Write(">\r\n                <div class=\"cf-single-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</div>\r\n            </div>\r\n            ");
 if(answer.Other != null) { 
            this.Write("            <div class=\"cf-single-answer-other ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-single-answer-other")));
            this.Write("\">\r\n                <input id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            this.Write("\" type=\"text\" class=\"cf-text-box ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            this.Write("\" value=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            this.Write(" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
            this.Write(" aria-hidden=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
            this.Write("\"/>\r\n            </div>\r\n            ");
 } 
            this.Write("        </div>\r\n\r\n        ");
 } else { 
            // In the default shape, the list item itself carries the radio role, the answer id and
            // the grid style. An other answer shows a text input, with the answer text as
            // placeholder, in place of the text div.
            this.Write("\r\n        <div class=\"cf-list__item cf-single-answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(isSelectedClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-single-answer")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
            this.Write(" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer)));
            this.Write("\" role=\"radio\" aria-checked=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(checkedFlag));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
            this.Write(">\r\n            ");
 if(answer.Other != null) { 
            this.Write("            <input id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            this.Write("\" type=\"text\" class=\"cf-single-answer__other-input cf-text-box ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            this.Write("\" value=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
            this.Write("\" placeholder=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            this.Write(" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
            this.Write(" aria-hidden=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
            this.Write("\"/>\r\n            ");
 } else { 
            this.Write("            <div class=\"cf-single-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</div>\r\n            ");
 } 
            this.Write("        </div>\r\n\r\n        ");
 } 
            this.Write("\r\n        ");
 // RenderEnd runs after the last answer of a group and receives GetGroupShortInfo. That is the
 // selected answer's text when the selection belongs to this group, and nothing otherwise.
 if(answer.IsLastInGroup(Question.AnswerGroups)) { 
            this.Write("            ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group,GetGroupShortInfo(group))));
            this.Write("\r\n        ");
 } 
            this.Write("\r\n    ");
 } 
            this.Write("</div>");
            // The returned text is the radiogroup element with every answer and its group markup
            // inside.
            return this.GenerationEnvironment.ToString();
        }

#line default
#line hidden
        /// <summary>
        /// The helper is built once from Question in the constructor. IsMultiColumns and both
        /// grid-style methods pass straight through to it.
        /// </summary>
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;

        public SingleQuestionContentTemplate(SingleViewModel question) : base(question) {
            _multiColumnsHelper = new MultiColumnsTemplateHelper(Question);
        }

        public bool IsMultiColumns {
            get { 
                return _multiColumnsHelper.IsMultiColumns;
            }
        }

        public string GetStyleForGridContainer()
        {
            return _multiColumnsHelper.GetStyleForGridContainer();
        }

        public string GetStyleForGridItem(AnswerViewModel answer)
        {
            return _multiColumnsHelper.GetStyleForGridItem(answer);
        }

        private string TabIndex(AnswerViewModel answer) {
            // When Question.Value is blank, the answer whose code matches the first answer's code
            // gets "0", and so do selected answers. First() throws if Question.Answers is empty,
            // but it is evaluated only when Value is blank. For example, with answers A and B and
            // an empty Value, A gets "0" and B gets "-1"; with Value "B", B gets "0".
            if((string.IsNullOrWhiteSpace(Question.Value) && Question.Answers.First().Code == answer.Code) || IsSelected(answer)) {
                return "0";
            }
            return "-1";
        }

        private bool IsSelected(AnswerViewModel answer) {
            // This is the same rule as in the searchable template: a blank Value selects nothing,
            // and otherwise the codes must match exactly, case-sensitive.
            return !string.IsNullOrWhiteSpace(Question.Value) && Question.Value == answer.Code;
        }
        
        private string RenderAnswerImages(AnswerViewModel answer) {
            // The image template receives the answer id, the answer, a true flag, the selection
            // state, the same tab index as the text shapes and the encoded answer text. Its
            // rendered string is inserted as is.
            return new Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Common.AnswerImagesTemplate(AnswerId(answer), answer, true, IsSelected(answer), TabIndex(answer), answer.Text.Encode()).Render();
        }

        private string OtherTabIndex(AnswerViewModel answer) {
            // Only the selected answer's other input takes keyboard focus. Unlike TabIndex, there
            // is no first-answer fallback here.
            if(IsSelected(answer))
                return "0";
            return "-1";
        }

        private string OtherHidden(AnswerViewModel answer) {
            // These are the literal strings for aria-hidden, and they are the inverse of the
            // selection state.
            if(IsSelected(answer))
                return "false";
            return "true";
        }

        private string GetOtherValue(AnswerViewModel answer) {
            // An empty string is returned when no typed text is stored for the answer's code.
            if(!Question.OtherValues.ContainsKey(answer.Code))
                return string.Empty;
            return Question.OtherValues[answer.Code].Encode();
        }

        private IEnumerable<string> GetGroupShortInfo(AnswerGroupViewModel group) {
            // When the group's codes do not include Question.Value, for example when nothing is
            // selected or the selection is in another group, an empty array is passed to
            // RenderEnd.
            if(!group.AnswerCodes.Contains(Question.Value))
                return new string[] {};
                
            // First(predicate) throws if no entry in Question.Answers has the code Question.Value.
            // A value that passes the group check must therefore also be an answer code.
            var answer = Question.Answers.First(candidate => candidate.Code == Question.Value);
            // For an "other" answer, a missing OtherValues entry for that code gives empty text.
            // The entry's encoded text is used instead of the label.
            return new string[] { answer.Other == null ? answer.Text : GetOtherValue(answer) };
        }
    }

    #line default
    #line hidden
}

#pragma warning restore 1591
