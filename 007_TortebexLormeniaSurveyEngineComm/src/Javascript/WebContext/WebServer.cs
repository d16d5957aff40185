/*
 * Exposes HTML and URL encoding through the HttpServerUtility of the request that is current when
 * the object is built.
 */
using System.Diagnostics.CodeAnalysis;
using System.Web;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public class WebServer : IServer
	{
		private readonly HttpServerUtility _server;

		public WebServer()
		{
			// Outside a request, HttpContext.Current is null and _server stays unset. Instances
			// must therefore be created while a request context is current, before any method is
			// called.
			if (HttpContext.Current != null)
			{
				_server = HttpContext.Current.Server;
			}
		}

		public string HtmlDecode(string s)
		{
			return _server.HtmlDecode(s);
		}

		public string HtmlEncode(string s)
		{
			return _server.HtmlEncode(s);
		}

		public string UrlDecode(string s)
		{
			return _server.UrlDecode(s);
		}

		public string UrlEncode(string s)
		{
			return _server.UrlEncode(s);
		}
	}
}
