/*
 * Keeps per-project, per-variant response tables and quota lists in the survey engine cache under
 * keys built from project id, variant and a suffix. Each entry is created on first request with
 * double-checked locking on an interned key string. It is inserted as not removable, with a
 * sliding expiration of twice the configured survey package value, or none when that value is
 * zero. When the package cache raises its expiry event, the three response tables for that project
 * and variant are dropped. Quota and live quota cell lists are shared instances, and callers lock
 * the list itself before changing it.
 */
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using System;
using System.Diagnostics;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.DataAccessInMemory
{
    public static class InMemoryDatabase
    {
        static InMemoryDatabase()
        {
            // The handler is attached when the class is first touched and stays attached for the
            // life of the process.
            SurveyPackageCache.SurveyPackageExpired += OnSurveyPackageExpired;
        }

        private static void OnSurveyPackageExpired(object sender, SurveyPackageCacheEventArgs e)
        {
            // Only the three response tables go; the quota and live quota cell lists stay in the
            // cache until they expire or are cleared.
            RemoveResponseData(e.ProjectId, e.CacheVariant);
        }

        private static string GetKey(string projectId, CacheVariant cacheVariant, string suffix)
        {
            // Interning makes equal keys the same string instance, so lock(key) in the getters
            // serializes every caller asking for the same entry. Example: project "P1" with suffix
            // "_quotas" gives "P1" + the variant's text + "_InMemory_quotas".
            return string.Intern(projectId + cacheVariant.ToString() + "_InMemory" + suffix);
        }

        private static void RemoveInMemoryTable(string projectId, CacheVariant cacheVariant, string suffix)
        {
            Cache.Remove(GetKey(projectId, cacheVariant, suffix));
        }

        private static InMemoryTable GetInMemoryTable(string projectId, CacheVariant cacheVariant, string suffix, string primaryKeyFile)
        {
            string inMemoryTableKey = GetKey(projectId, cacheVariant, suffix);

            // The unlocked check avoids taking the lock on the common hit path.
            if (Cache[inMemoryTableKey] == null)
            {
                lock (inMemoryTableKey)
                {
                    // This second check under the lock stops two threads that both missed from
                    // each inserting a table.
                    if (Cache[inMemoryTableKey] == null)
                    {
                        // With a configured sliding expiration of 20 minutes, the entry gets 40;
                        // with zero, it gets none.
                        Cache.Insert(inMemoryTableKey, new InMemoryTable(projectId, cacheVariant, primaryKeyFile), null, null, LormeniaCfgSettings.SurveyPackageSlidingExpiration == TimeSpan.Zero ? (TimeSpan?)null : (LormeniaCfgSettings.SurveyPackageSlidingExpiration + LormeniaCfgSettings.SurveyPackageSlidingExpiration), CacheItemPriority.NotRemovable, null);
                    }
                }
            }

            // The cache is read again, so the result is null if the entry was removed in the
            // meantime or holds something other than an InMemoryTable.
            return Cache[inMemoryTableKey] as InMemoryTable;
        }

        public static void RemoveResponseData(string projectId, CacheVariant cacheVariant)
        {
            // These suffixes match the ones the table accessors below use, so every response table
            // for the project and variant is removed.
            RemoveInMemoryTable(projectId, cacheVariant, "_RespondentTable");
            RemoveInMemoryTable(projectId, cacheVariant, "_ResponseSetTable");
            RemoveInMemoryTable(projectId, cacheVariant, "_ResponseControlTable");

            // Written only when the in-memory database trace switch is enabled.
            Trace.WriteLineIf(TraceSwitches.InMemoryDatabaseSwitch.Enabled, string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} Response data removed for project {1}{2}", DateTime.Now, projectId, cacheVariant), "InMemoryDatabase");
        }

        public static InMemoryTable RespondentTable(string projectId, CacheVariant cacheVariant, bool useFileBackupForPrimaryKey)
        {
            // A null file name makes the table count ids in memory. Otherwise InMemoryTable
            // resolves this relative path under the project's survey folder.
            return GetInMemoryTable(projectId, cacheVariant, "_RespondentTable", useFileBackupForPrimaryKey ? @"respondents\maxRespId.txt" : null);
        }

        public static InMemoryTable ResponseSetTable(string projectId, CacheVariant cacheVariant, bool useFileBackup)
        {
            return GetInMemoryTable(projectId, cacheVariant, "_ResponseSetTable", useFileBackup ? @"responses\maxResponseId.txt" : null);
        }

        public static InMemoryTable ResponseControlTable(string projectId, CacheVariant cacheVariant, bool useFileBackup)
        {
            // This is the same counter file as ResponseSetTable. The two tables also share one
            // lock string, so they draw ids from a single sequence.
            return GetInMemoryTable(projectId, cacheVariant, "_ResponseControlTable", useFileBackup ? @"responses\maxResponseId.txt" : null);
        }

        public static void AddQuota(string projectId, CacheVariant cacheVariant, Quota quota)
        {
            var quotas = GetQuotas(projectId, cacheVariant);
            // Locks the list; the returned list is shared by every caller for this project and
            // variant.
            lock (quotas)
            {
                quotas.Add(quota);
            }
        }

        public static void ClearQuotas(string projectId, CacheVariant cacheVariant)
        {
             // The list is cleared in place rather than removed from the cache, so references
             // callers already hold stay the live list.
             var quotas = GetQuotas(projectId, cacheVariant);
             lock (quotas)
             {
                 quotas.Clear();
             }
        }

        public static void ClearLiveQuotaCells(string projectId, CacheVariant cacheVariant)
        {
            var liveQuotaCells = GetLiveQuotaCells(projectId, cacheVariant);
            lock (liveQuotaCells)
            {
                liveQuotaCells.Clear();
            }
        }

        public static System.Collections.Generic.List<Quota> GetQuotas(string projectId, CacheVariant cacheVariant)
        {
            var key = GetKey(projectId, cacheVariant, "_quotas");

            if (Cache[key] == null)
            {
                lock (key)
                {
                    if (Cache[key] == null)
                    {
                        // Same lazy, double-checked creation and expiration as the response
                        // tables, but with its own suffix key.
                        Cache.Insert(key, new System.Collections.Generic.List<Quota>(), null, null, LormeniaCfgSettings.SurveyPackageSlidingExpiration == TimeSpan.Zero ? (TimeSpan?)null : (LormeniaCfgSettings.SurveyPackageSlidingExpiration + LormeniaCfgSettings.SurveyPackageSlidingExpiration), CacheItemPriority.NotRemovable, null);
                    }
                }
            }

            return Cache[key] as System.Collections.Generic.List<Quota>;
        }

        public static System.Collections.Generic.List<QuotaMemoryProvider.LiveQuotaCell> GetLiveQuotaCells(string projectId, CacheVariant cacheVariant)
        {
            string key = GetKey(projectId, cacheVariant, "_liveQuotaCells");

            if (Cache[key] == null)
            {
                lock (key)
                {
                    if (Cache[key] == null)
                    {
                        // Same pattern as the quotas, under the "_liveQuotaCells" suffix.
                        Cache.Insert(key, new System.Collections.Generic.List<QuotaMemoryProvider.LiveQuotaCell>(), null, null, LormeniaCfgSettings.SurveyPackageSlidingExpiration == TimeSpan.Zero ? (TimeSpan?)null : (LormeniaCfgSettings.SurveyPackageSlidingExpiration + LormeniaCfgSettings.SurveyPackageSlidingExpiration), CacheItemPriority.NotRemovable, null);
                    }
                }
            }

            return Cache[key] as System.Collections.Generic.List<QuotaMemoryProvider.LiveQuotaCell>;
        }

        /// <summary>
        /// The cache is resolved from the service locator on every access, not stored.
        /// </summary>
        private static ISurveyEngineCache Cache => ServiceLocator.Locator.GetService<ISurveyEngineCache>(string.Empty);
    }
}
