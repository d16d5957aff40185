/*
 * Implements ISurveyRespondentsCreator with a method that adds no respondent and returns an empty
 * string for any input.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummySurveyRespondentsCreator : ISurveyRespondentsCreator
    {
        public string AddRespondentToRouterSurvey(string projectId, string[] formsToTransfer, string userName = null)
        {
            return string.Empty;
        }
    }
}
