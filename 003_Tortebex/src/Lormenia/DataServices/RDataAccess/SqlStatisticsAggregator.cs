/*
 * Exposes SQL execution counters and lets one instance be made current for the calling thread
 * through a named thread-local data slot. SetAsCurrent stores this instance in the slot,
 * GetCurrent reads it back on the same thread, and ClearCurrent empties it. The counter fields are
 * not assigned anywhere in this class, so every property reads 0.
 */
using System.Threading;

namespace Lormenia.DataServices.RDataAccess
{
    public sealed class SqlStatisticsAggregator
    {
        public SqlStatisticsAggregator(bool aggregate)
        { }

        public int SqlPhysicalReads { get { return sqlPhysicalReads; } }

        public int SqLogicalReads { get { return sqLogicalReads; } }

        public int SqlScanCount { get { return sqlScanCount; } }

        public int SqlCompileElapsed { get { return sqlCompileElapsed; } }

        public int SqlCompileCPU { get { return sqlCompileCPU; } }

        public int SqlExecutionElapsed { get { return sqlExecutionElapsed; } }

        public int SqlExecutionCPU { get { return sqlExecutionCPU; } }

        public int SqlConnectCount { get { return sqlConnectCount; } }

        public int SqlUnclosedConnections { get { return sqlUnclosedConnections; } }

        public void SetAsCurrent()
        {
            Thread.SetData(Thread.GetNamedDataSlot(slotName), this);
        }

        public void ClearCurrent()
        {
            Thread.SetData(Thread.GetNamedDataSlot(slotName), null);
        }

        /// <summary>
        /// Returns null on a thread where nothing was stored or where ClearCurrent ran last,
        /// because the cast passes null through.
        /// </summary>
        public static SqlStatisticsAggregator GetCurrent()
        {
            return (SqlStatisticsAggregator)Thread.GetData(Thread.GetNamedDataSlot(slotName));
        }

        /// <summary>
        /// Every instance shares this slot name, so a later SetAsCurrent on the same thread
        /// replaces the earlier instance.
        /// </summary>
        private const string slotName = "Tortebex.Lormenia.SqlStatisticsAggregator";

        private int sqlExecutionCPU;
        private int sqlExecutionElapsed;

        private int sqlCompileCPU;
        private int sqlCompileElapsed;

        private int sqlScanCount;

        private int sqLogicalReads;
        private int sqlPhysicalReads;

        private int sqlConnectCount;
        private int sqlUnclosedConnections;
    }
}
