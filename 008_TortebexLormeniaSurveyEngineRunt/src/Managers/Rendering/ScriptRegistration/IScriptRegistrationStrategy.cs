/*
 * Strategy that registers scripts; Register takes no arguments.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration
{
	public interface IScriptRegistrationStrategy
	{
		void Register();
	}
}
