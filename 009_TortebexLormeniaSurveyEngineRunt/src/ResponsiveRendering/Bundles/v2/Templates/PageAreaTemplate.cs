namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class PageAreaTemplate : TemplateBase, IHtmlTemplate
    {
        private PageAreaViewModel ViewModel { get; }

        public PageAreaTemplate(PageAreaViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public string Render()
        {
            return TransformText();
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-page__question-list\" aria-live=\"polite\" aria-atomic=\"false\" aria-relevant=\"additions+removals\">\r\n    ");
            foreach (RenderedVisualElement element in ViewModel.RenderedVisualElements)
            {
                Write("    ");
                Write(ToStringHelper.ToStringWithCulture(element.Question.Html));
                Write("\r\n    ");
            }
            Write("</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
