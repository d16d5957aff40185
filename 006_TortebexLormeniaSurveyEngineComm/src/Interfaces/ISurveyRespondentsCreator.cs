/*
 * Adds a respondent to a router survey from a list of forms; userName is optional.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface ISurveyRespondentsCreator
	{
    string AddRespondentToRouterSurvey(string projectId, string[] formsToTransfer, string userName = null);
	}
}
