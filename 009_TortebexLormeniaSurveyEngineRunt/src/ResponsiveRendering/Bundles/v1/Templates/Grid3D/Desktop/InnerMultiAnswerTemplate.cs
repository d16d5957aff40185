namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop
{
    using System;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerMultiAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<MultiViewModel>, IHtmlTemplate
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="question"></param>
        /// <param name="answer"></param>
        public InnerMultiAnswerTemplate(MultiViewModel question, AnswerViewModel answer) : base(question, answer) { }

        private bool IsSelected()
        {
            return Question.Values.Contains(Answer.Code);
        }

        private bool IsExclusive()
        {
            return Answer.IsExclusive;
        }
		#line hidden
		public override string TransformText()
		{
			this.Write("\r\n");
             string selectedClass = IsSelected() ? "cf-grid-multi-answer--selected" : "";
             string exclusiveClass = IsExclusive() ? "cf-grid-multi-answer--exclusive" : "";
			this.Write("<td class=\"cf-table-layout__cell\">\r\n\t<div class=\"cf-grid-multi-answer "); 
	var r = ViewModelExtensions.RTL(Question, "cf-grid-multi-answer"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(r)); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass)); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(exclusiveClass)); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName)); 
            this.Write("\" id=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId())); 
            this.Write("\"></div>\r\n</td>");
            return this.GenerationEnvironment.ToString();
		}
	}
}
