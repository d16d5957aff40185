namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	/// <summary>
	/// Page kinds that FSM_Page.NavType marks besides its navigation types; on them the CATI
	/// fast-forward and exit buttons are shown.
	/// </summary>
	internal enum PageNavType
	{
		LastPageInFlow = 8,

		ExitPoint = 16
	}
}
