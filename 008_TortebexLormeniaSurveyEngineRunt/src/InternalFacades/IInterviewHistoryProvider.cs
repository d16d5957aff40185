/*
 * Contract for reading a respondent's interview history and for turning a respId into the
 * responseId that history lookups take.
 */
using Tortebex.Lormenia.Authoring.InterviewHistory;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.InternalFacades
{
	public interface IInterviewHistoryProvider
	{
		InterviewHistoryCollection GetInterviewHistoryWithValidBackTo(string projectId, LormeniaConstants.DatabaseType dbType,
			int respId);
		int GetResponseIdFromRespId(string projectId, LormeniaConstants.DatabaseType dbType, int respId);
	}
}
