/*
 * Supplies a single HTML form attribute override that sets the form method to get; a new
 * dictionary is built on each call, so callers may change the one they get.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.HtmlFormAttributesProvider;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class HtmlFormAttributesProvider : IHtmlFormAttributesProvider
    {
        public IDictionary<string, string> GetHtmlFormAttributeOverrides()
        {
            var attributes = new Dictionary<string, string>();

            attributes.Add("method", "get");

            return attributes;
        }
    }
}
