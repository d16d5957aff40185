namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerOpenAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<OpenTextListViewModel>, IHtmlTemplate
    {
        public InnerOpenAnswerTemplate(OpenTextListViewModel question, AnswerViewModel answer) : base(question, answer) { }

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

        private string Rows() 
        {
            if (Question.Rows <= 0) 
            {
                return string.Empty;
            }
            
            return string.Format("rows=\"{0}\"", Question.Rows);
        }

        private string Cols()
        {
            if (Question.Columns <= 0) 
            {
                return string.Empty;
            }
            
            return string.Format("cols=\"{0}\"", Question.Columns);
        }

        private string Size()
        {
            if (Question.Columns <= 0) 
            {
                return string.Empty;
            }
            
            return string.Format("size=\"{0}\"", Question.Columns);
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
            this.Write("        <div class=\"cf-affix-input-decorator__input-wrapper\">\r\n            ");
 if (Question.Rows > 1){ 
            this.Write("            "); 
	string noLimit = Question.Columns > 0 ? "cf-grid-open-answer--no-limit" : ""; 
            this.Write("            <textarea class=\"cf-grid-open-answer "); 
	var textareaRtl = ViewModelExtensions.RTL(Question, "cf-grid-open-answer"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(textareaRtl)); 
            this.Write(" cf-text-area "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName)); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-area"))); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(noLimit)); 
            this.Write("\" id=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId())); 
            this.Write("\" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Rows())); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Cols())); 
            this.Write(" "); 
	var readOnly = ViewModelExtensions.ReadOnly(Question); 
            this.Write(this.ToStringHelper.ToStringWithCulture(readOnly)); 
            this.Write(">");
        
            this.Write(this.ToStringHelper.ToStringWithCulture(Value)); 
            this.Write("</textarea>\r\n            ");
} else { 
            this.Write("            "); 
	string noWidthLimit = Question.Columns > 0 ? "cf-grid-open-answer--no-limit" : ""; 
            this.Write("            <input type=\"text\" class=\"cf-grid-open-answer "); 
	var inputRtl = ViewModelExtensions.RTL(Question, "cf-grid-open-answer"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(inputRtl)); 
            this.Write(" cf-text-box "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName)); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box"))); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(noWidthLimit)); 
            this.Write("\" id=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId())); 
            this.Write("\" value=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Value)); 
            this.Write("\" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Size())); 
            this.Write(" "); 
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question))); 
            this.Write(" />\r\n            ");
}
            this.Write("        </div>\r\n        ");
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
