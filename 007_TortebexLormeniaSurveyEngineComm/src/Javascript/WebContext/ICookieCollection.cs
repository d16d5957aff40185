/*
 * Holds cookies keyed by name. AllKeys and Count describe the set, item and Get fetch one cookie,
 * and Save and Remove change the set.
 */
using System.Diagnostics.CodeAnalysis;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public interface ICookieCollection
	{
		string[] AllKeys { get; }
		int Count { get; }

		ICookie item(string key);

		ICookie Get(string key);

		void Save(ICookie cookie);

		void Remove(string key);
	}
}
