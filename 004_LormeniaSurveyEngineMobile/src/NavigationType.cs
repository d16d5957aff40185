namespace Lormenia.SurveyEngine.Mobile
{
	/// <summary>
	/// This type is carried by the ISurveyEngineWebView.SurveyPageReady event.
	/// </summary>
	public enum NavigationType
	{
		ForwardAndBackward,
		ForwardOnly,
		/// <summary>
		/// OK = (Forward Only) but doesn't reload the webview. Just to show message.
		/// </summary>
		OK,
		None
	}
}
