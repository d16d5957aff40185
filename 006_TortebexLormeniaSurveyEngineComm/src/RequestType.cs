namespace Tortebex.Lormenia.SurveyEngine.Common
{
	/// <summary>
	/// Only GET and POST are told apart; IFormInfo.RequestType returns one of these.
	/// </summary>
	public enum RequestType
	{
		/// <summary>
		/// HTTP GET request
		/// </summary>
		GET,

		/// <summary>
		/// HTTP POST request
		/// </summary>
		POST,

		Get = GET,

		Post = POST,

		InitialPageRequest,

		DynamicJavascriptCall
	}
}
