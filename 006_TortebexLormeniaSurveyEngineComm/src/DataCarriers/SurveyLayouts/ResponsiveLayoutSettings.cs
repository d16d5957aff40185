/*
 * Responsive rendering settings: a version string and a map from theme name to theme settings. The
 * extension below supplies a version when none is set.
 */
using System;
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
    [Serializable]
    public class ResponsiveLayoutSettings
    {
        public string RenderingVersion { get; set; }

        public IDictionary<string, ResponsiveThemeSettings> ThemesSettings = new Dictionary<string, ResponsiveThemeSettings>();
    }

    public static class ResponsiveLayoutSettingsExtension
    {
        /// <summary>
        /// Works even on a null receiver. Null settings, or a null or empty version, both give
        /// "v1".
        /// </summary>
        public static string GetRenderingVersionOrFallback(this ResponsiveLayoutSettings settings)
        {
            if (!String.IsNullOrEmpty(settings?.RenderingVersion))
                return settings.RenderingVersion;

            return "v1";
        }
    }
}
