namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerAnswerButtonsSingleAnswerTemplate :Grid3DDesktopInnerAnswerTemplate<SingleViewModel>, IHtmlTemplate
    {
        public InnerAnswerButtonsSingleAnswerTemplate(SingleViewModel question, AnswerViewModel answer) : base(question, answer) { }

        private bool IsSelected()
        {
            return !string.IsNullOrWhiteSpace(Question.Value) && Question.Value == Answer.Code;
        }

        private string GetAnswerButtonText()
        {
            if (Answer.Other != null)
            {
                if (Question.OtherValues.ContainsKey(Answer.Code))
                {
                    return ViewModelExtensions.Encode(Question.OtherValues[Answer.Code]);
                }
                
            }
            return Answer.Text;
        }

		
		#line hidden
		public override string TransformText()
		{
            this.Write("\r\n");
            string selectedClass = IsSelected() ? "cf-answer-button--selected" : "";
            this.Write("<td class=\"cf-table-layout__cell\">\r\n\t<div class=\"cf-answer-button "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass)); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName)); 
            this.Write("\" id=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId())); 
            this.Write("\">\r\n        <div class=\"cf-answer-button__text\">"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerButtonText())); 
            this.Write("</div>\r\n    </div>\r\n</td>");
            return this.GenerationEnvironment.ToString();
		}
	}
}
