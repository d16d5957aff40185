/*
 * Orders strings after decomposing both to Unicode Form D and comparing ordinally without case, so
 * a precomposed accented letter equals its base letter plus combining mark. Null arguments throw.
 */
using System.Collections.Generic;
using System.Text;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Implements a comparer for normalization forms.
    /// </summary>
    public class NormalizationComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return string.Compare(
                x.Normalize(NormalizationForm.FormD), 
                y.Normalize(NormalizationForm.FormD), System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
