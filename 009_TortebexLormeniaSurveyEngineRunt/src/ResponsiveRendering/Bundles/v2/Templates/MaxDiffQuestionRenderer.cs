/*
 * Renders a MaxDiff question as an HTML table with three columns: one for each of two
 * single-choice inner questions, plus one for the answer text. The Columns property sets the order
 * of these columns from AnswerTextPosition. Both the header loop and each body row walk Columns,
 * so their cells line up. Each answer row holds a row-head cell and one radio per inner question.
 * A radio counts as selected when that inner question's Value equals the answer's Code. Ids built
 * from the question id and answer code link each radio through aria-labelledby to its column
 * header text and its answer text.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
 using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
 using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
 using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
 using System;
 using System.Collections.Generic;
 using System.Linq;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class MaxDiffQuestionContentTemplate : QuestionContentTemplate<Grid3DViewModel>
    {
    /// <summary>
    /// Gives the id of the column header text div, which every radio in that column references. For
    /// example, QuestionId "q1" gives "q1_text".
    /// </summary>
    private string GetQuestionTextId(SingleViewModel innerQuestion)
    {
        return innerQuestion.QuestionId + "_text";
    }

    /// <summary>
    /// Gives the id of the radio-answer wrapper. For example, "q1" with answer code "3" gives
    /// "q1_3".
    /// </summary>
    private string GetAnswerId(SingleViewModel innerQuestion, AnswerViewModel answer)
    {
        return innerQuestion.QuestionId + "_" + answer.Code;
    }

    /// <summary>
    /// Gives the id of the radio element inside the wrapper. The same example gives "q1_3_control".
    /// </summary>
    private string GetAnswerControlId(SingleViewModel innerQuestion, AnswerViewModel answer)
    {
        return innerQuestion.QuestionId + "_" + answer.Code + "_control";
    }

    /// <summary>
    /// A null, empty or whitespace Value means nothing is selected, so no answer matches it, not
    /// even one whose Code is empty. Otherwise the match is plain string equality.
    /// </summary>
    private bool IsSelected(SingleViewModel innerQuestion, AnswerViewModel answer)
    {
        return !string.IsNullOrWhiteSpace(innerQuestion.Value) && innerQuestion.Value == answer.Code;
    }

        /// <summary>
        /// Controls whether extra centering classes are added to the header spacer cell and to each
        /// row-head cell.
        /// </summary>
        private bool IsAnswerTextInTheCenter
        {
            get
            {
                return this.Question.AnswerTextPosition == AnswerTextPosition.Center;
            }
        }

        public MaxDiffQuestionContentTemplate(Grid3DViewModel question) : base(question)
        {
            // Adds the no-padding class to the container classes kept by the base template.
            QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

    private IEnumerable<Column> Columns
    {
        get
        {
            // Only SingleViewModel inner questions are kept, and only the first two are used, in
            // their order in Questions. With fewer than two, indexing throws
            // IndexOutOfRangeException.
            var columns = Question.Questions
                .OfType<SingleViewModel>()
                .Select(x => new Column(x))
                .ToArray();
            // A Column with a null Question marks the answer-text column. TransformText checks for
            // that null to choose which cells to write.
            var answerText = new Column();

            // For example, Center yields [first question, answer text, second question], and Left
            // puts the answer text first.
            switch (Question.AnswerTextPosition)
            {
                case AnswerTextPosition.Left:
                    return new [] { answerText, columns[0], columns[1] };
                case AnswerTextPosition.Center:
                    return new [] { columns[0], answerText, columns[1] };
                case AnswerTextPosition.Right:
                    return new [] { columns[0], columns[1], answerText };
                default:
                    // Any other position value throws, which stops rendering of the whole
                    // question.
                    throw new NotImplementedException($"Answer text position type {Question.AnswerTextPosition} is not supported.");
            }
        }
    }

    /// <summary>
    /// Returns an inline style only when the answer is selected and has a background color. For
    /// example, "#f00" gives style="background-color: #f00; border-color: #f00". In every other
    /// case it returns an empty string, so no attribute is written.
    /// </summary>
    private string GetAnswerColorStyle(SingleViewModel innerQuestion, AnswerViewModel answer)
    {
        if (!IsSelected(innerQuestion, answer) || string.IsNullOrEmpty(answer.BackgroundColor))
        {
            return "";
        }
        return "style=\"background-color: " + answer.BackgroundColor + "; border-color: " + answer.BackgroundColor + "\"";
    }

    /// <summary>
    /// Wraps one inner question, or null for the answer-text column.
    /// </summary>
    private class Column
    {
        public SingleViewModel Question { get; }

        public Column(SingleViewModel question = null)
        {
            Question = question;
        }
    }

/// <summary>
/// Reads Columns once for the header and again for every answer row. Each read builds a new array,
/// but the order is the same every time because it depends only on AnswerTextPosition.
/// </summary>
public override string TransformText()
{
            this.Write("\r\n<div class=\"cf-max-diff ");
this.Write(this.ToStringHelper.ToStringWithCulture( Question.RTL("cf-max-diff")));
            this.Write("\">\r\n    <table class=\"cf-table-layout ");
this.Write(this.ToStringHelper.ToStringWithCulture( Question.RTL("cf-table-layout")));
            this.Write(" cf-table-layout--max-diff\">\r\n        <thead class=\"cf-table-layout__head\">\r\n   " +
                    "         <tr class=\"cf-table-layout__row cf-table-layout__row--head cf-max-diff-header" +
                    " ");
this.Write(this.ToStringHelper.ToStringWithCulture( Question.RTL("cf-max-diff-header")));
            this.Write("\">\r\n                ");
                foreach (var column in Columns) 
                {
            this.Write("                    ");
                    SingleViewModel innerQuestion = column.Question;
            this.Write("                    ");
// The answer-text column gets an empty header cell. It gets the column-head class only when
// centered, so that it matches the question headers on either side.
if (innerQuestion == null) {
            this.Write("                        ");
                        string asnwerTextCSSClass = IsAnswerTextInTheCenter ? "cf-table-layout__cell--column-head" : "";
            this.Write("                        <td class=\"cf-table-layout__cell ");
this.Write(this.ToStringHelper.ToStringWithCulture(asnwerTextCSSClass));
            this.Write("\"></td>\r\n                    ");
                    } else {
            this.Write("                        <th class=\"cf-table-layout__cell cf-table-layout__cell--c" +
                    "olumn-head\">\n                            <div class=\"cf-table-layout-cell cf-t" +
                    "able-layout-cell--column-head\">\n                                <div class=\"c" +
                    "f-table-layout-cell__content cf-max-diff-header__text\" id=\"");
this.Write(this.ToStringHelper.ToStringWithCulture( GetQuestionTextId(innerQuestion)));
            this.Write("\">");
this.Write(this.ToStringHelper.ToStringWithCulture( innerQuestion.Text ));
            this.Write("</div>\r\n                            </div>\r\n                        </th>\r\n   " +
                    "                 ");
                    }
            this.Write("                ");
                }
            this.Write("            </tr>\r\n        </thead>\r\n   " +
                    "     <tbody class=\"cf-table-layout__body\"> \r\n            ");
                foreach (AnswerViewModel answer in Question.Answers) { 
            this.Write("                ");
 // Marks only the row whose answer is the same instance as the first answer. An empty Answers list
 // writes no rows and never calls First.
 string firstChildCSS = ReferenceEquals(answer, Question.Answers.First()) ? "cf-table-layout__row--first" : ""; 
            this.Write("                <tr class=\"cf-table-layout__row ");
this.Write(this.ToStringHelper.ToStringWithCulture( firstChildCSS));
            this.Write(" cf-max-diff-answer ");
this.Write(this.ToStringHelper.ToStringWithCulture( Question.RTL("cf-max-diff-answer")));
            this.Write("\">\r\n                ");
                foreach (var column in Columns) {
            this.Write("                    ");
                        SingleViewModel innerQuestion = column.Question;
            this.Write("                    ");
if (innerQuestion == null) {
            this.Write("                        <th class=\"cf-table-layout__cell cf-table-layout__cell" +
                    "--row-head\">\r\n                            ");
                            string asnwerTextRowHeaderCSSClass = IsAnswerTextInTheCenter ? "cf-max-diff-answer__header--center" : "";
            this.Write("                            <div class=\"cf-table-layout-cell cf-table-layout-" +
                    "cell--row-head cf-max-diff-answer__header ");
this.Write(this.ToStringHelper.ToStringWithCulture( asnwerTextRowHeaderCSSClass));
            this.Write("\">\r\n                                <div class=\"cf-table-layout-cell__content" +
                    "\">\r\n                                ");
 // An answer with Other gets a text input instead of the text div. The input holds the encoded
 // other value and shows the answer text as its placeholder.
 if (answer.Other != null) { 
            this.Write("                                    <input id=\"");
this.Write(this.ToStringHelper.ToStringWithCulture( AnswerOtherId(answer)));
            this.Write("\" type=\"text\" class=\"cf-max-diff-answer__other-input cf-text-box cf-tex" +
                    "t-box--text-aligned ");
this.Write(this.ToStringHelper.ToStringWithCulture( Question.RTL("cf-text-box")));
            this.Write("\" value=\"");
this.Write(this.ToStringHelper.ToStringWithCulture( answer.Other.Value.Encode()));
            this.Write("\" placeholder=\"");
this.Write(this.ToStringHelper.ToStringWithCulture( answer.Text.Encode() ));
            this.Write("\" ");
this.Write(this.ToStringHelper.ToStringWithCulture( Question.ReadOnly()));
            this.Write(" />\r\n                                ");
 } else { 
            this.Write("                                    <div class=\"cf-max-diff-answer__text\" id" +
                    "=\"");
this.Write(this.ToStringHelper.ToStringWithCulture( AnswerTextId(answer)));
            this.Write("\">");
this.Write(this.ToStringHelper.ToStringWithCulture( answer.Text.Encode() ));
            this.Write("</div>\r\n                                ");
 } 
            this.Write("                                </div>\r\n                            </div>\r\n " +
                    "                       </th>\r\n                    ");
                        } else {
            this.Write("                        <td class=\"cf-table-layout__cell cf-max-diff-answer__" +
                    "content\">\n                            <div class=\"cf-table-layout-cell\">\n " +
                    "                               <div class=\"cf-table-layout-cell__content\">\n  " +
                    "                                  ");
                                    // Selection is computed three times for the same pair: once
                                    // for the wrapper class, once for the radio class and once for
                                    // aria-checked. All three always agree.
                                    string checkedCSS = IsSelected(innerQuestion, answer) ? "cf-radio-answer--selected" : "";
            this.Write("                                    <div class=\"cf-radio-answer ");
this.Write(this.ToStringHelper.ToStringWithCulture( checkedCSS));
            this.Write(" ");
this.Write(this.ToStringHelper.ToStringWithCulture( Question.RTL("cf-radio-answer")));
            this.Write(" ");
this.Write(this.ToStringHelper.ToStringWithCulture( answer.StyleName ));
            this.Write("\" id=\"");
this.Write(this.ToStringHelper.ToStringWithCulture( GetAnswerId(innerQuestion, answer)));
            this.Write("\">\r\n                                        <div class=\"cf-radio-answer__contr" +
                    "ol\">\r\n                                            ");
 string isCheckedCSS = IsSelected(innerQuestion, answer) ? "cf-radio--selected" : ""; 
            this.Write("                                            ");
 string isChecked = IsSelected(innerQuestion, answer) ? "true" : "false"; 
            this.Write("                                            <div id=\"");
this.Write(this.ToStringHelper.ToStringWithCulture( GetAnswerControlId(innerQuestion, answer)));
            this.Write("\" class=\"cf-radio ");
this.Write(this.ToStringHelper.ToStringWithCulture( isCheckedCSS));
            this.Write("\" ");
this.Write(this.ToStringHelper.ToStringWithCulture( GetAnswerColorStyle(innerQuestion, answer)));
            this.Write(" role=\"radio\" aria-checked=\"");
this.Write(this.ToStringHelper.ToStringWithCulture( isChecked));
            this.Write("\" aria-labelledby=\"");
// Gives two ids separated by a space, the column header text first and then the answer text, so
// the radio's accessible name combines both.
this.Write(this.ToStringHelper.ToStringWithCulture( GetQuestionTextId(innerQuestion)));
            this.Write(" ");
this.Write(this.ToStringHelper.ToStringWithCulture( AnswerTextId(answer)));
            this.Write("\"></div>\r\n                                        </div>\r\n                  " +
                    "                  </div>\r\n                                </div>\r\n               " +
                    "             </div>\r\n                        </td>\r\n                    ");
                        }
            this.Write("                ");
 } 
            this.Write("            </tr>\r\n            ");
 } 
            this.Write("        </tbody>\r\n    </table>\r\n</div>");
            // Returns everything that was written to GenerationEnvironment as the finished markup.
            return this.GenerationEnvironment.ToString();
        }
    }
}
