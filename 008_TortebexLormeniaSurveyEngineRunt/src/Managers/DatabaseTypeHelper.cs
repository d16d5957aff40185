/*
 * Maps a test flag to the Test database type, or to Production when the flag is false.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    internal static class DatabaseTypeHelper
    {
        internal static LormeniaConstants.DatabaseType GetDatabaseType(bool isTest)
        {
            return isTest ? LormeniaConstants.DatabaseType.Test : LormeniaConstants.DatabaseType.Production;
        }
    }
}
