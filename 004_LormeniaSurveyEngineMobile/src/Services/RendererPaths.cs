/*
 * Offline renderer paths for the mobile app, constructed with an empty base argument and with the
 * web root fixed to the relative folder web.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class RendererPaths : OfflineRendererPaths
    {
        public RendererPaths() : base("")
        {
        }

        protected override string WebRoot
        {
            get { return "web"; }
        }
    }
}
