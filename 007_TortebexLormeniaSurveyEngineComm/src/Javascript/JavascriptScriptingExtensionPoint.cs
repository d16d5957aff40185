/*
 * Gives scripts GET and POST calls to an extension point: each overload forwards the method name,
 * optional parameters and optional timeout to the wrapped extension point and wraps the returned
 * result collection in a JavascriptCallResultCollection. The object only forwards calls and holds
 * no state of its own.
 */
using System.Collections;
using System.Collections.Generic;
using Lormenia.Extensibility.Framework;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript
{
	public class JavascriptScriptingExtensionPoint : IJavascriptScriptingExtensionPoint
	{
		private readonly IScriptingExtensionPoint _scriptingExtensionPoint;

		public JavascriptScriptingExtensionPoint(IScriptingExtensionPoint scriptingExtensionPoint)
		{
			_scriptingExtensionPoint = scriptingExtensionPoint;
		}

		public bool IsValid
		{
			get { return _scriptingExtensionPoint.IsValid; }
		}

		public IJavascriptCallResultCollection GetRequest(string method)
		{
			return new JavascriptCallResultCollection(_scriptingExtensionPoint.GetRequest(method));
		}

		/// <summary>
		/// The timeout is passed unchanged, in milliseconds, to the wrapped call.
		/// </summary>
		public IJavascriptCallResultCollection GetRequest(string method, int timeoutInMillisecond)
		{
			return new JavascriptCallResultCollection(_scriptingExtensionPoint.GetRequest(method, timeoutInMillisecond));
		}

		/// <summary>
		/// The generic dictionary is cast to the non-generic IDictionary the wrapped call takes;
		/// this works only when the passed object also implements IDictionary, as
		/// Dictionary&lt;string, object&gt; does, and otherwise throws InvalidCastException.
		/// </summary>
		public IJavascriptCallResultCollection GetRequest(string method, IDictionary<string, object> parameters)
		{
			return new JavascriptCallResultCollection(_scriptingExtensionPoint.GetRequest(method, (IDictionary)parameters));
		}

		public IJavascriptCallResultCollection GetRequest(string method, IDictionary<string, object> parameters, int timeoutInMillisecond)
		{
			return
				new JavascriptCallResultCollection(_scriptingExtensionPoint.GetRequest(method, (IDictionary)parameters, timeoutInMillisecond));
		}

		public IJavascriptCallResultCollection PostRequest(string method)
		{
			return new JavascriptCallResultCollection(_scriptingExtensionPoint.PostRequest(method));
		}

		public IJavascriptCallResultCollection PostRequest(string method, int timeoutInMillisecond)
		{
			return new JavascriptCallResultCollection(_scriptingExtensionPoint.PostRequest(method, timeoutInMillisecond));
		}

		/// <summary>
		/// Same cast as for GetRequest, so the parameters object must implement the non-generic
		/// IDictionary here too.
		/// </summary>
		public IJavascriptCallResultCollection PostRequest(string method, IDictionary<string, object> parameters)
		{
			return new JavascriptCallResultCollection(_scriptingExtensionPoint.PostRequest(method, (IDictionary)parameters));
		}

		public IJavascriptCallResultCollection PostRequest(string method, IDictionary<string, object> parameters, int timeoutInMillisecond)
		{
			return
				new JavascriptCallResultCollection(_scriptingExtensionPoint.PostRequest(method, (IDictionary)parameters, timeoutInMillisecond));
		}
	}
}
