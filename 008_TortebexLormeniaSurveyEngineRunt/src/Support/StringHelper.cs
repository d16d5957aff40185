/*
 * Validates and normalizes integer text, using NumberFormat.NumberFormatInfo for both parsing and
 * output.
 */
using System.Globalization;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    internal static class StringHelper
    {
        internal static bool IsInteger(string s)
        {            
            // Null, empty and whitespace-only input returns false before any parse is tried.
            if (string.IsNullOrWhiteSpace(s))
            {
                return false;
            }

            int val;    // As int32.
            return int.TryParse(s, NumberStyles.Integer, NumberFormat.NumberFormatInfo, out val);
        }

        /// <summary>
        /// Call only after IsInteger; int.Parse throws here on input that IsInteger rejects.
        /// </summary>
        internal static string FormatInteger(string s)
        {
            int intValue = int.Parse(s, NumberStyles.Integer, NumberFormat.NumberFormatInfo);
            return intValue.ToString(NumberFormat.NumberFormatInfo);
        }
    }
}
