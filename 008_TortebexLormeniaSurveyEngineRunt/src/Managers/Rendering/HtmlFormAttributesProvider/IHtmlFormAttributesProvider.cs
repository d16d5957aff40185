/*
 * Supplies overrides for the HTML form's attributes as a string-to-string dictionary.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.HtmlFormAttributesProvider
{
	public interface IHtmlFormAttributesProvider
	{
		IDictionary<string, string> GetHtmlFormAttributeOverrides();
	}
}
