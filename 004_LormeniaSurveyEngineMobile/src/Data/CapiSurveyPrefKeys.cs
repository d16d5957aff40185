namespace Lormenia.SurveyEngine.Mobile.Data
{
	/// <summary>
	/// Capi survey data. Only device relevant data. Cloud data (responses, respondents, interviewDate) serialized to SurveyPackageCacheEntry in library. 
	/// </summary>
	public static class CapiSurveyPrefKeys
	{
		///<summary>
		/// Cashed capi data keys
		///</summary>
		public const string RespondentColumns = "surveyprefkeys_respondentcolumns";
		/// <summary>
		/// These keys are persisted strings. Changing any value leaves data stored under the old
		/// key unreachable.
		/// </summary>
		public const string DefaultRespondentColumns = "surveyprefkeys_defaultrespondentcolumns";
		public const string DefaultRespondentColumnsETag = "surveyprefkeys_defaultrespondentcolumnsetag ";
		public const string SurveyQuotasETag = "surveyprefkeys_surveyquotasetag";
	}
}
