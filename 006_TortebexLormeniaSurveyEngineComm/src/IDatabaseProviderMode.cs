/*
 * Maps a survey execution mode to a cache variant and to an in-memory flag, both read from the
 * same mode argument.
 */
using static Tortebex.Lormenia.LormeniaConstants;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IDatabaseProviderMode
    {
        CacheVariant GetCacheVariant(SurveyExecutionMode surveyExecutionMode);
        bool IsInMemoryMode(SurveyExecutionMode surveyExecutionMode);
    }
}
