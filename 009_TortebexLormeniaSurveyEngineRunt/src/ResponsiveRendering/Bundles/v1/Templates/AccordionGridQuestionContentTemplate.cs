/*
 * Renders a grid question as an accordion of HTML panels, one per answer row, each holding a radio
 * group of the question's scales. The constructor picks the first answer with no stored value as
 * the single open panel. IsOpen, TabIndex and the aria attributes in TransformText all key off
 * that choice, so at most one panel starts expanded, and none does once every answer has a value.
 * Selection state is read from Question.Values, which maps answer codes to scale codes.
 * TransformText writes the markup in one pass and returns the accumulated text.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System.Collections.Generic;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    internal class AccordionGridQuestionContentTemplate : QuestionContentTemplate<GridViewModel>
    {
        /// <summary>
        /// Consecutive runs of scales that share a group code, built by the NormalizeGroups
        /// iterator, so the runs are computed afresh each time the sequence is enumerated.
        /// </summary>
        private readonly IEnumerable<GroupInfo> _scaleGroupsNormalized;

        /// <summary>
        /// The first answer, in Question.Answers order, whose code has no entry in Question.Values,
        /// or null when every answer has a value. It is fixed at construction, so values changed
        /// later do not move the open panel.
        /// </summary>
        private AnswerViewModel _firstNotSelectedAnswer;

        /// <summary>
        /// Header and body ids are built from the question id and the answer code; for example,
        /// question q1 and answer a2 give "q1_a2_title" and "q1_a2_content". Answer codes therefore
        /// need to be unique within the question for aria-controls to reach one element.
        /// </summary>
        private string AnswerTitleId(AnswerViewModel answer) =>
            Question.QuestionId + "_" + answer.Code + "_title";

        private string AnswerContentId(AnswerViewModel answer) =>
            Question.QuestionId + "_" + answer.Code + "_content";


        public AccordionGridQuestionContentTemplate(GridViewModel question) : base(question)
        {
            _scaleGroupsNormalized = NormalizeGroups(Question.ScaleGroups, Question.Scales);
            _firstNotSelectedAnswer = Question.Answers.FirstOrDefault(answer => !Question.Values.ContainsKey(answer.Code));
        }

        /// <summary>
        /// True only when the answer has a stored value equal to this scale's code; the key check
        /// first avoids reading a missing key for unanswered rows.
        /// </summary>
        private bool IsSelected(AnswerViewModel answer, AnswerViewModel scale) =>
            Question.Values.ContainsKey(answer.Code) && Question.Values[answer.Code] == scale.Code;


        private bool IsOpen(AnswerViewModel answer) => _firstNotSelectedAnswer == answer;

        /// <summary>
        /// Gives tabindex "0" to at most one scale in the whole grid, the entry point of the open
        /// answer's radio group, and "-1" to every other scale, including all scales of closed
        /// answers. For example, with scales 1 to 5 on an unanswered open row, scale 1 gets "0" and
        /// scales 2 to 5 get "-1".
        /// </summary>
        private string TabIndex(AnswerViewModel answer, AnswerViewModel scale)
        {
            var isFirstScaleInOpenedItem = false;
            if (IsOpen(answer))
            {
                // first item is opened
                if (!Question.Values.ContainsKey(answer.Code))
                {
                    // First() would throw on an empty scale list, but TransformText calls this
                    // only from inside its loop over Question.Scales, so the list is non-empty
                    // here.
                    isFirstScaleInOpenedItem = Question.Scales.First().Code == scale.Code;
                }
                else
                {
                    // opened item is selected
                    isFirstScaleInOpenedItem = IsSelected(answer, scale);
                }
            }

            if (isFirstScaleInOpenedItem)
            {
                // focus on the selected radio group so keyboard operations work correctly for the user in modern screen readers
                return "0";
            }

            return "-1";
        }

        /// <summary>
        /// Returns the text of the scale whose code is stored for this answer, or null for an
        /// unanswered row, which suppresses the selected-item div. Single throws if no scale, or
        /// more than one scale, carries the stored code.
        /// </summary>
        private string getSelectedScaleText(AnswerViewModel answer)
        {
            if (!Question.Values.ContainsKey(answer.Code))
            {
                return null;
            }

            return Question.Scales.Single(scale => scale.Code == Question.Values[answer.Code]).Text;
        }

        /// <summary>
        /// Splits the items into runs of consecutive items with the same group code and pairs each
        /// run with its group, looked up by code. For example, group codes A, A, B, A give three
        /// runs: A with 2 items, B with 1 and A with 1, so a group interrupted by another comes
        /// back twice.
        /// </summary>
        private IEnumerable<GroupInfo> NormalizeGroups(IEnumerable<AnswerGroupViewModel> groups, IEnumerable<AnswerViewModel> items)
        {
            // Materialised once so that each SingleOrDefault lookup below scans a list instead of
            // enumerating the caller's sequence again.
            groups = groups.ToList();
            AnswerGroupViewModel currentGroup = null;
            var currentItems = new List<AnswerViewModel>();

            foreach (var item in items)
            {
                // Items with a null group code match the initial null currentGroup, so leading
                // ungrouped items collect under a null group. A code that names no group also
                // leaves currentGroup null, so the next item with that same code fails this test
                // and starts its own single-item run.
                if (item.GroupCode == currentGroup?.Code)
                {
                    currentItems.Add(item);
                    continue;
                }

                // Skipped when nothing has been collected yet, as on a first item that has a group
                // code.
                if (currentItems.Count > 0)
                {
                    yield return new GroupInfo(currentGroup, currentItems);
                }

                // SingleOrDefault yields null for an unknown code and throws if two groups share
                // the code.
                currentGroup = groups.SingleOrDefault(group => group.Code == item.GroupCode);
                currentItems = new List<AnswerViewModel> {item};
            }

            // Flushes the final run; an empty items sequence yields nothing.
            if (currentItems.Count > 0)
            {
                yield return new GroupInfo(currentGroup, currentItems);
            }
        }

        /// <summary>
        /// For each answer, writes a collapsing panel with a header and a radiogroup of scales,
        /// then a summary of the selected scale and optional right text. The open answer gets
        /// aria-expanded true, visible scales and a hidden summary. Every other answer gets the
        /// reverse, so the chosen scale stays visible while its panel is collapsed.
        /// </summary>
        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-accordion-grid  ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-accordion-grid")));
            Write("\">\r\n    ");

            foreach (var answer in Question.Answers)
            {
                Write(" \r\n        ");
                var isOpen = IsOpen(answer);
                Write("        ");
                Write("        ");
                string ariaExpanded = !isOpen ? "false" : "true";
                Write("        ");
                string scalesAriaHidden = !isOpen ? "true" : "false";
                Write("        ");
                // This is the inverse of the scales' aria-hidden, so the summary is exposed to
                // assistive technology only while the panel is closed.
                string selectedListAriaHidden = !isOpen ? "false" : "true";

                Write("        <div class=\"cf-accordion-grid-answer ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-accordion-grid-answer")));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                Write("\">\r\n\r\n            <div class=\"cf-collapsing-panel ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-collapsing-panel")));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(isOpen ? "cf-collapsing-panel--open" : ""));
                Write("\">\r\n                <div class=\"cf-collapsing-panel__title\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerTitleId(answer)));
                Write("\" role=\"button\" tabindex=\"0\" aria-expanded=\"");
                Write(ToStringHelper.ToStringWithCulture(ariaExpanded));
                Write("\" aria-controls=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerContentId(answer)));
                Write("\" aria-labelledby=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                Write("\">\r\n                    <div class=\"cf-accordion-grid-answer__title\">\r\n                    ");

                // A row with an Other value renders an editable text box in place of the plain
                // text div. The box holds the encoded typed value and shows the encoded answer
                // text as its placeholder.
                if (answer.Other != null)
                {
                    Write("                        <input class=\"cf-accordion-grid-answer__other cf-text-box ");
                    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                    Write("\" type=\"text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
                    Write("\" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                    Write(" />\r\n                    ");
                }
                else
                {
                    Write("                        <div class=\"cf-accordion-grid-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n                    ");
                }

                Write("                    </div>\r\n                </div>\r\n                <div class=\"cf-list cf-collapsing-panel__body cf-accordion-grid-answer__scales\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerContentId(answer)));
                Write("\" role=\"radiogroup\" ");
                Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
                Write(" aria-hidden=\"");
                Write(ToStringHelper.ToStringWithCulture(scalesAriaHidden));
                Write("\">\r\n                    ");

                // GroupHelper start markup is written before a scale that IsFirstInGroup reports
                // as first in its group, and end markup after one that IsLastInGroup reports as
                // last. Both checks run against Question.ScaleGroups.
                foreach (var scale in Question.Scales)
                {
                    Write("                        ");
                    string additionalClasses = !IsSelected(answer, scale) ? "" : "cf-accordion-grid-answer__scale-item--selected";
                    Write("                        ");
                    string ariaChecked = !IsSelected(answer, scale) ? "false" : "true";
                    Write("                        ");
                    var group = scale.GetGroup(Question.ScaleGroups);
                    Write("\r\n                        ");

                    if (scale.IsFirstInGroup(Question.ScaleGroups))
                    {
                        Write("                            ");
                        Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
                        Write("\r\n                        ");
                    }

                    Write("\r\n                        <div class=\"cf-list__item cf-accordion-grid-answer__scale-item ");
                    Write(ToStringHelper.ToStringWithCulture(additionalClasses));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(scale.StyleName));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, scale)));
                    Write("\" tabindex=\"");
                    Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, scale)));
                    Write("\" role=\"radio\" aria-checked=\"");
                    Write(ToStringHelper.ToStringWithCulture(ariaChecked));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, scale)));
                    Write(">\r\n                            <div class=\"cf-accordion-grid-answer__scale-item-text\">");
                    Write(ToStringHelper.ToStringWithCulture(scale.Text));
                    Write("</div>\r\n                        </div>\r\n                \r\n                        ");

                    if (scale.IsLastInGroup(Question.ScaleGroups))
                    {
                        Write("                            ");
                        Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
                        Write("\r\n                        ");
                    }

                    Write("                    ");
                }

                Write("                </div>\r\n            </div>\r\n            <div class=\"cf-accordion-grid-answer__selected-list ");
                Write(ToStringHelper.ToStringWithCulture(isOpen ? "cf-accordion-grid-answer__selected-list--hidden" : ""));
                Write("\"  aria-hidden=\"");
                Write(ToStringHelper.ToStringWithCulture(selectedListAriaHidden));
                Write("\">\r\n                ");
                var selectedScaleText = getSelectedScaleText(answer);
                Write("\r\n                ");

                // Unanswered rows leave the summary list empty.
                if (selectedScaleText != null)
                {
                    Write("                <div class=\"cf-accordion-grid-answer__selected-item\" >");
                    Write(ToStringHelper.ToStringWithCulture(selectedScaleText));
                    Write("</div>\r\n                ");
                }

                Write("            </div>\r\n\r\n            ");

                // Right text needs both the question-level flag and a non-null RightText on this
                // answer.
                if (Question.AnswersHaveRightText && answer.RightText != null)
                {
                    Write("                <div class=\"cf-accordion-grid-answer__right-text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerRightTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.RightText));
                    Write("</div>\r\n            ");
                }

                Write("        </div>\r\n    ");
            }

            Write("</div>\r\n");
            // Returns the text accumulated by the Write calls above.
            return GenerationEnvironment.ToString();
        }

        /// <summary>
        /// Pairs a group with its consecutive run of items from NormalizeGroups; the group is null
        /// for leading items without a group code and for items whose code names no group.
        /// </summary>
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
}
