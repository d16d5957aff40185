/*
 * Implements IScriptingExtensionPoint by handing every GET and POST overload, and the IsValid
 * check, straight to a wrapped instance. Results are returned unchanged and nothing is checked,
 * altered or logged on the way, so callers see exactly the wrapped object's behavior and
 * exceptions.
 */
using System.Collections;
using Lormenia.Extensibility.Framework;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	internal class ScriptingExtensionPointSecurityProxy : IScriptingExtensionPoint
	{
		private readonly IScriptingExtensionPoint _scriptingExtensionPoint;

		public ScriptingExtensionPointSecurityProxy(IScriptingExtensionPoint scriptingExtensionPoint)
		{
			// The inner instance is stored as given. Every member dereferences it, so it must be
			// non-null before the first call.
			_scriptingExtensionPoint = scriptingExtensionPoint;
		}

		public IScriptCallResultCollection GetRequest(string method)
		{
			return _scriptingExtensionPoint.GetRequest(method);
		}

		public IScriptCallResultCollection GetRequest(string method, int timeoutInMillisecond)
		{
			return _scriptingExtensionPoint.GetRequest(method, timeoutInMillisecond);
		}

		public IScriptCallResultCollection GetRequest(string method, IDictionary parameters)
		{
			return _scriptingExtensionPoint.GetRequest(method, parameters);
		}

		public IScriptCallResultCollection GetRequest(string method, IDictionary parameters, int timeoutInMillisecond)
		{
			return _scriptingExtensionPoint.GetRequest(method, parameters, timeoutInMillisecond);
		}

		public IScriptCallResultCollection PostRequest(string method)
		{
			return _scriptingExtensionPoint.PostRequest(method);
		}

		public IScriptCallResultCollection PostRequest(string method, int timeoutInMillisecond)
		{
			return _scriptingExtensionPoint.PostRequest(method, timeoutInMillisecond);
		}

		public IScriptCallResultCollection PostRequest(string method, IDictionary parameters)
		{
			return _scriptingExtensionPoint.PostRequest(method, parameters);
		}

		public IScriptCallResultCollection PostRequest(string method, IDictionary parameters, int timeoutInMillisecond)
		{
			return _scriptingExtensionPoint.PostRequest(method, parameters, timeoutInMillisecond);
		}

		/// <summary>
		/// Read on every access, so it tracks the wrapped object's current state instead of a value
		/// captured at construction.
		/// </summary>
		public bool IsValid => _scriptingExtensionPoint.IsValid;
	}
}
