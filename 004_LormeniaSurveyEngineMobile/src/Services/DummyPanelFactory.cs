/*
 * Gives the engine a panel manager that does nothing, and returns null for panel variables and for
 * panels.
 */
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using System.Collections.Generic;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyPanelFactory : IPanelFactory
    {
        /// <summary>
        /// Returns null for any scriptSupportManager and name map, so callers get no
        /// IPanelVariables object.
        /// </summary>
        public IPanelVariables CreatePanelVariables(object scriptSupportManager, IDictionary<int, IEnumerable<string>> panelVariableNames)
        {
            return null;
        }

        /// <summary>
        /// This is the only member here that returns an object. Each call creates a new
        /// DummyPanelManager without using the respondent, mode or panel arguments, so its
        /// properties start at their defaults.
        /// </summary>
        public IPanelManager CreatePanelManager(IRespondent respondent, bool isInMemoryMode, bool isInRdgMode, bool isInMemorySurveyPackage,
            string projectId, bool isTest, SurveyExecutionMode surveyExecutionMode, string enterprisePanelId, SampleOnlyStateType sampleOnlyState)
        {
            return new DummyPanelManager();
        }

        public IPanel CreatePanel(string panelId, SurveyExecutionMode surveyExecutionMode, bool isInMemoryMode, bool isOptimizedDatabaseFormat, int panelistId)
        {
            return null;
        }
    }
}
