/*
 * Reads quota state by name as a fullness flag, a count and a target, and updates quotas for a
 * response ID given a list named excludeQuotas. Chart quotas are read as Quota definitions and
 * updated from a map of string arrays with a forward flag. Live counters are reset or incremented
 * per response, and these calls return lists of QuotaCellsCountersStates.
 */
using System.Collections.Generic;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.Core.Common.CATI;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IQuotaProvider
    {
        bool IsQuotaFull(string quotaName);
        void UpdateQuotas(int responseId, List<string> excludeQuotas);
        int QuotaCount(string quotaName);
        int QuotaTarget(string quotaName);
        Quota GetChartQuotaDefinition(string quotaName);
        void UpdateChartQuota(string quotaId, Dictionary<string, string[]> changed, bool isForward);
        List<QuotaCellsCountersStates> ResetLiveCounter(int responseId, Quota quota);
        List<QuotaCellsCountersStates> IncrementLiveCounter(int responseId, Quota quota, string[] values);
        List<QuotaCellsCountersStates> ResetLiveCounters(int responseId, List<Quota> quotas);
        bool IsOptimisticQuotasSupported();
        IEnumerable<string> GetLeastFilledQuotaCodes(string quotaName, int cellsCount, params string[] maskCode);
    }
}
