/*
 * Controls the outgoing HTTP response: its headers, status and expiry, writing an object or a
 * buffer slice, and clearing, ending or redirecting it.
 */
using System.Diagnostics.CodeAnalysis;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public interface IResponse
	{
		int Expires { get; set; }
		JavascriptNameValueCollection Headers { get; }
		string Status { get; set; }

		void Write(object obj);

		void Clear();

		void Close();

		void End();

		void Redirect(string url);

		void Redirect(string url, bool endResponse);

		void Write(char[] buffer, int index, int count);
	}
}
