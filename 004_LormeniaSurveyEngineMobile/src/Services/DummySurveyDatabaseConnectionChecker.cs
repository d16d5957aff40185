/*
 * Reports the survey database as always reachable: CheckConnection is true for any project and
 * LostConnection stays false.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummySurveyDatabaseConnectionChecker : ISurveyDatabaseConnectionChecker
    {
        public bool CheckConnection(string projectId)
        {
            return true;
        }

        public bool LostConnection
        {
            get
            {
                return false;
            }
        }


    }
}
