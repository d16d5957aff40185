using System;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class ProgressBarTemplate : TemplateBase, IHtmlTemplate
    {
        private readonly ProgressBarViewModel _model;
        public ProgressBarTemplate(ProgressBarViewModel model)
        {
            _model = model;
        }

        public string Render()
        {
            return TransformText();
        }

        private string TextValue()
        {
            return String.Format("{0} {1}%", _model.Text, _model.Value);
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-page__progress\">\r\n    <div class=\"cf-page__progress-inner cf-progress ");
            Write(ToStringHelper.ToStringWithCulture(_model.IsRtl ? "cf-progress--rtl" : ""));
            Write("\">\r\n        <div class=\"cf-progress__text-for-acc\">");
            Write(ToStringHelper.ToStringWithCulture(TextValue()));
            Write("</div>\r\n        <div class=\"cf-progress__indicator\" style=\"width: ");
            Write(ToStringHelper.ToStringWithCulture(_model.Value));
            Write("%;\"></div>\r\n    </div>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
