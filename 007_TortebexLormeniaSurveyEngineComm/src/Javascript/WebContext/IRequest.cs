/*
 * Gives read access to one incoming HTTP request. Headers, params, form, query and server
 * variables are exposed as JavascriptNameValueCollection, and WebRequest implements this over
 * HttpRequest.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public interface IRequest
	{
		JavascriptNameValueCollection Headers { get; }
		string ContentType { get; }
		int ContentLength { get; }
		IBrowser Browser { get; }
		JavascriptNameValueCollection Params { get; }
		string Path { get; }
		string PhysicalPath { get; }
		Uri Url { get; }
		string UserAgent { get; }
		JavascriptNameValueCollection Form { get; }
		JavascriptNameValueCollection QueryString { get; }
		JavascriptNameValueCollection ServerVariables { get; }

		/// <summary>
		/// The item lookup takes a single key and returns a string, covering every source at once.
		/// </summary>
		string item(string key);

		void ValidateInput();

		string GetRemoteIpAddress();
	}
}
