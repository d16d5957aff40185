namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
	/// <summary>
	/// Serves the pages of a searchable answer list that the responsive client asks for as the
	/// respondent types or loads more.
	/// </summary>
	public static class ResponsiveSearchableAnswerListController
	{
		/// <summary>
		/// The number of answers one search page shows.
		/// </summary>
		public const int MaxNumberToShow = 20;
	}
}
