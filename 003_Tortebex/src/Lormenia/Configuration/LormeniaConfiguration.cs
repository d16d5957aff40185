/*
 * Keeps installation-wide settings as static read-write properties. Each value is shared by all
 * threads and callers, and it stays null until something assigns it.
 */
using System.Collections.Generic;

namespace Lormenia.Configuration
{
    public class LormeniaConfiguration
    {
        #region Api

        public static string InstallationId { get; set; }
        public static string ConfirmData { get; set; }
        public static string ConfirmProgram { get; set; }

        public static string AesKey { get; set; }

        public static string RestApiUrl { get; set; }

        public static IEnumerable<LormeniaServer> LormeniaServers { get; set; }

        public static string Patch { get; set; }

        public static string SharedSurveyDeploymentPath { get; set; }

        public static string SharedData { get; set; }
        public static string WebServiceBaseUrl { get; set; }

        /// <summary>
        /// The key is ignored and the fallback comes back unchanged; for example, GetBoolValue("x",
        /// true) returns true.
        /// </summary>
        public static bool GetBoolValue(string key, bool fallback) { return fallback; }

        #endregion
    }
}
