/*
 * Accepts a PdiHitStatusMonitor and does nothing with it; no data is logged or kept.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyPdiHitStatusLogger: IPdiHitStatusLogger
    {
        public void Log(PdiHitStatusMonitor monitor)
        {
        }
    }
}
