/*
 * Supplies a scripting extension point from the call settings and a license checker; it returns
 * null for any input.
 */
using Tortebex.Lormenia.Licensing;

namespace Lormenia.Extensibility.Framework.SurveyScriptingExtension
{
    public static class ScriptingExtensionPointFactory
    {
        public static IScriptingExtensionPoint GetScriptingExtensionPoint(ScriptingExtensionParams extensionParams, Tortebex.Lormenia.Licensing.IExtensibilityFrameworkLicenseChecker licenseChecker)
        {
            return null;
        }
    }
}
