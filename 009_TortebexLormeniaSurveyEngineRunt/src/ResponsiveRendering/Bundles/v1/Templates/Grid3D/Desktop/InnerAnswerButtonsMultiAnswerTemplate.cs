/*
 * Writes the single table cell for one answer row of a multi-choice question shown as answer
 * buttons in the desktop 3D grid. The button carries the answer's style name and the id from
 * GetAnswerId, and it gets the selected class when the row's answer code is in the question's
 * Values.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop
{
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

    internal class InnerAnswerButtonsMultiAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<MultiViewModel>, IHtmlTemplate
    {
        public InnerAnswerButtonsMultiAnswerTemplate(MultiViewModel question,
            AnswerViewModel answer) : base(question, answer)
        {
        }

        /// <summary>
        /// Selection is membership of this answer's code in the question's Values collection.
        /// </summary>
        private bool IsSelected() { return Question.Values.Contains(Answer.Code); }

        private bool IsExclusive() { return Answer.IsExclusive; }

        /// <summary>
        /// An Other answer with stored text shows that text, HTML-encoded, in place of its label.
        /// In every other case Answer.Text is returned as it stands.
        /// </summary>
        private string GetAnswerButtonText()
        {
            if (Answer.Other == null || !Question.OtherValues.ContainsKey(Answer.Code))
            {
                return Answer.Text;
            }

            return Question.OtherValues[Answer.Code].Encode();
        }

        public override string TransformText()
        {
            Write("\r\n");
            // An empty string leaves only the base button class on the div.
            var selectedClass = IsSelected() ? "cf-answer-button--selected" : "";
            Write("\r\n<td class=\"cf-table-layout__cell\">\r\n\t<div class=\"cf-answer-button ");
            Write(ToStringHelper.ToStringWithCulture(selectedClass));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(Answer.StyleName));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(GetAnswerId()));
            Write("\">\r\n        <div class=\"cf-answer-button__text\">");
            Write(ToStringHelper.ToStringWithCulture(GetAnswerButtonText()));
            Write("</div>\r\n    </div>\r\n</td> ");
            return GenerationEnvironment.ToString();
        }
    }
}
