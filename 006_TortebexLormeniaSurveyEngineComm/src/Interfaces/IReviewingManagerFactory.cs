/*
 * Creates an IReviewingManager from the request's form info and a declarator provider.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IReviewingManagerFactory
	{
		IReviewingManager CreateReviewingManager(IFormInfo requestInfo, IDeclaratorProvider declaratorProvider);
	}
}
