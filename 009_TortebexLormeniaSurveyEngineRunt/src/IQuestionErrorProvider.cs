/*
 * Contract for getting the error messages to show with one visual element on a page.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	public interface IQuestionErrorProvider
	{
        ErrorMessage[] GetQuestionErrors(VisualElement visualElement);
    }
}
