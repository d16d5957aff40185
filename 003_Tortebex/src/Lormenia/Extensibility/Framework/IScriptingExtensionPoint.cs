/*
 * A contract for calling a named scripting method by GET or POST. A call can add a non-generic
 * parameter dictionary and a timeout in milliseconds. Each call returns an
 * IScriptCallResultCollection.
 */
using System.Collections;

namespace Lormenia.Extensibility.Framework
{
    public interface IScriptingExtensionPoint
    {
        IScriptCallResultCollection GetRequest(string method);

        IScriptCallResultCollection GetRequest(string method, int timeoutInMillisecond);

        IScriptCallResultCollection GetRequest(string method, IDictionary parameters);

        IScriptCallResultCollection GetRequest(string method, IDictionary parameters, int timeoutInMillisecond);

        IScriptCallResultCollection PostRequest(string method);

        IScriptCallResultCollection PostRequest(string method, int timeoutInMillisecond);

        IScriptCallResultCollection PostRequest(string method, IDictionary parameters);

        IScriptCallResultCollection PostRequest(string method, IDictionary parameters, int timeoutInMillisecond);

        /// <summary>
        /// Reports whether the extension point itself is usable. This is separate from the IsValid
        /// flag on each returned result.
        /// </summary>
        bool IsValid { get; }
    }
}
