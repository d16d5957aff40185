/*
 * Creates the three panel collaborators: variables from a script support object and names grouped
 * by int key, a manager bound to a respondent and its execution context, and a panel for one
 * panelist.
 */
using System.Collections;
using System.Collections.Generic;
using Tortebex.Lormenia;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IPanelFactory
	{
    IPanelVariables CreatePanelVariables(object scriptSupportManager, IDictionary<int, IEnumerable<string>> panelVariableNames);
    IPanelManager CreatePanelManager(IRespondent respondent, bool isInMemoryMode, bool isInRdgMode, bool isInMemorySurveyPackage, string projectId, bool isTest, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, string enterprisePanelId, SampleOnlyStateType sampleOnlyState);
    /// <summary>
    /// Unlike IDatabaseProviderService.CreatePanel, this takes a panel id and a panelist id instead
    /// of a project and a declarator provider.
    /// </summary>
    IPanel CreatePanel(string panelId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, bool isInMemoryMode, bool isOptimizedDatabaseFormat, int panelistId);
  }
}
