/*
 * Renders a rank-by-number question inside a mobile Grid3D cell. It produces the ranking content
 * HTML first and hands it to InnerQuestionTemplate, which wraps it with the question text, error
 * list and content container.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Mobile
{
    internal class InnerRankByNumberTemplate : IHtmlTemplate
    {
        private readonly RankingViewModel _question;

        public InnerRankByNumberTemplate(RankingViewModel question)
        {
            _question = question;
        }

        public string Render()
        {
            // InnerQuestionTemplate builds its own mobile provider from the same question, so the
            // content ids and the wrapper ids come from matching provider setups.
            var id = new MobileNodeIdProvider(new NodeIdProvider(_question));
            var rankByNumberContentTemplate = new RankByNumberContentTemplate(_question, id);
            var innerRankByNumberTemplate = new InnerQuestionTemplate(rankByNumberContentTemplate.Render(), _question);
            return innerRankByNumberTemplate.Render();
        }
    }
}
