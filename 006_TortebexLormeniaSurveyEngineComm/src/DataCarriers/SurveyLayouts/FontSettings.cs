using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
    /// <summary>
    /// font
    /// </summary>
    [Serializable]
    public class FontSettings
    {
        /// <summary>
        /// font type
        /// </summary>
        public FontType Type { get; set; }

        /// <summary>
        /// alias
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// external link
        /// </summary>
        public string Link { get; set; }
    }
}
