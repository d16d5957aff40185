namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerNumericAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<NumericListViewModel>, IHtmlTemplate
    {
        public InnerNumericAnswerTemplate(NumericListViewModel question, AnswerViewModel answer) : base(question, answer) { }

        private string Value
        {
            get
            {
                if (!Question.Values.ContainsKey(Answer.Code))
                {
                    return string.Empty;
                }
                
        return ViewModelExtensions.Encode(Question.Values[Answer.Code]);
            }
}

		#line hidden
		public override string TransformText()
		{
            this.Write("\r\n<td class=\"cf-table-layout__cell\">\r\n    <div class=\"cf-affix-input-decorator "); 
	var rtl = ViewModelExtensions.RTL(Question, "cf-affix-input-decorator"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(rtl)); 
            this.Write("\">\r\n        ");
 if(!string.IsNullOrWhiteSpace(Question.InputAffix.Prefix)){ 
            this.Write("        <span class=\"cf-affix-input-decorator__input-prefix\">"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.InputAffix.Prefix)); 
            this.Write("</span>\r\n        ");
} 
            this.Write("        <div class=\"cf-affix-input-decorator__input-wrapper\">\r\n            <input type=\"number\" class=\"cf-grid-numeric-answer "); 
	var crtl = ViewModelExtensions.RTL(Question, " cf-grid-numeric-answer"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(crtl)); 
            this.Write(" cf-text-box cf-text-box--number  "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName)); 
            this.Write(" "); 
	var tbrtl = ViewModelExtensions.RTL(Question, "cf-text-box"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(tbrtl)); 
            this.Write("\" id=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId())); 
            this.Write("\" value=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Value)); 
            this.Write("\""); 
	var d = ViewModelExtensions.ReadOnly(Question); 
            this.Write(this.ToStringHelper.ToStringWithCulture(d)); 
            this.Write(" />\r\n        </div>\r\n        ");
 if(!string.IsNullOrWhiteSpace(Question.InputAffix.Suffix)){ 
            this.Write("        <span class=\"cf-affix-input-decorator__input-suffix\">"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.InputAffix.Suffix)); 
            this.Write("</span>\r\n        ");
} 
            this.Write("    </div>\r\n</td>");
            return this.GenerationEnvironment.ToString();
		}
	}
}
