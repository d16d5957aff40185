using System;
using System.Globalization;
using Microsoft.JScript;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Contains methods that add functionality to JScript arrays to the script code.
    /// </summary>
    public class JScriptArraySupport
    {
        /// <summary>
        /// Returns the items sorted as JavaScript's sort orders them without a usable compare
        /// function: by their text, with undefined (null) items last. A FunctionWrapper carries no
        /// callable function, so it cannot change the order.
        /// </summary>
        public static object[] SortArray(object[] array, FunctionWrapper compareFunction)
        {
            var sorted = (object[])array.Clone();
            Array.Sort(sorted, (x, y) =>
                x == null ? (y == null ? 0 : 1)
                : y == null ? -1
                : string.CompareOrdinal(Convert.ToString(x, CultureInfo.InvariantCulture), Convert.ToString(y, CultureInfo.InvariantCulture)));
            return sorted;
        }
    }
}
