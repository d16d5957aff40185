/*
 * Exposes the ASP.NET browser capabilities of the current request to scripts by keeping the
 * HttpBrowserCapabilities passed in and forwarding each property and IsBrowser to it unchanged.
 */
using System.Web;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	public class WebBrowser : IBrowser
	{
		private readonly HttpBrowserCapabilities _httpBrowserCapabilities;

		public WebBrowser(HttpBrowserCapabilities httpBrowserCapabilities)
		{
			_httpBrowserCapabilities = httpBrowserCapabilities;
		}

		public string Version
		{
			get { return _httpBrowserCapabilities.Version; }
		}

		public string Type
		{
			get { return _httpBrowserCapabilities.Type; }
		}

		public bool IsBrowser(string browserName)
		{
			return _httpBrowserCapabilities.IsBrowser(browserName);
		}

		public bool Beta
		{
			get { return _httpBrowserCapabilities.Beta; }
		}

		public string Browser
		{
			get { return _httpBrowserCapabilities.Browser; }
		}

		public string Id
		{
			get { return _httpBrowserCapabilities.Id; }
		}

		public string InputType
		{
			get { return _httpBrowserCapabilities.InputType; }
		}

		public bool IsMobileDevice
		{
			get { return _httpBrowserCapabilities.IsMobileDevice; }
		}

		/// <summary>
		/// Reads any capability by name through the string indexer of HttpBrowserCapabilities.
		/// </summary>
		public string item(string key)
		{
			return _httpBrowserCapabilities[key];
		}

		public bool JavaScript
		{
			get { return _httpBrowserCapabilities.JavaScript; }
		}

		public bool Tables
		{
			get { return _httpBrowserCapabilities.Tables; }
		}

		public bool VBScript
		{
			get { return _httpBrowserCapabilities.VBScript; }
		}
	}
}
