/*
 * Supplies the survey engine with respondent and response-set objects chosen by the form's
 * SurveyExecutionMode, and with a QuotaMobileProvider for quotas. The database, panel and
 * aggregate-count factories return null, and Initialize does nothing. For a given form,
 * CreateRespondent and CreateResponseSet apply the same Capi test, so the respondent and its
 * response set come from matching Sqlite or InMemory types. The respondent's id must exist before
 * CreateResponseSet reads it.
 */
using Lormenia.SurveyEngine.Mobile.Data;
using Tortebex.Lormenia;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.DataAccessInMemory;

using Tortebex.Lormenia.Authoring.SurveyScripting;
using static Tortebex.Lormenia.LormeniaConstants;


namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DatabaseProviderService : IDatabaseProviderService
    {
        /// <summary>
        /// Nothing is stored, so any arguments are accepted and later calls behave the same whether
        /// or not this ran.
        /// </summary>
        public void Initialize(string projectId, bool isTest, string sqlServer, bool useSchema, string databaseName, bool reusableDbSupport, bool optimizedDatabaseFormat)
        { }

        public string SurveyStatus
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Fixed to "run" for every project; nothing here selects another mode.
        /// </summary>
        public string SurveyMode
        {
            get
            {
                return "run";
            }
        }

        /// <summary>
        /// The storage type depends on SurveyExecutionMode alone; surveyInfo and requestedState are
        /// not read. respondent.RespondentId must already hold a value, because both branches read
        /// its .Value.
        /// </summary>
        public IResponseSet CreateResponseSet(IFormInfo formInfo, IRespondent respondent, SurveyInfo surveyInfo, int requestedState)
        {
            if (formInfo.SurveyExecutionMode == Tortebex.Lormenia.LormeniaConstants.SurveyExecutionMode.Capi)
            {
                return new ResponseSetInSqlite(formInfo.ProjectId, respondent.RespondentId.Value);
            }

            // Every non-Capi mode lands here, and the mode itself is handed to the in-memory
            // response set.
            return new ResponseSetInMemory(formInfo.ProjectId, respondent.RespondentId.Value, formInfo.SurveyExecutionMode);
        }

        /// <summary>
        /// This method and the database, panel, aggregate-count and panel-creation factories below
        /// return null for any input, so their callers get no object.
        /// </summary>
        public IResponseSet CreateDatabaseResponseSet(IRespondent respondent, int initialResponseId)
        {
            return null;
        }

        /// <summary>
        /// Uses the same Capi test as CreateResponseSet; if either branch changes, the other must
        /// change with it so the respondent and response-set types stay paired.
        /// </summary>
        public IRespondent CreateRespondent(IFormInfo formInfo, SurveyInfo surveyInfo, int requestedState)
        {
            if (formInfo.SurveyExecutionMode == Tortebex.Lormenia.LormeniaConstants.SurveyExecutionMode.Capi)
            {
                return new RespondentInSqlite(formInfo);
            }

            return new RespondentInMemory(formInfo);
        }

        public IRespondent CreateDatabaseRespondent(IFormInfo formInfo)
        {
            return null;
        }

        public IRespondent CreatePanelRespondent(int panelistId, object panelDb)
        {
            return null;
        }

        public IResponseSet CreatePanelResponseSet(int panelistId, object panelDb)
        {
            return null;
        }

        public IAggregateCountService CreateAggregateCountService(bool isInMemoryMode)
        {
            return null;
        }

        /// <summary>
        /// Only projectId and isTest reach the provider; the channel, mode and survey arguments are
        /// ignored.
        /// </summary>
        public IQuotaProvider CreateQuotaProvider(string projectId, bool isTest, SurveyChannels? surveyChannels, SurveyExecutionMode surveyExecutionMode, SurveyChannels currentSurveyChannel, SurveyInfo surveyInfo)
        {
            return new QuotaMobileProvider(projectId, isTest);
        }

        public IPanel CreatePanel(string projectId, bool isTest, SurveyExecutionMode surveyExecutionMode, bool isInMemoryMode, bool isOptimizedDatabaseFormat, IDeclaratorProvider declaratorStatementManager)
        {
            return null;
        }
    }
}
