/*
 * Renders an open text list question as a grid with one row per answer. Each row holds the
 * answer's label or an editable other field, an input or textarea for the answer's value, optional
 * prefix and suffix spans, and an optional right-hand text. Multi-column layout is delegated to a
 * MultiColumnsTemplateHelper built once in the constructor, which supplies the container and
 * per-item style strings. GroupHelper writes group markup around the rows as the loop meets the
 * first and last answer of each group. Saved values are looked up by answer code in the view
 * model's Values.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    /// <summary>
    /// Template for rendering the question content for an open text list question.
    /// </summary>
    internal class OpenTextListContentTemplate : QuestionContentTemplate<OpenTextListViewModel>, IMultiColumnsTemplate
    {
        /// <summary>
        /// Created once per template and read by IsMultiColumns and both grid style methods, so all
        /// three answer from the same helper.
        /// </summary>
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenTextListContentTemplate"/> class.
        /// </summary>
        /// <param name="question">The question.</param>
        public OpenTextListContentTemplate(OpenTextListViewModel question) : base(question)
        {
            // The helper is built after the base constructor has run, so it receives the question
            // exposed by the base class.
            _multiColumnsHelper = new MultiColumnsTemplateHelper(Question);
        }

        /// <summary>
        /// Rowses this instance.
        /// </summary>
        /// <returns>System.String.</returns>
        private string Rows()
        {
            return Question.Rows > 0 ? $"rows=\"{Question.Rows}\"" : string.Empty;
        }

        /// <summary>
        /// Colses this instance.
        /// </summary>
        /// <returns>System.String.</returns>
        private string Cols()
        {
            return Question.Columns > 0 ? $"cols=\"{Question.Columns}\"" : string.Empty;
        }

        /// <summary>
        /// Sizes this instance.
        /// </summary>
        /// <returns>System.String.</returns>
        private string Size()
        {
            // Columns doubles as the text box width: with Columns 20 each single-line input gets
            // size="20", and zero leaves the attribute out.
            return Question.Columns > 0 ? $"size=\"{Question.Columns}\"" : string.Empty;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is multicolumns.
        /// </summary>
        /// <value><c>true</c> if this instance is multicolumns; otherwise, <c>false</c>.</value>
        public bool IsMultiColumns => _multiColumnsHelper.IsMultiColumns;

        /// <summary>
        /// Gets the encoded answer value.
        /// </summary>
        /// <param name="answer">The answer.</param>
        /// <returns>System.String.</returns>
        private string GetEncodedAnswerValue(AnswerViewModel answer)
        {
            // Checks the key first, so an answer whose code has no entry in Values renders an
            // empty field instead of hitting the indexer with a missing key.
            return Question.Values.ContainsKey(answer.Code) ? Question.Values[answer.Code].Encode() : string.Empty;
        }

        /// <summary>
        /// Gets the style for grid container.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetStyleForGridContainer() => _multiColumnsHelper.GetStyleForGridContainer();

        /// <summary>
        /// Gets the style for grid item.
        /// </summary>
        /// <param name="answer">The answer.</param>
        /// <returns>System.String.</returns>
        public string GetStyleForGridItem(AnswerViewModel answer) => _multiColumnsHelper.GetStyleForGridItem(answer);

        /// <summary>
        /// Renders the list of open answers.
        /// </summary>
        /// <returns>System.String.</returns>
        public override string TransformText()
        {
            // The container's modifier classes are computed once for the whole grid. An empty
            // string for either class leaves just a blank in the class list.
            var multiColumnsCssClass = IsMultiColumns ? "cf-grid-layout--multi-columns" : "";
            var rightTextCssClass = Question.AnswersHaveRightText ? "cf-grid-layout--right-text" : "";
            Write("\r\n<div class=\"cf-grid-layout ");
            Write(ToStringHelper.ToStringWithCulture(rightTextCssClass));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-layout")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(multiColumnsCssClass));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            Write(">\r\n    ");
            foreach (var answer in Question.Answers)
            {
                // The group is looked up once per answer and shared by the start and end rendering
                // below, so the opening and closing markup refer to the same group.
                var group = answer.GetGroup(Question.AnswerGroups);
                Write("        ");
                // A group's opening markup is written before the row of its first answer. For
                // answers A, B and C in one group, the start precedes A and the end, written
                // below, follows C.
                if (answer.IsFirstInGroup(Question.AnswerGroups))
                {
                    Write("         ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
                    Write("\r\n    ");
                }

                Write("\r\n    <div class=\"cf-grid-layout__row cf-open-list-answer ");
                Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-open-list-answer")));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
                Write(">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");
                // An answer with an Other object replaces its static label with a text input. That
                // input's value is the encoded Other value, and its placeholder is the encoded
                // answer text.
                if (answer.Other != null)
                {
                    Write("            <input type=\"text\" class=\"cf-open-list-answer__other-input cf-open-list-answer__other cf-text-box cf-grid-layout__row-text-other ");
                    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                    Write(" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
                    Write("/>\r\n            ");
                }
                else
                {
                    Write("            <div class=\"cf-open-list-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n            ");
                }

                Write("        </div>\r\n        <div class=\"cf-grid-layout__row-control cf-open-list-answer__control\">\r\n            ");
                // IsNullOrWhiteSpace covers a null, empty or blank prefix, so only a prefix with
                // visible characters produces the span; the suffix below follows the same rule.
                if (!string.IsNullOrWhiteSpace(Question.InputAffix.Prefix))
                {
                    Write("            <span class=\"cf-open-list-answer__input-prefix\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Prefix));
                    Write("</span>\r\n            ");
                }

                Write("            <div class=\"cf-open-list-answer__input-wrapper\">\r\n                ");
                // Only Rows greater than 1 gives a textarea, so Rows 0 or 1 both yield a
                // single-line input. The open question template differs here, because there Rows 0
                // renders a textarea.
                if (Question.Rows > 1)
                {
                    var textAreaWidthCssClass = Question.Columns > 0 ? "cf-text-area--no-limit" : "";
                    Write("                                <textarea class=\"cf-open-list-answer__input cf-text-area ");
                    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-area")));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(textAreaWidthCssClass));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(Rows()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(Cols()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
                    Write(">");
                    // The textarea takes its stored value as content between the tags, whereas the
                    // input branch below puts the same value in its value attribute.
                    Write(ToStringHelper.ToStringWithCulture(GetEncodedAnswerValue(answer)));
                    Write("</textarea>\r\n                ");
                }
                else
                {
                    // A positive Columns adds the no-limit modifier together with the size
                    // attribute written further down; Columns 0 adds neither.
                    var textBoxWidthCssClass = Question.Columns > 0 ? "cf-text-box--no-limit" : "";
                    Write("                                <input type=\"text\" class=\"cf-open-list-answer__input cf-text-box ");
                    Write(ToStringHelper.ToStringWithCulture(textBoxWidthCssClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                    Write(" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(GetEncodedAnswerValue(answer)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(Size()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
                    Write(" />\r\n                ");
                }

                Write("            </div>\r\n            ");
                if (!string.IsNullOrWhiteSpace(Question.InputAffix.Suffix))
                {
                    Write("            <span class=\"cf-open-list-answer__input-suffix\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Suffix));
                    Write("</span>\r\n            ");
                }

                Write("        </div>\r\n\r\n        ");
                // Every row gets a right-text cell when the question reports right text for its
                // answers. The same flag set the container's right-text class before the loop.
                if (Question.AnswersHaveRightText)
                {
                    Write("            <div class=\"cf-grid-layout__row-text cf-grid-layout__row-text--right\">\r\n                <div class=\"cf-open-list-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerRightTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.RightText));
                    Write("</div>\r\n            </div>\r\n        ");
                }

                Write("    </div>\r\n\r\n    ");
                // Closes the group after the row of its last answer, passing the group found at
                // the top of this iteration.
                if (answer.IsLastInGroup(Question.AnswerGroups))
                {
                    Write("        ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
                    Write("\r\n    ");
                }

                Write("\r\n    ");
            }

            // Closes the grid container after the loop, so with no answers the output is just the
            // empty container.
            Write("</div>\r\n");
            return GenerationEnvironment.ToString();
        }
    }
}
