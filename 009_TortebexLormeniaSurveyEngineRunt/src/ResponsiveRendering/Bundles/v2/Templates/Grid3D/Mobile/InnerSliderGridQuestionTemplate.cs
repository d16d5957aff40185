/*
 * Renders a grid question as slider content for the mobile Grid3D layout. The sliders are rendered
 * to a string first, and that HTML is then wrapped in the shared inner-question markup of
 * InnerQuestionTemplate.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Mobile
{
    internal class InnerSliderGridQuestionTemplate : IHtmlTemplate
    {
        private readonly GridViewModel _question;

        public InnerSliderGridQuestionTemplate(GridViewModel question)
        {
            _question = question;
        }

        public string Render()
        {
            var id = new MobileNodeIdProvider(new NodeIdProvider(_question));
            // Content must render before the wrapper is constructed, because InnerQuestionTemplate
            // takes the finished HTML string rather than a template.
            var templateForContent = new SliderGridQuestionContentTemplate(_question, id);
            var innerQuestionTemplate = new InnerQuestionTemplate(templateForContent.Render(), _question);
            return innerQuestionTemplate.Render();
        }
    }
}
