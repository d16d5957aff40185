/*
 * Strategy applied to a script URL, returning the URL to emit.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptMinification
{
	public interface IScriptMinificationStrategy
	{
		string Apply(string url);
	}
}
