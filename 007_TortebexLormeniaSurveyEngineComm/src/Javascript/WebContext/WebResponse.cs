/*
 * Adapts an ASP.NET HttpResponse to IResponse by forwarding every call and property to the
 * response passed in. Headers is rewrapped on each read.
 */
using System.Diagnostics.CodeAnalysis;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public class WebResponse : IResponse
	{
		private readonly System.Web.HttpResponse _httpResponse;

		public WebResponse(System.Web.HttpResponse httpRequest)
		{
			_httpResponse = httpRequest;
		}

		public void Write(object obj)
		{
			_httpResponse.Write(obj);
		}

		public void Clear()
		{
			_httpResponse.Clear();
		}

		public void Close()
		{
			_httpResponse.Close();
		}

		public void End()
		{
			// HttpResponse.End stops the request by throwing ThreadAbortException, so no code
			// after the call runs.
			_httpResponse.End();
		}

		public int Expires
		{
			get { return _httpResponse.Expires; }
			set { _httpResponse.Expires = value; }
		}

		public JavascriptNameValueCollection Headers
		{
			get { return new JavascriptNameValueCollection(_httpResponse.Headers); }
		}

		public string Status
		{
			get { return _httpResponse.Status; }
			set { _httpResponse.Status = value; }
		}

		public void Redirect(string url)
		{
			// The one-argument Redirect also ends the response. Pass false to the two-argument
			// overload to keep executing after the redirect.
			_httpResponse.Redirect(url);
		}

		public void Redirect(string url, bool endResponse)
		{
			_httpResponse.Redirect(url, endResponse);
		}

		public void Write(char[] buffer, int index, int count)
		{
			// Writes count characters starting at index. For example, "abcdef" with index 2 and
			// count 3 writes "cde".
			_httpResponse.Write(buffer, index, count);
		}
	}
}
