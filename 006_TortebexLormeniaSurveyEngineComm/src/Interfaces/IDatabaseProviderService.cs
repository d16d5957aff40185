/*
 * Declares the factory for database-backed survey objects. Initialize receives the project and
 * database settings, and the Create methods build respondents, response sets, panel-based objects,
 * aggregate count services, quota providers and panels. The survey status and mode are exposed as
 * strings.
 */
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IDatabaseProviderService
  {
    void Initialize(string projectId, bool isTest, string sqlServer, bool useSchema, string databaseName, bool reusableDbSupport, bool optimizedDatabaseFormat);

    string SurveyStatus { get; }
    string SurveyMode { get; }

    /// <summary>
    /// Respondents and response sets each have two creation paths: one from form info, survey info
    /// and a requested state, and a database one from a respondent or form info.
    /// </summary>
    IResponseSet CreateResponseSet(IFormInfo formInfo, IRespondent respondent, SurveyInfo surveyInfo, int requestedState);
    IResponseSet CreateDatabaseResponseSet(IRespondent respondent, int initialResponseId);

    IRespondent CreateRespondent(IFormInfo formInfo, SurveyInfo surveyInfo, int requestedState);
    IRespondent CreateDatabaseRespondent(IFormInfo formInfo);

    IRespondent CreatePanelRespondent(int panelistId, object panelDb);
    IResponseSet CreatePanelResponseSet(int panelistId, object panelDb);

    IAggregateCountService CreateAggregateCountService(bool isInMemoryMode);

    /// <summary>
    /// The set of survey channels is nullable but the current channel is not, so callers must
    /// always pass a current channel.
    /// </summary>
    IQuotaProvider CreateQuotaProvider(string projectId, bool isTest,
                                       SurveyChannels? surveyChannels,
                                       LormeniaConstants.SurveyExecutionMode surveyExecutionMode,
                                       SurveyChannels currentSurveyChannel, SurveyInfo surveyInfo);

    IPanel CreatePanel(string projectId, bool isTest, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, bool isInMemoryMode, bool isOptimizedDatabaseFormat, IDeclaratorProvider declaratorStatementManager);
  }
}
