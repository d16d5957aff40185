/*
 * Lets script code call an extension by method name using either GET or POST, and every call
 * returns an IJavascriptCallResultCollection. The eight overloads combine an optional dictionary
 * of parameters with an optional timeout given in milliseconds. IsValid exposes a validity flag
 * for the extension point itself.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IJavascriptScriptingExtensionPoint
    {
        bool IsValid { get; }

        IJavascriptCallResultCollection GetRequest(string method);
        IJavascriptCallResultCollection GetRequest(string method, int timeoutInMillisecond);
        IJavascriptCallResultCollection GetRequest(string method, IDictionary<string, object> parameters);
        IJavascriptCallResultCollection GetRequest(string method, IDictionary<string, object> parameters, int timeoutInMillisecond);
        IJavascriptCallResultCollection PostRequest(string method);
        IJavascriptCallResultCollection PostRequest(string method, int timeoutInMillisecond);
        IJavascriptCallResultCollection PostRequest(string method, IDictionary<string, object> parameters);
        IJavascriptCallResultCollection PostRequest(string method, IDictionary<string, object> parameters, int timeoutInMillisecond);
    }
}
