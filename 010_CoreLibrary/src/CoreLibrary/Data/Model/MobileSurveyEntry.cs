/*
 * Stored per-survey entry that tracks the root, template and current respondent, plus a JSON
 * string of completed respondent ids. That string is read and written through the get and set
 * helpers, which convert between the column and List<int>. The completion checks compare a count
 * against the MobileSurvey passed in. The count comes from AppRespondentDataManager, built with
 * the path provider for this entry's ServerInfoId, so MultiServerManager must already know that
 * server.
 */
using CoreLibrary.App;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;

namespace CoreLibrary.Data.Model
{
	public class MobileSurveyEntry
	{
		/// <summary>
		/// A MaxCompletionCount above 999, for example 1000, makes IsUnlimitedCompletion return
		/// true.
		/// </summary>
		private const int MaxCompletionLimit = 999;

		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public int ServerInfoId { get; set; }

		public string ProjectId { get; set; }

		public int RootRespondentId { get; set; }

		public int RespondentTemplateId { get; set; }

		public int CurrentRespondentId { get; set; }

		public string CompletedRespondentIds { get; set; }

		public bool IsRemoved { get; set; }

		[Obsolete("Demo survey concept is now deprecated. Please do not use this boolean")]
		public bool IsDemoSurvey { get; set; }

		public DateTime Created { get; set; }

		public string SurveyDescription { get; set; }

		/// <summary>
		/// Survey description which local user (e.g. store clerk) can override.
		/// Unlike SurveyDescription, this property does not get synced from the server.
		/// </summary>
		public string SurveyDescriptionOverride { get; set; }

		public bool IsDeepLinkSyncRequired { get; set; }

		public List<int> GetCompletedRespondentIdList()
		{
			// A null column is first replaced with the JSON of an empty list, "[]". The caller
			// then gets an empty list, and the stored field is changed as a side effect.
			if (CompletedRespondentIds == null)
			{
				CompletedRespondentIds = JsonConvert.SerializeObject(new List<int>());
			}
			return JsonConvert.DeserializeObject<List<int>>(CompletedRespondentIds);
		}

		public void SetCompletedRespondentIdList(List<int> idList)
		{
			CompletedRespondentIds = JsonConvert.SerializeObject(idList);
		}

		public bool IsUnlimitedCompletion(MobileSurvey survey)
		{
			return survey.MaxCompletionCount > MaxCompletionLimit;
		}

		/// <summary>
		/// With 5 completed respondents and MaxCompletionCount 5, this returns true. Each call runs
		/// a fresh data-manager count.
		/// </summary>
		public bool IsMaxCompletionReached(MobileSurvey survey)
		{
			return GetCompletedRespondentsCount() >= survey.MaxCompletionCount;
		}

		public bool IsRespondentInProgress()
		{
			return CurrentRespondentId > 0;
		}

		/// <summary>
		/// The value -1 makes IsRespondentInProgress false, because that method counts only ids
		/// above zero as in progress.
		/// </summary>
		public void ResetCurrentRespondent()
		{
			CurrentRespondentId = -1;
		}

		public string SurveyAdminCode(MobileSurvey survey)
		{
			return survey.SurveyAdminCode;
		}

		public int GetCompletedRespondentsCount()
		{
			AppRespondentDataManager App_data_manager = new AppRespondentDataManager(MultiServerManager.Instance.GetPathProvider(this.ServerInfoId));

			return App_data_manager.GetCompletedRespondentsCount(ProjectId, GetCompletedRespondentIdList());
		}

		public bool HasRootRespondent()
		{
			return RootRespondentId > -1;
		}
	}
}
