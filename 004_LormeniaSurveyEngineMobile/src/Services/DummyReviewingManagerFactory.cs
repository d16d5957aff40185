/*
 * Returns a new DummyReviewingManager on each call without reading the form info or declarator
 * provider, so reviewing mode is off for every form.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyReviewingManagerFactory: IReviewingManagerFactory
    {
        public IReviewingManager CreateReviewingManager(IFormInfo requestInfo, IDeclaratorProvider declaratorProvider)
        {
            return new DummyReviewingManager();
        }
    }
}
