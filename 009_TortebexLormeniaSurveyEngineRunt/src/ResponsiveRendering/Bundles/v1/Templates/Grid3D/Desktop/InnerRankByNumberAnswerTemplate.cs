namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop
{
    using System.Linq;
    using System;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class InnerRankByNumberAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<RankingViewModel>, IHtmlTemplate
	{
        public InnerRankByNumberAnswerTemplate(RankingViewModel question, AnswerViewModel answer) : base(question, answer) { }

        private string Value
        {
            get
            {
                if (!Question.Values.ContainsKey(Answer.Code))
                {
                    return "";
                }

                return ViewModelExtensions.Encode(Question.Values[Answer.Code].ToString());
            }
        }

        private int AnswersCount
        {
            get
            {
                return Question.Answers.Count();
            }
        }
		#line hidden
		public override string TransformText()
		{
			this.Write("\r\n<td class=\"cf-table-layout__cell\">\r\n    <input type=\"number\" class=\"cf-grid-ran" +
					"k-by-number-answer "); 
	var r = ViewModelExtensions.RTL(Question, "cf-grid-rank-by-number-answer"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(r)); 
            this.Write(" cf-text-box cf-text-box--rank-by-number "); 
	var crtl = ViewModelExtensions.RTL(Question, "cf-text-box"); 
            this.Write(this.ToStringHelper.ToStringWithCulture(crtl)); 
            this.Write("\" min=\"1\"  max=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswersCount)); 
            this.Write("\" value=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(Value)); 
            this.Write("\" id=\""); 
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId())); 
            this.Write("\" "); 
	var d = ViewModelExtensions.ReadOnly(Question); 
            this.Write(this.ToStringHelper.ToStringWithCulture(d)); 
            this.Write(" />\r\n</td> ");
            return this.GenerationEnvironment.ToString();
		}
	}
}
