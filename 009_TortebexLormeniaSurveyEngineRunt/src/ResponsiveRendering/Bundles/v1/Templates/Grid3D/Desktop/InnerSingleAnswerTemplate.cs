namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerSingleAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<SingleViewModel>, IHtmlTemplate
    {
        public InnerSingleAnswerTemplate(SingleViewModel question, AnswerViewModel answer) : base(question, answer) { }

        private bool IsSelected()
        {
            return !string.IsNullOrWhiteSpace(Question.Value) && Question.Value == Answer.Code;
        }
        public override string TransformText()
        {
            this.Write("\r\n");
                string selectedClass = IsSelected() ? "cf-grid-single-answer--selected" : "";
            this.Write("<td class=\"cf-table-layout__cell\">\r\n\t<div class=\"cf-grid-single-answer "); 
	var r = ViewModelExtensions.RTL(Question, "cf-grid-single-answer"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(r)); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass)); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName)); 
            this.Write("\" id=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId())); 
            this.Write("\"></div>\r\n</td>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
