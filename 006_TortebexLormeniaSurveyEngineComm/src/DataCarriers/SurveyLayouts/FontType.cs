using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	/// <summary>
	/// Contains available types of font.
	/// </summary>
	[Serializable]
	public enum FontType
	{
		/// <summary>
		/// WebSafe is 0, so an unset font type means WebSafe.
		/// </summary>
		WebSafe,

		GoogleFonts,

		Custom
	}
}
