/*
 * Provides a base for quota providers. IsQuotaFullResult pairs a full or not-full answer with the
 * quota limits that need an email. QuotaProviderBase leaves storage to subclasses through abstract
 * members: definitions, live counters, chart quotas and least-filled codes. On top of those it
 * evaluates fullness, count and target through QuotaManager against the current respondent's
 * answers. An optimistically closed quota is checked again after expired live counters are reset
 * and the definition is reloaded.
 */
using System;
using System.Collections.Generic;

using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.Core.Common.CATI;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public class IsQuotaFullResult
    {
        /// <summary>
        /// Gets an empty email list rather than null, so LimitsToEmail is always enumerable.
        /// </summary>
        public IsQuotaFullResult(bool isQuotaFull)
        {
            IsQuotaFull = isQuotaFull;
            LimitsToEmail = new QuotaLimit[0];
        }
        public IsQuotaFullResult(bool isQuotaFull, IReadOnlyCollection<QuotaLimit> limitsToEmail)
        {
            IsQuotaFull = isQuotaFull;
            LimitsToEmail = limitsToEmail;
        }
        public bool IsQuotaFull { get; private set; }
        public IReadOnlyCollection<QuotaLimit> LimitsToEmail { get; private set; }
    }

    public abstract class QuotaProviderBase : IQuotaProvider
    {
        public abstract Quota GetQuotaDefinition(string quotaName);
        public abstract List<QuotaCellsCountersStates> ResetExpiredLiveQuotaCounters(int expirationTimeoutInMin);
        public abstract Quota GetChartQuotaDefinition(string quotaName);
        public abstract void UpdateChartQuota(string quotaId, Dictionary<string, string[]> changed, bool isForward);
        public abstract List<QuotaCellsCountersStates> ResetLiveCounter(int responseId, Quota quota);
        public abstract List<QuotaCellsCountersStates> IncrementLiveCounter(int responseId, Quota quota, string[] values);
        public abstract List<QuotaCellsCountersStates> ResetLiveCounters(int responseId, List<Quota> quotas);
        public abstract bool IsOptimisticQuotasSupported();
        public abstract void UpdateQuotas(int responseId, List<string> excludeQuotas);
        public abstract IEnumerable<string> GetLeastFilledQuotaCodes(string quotaName, int cellsCount, params string[] maskCode);

        /// <summary>
        /// Determine if Quota is closed or not
        /// </summary>
        /// <param name="quotaName">The quota name</param>
        /// <returns>true if quota is closed</returns>
        public virtual bool IsQuotaFull(string quotaName)
        {
            return IsQuotaFullInternal(quotaName).IsQuotaFull;
        }

        protected IsQuotaFullResult IsQuotaFullInternal(string quotaName)
        {
            // While reviewing, quotas never count as full, and no definition is looked up.
            if (RuntimeContextProvider.CurrentContext.ReviewingManager.IsInReviewingMode)
            {
                return new IsQuotaFullResult(false);
            }

            Quota quota = GetQuotaDefinition(quotaName);
            if (quota != null)
            {
                List<QuotaLimit> quotaLimitsToEmail;
                QuotaCellState state = QuotaManager.GetQuotaCellState(quota, out quotaLimitsToEmail);
                switch (state)
                {
                    case QuotaCellState.Opened:
                        return new IsQuotaFullResult(false, quotaLimitsToEmail);
                    case QuotaCellState.PessimisticallyClosed:
                        return new IsQuotaFullResult(true, quotaLimitsToEmail);
                    // Optimistic closure can come from stale live counters. Counters older than
                    // the timeout are reset, and the definition is reloaded so the new counters
                    // are seen. The survey's own timeout applies when it overrides the configured
                    // default.
                    case QuotaCellState.OptimisticallyClosed:
                        var surveyInfo = RuntimeContextProvider.CurrentContext.SurveyInfo;
                        int value = surveyInfo.OverrideOptimisticQuotaTimeout
                                        ? surveyInfo.OptimisticQuotaTimeout
                                        : LormeniaCfgSettings.DefaultOptimisticQuotaTimeout;
                        ResetExpiredLiveQuotaCounters(value);
                        quota = GetQuotaDefinition(quotaName);
                        state = QuotaManager.GetQuotaCellState(quota, out quotaLimitsToEmail);
                        // After the reload, any state other than Opened, whether pessimistic or
                        // still optimistic, counts as full.
                        return new IsQuotaFullResult(state != QuotaCellState.Opened, quotaLimitsToEmail); 
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                
            }
            // An unknown quota name is treated as not full.
            return new IsQuotaFullResult(false);
        }

        /// <summary>
        /// Gets current count of a quota.
        /// </summary>
        /// <param name="quotaName">The quota name</param>
        /// <returns>Current count of a quota</returns>
        public int QuotaCount(string quotaName)
        {
            Quota quota = GetQuotaDefinition(quotaName);
            // Returns -1 both for an unknown quota and when no single limit matches the current
            // answers; QuotaTarget follows the same rule.
            return quota != null ? QuotaManager.QuotaCount(quota, QuotaManager.GetResponseValuesAsQuotaFields(quota)) : -1;
        }

        /// <summary>
        /// Gets target count of a quota.
        /// </summary>
        /// <param name="quotaName">The quota name</param>
        /// <returns>Target count of a quota</returns>
        public int QuotaTarget(string quotaName)
        {
            Quota quota = GetQuotaDefinition(quotaName);
            return quota != null ? QuotaManager.QuotaTarget(quota, QuotaManager.GetResponseValuesAsQuotaFields(quota)) : -1;
        }

        /// <summary>
        /// Increments quota counters for every matching qouta limit.
        /// </summary>
        /// <param name="quota">Quota definitoin</param>
        protected static void UpdateQuota(Quota quota)
        {
            // Builds the same name index as QuotaManager.GetResponseValuesHash, using the current
            // context's answers.
            System.Collections.Hashtable responseValuesHash = new System.Collections.Hashtable();

            foreach (QuotaField quotaField in QuotaManager.GetResponseValuesAsQuotaFields(quota))
            {
                responseValuesHash[quotaField.Name] = quotaField;
            }

            // Unlike QuotaCount, every matching limit is incremented, not only a unique one. Only
            // the QuotaLimit objects held by this Quota instance change.
            foreach (QuotaLimit quotaLimit in quota.QuotaLimits)
            {
                if (QuotaManager.IsLimitMatch(quotaLimit, responseValuesHash))
                {
                    quotaLimit.Counter++;
                }
            }
        }

    }
}
