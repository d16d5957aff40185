/*
 * Declares a registration call whose only input is a flag for including normalization modules.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.YuiScriptRegistration
{
    public interface IYuiScriptRegistrationStrategy
    {
        void Register(bool includeIeNormalizationModules);
    }
}
