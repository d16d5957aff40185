namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerDropdownGridAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<GridViewModel>, IHtmlTemplate
    {
        public InnerDropdownGridAnswerTemplate(GridViewModel question, AnswerViewModel answer) : base(question, answer) { }

        /// <summary>
        /// Returns true if this scale is currently selected
        /// </summary>
        private bool IsSelected(AnswerViewModel scale)
        {
            return Question.Values.ContainsKey(Answer.Code)
                    && Question.Values[Answer.Code] == scale.Code;
        }
		
		#line hidden
		public override string TransformText()
		{
            this.Write("\r\n<td class=\"cf-table-layout__cell\">\r\n\t<select class=\"cf-dropdown "); 
	var r = ViewModelExtensions.RTL(Question, "cf-dropdown"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(r)); 
            this.Write(" cf-grid-dropdown-answer "); 
	var crtl = ViewModelExtensions.RTL(Question, "cf-grid-dropdown-answer"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(crtl)); 
            this.Write("\" id=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId())); 
            this.Write("\" "); 
	var d = ViewModelExtensions.ReadOnly(Question); 
            this.Write(this.ToStringHelper.ToStringWithCulture(d)); 
            this.Write(" >\r\n\t\t<option class=\"cf-dropdown__item\" value=\"\">"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.DropdownTitle)); 
            this.Write("</option>\r\n\r\n\t\t");
            foreach (AnswerViewModel a in Question.Scales){ 
            this.Write("\t\t"); 
            string selectedClass = IsSelected(a) ? "cf-dropdown__item--selected" : ""; 
            this.Write("\t\t"); 
            string selected = IsSelected(a) ? "selected" : ""; 
            this.Write("\r\n\t\t<option class=\"cf-dropdown__item "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass)); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(a.StyleName)); 
            this.Write("\" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(selected)); 
            this.Write(" value=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(a.Code)); 
            this.Write("\" id=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(GetScaleId(a))); 
            this.Write("\">"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(a.Text)); 
            this.Write("</option>\r\n\t\t\t\t\t\t\r\n\t\t");
} 
            this.Write("\t</select>\r\n</td>\r\n");
            return this.GenerationEnvironment.ToString();
		}
	}
}
