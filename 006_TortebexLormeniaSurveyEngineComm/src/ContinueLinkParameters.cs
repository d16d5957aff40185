/*
 * Groups rendering modes, theme, progress strings and a forward flag in settable properties; the
 * two rendering modes are nullable, so either may be left unset.
 */
using static Tortebex.Lormenia.LormeniaConstants;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public class ContinueLinkParameters
    {
        public SurveyPageRenderingMode? CurrentRenderingMode { get; set; }
        public SurveyPageRenderingMode? PreviousRenderingMode { get; set; }
        public string CurrentDefaultTheme { get; set; }
        public string PrevPageProgress { get; set; }
        public string LoopProgress { get; set; }
        public string ProgressFractionStack { get; set; }
        public bool Forward { get; set; }
    }
}
