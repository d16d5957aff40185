/*
 * Integer codes for six navigation choices, numbered 0 to 5, grouped as constants.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [System.Serializable]
    public class NavigationTypes
    {
        public const int OK       = 0;
        public const int SAVE     = 1;
        public const int FWD      = 2;
        public const int LOOP_FWD = 3;
        public const int BIDIR    = 4;
        public const int NONE     = 5;
    }
}
