/*
 * Renders a SingleViewModel question for the mobile Grid3D layout. Its content markup is built
 * first, then InnerQuestionTemplate places that string in the content div below the question text
 * and error block.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Mobile
{
    internal class InnerSingleQuestionTemplate : IHtmlTemplate
    {
        private readonly SingleViewModel _question;

        public InnerSingleQuestionTemplate(SingleViewModel question)
        {
            _question = question;
        }

        public string Render()
        {
            // The content template gets mobile-style ids, which match the wrapper's, since the
            // wrapper builds a MobileNodeIdProvider the same way.
            var id = new MobileNodeIdProvider(new NodeIdProvider(_question));
            var contentTemplate = new SingleQuestionContentTemplate(_question, id);
            var innerSingleQuestionTemplate = new InnerQuestionTemplate(contentTemplate.Render(), _question);
            return innerSingleQuestionTemplate.Render();
        }
    }
}
