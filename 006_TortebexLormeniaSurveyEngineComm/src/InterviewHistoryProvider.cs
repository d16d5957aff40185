/*
 * Three storage kinds, each reachable under several alias names.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public enum InterviewHistoryProvider
    {
        DatabaseProvider = 0,
        FileProvider = 1,
        InMemoryProvider = 2,

        /// <summary>
        /// Alias of DatabaseProvider (0), so a switch cannot have a case for both names.
        /// </summary>
        Database = DatabaseProvider,

        InterviewHistorySql = DatabaseProvider,

        ProjectFile = FileProvider,

        MemoryBuffer = InMemoryProvider
    }
}
