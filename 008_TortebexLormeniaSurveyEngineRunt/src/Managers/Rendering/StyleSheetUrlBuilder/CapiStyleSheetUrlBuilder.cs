/*
 * Names the cached stylesheet file for a project and gives its full path. The file name is the
 * project id, then "Test" for test execution modes, then "v" and the version. For example project
 * "p1" in a test mode at version 3 gives "p1Testv3.css". The full path places that file under
 * StylesheetCache inside the Wix renderer path.
 */
using System.Globalization;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder
{
    public class CapiStyleSheetUrlBuilder : IOfflineStyleSheetUrlBuilder
    {
        private readonly Common.IRendererPaths _rendererPaths;

        public CapiStyleSheetUrlBuilder(Common.IRendererPaths rendererPaths)
        {
            _rendererPaths = rendererPaths;
        }

        public string GetStyleSheetFileName(string projectId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, int version)
        {
            // InvariantCulture keeps the version digits free of culture-specific formatting.
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}v{2}.css",
                projectId, SurveyExecutionModeFunctions.IsTest(surveyExecutionMode) ? "Test" : "", version);
        }

        public string GetStyleSheetFullPath(string projectId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, int version)
        {
            // The Wix path is concatenated directly, so it has to end with a separator. A
            // backslash separates the cache folder from the file name.
            return string.Format(@"{0}StylesheetCache\{1}", _rendererPaths.Wix, GetStyleSheetFileName(projectId,
                surveyExecutionMode, version));
        }
    }
}
