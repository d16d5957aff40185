namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	/// <summary>
	/// The navigation a page allows, as FSM_Page.NavType and Renderer.GetNavigationType give it:
	/// no navigation (only OK), the poll navigation, forward only, or back and forward.
	/// </summary>
	internal static class NavEnable
	{
		public const int NavigationTypeWebNone = 0;

		public const int NavigationTypeWebPoll = 1;

		public const int NavigationTypeWebForward = 2;

		public const int NavigationTypeWebTable = 4;
	}
}
