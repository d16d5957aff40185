/*
 * Serializable data carriers for quota counts: one cell's counter, limit and live values; an old
 * and an actual set of those for one cell id; and the list of such pairs for one quota id. No
 * logic runs here, so the meaning of the values depends on the code that uses them.
 */
using System;
using System.Collections.Generic;

namespace Tortebex.Lormenia.Core.Common.CATI
{
    [Serializable]
    public class QuotaCellCounters
    {
        public int Counter { get; set; }

        public int Limit { get; set; }

        public bool Disabled { get; set; }

        public int LiveCounter { get; set; }

        public int LiveLimit { get; set; }

        public bool IsOptimistic { get; set; }
    }

    [Serializable]
    public class QuotaCellCountersState
    {
        public int CellId { get; set; }

        public QuotaCellCounters OldCounters { get; set; }
        public QuotaCellCounters ActualCounters { get; set; }
    }

    [Serializable]
    public class QuotaCellsCountersStates
    {
        public int QuotaId { get; set; }

        public List<QuotaCellCountersState> CellsCountersStates { get; set; }
    }
}
