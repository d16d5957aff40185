/*
 * Records survey engine statistics in Windows performance counters of one category, under an
 * instance name taken from the application domain's friendly name. The static constructor runs
 * CreatePerformanceCounters once. If any counter fails to open, isCreated stays false and every
 * public recording method returns at its IsEnabled check, so callers can report events without
 * guarding. Average-style figures are kept as pairs: each sample increments a counter whose name
 * ends in _BASE by one, and increments the value counter by the measured amount. Rate and count
 * figures are single counters incremented once per event, and the loaded-package count also
 * decrements on unload.
 */
using System;
using System.Diagnostics;

using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	/// <summary>
	/// Exposes peref counters for the Survey Engine.
	/// </summary>
	/// <remarks>
	/// For performance reasons this class uses the performance counter classes directly.
	/// </remarks>
    public sealed class SurveyEnginePerformanceCounters
	{
		// Performance counters
		internal const string PERF_CNT_CATEGORY               = "Lormenia Survey Engine .Net";
		/// <summary>
		/// Each counter name is paired with a _DESC help text. The names are the lookup keys passed
		/// to the PerformanceCounter constructor below, so they must match the names registered in
		/// the category exactly, spaces included.
		/// </summary>
		internal const string PERF_CNT_CATEGORY_DESC          = "Lormenia Survey Engine .Net statistics";

		// Cache

		internal const string PERF_CNT_CACHE_SURVEYPACKAGE_COUNT      = "Cache - # SurveyPackages";
		/// <summary>
		/// This is a gauge rather than a rate: it is incremented on every load and decremented on
		/// every unload, so it tracks how many packages are loaded now.
		/// </summary>
		internal const string PERF_CNT_CACHE_SURVEYPACKAGE_COUNT_DESC = "Number of survey packages currently cached";

		/// <summary>
		/// Counts both additions and removals, so loading then unloading one package adds two here
		/// while the package count returns to where it was.
		/// </summary>
		internal const string PERF_CNT_CACHE_SURVEYPACKAGE_TURNOVER_RATE      = "Cache - SurveyPackage Turnover Rate";
		internal const string PERF_CNT_CACHE_SURVEYPACKAGE_TURNOVER_RATE_DESC = "Number of additions and removals to the SurveyPackage cache per second";

		/// <summary>
		/// Fed in whole seconds, after rounding, by SurveyPackageLoaded(TimeSpan); a matching _BASE
		/// counter counts the timed loads.
		/// </summary>
		internal const string PERF_CNT_CACHE_SURVEYPACKAGE_LOAD_TIME         = "Cache - SurveyPackage Load Time";
		internal const string PERF_CNT_CACHE_SURVEYPACKAGE_LOAD_TIME_DESC    = "Average time in sec used to load survey packages";

		// Monitor
		internal const string PERF_CNT_MONITOR_CPUMILLISECONDS_AVG = "Monitor - CPU milliseconds";
		/// <summary>
		/// Each monitor figure below has a _BASE partner that SurveyMonitorEntry bumps by one per
		/// request, so the summed amount can be averaged over requests.
		/// </summary>
		internal const string PERF_CNT_MONITOR_CPUMILLISECONDS_AVG_DESC = "Average total CPU time in milliseconds used by a request";

		internal const string PERF_CNT_MONITOR_CPUMILLISECONDS_USERCODE_AVG = "Monitor - CPU milliseconds Usercode";
		internal const string PERF_CNT_MONITOR_CPUMILLISECONDS_USERCODE_AVG_DESC = "Average usercode CPU time in milliseconds used by a request";

		internal const string PERF_CNT_MONITOR_REALMILLISECONDS_AVG = "Monitor - Real milliseconds";
		internal const string PERF_CNT_MONITOR_REALMILLISECONDS_AVG_DESC = "Average total real time in milliseconds used to execute a request";

		internal const string PERF_CNT_MONITOR_SQL_EXEC_CPU_AVG = "Monitor - SQL Execution CPU milliseconds";
		internal const string PERF_CNT_MONITOR_SQL_EXEC_CPU_AVG_DESC = "Average CPU time in milliseconds used to execute statements";

		internal const string PERF_CNT_MONITOR_SQL_EXEC_ELAPSED_AVG = "Monitor - SQL Execution Elapsed milliseconds";
		internal const string PERF_CNT_MONITOR_SQL_EXEC_ELAPSED_AVG_DESC = "Average elapsed time in milliseconds used to execute statements";

		internal const string PERF_CNT_MONITOR_SQL_COMPILE_CPU_AVG = "Monitor - SQL Compile CPU milliseconds";
		internal const string PERF_CNT_MONITOR_SQL_COMPILE_CPU_AVG_DESC = "Average CPU time in milliseconds used to compile statements";

		internal const string PERF_CNT_MONITOR_SQL_COMPILE_ELAPSED_AVG = "Monitor - SQL Compile Elapsed milliseconds";
		internal const string PERF_CNT_MONITOR_SQL_COMPILE_ELAPSED_AVG_DESC = "Average elapsed time in milliseconds used to compile statements";

		internal const string PERF_CNT_MONITOR_SQL_SCAN_COUNT_AVG = "Monitor - SQL Scan Count";
		internal const string PERF_CNT_MONITOR_SQL_SCAN_COUNT_AVG_DESC = "Average number of scans performed";

		internal const string PERF_CNT_MONITOR_SQL_LOGICAL_READS_AVG = "Monitor - SQL Logical Reads";
		internal const string PERF_CNT_MONITOR_SQL_LOGICAL_READS_AVG_DESC = "Average number of pages read from the data cache";

		internal const string PERF_CNT_MONITOR_SQL_PHYSICAL_READS_AVG = "Monitor - SQL Physical Reads";
		internal const string PERF_CNT_MONITOR_SQL_PHYSICAL_READS_AVG_DESC = "Average number of pages read from disk";

		internal const string PERF_CNT_MONITOR_PAGEHITS_RATE   = "Monitor - Page Hits/sec";
		/// <summary>
		/// Page hits and page errors have no base counter; SurveyMonitorEntry increments hits for
		/// every entry and errors only for entries with a non-zero ErrorFlag.
		/// </summary>
		internal const string PERF_CNT_MONITOR_PAGEHITS_RATE_DESC   = "Average number of survey page hits per sec";

		internal const string PERF_CNT_MONITOR_PAGEERRORS_RATE     = "Monitor - Page Errors/sec";
		internal const string PERF_CNT_MONITOR_PAGEERRORS_RATE_DESC     = "Average number of survey page errors per sec";

		// Sql Generation
		internal const string PERF_CNT_SPGEN_CREATE_SAVEPROC_RATE          = "SpGen - Create Save Proc/sec";
		/// <summary>
		/// The stored procedure generation counters are single rate counters, each bumped once per
		/// call of the matching public method.
		/// </summary>
		internal const string PERF_CNT_SPGEN_CREATE_SAVEPROC_RATE_DESC     = "Rate showing how many store procedures that are created per sec";

		internal const string PERF_CNT_SPGEN_ALTER_SAVEPROC_RATE           = "SpGen - Alter Save Proc/sec";
		internal const string PERF_CNT_SPGEN_ALTER_SAVEPROC_RATE_DESC      = "Rate showing how many store procedures that are altered per sec";

		internal const string PERF_CNT_SPGEN_CREATE_SELECTPROC_RATE        = "SpGen - Create Select Proc/sec";
		internal const string PERF_CNT_SPGEN_CREATE_SELECTPROC_RATE_DESC   = "Rate showing how many select procedures that are created per sec";

		internal const string PERF_CNT_SPGEN_ALTER_SELECTPROC_RATE         = "SpGen - Alter Select Proc/sec";
		internal const string PERF_CNT_SPGEN_ALTER_SELECTPROC_RATE_DESC    = "Rate showing how many select procedures that are altered per sec";

		internal const string PERF_CNT_SPGEN_EXEC_SAVEPROC_RATE            = "SpGen - Exec Save Proc/sec";
		internal const string PERF_CNT_SPGEN_EXEC_SAVEPROC_RATE_DESC       = "Rate showing how many save store procedures that are executed per sec";

		internal const string PERF_CNT_SPGEN_EXEC_SELECTPROC_RATE          = "SpGen - Exec Select Proc/sec";
		internal const string PERF_CNT_SPGEN_EXEC_SELECTPROC_RATE_DESC     = "Rate showing how many select procedures that are Executed per sec";

		// Sql Server

		internal const string PERF_CNT_PDI_OFFLINE_COUNT          = "PDI - # of downtimes";
		/// <summary>
		/// Counted by PDIGoesOffline, once per call.
		/// </summary>
		internal const string PERF_CNT_PDI_OFFLINE_COUNT_DESC     = "Total number of times primary sql instance goes info offline state";

		// Cache
		private static PerformanceCounter surveyPackagesLoadedPerfCounter;
		/// <summary>
		/// These handles are opened once in CreatePerformanceCounters and shared by all callers in
		/// the application domain. After a failed creation, the fields after the failing
		/// constructor stay null, which is why the methods check IsEnabled instead of the fields.
		/// </summary>
		private static PerformanceCounter surveyPackageTurnoverRatePerfCounter;		
		private static PerformanceCounter surveyPackageLoadTimePerfCounter;
		/// <summary>
		/// Partner of surveyPackageLoadTimePerfCounter; only the timed SurveyPackageLoaded overload
		/// increments it.
		/// </summary>
		private static PerformanceCounter surveyPackageLoadTimeBasePerfCounter;		

		// Monitor

		private static PerformanceCounter monitorCpuMillisecondsPerfCounter;
		/// <summary>
		/// Every monitor value counter is followed by its _BASE partner; SurveyMonitorEntry updates
		/// each pair together, base first.
		/// </summary>
		private static PerformanceCounter monitorCpuMillisecondsBasePerfCounter;		
		private static PerformanceCounter monitorCpuMillisecondsUsercodePerfCounter;
		private static PerformanceCounter monitorCpuMillisecondsUsercodeBasePerfCounter;				
		private static PerformanceCounter monitorRealMillisecondsPerfCounter;
		private static PerformanceCounter monitorRealMillisecondsBasePerfCounter;		
		private static PerformanceCounter monitorSqlExecCpuPerfCounter;
		private static PerformanceCounter monitorSqlExecCpuBasePerfCounter;		
		private static PerformanceCounter monitorSqlExecElapsedPerfCounter;
		private static PerformanceCounter monitorSqlExecElapsedBasePerfCounter;		
		private static PerformanceCounter monitorSqlCompileCpuPerfCounter;
		private static PerformanceCounter monitorSqlCompileCpuBasePerfCounter;		
		private static PerformanceCounter monitorSqlCompileElapsedPerfCounter;
		private static PerformanceCounter monitorSqlCompileElapsedBasePerfCounter;		
		private static PerformanceCounter monitorSqlScanCountPerfCounter;
		private static PerformanceCounter monitorSqlScanCountBasePerfCounter;		
		private static PerformanceCounter monitorSqlLogicalReadsPerfCounter;
		private static PerformanceCounter monitorSqlLogicalReadsBasePerfCounter;		
		private static PerformanceCounter monitorSqlPhysicalReadsPerfCounter;
		private static PerformanceCounter monitorSqlPhysicalReadsBasePerfCounter;		
		private static PerformanceCounter monitorPageHitsPerfCounter;
		private static PerformanceCounter monitorPageErrorsPerfCounter;

		// Sql Generation
		private static PerformanceCounter spGenCreateSaveProcPerfCounter;
		private static PerformanceCounter spGenAlterSaveProcPerfCounter;
		private static PerformanceCounter spGenCreateSelectProcPerfCounter;
		private static PerformanceCounter spGenAlterSelectProcPerfCounter;
		private static PerformanceCounter spGenExecSelectProcPerfCounter;
		private static PerformanceCounter spGenExecSaveProcPerfCounter;
		private static PerformanceCounter pdiOfflinePerfCounter;

        /// <summary>
        /// Set to true only as the last step of a creation run in which no counter constructor
        /// threw; it is read through IsEnabled.
        /// </summary>
        private static bool isCreated;

		/// <summary>
		/// Runs once before the first use of any static member. CreatePerformanceCounters catches
		/// its own exceptions, so a missing category disables the counters instead of raising a
		/// TypeInitializationException, which would make every later call to this class throw.
		/// </summary>
		static SurveyEnginePerformanceCounters()
		{
			CreatePerformanceCounters();
		}

		// A SurveyEngine instance should not create instances of this class.
		private SurveyEnginePerformanceCounters(){}

		/// <summary>
		/// Gate checked at the start of each public recording method.
		/// </summary>
		private static bool IsEnabled
		{
			get { return isCreated; }
		}

		/// <summary>
		/// A survey package has been loaded. Performance counters are updated accordinglt.
		/// </summary>
		public static void SurveyPackageLoaded()
		{
			// This overload records no load time, so it leaves the load-time average and its base
			// untouched.
			if (!IsEnabled) return;
			surveyPackagesLoadedPerfCounter.Increment();
			surveyPackageTurnoverRatePerfCounter.Increment();
		}

		/// <summary>
		/// A survey package has been loaded. Performance counters are updated accordinglt.
		/// </summary>
		public static void SurveyPackageLoaded(TimeSpan timeToLoad)
		{
			if (!IsEnabled) return;
			// Base and value are bumped together so the average counts this load exactly once.
			surveyPackageLoadTimeBasePerfCounter.Increment();
            // Math.Round uses banker's rounding by default: 0.4 s gives 0, 2.5 s gives 2 and 3.5 s
            // gives 4. A sub-second load still adds one to the base, which pulls the average
            // toward zero.
            surveyPackageLoadTimePerfCounter.IncrementBy((long)Math.Round(timeToLoad.TotalSeconds));
			surveyPackagesLoadedPerfCounter.Increment();
			surveyPackageTurnoverRatePerfCounter.Increment();
		}

		/// <summary>
		/// A survey package has been unloaded. Performance counters are updated accordinglt.
		/// </summary>
		public static void SurveyPackageUnloaded()
		{
			if (!IsEnabled) return;
			// Mirrors the increment in both SurveyPackageLoaded overloads; an unload reported
			// without a matching load would drive the gauge below the true count.
			surveyPackagesLoadedPerfCounter.Decrement();
			surveyPackageTurnoverRatePerfCounter.Increment();
		}

		/// <summary>
		/// Takes one request's measurements and adds each to its average pair, then counts the page
		/// hit and, if the entry is flagged, the page error.
		/// </summary>
		public static void SurveyMonitorEntry(SurveyMonitor surveyMonitor)
		{
			if (!IsEnabled) return;
			// The updates run in sequence inside one try. If one throws, for example on a null
			// surveyMonitor, the pairs already updated keep their new values and the rest of this
			// entry is skipped; the error is then traced and swallowed.
			try
			{
				// The base goes up by one per request while the value counter gets the amount, so
				// ten requests totalling 500 CPU ms give a sum of 500 over a base of 10, an
				// average of 50.
				monitorCpuMillisecondsBasePerfCounter.Increment();
                monitorCpuMillisecondsPerfCounter.IncrementBy((long)surveyMonitor.CpuMilliseconds);

				monitorCpuMillisecondsUsercodeBasePerfCounter.Increment();			
                monitorCpuMillisecondsUsercodePerfCounter.IncrementBy((long)surveyMonitor.UserCodeCpuMilliseconds);
				
				monitorRealMillisecondsBasePerfCounter.Increment();
                monitorRealMillisecondsPerfCounter.IncrementBy((long)surveyMonitor.RealMilliseconds);
				
				monitorSqlExecCpuBasePerfCounter.Increment();
                monitorSqlExecCpuPerfCounter.IncrementBy((long)surveyMonitor.SqlExecutionCpu);
		
				monitorSqlExecElapsedBasePerfCounter.Increment();
                monitorSqlExecElapsedPerfCounter.IncrementBy((long)surveyMonitor.SqlExecutionElapsed);
                
				monitorSqlCompileCpuBasePerfCounter.Increment();
                monitorSqlCompileCpuPerfCounter.IncrementBy((long)surveyMonitor.SqlCompileCpu);
                
				monitorSqlCompileElapsedBasePerfCounter.Increment();
                monitorSqlCompileElapsedPerfCounter.IncrementBy((long)surveyMonitor.SqlCompileElapsed);
				
				monitorSqlScanCountBasePerfCounter.Increment();
                monitorSqlScanCountPerfCounter.IncrementBy((long)surveyMonitor.SqlScanCount);
				
				monitorSqlLogicalReadsBasePerfCounter.Increment();
                monitorSqlLogicalReadsPerfCounter.IncrementBy((long)surveyMonitor.SqlLogicalReads);
				
				monitorSqlPhysicalReadsBasePerfCounter.Increment();
                monitorSqlPhysicalReadsPerfCounter.IncrementBy((long)surveyMonitor.SqlPhysicalReads);
				
				// Counted for every entry that reaches this point, errors included, so the error
				// count can never exceed the hit count.
				monitorPageHitsPerfCounter.Increment();
				if (surveyMonitor.ErrorFlag != 0)
				{
					monitorPageErrorsPerfCounter.Increment();				
				}
			}
			catch (Exception e)
			{
				// Written only when the trace switch is at error level or higher; the exception
				// text is appended to the message.
				Trace.WriteLineIf(TraceSwitches.SurveyEngineTraceSwitch.TraceError, "SurveyEnginePerformanceCounters - SurveyMonitorEntry" + e, "Survey Engine");
			}
		}

		/// <summary>
		/// Create save proc is called when ever we have to create (initially create) a stored
		/// procedure to save data, because this was not build up by TBuild.
		/// The rate is not expected to be high.
		/// </summary>
		public static void CreateSaveProc()
		{
			if (!IsEnabled) return;
			spGenCreateSaveProcPerfCounter.Increment();
		}

		/// <summary>
		/// Counter are increment each time we have have to alter a stored sql procedure/
		/// </summary>
		public static void AlterSaveProc()
		{
			// Incremented once per call, with no base partner.
			if (!IsEnabled) return;
			spGenAlterSaveProcPerfCounter.Increment();
		}

		/// <summary>
		/// Counter are incremented each time a stored sql procedure is executed to save
		/// date.
		/// </summary>
		public static void ExecSaveProc()
		{
			// Executions are counted per call, whether or not the procedure was created or altered
			// first.
			if (!IsEnabled) return;
			spGenExecSaveProcPerfCounter.Increment();
		}

		/// <summary>
		/// Counter is increment each time we have to create (initially create) a procedure select data
		/// for a specific question or a loop/array. The procedure is created at runtime, because the
		/// stored procedure did not come from TBuild.
		/// </summary>
		public static void CreateSelectProc()
		{
			// Select procedure creation is counted per call; this method does not check whether
			// the procedure already existed.
			if (!IsEnabled) return;
			spGenCreateSelectProcPerfCounter.Increment();
		}

		/// <summary>
		/// Counter is incremented each time a stored sql is altered.
		/// </summary>
		public static void AlterSelectProc()
		{
			if (!IsEnabled) return;
			spGenAlterSelectProcPerfCounter.Increment();
		}

		/// <summary>
		/// Counter is incremented each time a stored sql procedure is executed to select
		/// data.
		/// </summary>
		public static void ExecSelectProc()
		{
			if (!IsEnabled) return;
			spGenExecSelectProcPerfCounter.Increment();
		}

		/// <summary>
		/// Counter is incremented each time the primary sql server goes offline.
		/// </summary>
		public static void PDIGoesOffline()
		{
			if (!IsEnabled) return;
			// One increment per reported outage; nothing in this class decrements it.
			pdiOfflinePerfCounter.Increment();
		}

		///<summary>
		/// Create performance counters
		///</summary>
		internal static void CreatePerformanceCounters()
		{
			// Everything from building the instance name to opening the last counter runs in one
			// try, so any failure leaves isCreated false.
			try
			{				
				Trace.WriteLineIf(TraceSwitches.SurveyEngineTraceSwitch.TraceInfo, "Creating performance counter instance", "Survey Engine");

				// It seems that we sometimes (on Web surveys) can get a instance name with
				// something like '-1--1334190928' after the instance name. This is an attempt
				// to get rid of the something.
				string instanceName = AppDomain.CurrentDomain.FriendlyName;
				// The friendly name is cut at its first hyphen and its slashes are replaced:
				// 'a/b-1--99' becomes 'a_b'. A name with a slash but no hyphen keeps its slash,
				// and a name starting with a hyphen becomes empty.
				int iSep = instanceName.IndexOf('-');
				if (iSep > -1)
				{
					instanceName = instanceName.Substring(0, iSep);
					instanceName = instanceName.Replace('/', '_');
				}


				// Cache
				surveyPackagesLoadedPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_CACHE_SURVEYPACKAGE_COUNT,
					instanceName, 
					false);
				// Every counter is opened writable (readOnly false), which Increment and Decrement
				// require, under the same instance name. Application domains whose names share the
				// prefix before the hyphen therefore write to the same instance.
				surveyPackageTurnoverRatePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_CACHE_SURVEYPACKAGE_TURNOVER_RATE,
					instanceName, 
					false);
				surveyPackageLoadTimePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_CACHE_SURVEYPACKAGE_LOAD_TIME,
					instanceName, 
					false);
				// Base counter names are written as literals, the value counter's name plus _BASE,
				// and must match the registered names; a mismatch throws here and disables all
				// counters.
				surveyPackageLoadTimeBasePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					"Cache - SurveyPackage Load Time_BASE",
					instanceName, 
					false);

				// Monitor
				monitorCpuMillisecondsPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_MONITOR_CPUMILLISECONDS_AVG,
					instanceName, 
					false);
				monitorCpuMillisecondsBasePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					"Monitor - CPU milliseconds_BASE",
					instanceName, 
					false);
				monitorCpuMillisecondsUsercodePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_MONITOR_CPUMILLISECONDS_USERCODE_AVG,
					instanceName, 
					false);
				monitorCpuMillisecondsUsercodeBasePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					"Monitor - CPU milliseconds Usercode_BASE",
					instanceName, 
					false);
				monitorRealMillisecondsPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_MONITOR_REALMILLISECONDS_AVG,
					instanceName, 
					false);
				monitorRealMillisecondsBasePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					"Monitor - Real milliseconds_BASE",
					instanceName, 
					false);
				monitorSqlExecCpuPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_MONITOR_SQL_EXEC_CPU_AVG,
					instanceName, 
					false);
				monitorSqlExecCpuBasePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					"Monitor - SQL Execution CPU milliseconds_BASE",
					instanceName, 
					false);
				monitorSqlExecElapsedPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_MONITOR_SQL_EXEC_ELAPSED_AVG,
					instanceName, 
					false);
				monitorSqlExecElapsedBasePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					"Monitor - SQL Execution Elapsed milliseconds_BASE",
					instanceName, 
					false);
				monitorSqlCompileCpuPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_MONITOR_SQL_COMPILE_CPU_AVG,
					instanceName, 
					false);
				monitorSqlCompileCpuBasePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					"Monitor - SQL Compile CPU milliseconds_BASE",
					instanceName, 
					false);
				monitorSqlCompileElapsedPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_MONITOR_SQL_COMPILE_ELAPSED_AVG,
					instanceName, 
					false);
				monitorSqlCompileElapsedBasePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					"Monitor - SQL Compile Elapsed milliseconds_BASE",
					instanceName, 
					false);
				monitorSqlScanCountPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_MONITOR_SQL_SCAN_COUNT_AVG,
					instanceName, 
					false);
				monitorSqlScanCountBasePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					"Monitor - SQL Scan Count_BASE",
					instanceName, 
					false);
				monitorSqlLogicalReadsPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_MONITOR_SQL_LOGICAL_READS_AVG,
					instanceName, 
					false);
				monitorSqlLogicalReadsBasePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					"Monitor - SQL Logical Reads_BASE",
					instanceName, 
					false);
				monitorSqlPhysicalReadsPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_MONITOR_SQL_PHYSICAL_READS_AVG,
					instanceName, 
					false);
				monitorSqlPhysicalReadsBasePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					"Monitor - SQL Physical Reads_BASE",
					instanceName, 
					false);
				// The page hit and page error rate counters have no base partner.
				monitorPageHitsPerfCounter  =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_MONITOR_PAGEHITS_RATE,
					instanceName, 
					false);
				monitorPageErrorsPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_MONITOR_PAGEERRORS_RATE,
					instanceName, 
					false);

				// Sql Generation
				spGenCreateSaveProcPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_SPGEN_CREATE_SAVEPROC_RATE,
					instanceName, 
					false);
				spGenAlterSaveProcPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_SPGEN_ALTER_SAVEPROC_RATE,
					instanceName, 
					false);
				spGenCreateSelectProcPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_SPGEN_CREATE_SELECTPROC_RATE,
					instanceName, 
					false);
				spGenAlterSelectProcPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_SPGEN_ALTER_SELECTPROC_RATE,
					instanceName, 
					false);
				spGenExecSelectProcPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_SPGEN_EXEC_SELECTPROC_RATE,
					instanceName, 
					false);		
		
				spGenExecSaveProcPerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_SPGEN_EXEC_SAVEPROC_RATE,
					instanceName, 
					false);		

				// Sql Server
				pdiOfflinePerfCounter =  new PerformanceCounter(	PERF_CNT_CATEGORY,												
					PERF_CNT_PDI_OFFLINE_COUNT,
					instanceName, 
					false);	

				// Reached only if every constructor above succeeded. After a partial failure, the
				// earlier fields stay assigned but unused, because each recorder checks this flag.
				isCreated = true;
			}
			catch (Exception e)
			{				
				// Failures such as an unregistered category or missing permission are traced and
				// swallowed, and the engine then runs with counters disabled.
				Trace.WriteLineIf(TraceSwitches.SurveyEngineTraceSwitch.TraceError, "SurveyEnginePerformanceCounters - CreatePerformanceCounters" + e, "Survey Engine");
			}
		}
	}
}
