using System;
using System.Text;

namespace Tortebex.Lormenia.Core.Common
{
    /// <summary>
    /// Normalizes strings prior indexing and search to fix different character codes for Swedish/Norwegian characters #49103, #58123
    /// </summary>
    public class SearchIndexStringNormalizer : INormalizer<string>
    {
        /// <summary>
        /// Normalizes a string by decomposing precomposed characters into their canonical sequences.
        /// </summary>
        public string Normalize(string obj)
        {
            // FormD splits precomposed letters, e.g. "å" into "a" plus a combining ring, so both
            // encodings index alike. A null string throws.
            return obj.Normalize(NormalizationForm.FormD);
        }
    }
}
