/*
 * Supplies one shared NumberFormatInfo with '.' as the decimal separator and no group separator.
 * It is created once in the static constructor and returned to every caller, so numbers are
 * formatted and parsed the same way whatever the current culture is.
 */
using System.Globalization;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	public static class NumberFormat
	{
		private static readonly NumberFormatInfo numberFormatInfo;

		static NumberFormat()
		{
			numberFormatInfo = new NumberFormatInfo();
			numberFormatInfo.NumberDecimalSeparator = ".";
			numberFormatInfo.NumberGroupSeparator = "";
		}

		public static NumberFormatInfo NumberFormatInfo
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return numberFormatInfo;
			}
		}
	}
}
