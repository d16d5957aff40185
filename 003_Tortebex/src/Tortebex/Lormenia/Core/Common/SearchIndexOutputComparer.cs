/*
 * Orders search output strings case-insensitively, then breaks ties by exact character codes.
 */
using System;
using System.Collections.Generic;

namespace Tortebex.Lormenia.Core.Common
{
    /// <summary>
    /// Comparer for propper sorting of search output 
    /// </summary>
    public class SearchIndexOutputComparer : IComparer<String>
    {
        public int Compare(String x, String y)
        {
            var byOrdinalIgnoreCase = StringComparer.OrdinalIgnoreCase.Compare(x, y);
            if (byOrdinalIgnoreCase != 0)
            {
                return byOrdinalIgnoreCase;
            }
            // Gives strings that are equal ignoring case a fixed order: "ABC" precedes "abc"
            // because 'A' is 65 and 'a' is 97.
            return StringComparer.Ordinal.Compare(x, y);
        }
    }
}
