/*
 * Strategy that registers the date script; Register takes no arguments.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DateScriptRegistration
{
	public interface IDateScriptRegistrationStrategy
	{
		void Register();
	}
}
