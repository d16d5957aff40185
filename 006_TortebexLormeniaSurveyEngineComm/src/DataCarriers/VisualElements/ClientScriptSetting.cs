namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	/// <summary>
	/// Client-side scripting setting.
	/// </summary>
	public enum ClientScriptSetting
	{
		/// <summary>
		/// Client-side scripting is allowed.
		/// </summary>
		SCRIPT_ENABLED_YES=2,

		/// <summary>
		/// Client-side scripting is not required for survey page to work correctly. 
		/// </summary>
		SCRIPT_ENABLED_MAYBE=1,

		/// <summary>
		/// Client-side processing is not possible.
		/// </summary>
		SCRIPT_ENABLED_NO=0,
	}
}
