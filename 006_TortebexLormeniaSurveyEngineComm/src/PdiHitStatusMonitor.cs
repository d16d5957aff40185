/*
 * Holds an error flag and an SQL server name, both settable.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public class PdiHitStatusMonitor
    {
        public bool HasError { get; set; }
        public string SqlServer { get; set; }
    }
}
