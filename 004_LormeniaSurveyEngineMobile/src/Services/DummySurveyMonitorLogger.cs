/*
 * Accepts a SurveyMonitor and discards it; nothing is logged.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummySurveyMonitorLogger : ISurveyMonitorLogger
    {
        public void Log(SurveyMonitor monitor)
        {
        }
    }
}
