/*
 * Declares one parameterless, result-free registration call; implementations decide what gets
 * registered.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.WixScriptRegistration
{
    public interface IWixScriptRegistrationStrategy
    {
        void Register();
    }
}
