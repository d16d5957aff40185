/*
 * Saves a respondent's downloaded responses and response controls into the project's SQLite
 * database, but only when that respondent has no responses or controls stored locally yet. The
 * first overload passes a lambda that takes a connection to the base Perform, keyed by project id;
 * the connection overload does the checks and inserts. A downloaded response and its control are
 * both inserted under one key, drawn from a counter shared across instances.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using SQLite;

namespace CoreLibrary.Data
{
	public class AppResponseSetDataManager : ResponseSetDataManager
	{
		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
		class PrimaryKeyGenerator
		{
			private const int StartId = 100000;

			private int _currentId;

			public PrimaryKeyGenerator()
			{
				_currentId = StartId;
			}

			/// <summary>
			/// The counter is incremented before it is returned, so the first key is 100001.
			/// </summary>
			public int GetNewPrimaryKey()
			{
				_currentId++;
				return _currentId;
			}
		}

		/// <summary>
		/// Static, and created only by the first constructor call, so every instance draws from one
		/// increasing sequence for the life of the process.
		/// </summary>
		private static PrimaryKeyGenerator _keyGenerator;
		public AppResponseSetDataManager(SurveyEnginePathProvider pathProvider) : base(pathProvider)
		{
			if (_keyGenerator == null)
				_keyGenerator = new PrimaryKeyGenerator();
		}

		public void SyncDownloadedResponse(string projectId, Respondent respondent, Dictionary<string, string> downloadedResponse, Dictionary<string, string> downloadedResponseControl)
			=> Perform(projectId, connection => SyncDownloadedResponse(connection, projectId, respondent, downloadedResponse, downloadedResponseControl));

		public void SyncDownloadedResponse(SQLiteConnection connection, string projectId, Respondent respondent, Dictionary<string, string> downloadedResponse, Dictionary<string, string> downloadedResponseControl)
		{
			// Nothing to store when both dictionaries are null or empty.
			if ((downloadedResponse == null || downloadedResponse.Count == 0) && (downloadedResponseControl == null || downloadedResponseControl.Count == 0))
				return;

			var respondentId = respondent.RespondentId;
			var responseControlsInLocalStorage = connection.Table<ResponseControlElement>().Where(r => r.RespondentId == respondentId).ToList();
			var responsesInLocalStorage = connection.Table<ResponseElement>().Where(r => r.RespondentId == respondentId).ToList().Any();
			var controlsInLocalStorage = responseControlsInLocalStorage.Any();

			// Any row already stored for this respondent wins, so downloaded data is neither
			// merged nor overwritten.
			if (!responsesInLocalStorage && !controlsInLocalStorage)
			{
				bool hasDownloadedResponse = downloadedResponse != null && downloadedResponse.Any();
				bool hasDownloadedResponseControl = downloadedResponseControl != null && downloadedResponseControl.Any();
				// After the early return, at least one dictionary has entries, so a new key is
				// always drawn here.
				int newId = -1;
				if (hasDownloadedResponse || hasDownloadedResponseControl)
					newId = _keyGenerator.GetNewPrimaryKey();

				if (hasDownloadedResponse)
					InsertResponse(connection, newId, respondentId, UpdateTableIdsBasedOnDeclarators(projectId, downloadedResponse), true);

				if (hasDownloadedResponseControl)
					InsertResponseControl(connection, newId, respondentId, new Hashtable(downloadedResponseControl), true);
			}
		}
	}
}
