/*
 * Provides HTML and URL encode and decode helpers for strings, which WebServer forwards to the
 * ASP.NET server utility.
 */
using System.Diagnostics.CodeAnalysis;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public interface IServer
	{
		string HtmlDecode(string s);
		string HtmlEncode(string s);
		string UrlDecode(string s);
		string UrlEncode(string s);
	}
}
