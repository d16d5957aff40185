/*
 * Online script strategy whose Register adds no script links.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.WixScriptRegistration
{
	public class OnlineWixScriptRegistrationStrategy : IWixScriptRegistrationStrategy
	{
		public void Register() { }
	}
}
