/*
 * Logger whose LogInfo ignores every message and data dictionary, so these calls have no effect.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummySurveyEngineLogger : Tortebex.Lormenia.SurveyEngine.Common.Interfaces.ISurveyEngineLogger
    {
        public void LogInfo(string message, IDictionary<string, string> data = null)
        {
        }
    }
}
