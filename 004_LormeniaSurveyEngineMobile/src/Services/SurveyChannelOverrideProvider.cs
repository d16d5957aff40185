/*
 * Returns the survey channel given to the constructor as the override, so GetChannel never yields
 * null even though its return type is nullable.
 */
using Tortebex.Lormenia;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class SurveyChannelOverrideProvider : ISurveyChannelOverrideProvider
    {
        private SurveyChannels _surveyChannel;

        public SurveyChannelOverrideProvider(SurveyChannels channel)
        {
            _surveyChannel = channel;
        }

        public SurveyChannels? GetChannel()
        {
            return _surveyChannel;
        }
    }
}
