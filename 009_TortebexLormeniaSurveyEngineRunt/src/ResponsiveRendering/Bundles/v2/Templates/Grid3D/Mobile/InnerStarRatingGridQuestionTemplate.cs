/*
 * Renders a star-rating grid question for the mobile Grid3D layout. It passes the mobile
 * star-rating content HTML to InnerQuestionTemplate, which adds the question text, error block and
 * content container around it.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.StarRatingGrid;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Mobile
{
    internal class InnerStarRatingGridQuestionTemplate : IHtmlTemplate
    {
        private GridRatingViewModel _question;

        public InnerStarRatingGridQuestionTemplate(GridRatingViewModel question)
        {
            _question = question;
        }

        public string Render()
        {
            // Unlike the other mobile inner templates, no id provider is passed here; the content
            // template receives only the question.
            var questionContent = new MobileStarRatingGridQuestionContentTemplate(_question);
            var question = new InnerQuestionTemplate(questionContent.Render(), _question);
            return question.Render();
        }
    }
}
