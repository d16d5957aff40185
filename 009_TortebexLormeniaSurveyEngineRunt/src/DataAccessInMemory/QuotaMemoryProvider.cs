/*
 * Keeps quota counters in memory for a survey run. Quota definitions and their limits are held in
 * lists the caller supplies, and they are changed in place. A second list of live cells records
 * which response and respondent holds a live count on which quota cell. IncrementLiveCounter adds
 * a live count and a live-cell row for each limit the current response matches. ResetLiveCounter,
 * ResetLiveCounters and ResetExpiredLiveQuotaCounters use those rows to take the counts back,
 * while UpdateQuotas raises the completed counters. The chart-quota methods adjust counters in the
 * survey's chart quota store when answers change, and the increment and per-response reset methods
 * report each cell's counters before and after the change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.Core.Common.CATI;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Framework.DataService.RDataAccess;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.DataAccessInMemory
{
    public class QuotaMemoryProvider : QuotaProviderBase
    {
        private readonly SurveyInfo surveyInfo;
        /// <summary>
        /// Limits are reached through this list and changed in place, so the caller's quota objects
        /// see every counter change.
        /// </summary>
        private readonly List<Quota> quotas;
        /// <summary>
        /// This list is also shared with the caller: rows are added and removed in place, one for
        /// each quota cell that holds a live count.
        /// </summary>
        private readonly List<LiveQuotaCell> liveQuotaCells;

        /// <summary>
        /// One row for each live-counted cell. ResetLiveCounter finds rows by ResponseId and
        /// QuotaId, ResetExpiredLiveQuotaCounters groups them by RespondentId, and CellId matches a
        /// QuotaLimitId within the quota.
        /// </summary>
        public class LiveQuotaCell
        {
            public LiveQuotaCell(int responseId, int respondentId, int quotaId, int cellId)
            {
                ResponseId = responseId;
                RespondentId = respondentId;
                QuotaId = quotaId;
                CellId = cellId;
            }

            public int ResponseId { get; set; }
            public int RespondentId { get; set; }
            public int QuotaId { get; set; }
            public int CellId { get; set; }
        }
        
        public QuotaMemoryProvider(SurveyInfo surveyInfo, List<Quota> quotas, List<LiveQuotaCell> liveQuotaCells)
        {
            this.surveyInfo = surveyInfo;
            this.quotas = quotas;
            this.liveQuotaCells = liveQuotaCells;
        }

        /// <summary>
        /// Returns the first quota whose name matches exactly, or null when no quota matches or no
        /// list was supplied.
        /// </summary>
        public override Quota GetQuotaDefinition(string quotaName)
        {
            if (quotas == null)
            {
                return null;
            }
            else
            {
                return quotas.FirstOrDefault(quota => quota.QuotaName == quotaName);
            }
        }

        /// <summary>
        /// Walks the live cells grouped by respondent. For each respondent whose response was never
        /// touched, or was last touched at or before the threshold, it clears the live-quota state
        /// flag, decrements each of its cells' live counters and drops the rows. The returned list
        /// is always empty.
        /// </summary>
        public override List<QuotaCellsCountersStates> ResetExpiredLiveQuotaCounters(int expirationTimeoutInMin)
        {
            if ((quotas == null) || (quotas.Count == 0))
            {
                return new List<QuotaCellsCountersStates>();
            }

            var currentDateTime = DateTime.Now;
            // Example: with a 30-minute timeout at 12:00 the threshold is 11:30. A response last
            // touched at 11:30 counts as expired, and one touched at 11:31 does not.
            var threshholdTime = currentDateTime.AddMinutes(-expirationTimeoutInMin);

            // ToArray materializes the groups first, so removing rows from liveQuotaCells inside
            // the loop does not disturb the enumeration.
            var liveQuotasCellsGroupedByResponse = liveQuotaCells.GroupBy(x => x.RespondentId).ToArray();
            foreach (var liveQuotaCellsGroup in liveQuotasCellsGroupedByResponse)
            {
                var respondent = RuntimeContextProvider.CurrentContext.RequestInfo;
                // Project and execution mode come from the current request for every group. The
                // ResponseSetInMemory constructor also creates an empty response set when none
                // exists for this respondent.
                var respondentInMemory = new ResponseSetInMemory(respondent.ProjectId, liveQuotaCellsGroup.Key, respondent.SurveyExecutionMode);
                var lastTouched = respondentInMemory.GetControlValueAsDateTime(ColumnDefinitions.response_control.last_touched.Name);
                if (lastTouched == null || lastTouched.Value <= threshholdTime)
                {
                    // there was no touches to this response (or too long time was passed from the last touch)
                    respondentInMemory.SetControlValue(ColumnDefinitions.response_control.live_quota_state.Name, false);
                    foreach (var cell in liveQuotaCellsGroup)
                    {
                        // Single throws unless exactly one quota and exactly one limit match the
                        // row's ids.
                        var quotaLimitToReset = quotas.Single(x => x.QuotaId == cell.QuotaId).QuotaLimits.Single(x => x.QuotaLimitId == cell.CellId);
                        quotaLimitToReset.LiveCounter--;

                        liveQuotaCells.Remove(cell);
                    }
                }
            }

            return new List<QuotaCellsCountersStates>();
        }

        /// <summary>
        /// Undoes the live counts this response holds on one quota. Each matching live row has its
        /// cell's live counter decremented and is removed, and the cell's counters from before and
        /// after are reported. One entry for the quota is returned even when no rows match, with an
        /// empty cell list.
        /// </summary>
        public override List<QuotaCellsCountersStates> ResetLiveCounter(int responseId, Quota quota)
        {
            var result = new List<QuotaCellsCountersStates>();

            if ((quotas == null) || (quotas.Count == 0))
            {
                return result;
            }

            var countersStates = new List<QuotaCellCountersState>();

            // The stored quota is looked up by id, so the decrement hits the shared instance
            // rather than the argument. Single throws if the id is not present exactly once.
            var memoryQuota = quotas.Single(x => x.QuotaId == quota.QuotaId);

            // find the cell here by ResponseId & QuotaId
            var cells = liveQuotaCells.Where(x => x.ResponseId == responseId && x.QuotaId == memoryQuota.QuotaId).ToArray();
            // The rows were copied by ToArray, so removing each one from liveQuotaCells below is
            // allowed in the middle of the loop.
            for (int i = 0; i < cells.Length; i++)
            {
                var cell = cells[i];

                var memoryCell = memoryQuota.QuotaLimits.Single(x => x.QuotaLimitId == cell.CellId);
                // Counters are snapshotted before and after the decrement: a live counter of 3 is
                // reported as old 3 and actual 2.
                var oldCounters = GetQuotaCellCounters(memoryCell, quota.IsOptimistic);
                memoryCell.LiveCounter--;
                var newCounters = GetQuotaCellCounters(memoryCell, quota.IsOptimistic);

                liveQuotaCells.Remove(cell);

                countersStates.Add(new QuotaCellCountersState
                {
                    CellId = cell.CellId,
                    ActualCounters = newCounters,
                    OldCounters = oldCounters,
                });
            }

            result.Add(new QuotaCellsCountersStates
            {
                QuotaId = quota.QuotaId,
                CellsCountersStates = countersStates,
            });

            return result;
        }

        /// <summary>
        /// Adds a live count to every limit of the stored quota that the current response's values
        /// match. A live row is recorded for each so it can be reset later, and the counters around
        /// each increment are reported.
        /// </summary>
        public override List<QuotaCellsCountersStates> IncrementLiveCounter(int responseId, Quota quota, string[] values)
        {
            var result = new List<QuotaCellsCountersStates>();

            if ((quotas == null) || (quotas.Count == 0))
            {
                return result;
            }

            var countersStates = new List<QuotaCellCountersState>();

            var memoryQuota = quotas.Single(x => x.QuotaId == quota.QuotaId);

            // The respondent id comes from the current request and must have a value. It is stored
            // on each row so that expiry can group rows by respondent.
            int respondentId = RuntimeContextProvider.CurrentContext.RequestInfo.RespondentId.Value;
            // Matching reads the current response values for the stored quota's own fields, so
            // several limits can match and each one gets a count.
            var allMatchingLimits = QuotaManager.FindMatchingLimits(memoryQuota, QuotaManager.GetResponseValuesAsQuotaFields(memoryQuota));
            foreach (var qLimit in allMatchingLimits)
            {
                var oldCounters = GetQuotaCellCounters(qLimit, quota.IsOptimistic);

                qLimit.LiveCounter++;
                var actualCounters = GetQuotaCellCounters(qLimit, quota.IsOptimistic);
                
                liveQuotaCells.Add(new LiveQuotaCell(responseId, respondentId, memoryQuota.QuotaId, qLimit.QuotaLimitId));
                countersStates.Add(new QuotaCellCountersState
                {
                    CellId = qLimit.QuotaLimitId,
                    ActualCounters = actualCounters,
                    OldCounters = oldCounters,
                });
            }

            result.Add(new QuotaCellsCountersStates
            {
                QuotaId = quota.QuotaId,
                CellsCountersStates = countersStates,
            });

            return result;
        }

        /// <summary>
        /// The null-or-empty check applies to the quotas argument, which hides the field of the
        /// same name. Each listed quota is reset in turn, and the per-quota results are
        /// concatenated in that order.
        /// </summary>
        public override List<QuotaCellsCountersStates> ResetLiveCounters(int responseId, List<Quota> quotas)
        {
            if ((quotas == null) || (quotas.Count == 0))
            {
                return new List<QuotaCellsCountersStates>();
            }

            var allResults = new List<QuotaCellsCountersStates>();

            foreach (var quota in quotas)
            {
                var results = ResetLiveCounter(responseId, quota);
                allResults.AddRange(results);
            }

            return allResults;
        }

        public override bool IsOptimisticQuotasSupported()
        {
            return true;
        }

        /// <summary>
        /// Returns the field codes of limits that still have room, least filled first. The quota
        /// name must match exactly one quota, and each selected limit must carry exactly one quota
        /// field.
        /// </summary>
        public override IEnumerable<string> GetLeastFilledQuotaCodes(string quotaName, int cellsCount, params string[] maskCode)
        {
            // mock to have the desired behavior

            var selectedLimits = quotas.Single(x => x.QuotaName == quotaName).QuotaLimits;
            // Limits of zero or below are skipped, which also keeps zero out of the divisor.
            // Counter 1 of 4 (0.25) ranks before counter 5 of 10 (0.5).
            var result = selectedLimits.Where(x => x.Limit > 0 && x.Counter < x.Limit).OrderBy(x => (double)x.Counter / x.Limit).Select(x => x.QuotaFields.Single().Value);

            // A null mask keeps every code. Otherwise only the codes listed in the mask remain,
            // still in ranking order.
            if (maskCode != null)
            {
                result = result.Where(x => maskCode.Contains(x));
            }

            // The query is lazy, so counters are read when the caller enumerates it, not when this
            // method returns.
            return result.Take(cellsCount);
        }

        /// <summary>
        /// Increments the completed counter of each matching limit in every stored quota, then
        /// marks the current response set as having updated quotas.
        /// </summary>
        public override void UpdateQuotas(int responseId, List<string> excludeQuotas)
        {
            if ((quotas == null) || (quotas.Count == 0))
            {
                return;
            }
            // increment counters in quotas
            foreach (var quota in quotas)
            {
                var matchingLimits = QuotaManager.FindMatchingLimits(quota, QuotaManager.GetResponseValuesAsQuotaFields(quota));
                foreach (var qLimit in matchingLimits)
                {
                    qLimit.Counter++;
                }
            }

            // update flag
            RuntimeContextProvider.CurrentContext.ResponseSet.SetControlValue(ColumnDefinitions.response_control.quotas_updated_flag.Name, 1);
        }

        /// <summary>
        /// Returns the first chart quota in the survey's store whose name matches exactly.
        /// </summary>
        public override Quota GetChartQuotaDefinition(string quotaName)
        {
            return this.surveyInfo.ChartQuotaStore.Find(q => q.QuotaName == quotaName);
        }

        /// <summary>
        /// The quotaId argument is matched against quota names. The quota's position is taken
        /// before the update; the quota is then removed from there and appended, so an updated
        /// chart quota moves to the end of the store.
        /// </summary>
        public override void UpdateChartQuota(string quotaId, Dictionary<string, string[]> changed, bool isForward)
        {
            var q = this.GetChartQuotaDefinition(quotaId);

            var idx = this.surveyInfo.ChartQuotaStore.IndexOf(q);

            UpdateChartQuota(q, changed, isForward);

            this.surveyInfo.ChartQuotaStore.RemoveAt(idx);
            this.surveyInfo.ChartQuotaStore.Add(q);
        }

        /// <summary>
        /// Moves chart quota counts when answers change. For each changed field whose current
        /// response value differs from the first new value, the limit holding the current value
        /// gets +1 going forward or -1 going back. Example: changed {gender: [2]}, current gender
        /// 1, going forward, so the limit with gender 1 gains one. Nothing happens when every
        /// current field value is null.
        /// </summary>
        private static void UpdateChartQuota(Quota q, Dictionary<string, string[]> changed, bool isForward)
        {
            var fields = new ArrayList();
            var limits = new List<QuotaLimit>(q.QuotaLimits);

            // When no field names are defined, names are collected from the limits' fields,
            // distinct and in first-seen order. They are stored on the quota before the response
            // values are read.
            if (q.QuotaFieldNames.Length == 0)
            {
                limits.ForEach(delegate(QuotaLimit l)
                {
                    new List<QuotaField>(l.QuotaFields).ForEach(delegate(QuotaField f)
                    {
                        if (!fields.Contains(f.Name))
                            fields.Add(f.Name);
                    });
                });

                q.QuotaFieldNames = (string[]) fields.ToArray(typeof (string));
            }

            var fieldValues = QuotaManager.GetResponseValuesAsQuotaFields(q);
            if (new List<QuotaField>(fieldValues).Find(delegate(QuotaField f) { return f.Value != null; }) == null)
                return; // no values

            // The lookup ignores case, so changed keys match field names whatever their case. Each
            // changed key must be one of the quota's fields, because the looked-up field is
            // dereferenced.
            var qValues = new Hashtable(StringComparer.OrdinalIgnoreCase);

            foreach (var f in fieldValues)
            {
                qValues[f.Name] = f;
            }

            foreach (var chng in changed)
            {
                // A null current value is compared as "0".
                var oldValue = (((QuotaField) qValues[chng.Key]).Value ?? "0");

                if (oldValue != chng.Value[0])
                {
                    KeyValuePair<string, string[]> kvc = chng;
                    var val = isForward ? 1 : -1;
                    // Single throws unless exactly one limit has a field with this name and the
                    // old value.
                    limits.Single(delegate(QuotaLimit l)
                    {
                        return l.QuotaFields
                            .Where(qf => String.Equals(qf.Name, kvc.Key, StringComparison.OrdinalIgnoreCase) &&
                                         qf.Value == oldValue)
                            .SingleOrDefault() != null;
                    }).Counter += val;
                }
            }
        }
        
        /// <summary>
        /// Copies a limit's counters into a new object, so a snapshot taken before a change keeps
        /// its values after the limit is updated.
        /// </summary>
        private static QuotaCellCounters GetQuotaCellCounters(QuotaLimit quotaLimit, bool isOptimistic)
        {
            var limits = new QuotaCellCounters
            {
                Counter = quotaLimit.Counter,
                Disabled = quotaLimit.IsDisabled,
                IsOptimistic = isOptimistic,
                Limit = quotaLimit.Limit,
                LiveCounter = quotaLimit.LiveCounter,
                LiveLimit = quotaLimit.LiveLimit,
            };
            return limits;
        }
    }
}
