using System.Collections.Generic;
using System.Linq;

using Tortebex.Lormenia.Authoring.InterviewHistory;
using static Tortebex.Lormenia.LormeniaConstants;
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
			// Capi mode reads history from the database provider and production database; every
			// other mode uses the file provider and test database.
			var isCapi = executionMode == SurveyExecutionMode.Capi;
			var interviewHistoryManager = new InterviewHistoryManager(
				isCapi ? InterviewHistoryProvider.DatabaseProvider : InterviewHistoryProvider.FileProvider,
				responseId);

			// Only unique entries before the current page are requested. Cast throws if any returned item is not an
			// InterviewHistoryEntry, and ToList returns a fixed list.
			return interviewHistoryManager.GetInterviewHistoryWithValidBackTo(
				projectId,
				isCapi ? DatabaseType.Production : DatabaseType.Test,
				responseId,
				Tortebex.Lormenia.SurveyEngine.Runtime.Managers.InterviewHistoryEntryType.UniqueOnlyExcludeLastPage).Cast<InterviewHistoryEntry>().ToList();

		}

	}
}
