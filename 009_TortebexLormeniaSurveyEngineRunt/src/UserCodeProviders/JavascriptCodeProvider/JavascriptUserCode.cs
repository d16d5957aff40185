/*
 * Runs compiled survey code fragments in a Jint engine by calling a JavaScript function named
 * after each fragment id. It fetches the engine from the provider on every access. The hint-taking
 * run converts the call's return value to a bool, an unwrapped set or an invariant-style string.
 * CPU time measured around each successful run adds up in UserCodeCpuMilliseconds. Failures are
 * unwrapped, traced and rethrown as UserCodeException with a message that the script's own
 * _getErrorMessage can prefix. For test forms, the exception also carries a ScriptError tied to
 * the fragment's node.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using Tortebex.Lormenia.Authoring.SurveyScripting;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Paths;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Jint;
using Jint.Native;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders.JavascriptCodeProvider
{
	public class JavascriptUserCode : IUserCode
	{
		private readonly IJintEngineProvider _jintEngineProvider;
		private readonly IFormInfo _formInfo;
		private readonly CodeFragments _codeFragments;

		public const string TraceCategory = "JavascriptUserCode";

		public JavascriptUserCode(IJintEngineProvider jintEngineProvider, CodeFragments codeFragments, IFormInfo formInfo)
		{
			_jintEngineProvider = jintEngineProvider;
			_codeFragments = codeFragments;
			_formInfo = formInfo;
			UserCodeCpuMilliseconds = 0;
		}

		/// <summary>
		/// The call's return value is discarded.
		/// </summary>
		public void RunFragment(int codeFragmentId)
		{
			Execute(codeFragmentId);
		}

		public object RunFragment(int codeFragmentId, string hint)
		{
			// The completion value of the call script is the fragment function's return value,
			// read from the same engine right after the call.
			var result = Execute(codeFragmentId).GetCompletionValue().ToObject();

			return CastToProperType(result, hint, codeFragmentId);
		}

		public bool RunCondition(int codeFragmentId)
		{
			// The bool hint converts the value, so a fragment that does not return a
			// boolean gives false.
			return (bool)RunFragment(codeFragmentId, "bool");
		}

		public int UserCodeCpuMilliseconds { get; private set; }

		/// <summary>
		/// Each access asks the provider again. Both providers shown keep the engine in _engine
		/// once built, so repeated access reuses one engine.
		/// </summary>
		private Engine Engine
		{
			get { return _jintEngineProvider.GetEngine(); }
		}

		private Engine Execute(int codeFragmentId)
		{
			Engine result;

			using (var timer = new ThreadTimer())
			{
				try
				{
					result = Engine.Execute(CodeFragment.GetFragmentName(codeFragmentId) + "()");
				}
				catch (Exception e)
				{
					// Only one level is unwrapped, so an error raised inside a .NET method called
					// through reflection is reported by its real cause.
					if (e is TargetInvocationException)
					{
						e = e.InnerException;
					}
					Trace.WriteLineIf(
						TraceSwitches.UserCodeProviderSwitch.Enabled,
						string.Format("Execute fragment:{0} {1}", codeFragmentId, e),
						TraceCategory);

					// The unwrapped exception becomes the inner exception of the thrown
					// UserCodeException.
					throw CreateUserCodeException(GetErrorMessage(codeFragmentId, e), codeFragmentId, e);
				}
				// Only successful runs add CPU time, because a failing fragment throws before this
				// line.
				UserCodeCpuMilliseconds += (int)timer.ElapsedCpuMillis;
			}
			return result;
		}

		/// <summary>
		/// For example, an internal message "Q1 condition" and an exception message "x is
		/// undefined" give "Q1 condition: x is undefined".
		/// </summary>
		private string GetErrorMessage(int codeFragmentId, Exception exception)
		{
			var internalErrorMessage = GetInternalErrorMessage(codeFragmentId);
			if (internalErrorMessage != null)
			{
				return string.Format("{0}: {1}", internalErrorMessage, exception.Message);
			}
			return exception.Message;
		}

		private string GetInternalErrorMessage(int codeFragmentId)
		{
			try
			{
				// The error text comes from a second script run on the same engine, with the
				// fragment id passed as a quoted string. If that run throws, null is returned and
				// only the exception message is used.
				var res = Engine.Execute(string.Format("_getErrorMessage('{0}')", codeFragmentId)).GetCompletionValue();
				return res.ToString();
			}
			catch (Exception e)
			{
				Trace.WriteLineIf(TraceSwitches.UserCodeProviderSwitch.Enabled, "Cannot get internal error message: " + e.Message, TraceCategory);
			}
			return null;
		}

		private UserCodeException CreateUserCodeException(string exceptionMessage, int codeFragmentId, Exception innerException = null)
		{
			// Only test forms get node details. Other forms get a plain exception with just the
			// message and the inner exception.
			if (_formInfo.IsTest)
			{
				var codeFragment = GetCodeFragment(codeFragmentId);
				ScriptError scriptError = null;
				string nodeId = null;
				if (codeFragment != null)
				{
					nodeId = codeFragment.NodeId;
					// A ScriptError is built only when the fragment is found and has a node id,
					// and its line and column are passed as -1.
					if (nodeId != null)
					{
						scriptError = new ScriptError(
							exceptionMessage,
							-1,
							-1,
							codeFragment.ObjectId,
							codeFragment.NodeId,
							codeFragment.ScriptType,
							null,
							ScriptErrorTypes.RuntimeError);
					}
				}
				return new UserCodeException(exceptionMessage, innerException, nodeId) { ScriptError = scriptError };
			}
			return new UserCodeException(exceptionMessage, innerException);
		}

		private CodeFragment GetCodeFragment(int fragmentId)
		{
			return _codeFragments == null ? null : _codeFragments.GetCodeFragmentFromFragmentId(fragmentId);
		}

		/// <summary>
		/// A null or unknown hint returns the converted result unchanged.
		/// </summary>
		private object CastToProperType(object result, string hint, int codeFragmentId)
		{
			if (hint != null)
			{
				switch (hint)
				{
					case "bool":
						// Only a boolean true counts. The number 1 or the string "true" both give
						// false.
						result = result != null && result.Equals(true);
						break;
					case "set":
						var set = result as IJavascriptSet;
						if (set == null)
						{
							// This exception has no inner exception, because no script error
							// occurred.
							throw CreateUserCodeException("Set was expected", codeFragmentId);
						}
						return set.Set;
					case "string":
						if (result != null)
						{
							// With NumberFormat, 2.5 becomes "2.5" even when the thread culture
							// uses a decimal comma.
							result = Convert.ToString(result, NumberFormat);
						}
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Sets a dot as the decimal separator and no group separator, and is shared by every
		/// instance.
		/// </summary>
		private static readonly NumberFormatInfo NumberFormat = new NumberFormatInfo { NumberDecimalSeparator = ".", NumberGroupSeparator = "" };
	}
}
