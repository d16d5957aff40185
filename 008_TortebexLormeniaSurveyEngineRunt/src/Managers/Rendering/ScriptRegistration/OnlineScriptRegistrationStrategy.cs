/*
 * A registration strategy whose Register does nothing. It is virtual, so subclasses can supply
 * real behaviour.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration
{
    public class OnlineScriptRegistrationStrategy : IScriptRegistrationStrategy
    {
        public virtual void Register()
        {
            
        }
    }
}
