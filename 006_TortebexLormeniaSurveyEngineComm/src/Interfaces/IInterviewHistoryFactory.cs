/*
 * Creates an interview history service bound to a provider and one respondent id.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IInterviewHistoryFactory
	{
		IInterviewHistoryService Create(InterviewHistoryProvider interviewHistoryProvider, int respondentId);
	}
}
