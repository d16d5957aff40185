namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Desktop
{
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using IHtmlTemplate = Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate;
    using ViewModelExtensions = Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions;

    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class InnerStarRatingGridAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<GridRatingViewModel>, IHtmlTemplate
    {
        public InnerStarRatingGridAnswerTemplate(GridRatingViewModel question, AnswerViewModel answer)
            : base(question, answer)
        { }

        private string GetScaleStyleAttr(AnswerViewModel answer, AnswerViewModel scale)
        {
            return Question.GetScaleStyleAttr(answer, scale);
        }

        private bool IsVisuallySelected(AnswerViewModel answer, AnswerViewModel scale)
        {
            if (!Question.Values.ContainsKey(answer.Code))
                return false;

            var selectedCode = Question.Values[answer.Code];
            if (Question.ScaleItems.Contains(scale.Code) && Question.ScaleItems.Contains(selectedCode))
                return Question.ScaleItems.IndexOf(scale.Code) <= Question.ScaleItems.IndexOf(selectedCode);

            return selectedCode == scale.Code;
        }

        private bool IsSelected(AnswerViewModel answer, AnswerViewModel scale)
        {
            return Question.IsScaleSelected(answer, scale);
        }

        public override string TransformText()
        {
            Write("\r\n<td class=\"cf-table-layout__cell\">\r\n    <div class=\"cf-table-layout-cell\">\r\n        <div class=\"cf-table-layout-cell__content\">\r\n            <div class=\"cf-star-rating-scale ");
            Write(ToStringHelper.ToStringWithCulture(RTL("cf-star-rating-scale")));
            Write(" cf-grid-3d-desktop__star-rating-scale\">\r\n                ");

            foreach (AnswerViewModel scale in Question.Scales)
            {
                Write("                ");
                var selectedClass = IsVisuallySelected(Answer, scale) ? "cf-star-rating-item--selected" : "";
                Write("                ");
                var ariaChecked = IsSelected(Answer, scale) ? "true" : "false";
                Write("                <div class=\"cf-star-rating-scale__item cf-grid-3d-desktop__star-rating-scale-item\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(ID.ScaleId(Answer, scale)));
                Write("\">\r\n                    <div class=\"cf-star-rating-item ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-star-rating-item")));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(selectedClass));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(scale.StyleName));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(ID.ScaleControlId(Answer, scale)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(Answer, scale)));
                Write(" tabindex=\"0\" role=\"radio\" aria-checked=\"");
                Write(ToStringHelper.ToStringWithCulture(ariaChecked));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerAndScaleTextsAttr(Answer, scale)));
                Write("></div>\r\n                </div>\r\n                ");
            }

            Write("            </div>\r\n        </div>\r\n    </div>\r\n</td>");
            return GenerationEnvironment.ToString();
        }
    }
}
