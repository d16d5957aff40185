using System.Collections.Generic;
using System.Linq;

using Tortebex.Lormenia.Authoring.InterviewHistory;
using Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

namespace Lormenia.SurveyEngine.Mobile.API
{
	public class RedoQuestionsProvider
	{
		public IEnumerable<InterviewHistoryEntry> GetQuestionsToRedo(
			string projectId,
			int responseId,
			SurveyExecutionMode executionMode)
		{
			// Capi mode reads history from the server provider and server database; every other
			// mode uses the local ones.
			var isCapi = executionMode == SurveyExecutionMode.Capi;
			var interviewHistoryManager = new InterviewHistoryManager(
				isCapi ? InterviewHistoryProvider.Server : InterviewHistoryProvider.Local,
				responseId);

			// Only Redo entries are requested. Cast throws if any returned item is not an
			// InterviewHistoryEntry, and ToList returns a fixed list.
			return interviewHistoryManager.GetInterviewHistoryWithValidBackTo(
				projectId,
				isCapi ? DatabaseType.Server : DatabaseType.Local,
				responseId,
				Tortebex.Lormenia.SurveyEngine.Runtime.Managers.InterviewHistoryEntryType.Redo).Cast<InterviewHistoryEntry>().ToList();

		}

	}
}
