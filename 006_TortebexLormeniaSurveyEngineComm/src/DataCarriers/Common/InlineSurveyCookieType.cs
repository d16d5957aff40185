using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// cookie type used for inline survey
	/// </summary>
	public enum InlineSurveyCookieType
	{
		/// <summary>
		/// NoCookie is value 0 and therefore the default.
		/// </summary>
		NoCookie,
		BlockRepeatRespondent,
		RememberRespondent,

		PreventStorageAfterJumpPageThrough
	}

	/// <summary>
	/// PromptLocation used for global pop-up invite 
	/// </summary>
	[Serializable]
	public enum PromptLocation
	{
		/// <summary>
		/// Value 0 is the default, so an unset location is BottomRight, not NoPrompt.
		/// </summary>
		BottomRight,
		BottomLeft,
		TopRight,
		TopLeft,
		Centered,
		NoPrompt
	}
}
