namespace Tortebex.Lormenia.SurveyEngine.Common
{
	/// <summary>
	/// Determines response database type. Depends on the following:
	/// 1. interview mode (Test APPLICATION_CLOSED_S Interview)
	/// 2. additional factors (Quick Test, audit testing survey)
	/// </summary>
	public enum SurveyResponseDatabaseType
	{
		/// <summary>
		///  Production APPLICATION_CLOSED_S Interview
		/// </summary>
		Production,

		/// <summary>
		/// Test APPLICATION_CLOSED_S Interview
		/// </summary>
		Test,

		/// <summary>
		/// Quick Test
		/// </summary>
		QuickTest,

		Relay,

		Enterprise
	}
}
