namespace Lormenia.SurveyEngine.Mobile
{
	/// <summary>
	/// These key strings are stored, so renaming one loses values already saved under it.
	/// </summary>
	public static class SurveyPrefKeys
	{
		///<summary>
		/// Last respondent id serialized as int. 
		///</summary>
		public const string LastRespondentId = "surveypref_lastrespondentid";
	}
}
