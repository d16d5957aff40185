/*
 * Adapts an ASP.NET HttpRequest to IRequest by forwarding each member to the request given to the
 * constructor. The collection properties and Browser build a new wrapper on every read instead of
 * caching one. Two reads therefore return distinct wrapper objects.
 */
using System.Diagnostics.CodeAnalysis;
using Tortebex.Framework.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public class WebRequest : IRequest
	{
		private readonly System.Web.HttpRequest _httpRequest;

		public WebRequest(System.Web.HttpRequest httpRequest)
		{
			_httpRequest = httpRequest;
		}

		public JavascriptNameValueCollection Headers
		{
			get { return new JavascriptNameValueCollection(_httpRequest.Headers); }
		}

		public string ContentType
		{
			get { return _httpRequest.ContentType; }
		}

		public int ContentLength
		{
			get { return _httpRequest.ContentLength; }
		}

		public IBrowser Browser
		{
			get { return new WebBrowser(_httpRequest.Browser); }
		}

		public JavascriptNameValueCollection Params
		{
			get { return new JavascriptNameValueCollection(_httpRequest.Params); }
		}

		public string Path
		{
			get { return _httpRequest.Path; }
		}

		public string PhysicalPath
		{
			get { return _httpRequest.PhysicalPath; }
		}

		public System.Uri Url
		{
			get { return _httpRequest.Url; }
		}

		public string UserAgent
		{
			get { return _httpRequest.UserAgent; }
		}

		public JavascriptNameValueCollection Form
		{
			get { return new JavascriptNameValueCollection(_httpRequest.Form); }
		}

		public JavascriptNameValueCollection QueryString
		{
			get { return new JavascriptNameValueCollection(_httpRequest.QueryString); }
		}

		public JavascriptNameValueCollection ServerVariables
		{
			get { return new JavascriptNameValueCollection(_httpRequest.ServerVariables); }
		}

		public string item(string key)
		{
			// The HttpRequest indexer searches QueryString, Form, Cookies and ServerVariables in
			// that order. It returns null when none of them has the key.
			return _httpRequest[key];
		}

		public void ValidateInput()
		{
			// Turns on ASP.NET request validation, which checks Form, QueryString and Cookies when
			// they are next read and throws on input it rejects.
			_httpRequest.ValidateInput();
		}

		public string GetRemoteIpAddress()
		{
			// HttpRequest declares no such member, so this call resolves to an extension method
			// from an imported namespace.
			return _httpRequest.GetRemoteIpAddress();
		}
	}
}
