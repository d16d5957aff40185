/*
 * Implements the history provider in two steps: the caller's respId becomes a responseId through
 * the ISurveyDataService from the Locator, and one InterviewHistoryManager then returns history
 * filtered as UniqueOnlyExcludeLastPage.
 */
using Tortebex.Lormenia.Authoring.InterviewHistory;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.InternalFacades
{
	public class InternalInterviewerHistoryFacade : IInterviewHistoryProvider
	{
		private readonly InterviewHistoryManager _interviewHistoryManager;

		public InternalInterviewerHistoryFacade()
		{
			// The manager is built once, with default(InterviewHistoryProvider) and -1, and this
			// facade reuses it for every history call.
			_interviewHistoryManager = new InterviewHistoryManager(default(InterviewHistoryProvider), -1);
		}

		public InterviewHistoryCollection GetInterviewHistoryWithValidBackTo(string projectId, LormeniaConstants.DatabaseType dbType,
			int respId)
		{
			var responseId = Locator.GetService<ISurveyDataService>().GetResponseIdFromRespId(projectId, dbType, respId);
			// The history query gets the converted responseId, not the respId the caller passed
			// in.
			return _interviewHistoryManager.GetInterviewHistoryWithValidBackTo(projectId, dbType, responseId, InterviewHistoryEntryType.UniqueOnlyExcludeLastPage);
		}

		public int GetResponseIdFromRespId(string projectId, LormeniaConstants.DatabaseType dbType, int respId)
		{
			return Locator.GetService<ISurveyDataService>().GetResponseIdFromRespId(projectId, dbType, respId);
		}
	}
}
