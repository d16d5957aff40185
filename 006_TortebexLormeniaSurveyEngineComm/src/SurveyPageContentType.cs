namespace Tortebex.Lormenia.SurveyEngine.Common
{
	/// <summary>
	/// Contains constants of the allowed response content types.
	/// </summary>
	public enum SurveyPageContentType
	{
		/// <summary>
		/// Chosen per request through RequestKeys.SurveyPageContentType; Html is 0 and the default.
		/// </summary>
		Html,

		Xml,

		Json,

		Static,

		Default = Html,

		Survey = Html,

		HtmlPage = Html
	}
}
