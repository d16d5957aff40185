/*
 * Holds the outcome of a script-facing call as string keys and values, with a validity flag and an
 * error message.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IJavascriptCallResultCollection
    {
        bool IsValid { get; }
        string ErrorMessage { get; }
        string[] Keys { get; }
        string[] Values { get; }
        string item(string key);
        IDictionary<string, string> GetDictionary(string key);
        bool ContainsKey(string key);
    }
}
