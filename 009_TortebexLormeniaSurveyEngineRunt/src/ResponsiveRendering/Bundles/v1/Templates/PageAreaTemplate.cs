namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    /// <summary>
    /// Class PageAreaTemplate.
    /// Implements the <see cref="TemplateBase" />
    /// Implements the <see cref="IHtmlTemplate" />
    /// </summary>
    /// <seealso cref="TemplateBase" />
    /// <seealso cref="IHtmlTemplate" />
    internal class PageAreaTemplate : TemplateBase, IHtmlTemplate
    {
        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>The view model.</value>
        private PageAreaViewModel ViewModel { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageAreaTemplate"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public PageAreaTemplate(PageAreaViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>
        /// Renders this instance.
        /// </summary>
        /// <returns>System.String.</returns>
        public string Render()
        {
            return TransformText();
        }

        /// <summary>
        /// Renders the list of the page's questions.
        /// </summary>
        /// <returns>System.String.</returns>
        public override string TransformText()
        {
            // aria-live polite with additions and removals lets screen readers announce questions
            // that appear or disappear when the page updates, without reading the whole list
            // again.
            Write("\r\n<div class=\"cf-page__question-list\" aria-live=\"polite\" aria-atomic=\"false\" aria-relevant=\"additions+removals\">\r\n    ");
            // Each question's HTML has already been rendered, so it is written as it is with no
            // encoding. An empty list leaves an empty container.
            foreach (var element in ViewModel.RenderedVisualElements)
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
