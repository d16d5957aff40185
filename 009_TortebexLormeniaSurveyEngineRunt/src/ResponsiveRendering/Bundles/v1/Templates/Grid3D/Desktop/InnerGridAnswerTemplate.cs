namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerGridAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<GridViewModel>, IHtmlTemplate
    {
        public InnerGridAnswerTemplate(GridViewModel question, AnswerViewModel answer) : base(question, answer) { }
		
        /// <summary>
        /// Returns true if this scale is currently selected
        /// </summary>
        private bool IsSelected(AnswerViewModel scale)
        {
            return Question.Values.ContainsKey(Answer.Code)
                    && Question.Values[Answer.Code] == scale.Code;
        }
        public override string TransformText()
        {
            this.Write("\r\n");
            foreach (AnswerViewModel a in Question.Scales)
            {
                string selectedClass = IsSelected(a) ? "cf-grid-single-answer--selected" : "";
                this.Write("<td class=\"cf-table-layout__cell\">\r\n\t<div class=\"cf-grid-single-answer ");
				var rtl = ViewModelExtensions.RTL(Question, "cf-grid-single-answer");
                this.Write(this.ToStringHelper.ToStringWithCulture(rtl));
                this.Write(" ");
                this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
                this.Write(" cf-grid-3d-grid-scale ");
                this.Write(this.ToStringHelper.ToStringWithCulture(a.StyleName));
                this.Write("\" id=\"");
                this.Write(this.ToStringHelper.ToStringWithCulture(GetScaleId(a)));
                this.Write("\"></div>\r\n</td>\r\n");            
            }
            return this.GenerationEnvironment.ToString();
        }
    }
}
