/*
 * Renders a grid question as an accordion, with one collapsible panel per answer row and one radio
 * per scale column inside it. The constructor records the first answer that has no entry in
 * Question.Values, and only that answer's panel is rendered open, so the respondent lands on the
 * next unanswered row. During TransformText the Values map drives the checked state, the selected
 * CSS classes, the tab index and the summary of the chosen scale. Values is keyed by answer code
 * and holds scale codes. Ids are built from the question id and the answer code, so the ARIA
 * attributes in each panel can point at the panel's own title and content elements.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates {
    using System.Linq;
    using System.Collections.Generic;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class AccordionGridQuestionContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.GridViewModel>
    {
#line hidden
        private readonly IEnumerable<GroupInfo> _scaleGroupsNormalized;
        /// <summary>
        /// Set once in the constructor and compared by IsOpen, so at most one panel per render is
        /// marked open. It stays null when every answer already has a value, and then every panel
        /// renders closed.
        /// </summary>
        private AnswerViewModel _firstNotSelectedAnswer;

        /// <summary>
        /// The title and content ids share the prefix question id plus answer code and differ only
        /// in their suffix. For question "q1" and answer code "3" they are "q1_3_title" and
        /// "q1_3_content". The title's aria-controls and the content's id must match, so both are
        /// built here from the same inputs.
        /// </summary>
        private string AnswerTitleId(AnswerViewModel answer)
        {
            return Question.QuestionId + "_" + answer.Code + "_title";
        }
        
        private string AnswerContentId(AnswerViewModel answer)
        {
            return Question.QuestionId + "_" + answer.Code + "_content";
        }

        public AccordionGridQuestionContentTemplate(GridViewModel question) : base(question)
        {
            _scaleGroupsNormalized = NormalizeGroups(Question.ScaleGroups, Question.Scales);

            // Takes the answers in display order and returns the first whose code is not a key in
            // Values. With answers A, B and C, where only A has a value, the result is B.
            _firstNotSelectedAnswer = Question.Answers.FirstOrDefault(answer => !Question.Values.ContainsKey(answer.Code));
        }

        /// <summary>
        /// An answer has at most one selected scale: the scale whose code equals the value stored
        /// under the answer's code. The ContainsKey check comes first so that the indexer is never
        /// read for an unanswered row.
        /// </summary>
        private bool IsSelected(AnswerViewModel answer, AnswerViewModel scale)
        {
            return Question.Values.ContainsKey(answer.Code) && Question.Values[answer.Code] == scale.Code;
        }

        /// <summary>
        /// The comparison is with ==, so a panel counts as open only when its answer is the one
        /// chosen in the constructor.
        /// </summary>
        private bool IsOpen(AnswerViewModel answer)
        {
            return _firstNotSelectedAnswer == answer;
        }

        /// <summary>
        /// Gives each radio a tab index, with "0" marking the one radio that Tab should reach and
        /// "-1" for every other radio. Only radios in the open panel can get "0".
        /// </summary>
        private string TabIndex(AnswerViewModel answer, AnswerViewModel scale)
        {
            var isFirstTab = false;
            if (IsOpen(answer))
            {
                if (!Question.Values.ContainsKey(answer.Code))
                {
                    // For an unanswered open row, the first scale in Question.Scales becomes the
                    // tab stop. This is reached only from inside the loop over Scales, so First()
                    // has at least one scale to return.
                    isFirstTab = Question.Scales.First().Code == scale.Code;
                }
                else
                {
                    isFirstTab = IsSelected(answer, scale);
                }
            }

            // Example: answers A (value "2"), B (no value) and C, with scales 1 to 3. Only B is
            // open, so B's radio for scale 1 gets "0", and B's other radios and all of A's and C's
            // radios get "-1".
            return isFirstTab ? "0" : "-1";
        }

        private AnswerViewModel GetFirstNotSelectedAnswer()
        {
            return Question.Answers.FirstOrDefault(answer => !Question.Values.ContainsKey(answer.Code));
        }

        /// <summary>
        /// Defers to the view model's GetScaleStyleAttr extension, which works out the per-radio
        /// style attribute from both the answer and the scale.
        /// </summary>
        protected string GetScaleStyleAttr(AnswerViewModel answer, AnswerViewModel scale)
        {
            return Question.GetScaleStyleAttr(answer, scale);
        }

        /// <summary>
        /// Builds the inline colour for the closed-panel summary from the scale's BackgroundColor.
        /// If BackgroundColor is null or empty, it returns an empty string and no attribute is
        /// written. "#f00" yields style="color:#f00".
        /// </summary>
        private string GetSelectedScaleColorStyle(AnswerViewModel scale)
        {
            if(string.IsNullOrEmpty(scale.BackgroundColor))
                return "";

            return "style=\"color:" + scale.BackgroundColor + "\"";
        }

        /// <summary>
        /// Returns null for an unanswered row, and the template uses that null to skip the summary
        /// item.
        /// </summary>
        private AnswerViewModel GetSelectedScale(AnswerViewModel answer)
        {
            if (!Question.Values.ContainsKey(answer.Code))
            {
                return null;
            }

            // Single requires exactly one scale whose code matches the stored value. It throws
            // when the stored code matches no scale or matches more than one.
            return Question.Scales.Single(scale => scale.Code == Question.Values[answer.Code]);
        }

        private IEnumerable<GroupInfo> NormalizeGroups(IEnumerable<AnswerGroupViewModel> groups, IEnumerable<AnswerViewModel> items)
        {
            groups = groups.ToList();

            AnswerGroupViewModel currentGroup = null;
            var currentItems = new List<AnswerViewModel>();

            foreach (var item in items)
            {
                if (item.GroupCode == currentGroup?.Code)
                {
                    currentItems.Add(item);
                    continue;
                }

                if (currentItems.Count > 0)
                    yield return new GroupInfo(currentGroup, currentItems);

                currentGroup = groups.SingleOrDefault(group => group.Code == item.GroupCode);
                currentItems = new List<AnswerViewModel> { item };
            }

            if (currentItems.Count > 0)
                yield return new GroupInfo(currentGroup, currentItems);
        }
        
		/// <summary>
		/// Create the template output
		/// </summary>
        public override string TransformText()
        {
            
            #line 137 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 
            
            #line default
            #line hidden
            // The root wrapper gets the block class plus whatever the question's RTL helper
            // returns for "cf-accordion-grid". The same pattern is repeated for each block below.
            this.Write("\r\n<div class=\"cf-accordion-grid  ");
            
            #line 139 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-accordion-grid")));
            
            #line default
            #line hidden
            this.Write("\">\r\n    ");
            
            #line 140 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 GetFirstNotSelectedAnswer();
            
            #line default
            #line hidden
            this.Write("\t");
            // Each answer produces one panel, in the order of Question.Answers. Everything up to
            // the matching closing brace is written once per answer.
            foreach (var answer in Question.Answers) { 
            
            #line default
            #line hidden
            this.Write(" \r\n        ");
            
            #line 142 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
         var isOpen = IsOpen(answer);
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 143 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
         
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 144 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
     // The three flags follow isOpen. An open panel has aria-expanded true, its radio content
     // visible and its selected-value summary hidden. A closed panel is the reverse, so exactly
     // one of the content or the summary is exposed to assistive technology.
     var ariaExpanded = !isOpen ? "false" : "true"; 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 145 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
     var ariaContentHidden = !isOpen ? "true" : "false"; 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 146 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
     var ariaSelectedListHidden = !isOpen ? "false" : "true"; 
            
            #line default
            #line hidden
            this.Write("        <div class=\"cf-accordion-grid-answer ");
            
            #line 147 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-accordion-grid-answer")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 147 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            // The outer element's id comes from the base class's AnswerId. The panel and title ids
            // below come from this class's own helpers.
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n\r\n\t\t\t<div class=\"cf-collapsing-panel ");
            
            #line 149 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-collapsing-panel")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 149 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            // Only the open answer gets the open modifier class. Every other panel renders
            // collapsed.
            this.Write(this.ToStringHelper.ToStringWithCulture(!isOpen ? "" : "cf-collapsing-panel--open"));
            
            #line default
            #line hidden
            this.Write("\">\r\n                <div class=\"cf-collapsing-panel__title\" id=\"");
            
            #line 150 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            // The title acts as the toggle button: it takes keyboard focus and points
            // aria-controls at the content element whose id is written from the same
            // AnswerContentId call further down.
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTitleId(answer)));
            
            #line default
            #line hidden
            this.Write("\" role=\"button\" tabindex=\"0\" aria-expanded=\"");
            
            #line 150 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(ariaExpanded));
            
            #line default
            #line hidden
            this.Write("\" aria-controls=\"");
            
            #line 150 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerContentId(answer)));
            
            #line default
            #line hidden
            this.Write("\" aria-labelledby=\"");
            
            #line 150 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n\t\t\t\t\t<div class=\"cf-accordion-grid-answer__title\">\r\n\t\t\t\t\t");
            
            #line 152 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 // An "other" answer shows an editable text box in the title instead of static text. The text box
 // holds the respondent's typed value, and the answer text serves as the placeholder.
 if (answer.IsOther) {
            
            #line default
            #line hidden
            this.Write("\t\t\t\t\t<input class=\"cf-accordion-grid-answer__other cf-text-box ");
            
            #line 153 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" type=\"text\" id=\"");
            
            #line 153 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 153 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            // The Other value and the placeholder text both go through Encode before being placed
            // inside quoted attribute values.
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 153 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 153 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 153 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" />\r\n\t\t\t\t\t");
            
            #line 154 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 } else {
            
            #line default
            #line hidden
            // A regular answer's text is placed in an element with AnswerTextId, which is the id
            // that the title's aria-labelledby refers to.
            this.Write("\t\t\t\t\t<div class=\"cf-accordion-grid-answer__text\" id=\"");
            
            #line 155 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 155 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("</div>\r\n\t\t\t\t\t");
            
            #line 156 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 } 
            
            #line default
            #line hidden
            this.Write("\t\t\t\t\t</div>\r\n\t\t\t\t</div>\r\n                <div class=\"cf-list cf-collapsing-panel__body cf-accordion-grid-answer__scales\" id=\"");
            
            #line 159 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            // The content element's id equals the title's aria-controls target, which links the
            // toggle to the radio group it shows and hides.
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerContentId(answer)));
            
            #line default
            #line hidden
            // The radio group takes the read-only, labelling and required ARIA attributes from the
            // question and the base class. Its aria-hidden value follows the panel's open state.
            this.Write("\" role=\"radiogroup\" ");
            
            #line 159 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 159 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 159 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            
            #line default
            #line hidden
            this.Write(" aria-hidden=\"");
            
            #line 159 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(ariaContentHidden));
            
            #line default
            #line hidden
            this.Write("\">\r\n\t\t\t\t\t");
            
            #line 160 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 // Each scale becomes one radio in this answer's group, in the order of Question.Scales. The same
 // scales repeat in every panel.
 foreach (var scale in Question.Scales) { 
            
            #line default
            #line hidden
            this.Write("\t\r\n                        ");
            
            #line 161 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
                 // aria-checked, radioSelectedClass and radioItemSelectedClass all come from
                 // IsSelected for the same answer and scale pair, so they always agree.
                 var ariaChecked = !IsSelected(answer, scale) ? "false" : "true"; 
            
            #line default
            #line hidden
            this.Write("                        ");
            
            #line 162 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
                // The scale's group is looked up once and then used by both the start and the end
                // markup of that group.
                var group = scale.GetGroup(Question.ScaleGroups); 
            
            #line default
            #line hidden
            this.Write("\r\n\t\t\t\t\t\t");
            
            #line 163 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 // Before the first scale of a scale group, the markup from GroupHelper.RenderStart opens the
 // group. RenderEnd after the group's last scale closes it, so the wrappers of consecutive scales
 // in one group stay balanced.
 if (scale.IsFirstInGroup(Question.ScaleGroups)) { 
            
            #line default
            #line hidden
            this.Write("                            ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
            this.Write("\r\n\t\t\t\t\t\t");
            
            #line 164 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            } 
            
            #line default
            #line hidden
            this.Write("\r\n                        <div class=\"cf-list__item\">\r\n                            ");
            
            #line 166 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 // Two classes mark the selection: one on the whole radio row here and one on the radio control
 // below. Both derive from the same IsSelected test.
 var radioSelectedClass = !IsSelected(answer, scale) ? "" : "cf-radio-answer--selected"; 
            
            #line default
            #line hidden
            this.Write("\r\n                            <div class=\"cf-radio-answer ");
            
            #line 167 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(radioSelectedClass));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 167 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-radio-answer")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 167 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 167 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            // Scale ids combine the answer and the scale. The same scale code therefore gets a
            // distinct id in each answer's panel.
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleId(answer, scale)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                                <div class=\"cf-radio-answer__control\">\r\n                                    ");
            
            #line 169 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 var radioItemSelectedClass = !IsSelected(answer, scale) ? "" : "cf-radio--selected"; 
            
            #line default
            #line hidden
            this.Write("                                    <div id=\"");
            
            #line 170 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleControlId(answer, scale)));
            
            #line default
            #line hidden
            this.Write("\" class=\"cf-radio ");
            
            #line 170 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(radioItemSelectedClass));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 170 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(answer, scale)));
            
            #line default
            #line hidden
            this.Write(" tabindex=\"");
            
            #line 170 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            // Only the one radio chosen by TabIndex gets tabindex "0". Every other radio on the
            // page gets "-1".
            this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer, scale)));
            
            #line default
            #line hidden
            this.Write("\" role=\"radio\" aria-checked=\"");
            
            #line 170 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(ariaChecked));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 170 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, scale)));
            
            #line default
            #line hidden
            this.Write("></div>\r\n                                </div>\r\n                                <div class=\"cf-radio-answer__content\">\r\n                                    <div class=\"cf-radio-answer__text\" id=\"");
            
            #line 173 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleTextId(answer, scale)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                                        ");
            
            #line 175 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(scale.Text));
            
            #line default
            #line hidden
            this.Write("\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n\t\t\t\t\t\t</div>\t\r\n\t\t\t\t\r\n\t\t\t\t\t\t");
            
            #line 180 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 // Closes the group wrapper opened before the group's first scale, using the group found at the
 // top of this iteration.
 if (scale.IsLastInGroup(Question.ScaleGroups)) { 
            
            #line default
            #line hidden
            this.Write("                            ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
            this.Write("\r\n\t\t\t\t\t\t");
            
            #line 181 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 } 
            
            #line default
            #line hidden
            this.Write("\t\t\t\t\t");
            
            #line 182 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
} 
            
            #line default
            #line hidden
            this.Write("\t\t\t\t</div>\t\t\t\r\n\t\t\t</div>\t\t\t\r\n            <div class=\"cf-accordion-grid-answer__selected-list ");
            
            #line 185 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            // The summary list is the counterpart of the collapsible content: it gets the hidden
            // modifier when the panel is open and is shown when the panel is closed.
            this.Write(this.ToStringHelper.ToStringWithCulture(!isOpen ? "" : "cf-accordion-grid-answer__selected-list--hidden"));
            
            #line default
            #line hidden
            this.Write("\"  aria-hidden=\"");
            
            #line 185 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(ariaSelectedListHidden));
            
            #line default
            #line hidden
            this.Write("\">\r\n                ");
            
            #line 186 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 // GetSelectedScale returns null when the answer has no value, which leaves the summary list
 // empty.
 var selectedScale = GetSelectedScale(answer); 
            
            #line default
            #line hidden
            this.Write("\r\n                ");
            
            #line 187 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 if (selectedScale != null) { 
            
            #line default
            #line hidden
            this.Write("\t\t\t\t    <div class=\"cf-accordion-grid-answer__selected-item\" ");
            
            #line 188 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            // The summary item shows the chosen scale's text, tinted by the scale's
            // BackgroundColor when one is set.
            this.Write(this.ToStringHelper.ToStringWithCulture(GetSelectedScaleColorStyle(selectedScale)));
            
            #line default
            #line hidden
            this.Write(">");
            
            #line 188 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedScale.Text));
            
            #line default
            #line hidden
            this.Write("</div>\r\n                ");
            
            #line 189 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 } 
            
            #line default
            #line hidden
            this.Write("\t\t\t</div>\r\n\r\n            ");
            
            #line 192 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 // Right-hand text is rendered only when the question enables it and this answer has a non-null
 // RightText. An empty string still renders an empty element.
 if (Question.AnswersHaveRightText && answer.RightText != null) { 
            
            #line default
            #line hidden
            this.Write("                <div class=\"cf-accordion-grid-answer__right-text\" id=\"");
            
            #line 193 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerRightTextId(answer)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 193 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.RightText));
            
            #line default
            #line hidden
            this.Write("</div>\r\n\t        ");
            
            #line 194 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
 } 
            
            #line default
            #line hidden
            this.Write("\t\t</div>\r\n\t");
            
            #line 196 "v2\Templates\AccordionGridQuestionContentTemplate.t4"
} 
            
            #line default
            #line hidden
            // Closes the root wrapper after all answer panels have been written.
            this.Write("</div>\r\n");
            // Returns everything this method has written into GenerationEnvironment during this
            // call.
            return this.GenerationEnvironment.ToString();
        }
        private class GroupInfo
        {
            public GroupInfo(AnswerGroupViewModel group, IReadOnlyCollection<AnswerViewModel> items)
            {
                Group = group;
                Items = items;
            }

            public AnswerGroupViewModel Group { get; }

            public IReadOnlyCollection<AnswerViewModel> Items { get; }
        }
    }
    
    #line default
    #line hidden
}
