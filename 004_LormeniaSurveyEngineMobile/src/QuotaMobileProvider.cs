/*
 * Supplies quotas for the mobile engine. Quota definitions are stored per project in
 * QuotaDataManager, and the live-counter features of QuotaProviderBase are answered with empty
 * results. In test mode, definitions come back null and UpdateQuotas does nothing. Otherwise
 * UpdateQuotas reloads the project's quotas, recalculates each one through the base class's
 * UpdateQuota, and saves it. It then sets quotas_updated_flag on the response set of the current
 * runtime context.
 */
using Lormenia.SurveyEngine.Mobile.Data;
using Tortebex.Lormenia.Core.Common.CATI;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web;
using static Tortebex.Framework.DataService.RDataAccess.ColumnDefinitions;
using System.Collections.Generic;
using System.Linq;
using SurveyEngineRuntimeContext = Tortebex.Lormenia.SurveyEngine.Common.RuntimeContextProvider;

namespace Lormenia.SurveyEngine.Mobile
{
    public sealed class QuotaMobileProvider : QuotaProviderBase
    {
        private readonly string _projectId;
        private readonly bool _isTest;
        private readonly QuotaDataManager _quotaDataManager = new QuotaDataManager();

        public QuotaMobileProvider(string projectId, bool isTest)
        {
            _projectId = projectId;
            _isTest = isTest;
        }

        public override Quota GetQuotaDefinition(string quotaName)
        {
            if (_isTest) return null;

            return _quotaDataManager.GetQuota(_projectId, quotaName);
        }

        /// <summary>
        /// Expired, reset and increment calls on live counters report no changed cells.
        /// </summary>
        public override List<QuotaCellsCountersStates> ResetExpiredLiveQuotaCounters(int expirationTimeoutInMin)
        {
            return new List<QuotaCellsCountersStates>();
        }

        public override Quota GetChartQuotaDefinition(string quotaName)
        {
            return GetQuotaDefinition(quotaName);
        }

        public override void UpdateChartQuota(string quotaId, Dictionary<string, string[]> changed, bool isForward)
        {
        }

        public override List<QuotaCellsCountersStates> ResetLiveCounter(int responseId, Quota quota)
        {
            return new List<QuotaCellsCountersStates>();
        }

        public override List<QuotaCellsCountersStates> IncrementLiveCounter(int responseId, Quota quota, string[] values)
        {
            return new List<QuotaCellsCountersStates>();
        }

        public override List<QuotaCellsCountersStates> ResetLiveCounters(int responseId, List<Quota> quotas)
        {
            // Unlike the single-quota reset, this returns one entry per quota with only QuotaId
            // set; a null list throws.
            return quotas.Select(x => new QuotaCellsCountersStates { QuotaId = x.QuotaId }).ToList();
        }

        public override bool IsOptimisticQuotasSupported()
        {
            return false;
        }

        public override IEnumerable<string> GetLeastFilledQuotaCodes(string quotaName, int cellsCount, params string[] maskCode)
        {
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Every stored quota for the project is recalculated and saved, whatever excludeQuotas
        /// contains.
        /// </summary>
        public override void UpdateQuotas(int responseId, List<string> excludeQuotas)
        {
            if (_isTest) return;

            // Recalc quotas.
            var quotas = _quotaDataManager.GetQuotas(_projectId);
            foreach (var quota in quotas)
            {
                UpdateQuota(quota);
                _quotaDataManager.SaveQuota(_projectId, quota);
            }

            // The flag is set even when the project has no quotas.
            SurveyEngineRuntimeContext.CurrentContext.ResponseSet.SetControlValue(response_control.quotas_updated_flag.Name, 1);
        }
    }
}
