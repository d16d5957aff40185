/*
 * Builds answers and answer groups from a question model. Because T is contravariant, a builder
 * for QuestionWithAnswersModel can serve where a builder for a derived model is expected.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers
{
	public interface IAnswersAndGroupsBuilder<in T> where T : QuestionWithAnswersModel
	{
		AnswersAndGroups Build(T model);
	}
}
