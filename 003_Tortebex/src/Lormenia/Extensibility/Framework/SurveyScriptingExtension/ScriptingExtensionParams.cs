/*
 * Carries the settings for one scripting extension call. The constructor stores none of its
 * arguments, so CompanyId stays 0 and ExtensionScriptingName and PanelId stay null. The caller
 * must assign Method, Parameters, UsePost and TimeoutInMilliseconds.
 */
using System.Collections.Generic;

namespace Lormenia.Extensibility.Framework.SurveyScriptingExtension
{
    public class ScriptingExtensionParams
    {
        public ScriptingExtensionParams(int companyId, string extensionScriptingName, string projectId, Tortebex.Lormenia.LormeniaConstants.DatabaseType databaseType, int? respondentId, string panelId)
        {
        }

        public int CompanyId { get; private set; }
        public string ExtensionScriptingName { get; private set; }
        public string Method { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
        public bool UsePost { get; set; }
        public int TimeoutInMilliseconds { get; set; }
        public string PanelId { get; private set; }
    }
}
