/*
 * Satisfies IRespondentAssignmentManager with methods that change nothing and return false for
 * every assignment or unassignment request, whatever project, database type, interviewer or
 * respondent is passed.
 */
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyRespondentAssignmentManager : IRespondentAssignmentManager
    {
        public bool AssignRespondent(string projectId, DatabaseType databaseType, string interviewerName, int respondentId)
        {
            return false;
        }

        public bool UnassignRespondent(string projectId, DatabaseType databaseType, int respondentId)
        {
            return false;
        }
    }
}
