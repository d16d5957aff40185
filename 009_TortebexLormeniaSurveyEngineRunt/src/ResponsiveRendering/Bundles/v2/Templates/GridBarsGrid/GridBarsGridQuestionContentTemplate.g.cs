namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.GridBarsGrid
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

    /// <summary>
    /// Class to produce HTML for grid bars grid question content.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    #line 1 "GridBarsGridQuestionContentTemplate.tt"
    internal class GridBarsGridQuestionContentTemplate : TemplateBase, IHtmlTemplate

    #line default
    #line hidden
    {
        private readonly GridRatingViewModel _question;

        #region Initialize

        /// <summary>
        /// Initializes a new instance of the <see cref="GridBarsGridQuestionContentTemplate" /> class.
        /// </summary>
        /// <param name="question">View model of the question.</param>
        public GridBarsGridQuestionContentTemplate(GridRatingViewModel question)
        {
            _question = question;
        }

        #endregion

        private string MobileQuestionContentId
        {
            get
            {
                return "mobile_" + _question.QuestionId + "_content";
            }
        }

        private string DesktopQuestionContentId
        {
            get
            {
                return "desktop_" + _question.QuestionId + "_content";
            }
        }

        private string RenderMobileVersion()
        {
            return new MobileGridBarsGridQuestionContentTemplate(_question).Render();
        }

        private string RenderDesktopVersion()
        {
            return new DesktopGridBarsGridQuestionContentTemplate(_question).Render();
        }

        /// <summary>
        /// Produces HTML for grid bars grid question content.
        /// </summary>
        /// <returns>Grid bars grid question content HTML.</returns>
        public string Render()
        {
            return TransformText();
        }

        /// <summary>
        /// Generates the transformed text.
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-question__content cf-question__content--mobile\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(MobileQuestionContentId));
            this.Write("\">\r\n    ");
            this.Write(this.ToStringHelper.ToStringWithCulture(RenderMobileVersion()));
            this.Write("\r\n</div>\r\n<div class=\"cf-question__content cf-question__content--desktop cf-questi" +
                    "on__content--no-padding\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(DesktopQuestionContentId));
            this.Write("\">\r\n    ");
            this.Write(this.ToStringHelper.ToStringWithCulture(RenderDesktopVersion()));
            this.Write("\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }

    #line default
    #line hidden
}
