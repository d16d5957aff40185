/*
 * Contract for choosing the responsive layout of a question or an info element, one method each.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	public interface IResponsiveQuestionLayoutProvider
	{
		ResponsiveQuestionLayout GetQuestionLayout(Question question);
		ResponsiveQuestionLayout GetInfoLayout(Info info);
	}
}
