using System.CodeDom.Compiler;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.HorizontalRatingGrid
{
	[GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class HorizontalRatingGridQuestionContentTemplate : TemplateBase, IHtmlTemplate
	{
		private readonly GridRatingViewModel _question;

		private string MobileQuestionContentId => "mobile_" + _question.QuestionId + "_content";

		private string DesktopQuestionContentId => "desktop_" + _question.QuestionId + "_content";

		public HorizontalRatingGridQuestionContentTemplate(GridRatingViewModel question)
        {
			_question = question;
		}

        private string RenderMobileVersion()
        {
			var template = new MobileHorizontalRatingGridQuestionContentTemplate(_question);
			return template.Render();
        }

		private string RenderDesktopVersion()
		{
			var template = new DesktopHorizontalRatingGridQuestionContentTemplate(_question);
			return template.Render();
		}

		public string Render() => TransformText();

		public override string TransformText()
		{
			Write("\r\n<div class=\"cf-question__content cf-question__content--mobile\" id=\"");
			Write(ToStringHelper.ToStringWithCulture(MobileQuestionContentId));
			Write("\">\r\n    ");
			Write(ToStringHelper.ToStringWithCulture(RenderMobileVersion()));
			Write("\r\n</div>\r\n<div class=\"cf-question__content cf-question__content--desktop cf-question__content--no-padding\" id=\"");
			Write(ToStringHelper.ToStringWithCulture(DesktopQuestionContentId));
			Write("\">\r\n    ");
			Write(ToStringHelper.ToStringWithCulture(RenderDesktopVersion()));
			Write("\r\n</div>");
			return this.GenerationEnvironment.ToString();
		}
	}
}
