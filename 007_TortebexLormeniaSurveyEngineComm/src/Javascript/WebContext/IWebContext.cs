/*
 * Bundles the request, response, browser, server and cookie wrappers in one place. The browser is
 * also reachable through Request.
 */
using System.Diagnostics.CodeAnalysis;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public interface IWebContext
	{
		IRequest Request { get; }
		IResponse Response { get; }
		IBrowser Browser { get; }
		IServer Server { get; }
		ICookieCollection Cookies { get; }
	}
}
