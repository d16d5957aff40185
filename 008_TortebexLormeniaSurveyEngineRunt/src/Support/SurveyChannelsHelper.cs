/*
 * True when the two flag sets share any bit, so several channels match if one is available.
 */
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    internal static class SurveyChannelsHelper
    {
        public static bool Contains(this SurveyChannels availableChannels, SurveyChannels channel)
        {
            return ((availableChannels & channel) != SurveyChannels.None);
        }
    }
}
