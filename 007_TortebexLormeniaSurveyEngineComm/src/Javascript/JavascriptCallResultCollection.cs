/*
 * Exposes a script call result collection to the JavaScript engine by holding the collection
 * passed in and forwarding every member to it, so validity, error text, lookups and nested
 * dictionaries come straight from that object. Keys and Values are copied into new arrays on each
 * read, which gives scripts a plain array rather than the live key and value collections.
 */
using System.Collections.Generic;
using System.Linq;
using Lormenia.Extensibility.Framework;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript
{
	public class JavascriptCallResultCollection : IJavascriptCallResultCollection
	{
		private readonly IScriptCallResultCollection _scriptCallResultCollection;

		public JavascriptCallResultCollection(IScriptCallResultCollection scriptCallResultCollection)
		{
			_scriptCallResultCollection = scriptCallResultCollection;
		}

		public bool IsValid
		{
			get { return _scriptCallResultCollection.IsValid; }
		}

		public string ErrorMessage
		{
			get { return _scriptCallResultCollection.ErrorMessage; }
		}

		public string item(string key)
		{
			return _scriptCallResultCollection[key];
		}

		public string[] Keys
		{
			get { return _scriptCallResultCollection.Keys.ToArray(); }
		}

		public string[] Values
		{
			get { return _scriptCallResultCollection.Values.ToArray(); }
		}

		public IDictionary<string, string> GetDictionary(string key)
		{
			return _scriptCallResultCollection.GetDictionary(key);
		}

		public bool ContainsKey(string key)
		{
			return _scriptCallResultCollection.ContainsKey(key);
		}
	}
}
