/*
 * A per-theme responsive setting that holds a mobile threshold as a string.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
    [Serializable]
    public class ResponsiveThemeSettings
    {
        public string MobileThreshold { get; set; }
    }
}
