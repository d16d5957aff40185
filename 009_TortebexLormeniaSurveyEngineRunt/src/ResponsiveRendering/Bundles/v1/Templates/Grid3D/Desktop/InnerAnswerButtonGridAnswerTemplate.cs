/*
 * Writes the cells of one answer row for a grid question shown as answer buttons in the desktop 3D
 * grid. It emits one td per scale, each a button with that scale's text, style name and an id from
 * GetScaleId. A button gets the selected class when the question's stored value for the row's
 * answer code equals its scale's code.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    internal class InnerAnswerButtonGridAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<GridViewModel>, IHtmlTemplate
    {
        public InnerAnswerButtonGridAnswerTemplate(GridViewModel question, AnswerViewModel answer) : base(question, answer)
        {
        }

        /// <summary>
        /// The key test comes first, so a row with no stored value selects no scale; if Values maps
        /// the row's code to s2, only the s2 button is marked.
        /// </summary>
        private bool IsSelected(AnswerViewModel scale)
        {
            return Question.Values.ContainsKey(Answer.Code) && Question.Values[Answer.Code] == scale.Code;
        }

        public override string TransformText()
        {
            Write("\r\n");
            foreach (var scale in Question.Scales)
            {
                var selectedClass = IsSelected(scale) ? "cf-answer-button--selected" : "";
                Write("<td class=\"cf-table-layout__cell\">\r\n\t<div class=\"cf-answer-button ");
                Write(ToStringHelper.ToStringWithCulture(selectedClass));
                Write(" cf-grid-3d-grid-scale ");
                Write(ToStringHelper.ToStringWithCulture(scale.StyleName));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(GetScaleId(scale)));
                Write("\">\r\n        <div class=\"cf-answer-button__text\">");
                Write(ToStringHelper.ToStringWithCulture(scale.Text));
                Write("</div>\r\n    </div>\r\n</td>\r\n");
            }
            return GenerationEnvironment.ToString();
        }
    }
}
