/*
 * Supplies no form attribute overrides: each call returns a new, empty dictionary.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.HtmlFormAttributesProvider
{
    public class EmptyHtmlFormAttributesProvider : IHtmlFormAttributesProvider
    {
        public IDictionary<string, string> GetHtmlFormAttributeOverrides()
        {
            return new Dictionary<string, string>();
        }
    }
}
