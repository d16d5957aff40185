/*
 * Describes the requesting client's browser as read-only capability values. IsBrowser checks it by
 * name, and item looks up a value by key.
 */
using System.Diagnostics.CodeAnalysis;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public interface IBrowser
	{
		string Version { get; }
		string Type { get; }
		bool Beta { get; }
		string Browser { get; }
		string Id { get; }
		string InputType { get; }
		bool IsMobileDevice { get; }
		bool JavaScript { get; }
		bool Tables { get; }
		bool VBScript { get; }

		bool IsBrowser(string browserName);

		string item(string key);
	}
}
