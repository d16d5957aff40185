/*
 * A read-only result of a scripting call. It has a validity flag, an error message and string
 * key-value pairs, read by indexer, key test, key and value collections or enumeration, and nested
 * dictionaries are reached by key.
 */
using System.Collections;
using System.Collections.Generic;

namespace Lormenia.Extensibility.Framework
{
    public interface IScriptCallResultCollection : IEnumerable<KeyValuePair<string, string>>
    {
        bool IsValid { get; }

        string ErrorMessage { get; }

        string this[string key] { get; }

        IDictionary<string, string> GetDictionary(string key);

        bool ContainsKey(string key);

        Dictionary<string, string>.KeyCollection Keys { get; }

        Dictionary<string, string>.ValueCollection Values { get; }
    }
}
