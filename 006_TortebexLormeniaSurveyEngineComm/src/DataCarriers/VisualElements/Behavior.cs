#region

using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

#endregion

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    public class Behavior
    {
        #region Implementation

        /// <summary>
        /// Urls and parameters accumulate across calls and are never cleared, so one instance
        /// builds one growing behavior string.
        /// </summary>
        private readonly StringBuilder urls = new StringBuilder();
        private readonly StringBuilder parameters = new StringBuilder();
        /// <summary>
        /// Reused buffer for ToString; it is reset at the start of each call rather than allocated
        /// anew.
        /// </summary>
        private readonly StringBuilder sb = new StringBuilder();
        private bool hideOnLoad;

        private static string behaviorIntro = " style=\"behavior:";
        private static string behaviorEnd = "\" ";
        private static string urlIntro = " url(";
        private static string urlEnd = ")";
        private const string currentVersion = "2";

        private string UrlPath { get { return Locator.GetService<IRendererPaths>("").WiBehaviors; } }

        public static string GetHiddenOnLoad(ClientScriptSetting scriptEnabled)
        {
            return scriptEnabled == ClientScriptSetting.SCRIPT_ENABLED_YES ? " style=\"visibility:hidden;\"" : "";
        }
        #endregion

        #region Public interface

        /**
        * Adds the htc with an explicit version number to load the behavior
        * @param htc the string prefix of the htc filename such as 'input' or 'dropdown'
        */
        public void AddHtc(string htc, bool hideOnLoad)
        {
            // Hiding is sticky: once any added htc asks to hide on load, later calls with false do
            // not undo it.
            this.hideOnLoad = hideOnLoad || this.hideOnLoad;
            urls.Append(urlIntro);
            urls.Append(UrlPath);
            // The version suffix is appended to the prefix, so "input" becomes "input2.htc" under
            // the behaviors path.
            urls.Append(htc + currentVersion + ".htc");
            urls.Append(urlEnd);
        }

        /**
         * Adds the versioned htc without hiding the element on load
         * @param htc the string prefix of the htc filename such as 'input' or 'dropdown'
         */
        public void AddHtc(string htc)
        {
            AddHtc(htc, false);
        }

        /**
        * Adds a complete url to the current behavior
        * @param url complete htc url
        */
        public void AddUrl(string url)
        {
            urls.Append(urlIntro);
            urls.Append(url);
            urls.Append(urlEnd);
        }

        /**
        * Adds a parameter to the current behavior definition
        * @param name of the parameter
        * @param value of the parameter
        */
        public void AddParameter(string name, string value)
        {
            // A null value is written as an empty attribute value rather than omitted, so the
            // parameter name always appears.
            parameters.Append(name + "=\"" + (value == null ? "" : value) + "\" ");
        }

        public override string ToString()
        {
            return ToString(ClientScriptSetting.SCRIPT_ENABLED_MAYBE);
        }

        /// <summary>
        /// With no urls added the result is empty, and any parameters and the hide-on-load flag are
        /// dropped as well.
        /// </summary>
        public string ToString(ClientScriptSetting scriptEnabled)
        {
            if (urls.Length > 0)
            {
                sb.Length = 0;
                if (hideOnLoad)
                {
                    // The hidden style is emitted only when scripting is known to be enabled; with
                    // scripting off or uncertain the element stays visible.
                    sb.Append(GetHiddenOnLoad(scriptEnabled));
                }
                sb.Append(behaviorIntro);
                sb.Append(urls);
                sb.Append(behaviorEnd);
                sb.Append(parameters);
                return sb.ToString();
            }
            return "";
        }
        #endregion
    }
}
