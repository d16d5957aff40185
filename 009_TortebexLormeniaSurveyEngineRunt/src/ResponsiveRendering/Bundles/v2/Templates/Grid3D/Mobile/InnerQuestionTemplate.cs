using System.CodeDom.Compiler;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Mobile
{
    [GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class InnerQuestionTemplate : TemplateBase, IHtmlTemplate
    {
        private readonly QuestionWithAnswersViewModel _question;
        private string _content;
        private readonly INodeIdProvider _nodeIdProvider;
        private INodeIdProvider ID
        {
            get { return _nodeIdProvider; }
        }

        public InnerQuestionTemplate(string content, QuestionWithAnswersViewModel question)
        {
            _content = content;
            _question = question;
            _nodeIdProvider = new MobileNodeIdProvider(new NodeIdProvider(question));
        }

        public string Render()
        {
            return TransformText();
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-grid-3d-mobile__inner-question cf-grid-3d-mobile-inner-question ");
            Write(ToStringHelper.ToStringWithCulture(_question.RTL("cf-grid-3d-mobile-inner-question")));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(ID.QuestionId()));
            Write("\">\r\n    <div class=\"cf-grid-3d-mobile-inner-question__text\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(ID.QuestionTextId()));
            Write("\">");
            Write(ToStringHelper.ToStringWithCulture(_question.Text));
            Write("</div>\r\n    <div class=\"cf-grid-3d-mobile-inner-question__errors cf-error-block cf-er" +
                    "ror-block--bottom cf-error-block--hidden\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(ID.QuestionErrorId()));
            Write("\">\r\n        <ul class=\"cf-error-list\"></ul>\r\n    </div>\r\n    <div class=\"cf-gri" +
                    "d-3d-mobile-inner-question__content\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(ID.QuestionContentId()));
            Write("\">");
            Write(ToStringHelper.ToStringWithCulture(_content));
            Write("</div>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
