/*
 * Declares one entry point that runs an int code against an object, with a string hint, and
 * returns an object.
 */
using System.Diagnostics.CodeAnalysis;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public interface IMethodInvoker
	{
		object RunCode(object obj, int code, string hint);
	}
}
