/*
 * Assigns a respondent to an interviewer by name or removes the assignment, per project and
 * database type; each call reports success as a bool.
 */
using Tortebex.Lormenia;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IRespondentAssignmentManager
	{
    bool AssignRespondent(string projectId, LormeniaConstants.DatabaseType databaseType, string interviewerName, int respondentId);
    bool UnassignRespondent(string projectId, LormeniaConstants.DatabaseType databaseType, int respondentId);
	}
}
