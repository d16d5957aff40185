/*
 * Process-wide startup coordinator and service registry. Instance lazily creates one shared
 * object. Initialize runs the startup sequence once: server manager setup, database schema
 * migration, database creation, platform service setup, resource redeployment when the survey
 * engine assembly version rises, job registration, configuration and cancellation of ready sync
 * tasks. Services are registered with Provide and fetched with GetService, keyed by the generic
 * type argument. ResetInitialized lets the whole sequence run again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lormenia.SurveyEngine.Mobile.API;
using CoreLibrary.App.Configs;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using SQLite;

namespace CoreLibrary.App
{
    public class SelfCompMobile
    {
        /// <summary>
        /// HandleDBVersionSpecific runs every migration step whose threshold is above the stored
        /// value, then stores this number.
        /// </summary>
        public const int DatabaseSchemaVersion = 14;

        private const string LastDatabaseSchemaVersionKey = "devprefkeys_lastdatabaseschemaversion";
        private const string LastSurveyEngineVersionKey = "devprefkeys_lastsurveyengineversion";
        private const string HasBeenLaunchedKey = "devprefkeys_hasbeenlaunched";

        /// <summary>
        /// Keyed by the type argument given to Provide, not the object's runtime type. For example,
        /// Provide&lt;IFileManager&gt;(x) followed by GetService&lt;FileManager&gt;() throws.
        /// </summary>
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        private static SelfCompMobile _instance;

        /// <summary>
        /// Version of the assembly that contains SurveyEnginePathProvider, compared with the stored
        /// value in HandleSEVersionSpecific.
        /// </summary>
        public Version SurveyEngineVersion => typeof(SurveyEnginePathProvider).Assembly.GetName().Version;

        private bool _isInitialized;
        public bool IsInitiailized => _isInitialized;

        private IPlatformInitializer _initializer;

        public SelfCompMobile()
        {
        }

        /// <summary>
        /// Lazily creates the shared instance. The public constructor still allows separate
        /// instances, each with its own service registry.
        /// </summary>
        public static SelfCompMobile Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SelfCompMobile();
                }

                return _instance;
            }
        }

        /// <summary>
        /// The initializer is stored even when already initialized. Migration runs before
        /// CreateDatabase so it sees the previous database state. The flag is set only at the end,
        /// so an exception leaves it false and a later call repeats the whole sequence.
        /// </summary>
        public void Initialize(IPlatformInitializer initializer)
        {
            _initializer = initializer;
            if (_isInitialized == false)
            {
                MultiServerManager.Instance.Initialize(initializer);

                HandleDBVersionSpecific();

                new DeviceDatabaseManager().CreateDatabase();
                new CoreDatabaseManager().CreateDatabase();

                DevicePrefDataManager devicePref = new DevicePrefDataManager();
                // Covers a fresh install. HandleDBVersionSpecific returned early because the
                // database file did not exist, so the current version is recorded here and no
                // migration steps run on the next launch.
                if (devicePref.GetPref(LastDatabaseSchemaVersionKey) == null)
                {
                    devicePref.SetPref(new DevicePref
                    {
                        Key = LastDatabaseSchemaVersionKey,
                        Value = DatabaseSchemaVersion.ToString()
                    });
                }

                // Must Provide the services used later, since HandleSEVersionSpecific,
                // ConfigService and the configurable services come after it.
                initializer.InitializeServices();

                HandleSEVersionSpecific(initializer);

                initializer.RegisterSystemScheduledJobs();

                // Throws if InitializeServices did not Provide an IFileManager.
                ConfigService.Initialize(GetService<IFileManager>());

                initializer.InitializeConfigurableServices();


                // Runs on every successful Initialize pass, cancelling sync task infos left in the
                // ready state.
                new SyncTaskInfoDataManager().CancelReadySyncTaskInfo();

                _isInitialized = true;
            }
        }

        public void ResetInitialized()
        {
            _isInitialized = false;
        }

        /// <summary>
        /// The stored version defaults to 0.0.0, so the first run always redeploys resources for
        /// every stored server and records the new version. A stored version higher than the
        /// current one changes nothing.
        /// </summary>
        private void HandleSEVersionSpecific(IPlatformInitializer initializer)
        {
            DevicePrefDataManager devicePref = new DevicePrefDataManager();
            Version lastVersion = new Version(devicePref.GetPref(LastSurveyEngineVersionKey, new Version(0, 0, 0).ToString()).Value);
            if (lastVersion < SurveyEngineVersion)
            {
                var serverInfoDataManager = new ServerInfoDataManager();
                foreach (ServerInfo serverInfo in serverInfoDataManager.GetServerInfoList())
                {
                    MultiServerManager.Instance.DeployResources(serverInfo);
                }

                devicePref.SetPref(new DevicePref
                {
                    Key = LastSurveyEngineVersionKey,
                    Value = SurveyEngineVersion.ToString()
                });
            }
        }

        /// <summary>
        /// Recursively deletes each server's root folder, then clears path providers, sync task
        /// info and the core database, and recreates the sync and job tables. A missing root folder
        /// throws DirectoryNotFoundException.
        /// </summary>
        private void DeleteAllData()
        {
            var serverInfoDataManager = new ServerInfoDataManager();
            foreach (ServerInfo serverInfo in serverInfoDataManager.GetServerInfoList())
            {
                Directory.Delete(MultiServerManager.Instance.GetPathProvider(serverInfo.Id).Root, true);
            }

            MultiServerManager.Instance.ClearPathProviders();

            new SyncTaskInfoDataManager().ClearSyncTaskInfo();
            new CoreDatabaseManager().DeleteDatabase();
            new DeviceDatabaseManager().RecreateSyncAndJobsTables();
        }

        /// <summary>
        /// Steps are cumulative, so every block whose threshold exceeds the stored version runs, in
        /// order. For example, stored 7 runs UpdateSurveyEntryDatabaseTables, demo removal with the
        /// launched flag, DeleteAllJobs, the event log migration, DeleteAllJobs again and
        /// UpdateSurveyDatabaseTables twice. Stored 3 starts with DeleteAllData, and stored 14 only
        /// rewrites the pref. A non-numeric stored value makes int.Parse throw out of Initialize.
        /// </summary>
        private void HandleDBVersionSpecific()
        {
            var devicePref = new DevicePrefDataManager();
            if (!File.Exists(devicePref.GetDatabaseName()))
            {
                return;
            }

            var lastSchemaVersion = devicePref.GetPref(LastDatabaseSchemaVersionKey);
            // The database exists but has no recorded version, so it is marked current and every
            // step is skipped.
            if (lastSchemaVersion == null)
            {
                devicePref.SetPref(new DevicePref
                {
                    Key = LastDatabaseSchemaVersionKey,
                    Value = DatabaseSchemaVersion.ToString()
                });
                return;
            }

            var schemaVersion = int.Parse(lastSchemaVersion.Value);
            if (schemaVersion < 4)
            {
                DeleteAllData();
            }

            if (schemaVersion < 6)
            {
                UpdateSurveyDatabaseTables();
            }

            if (schemaVersion < 7)
            {
                UpdateSurveyEntryDatabaseTables();
            }

            if (schemaVersion < 8)
            {
                UpdateSurveyEntryDatabaseTables();
            }

            if (schemaVersion < 9)
            {
                RemoveDemoSurveyDatabaseTables();

                new DevicePrefDataManager().SetPref(new DevicePref
                {
                    Key = HasBeenLaunchedKey,
                    Value = true.ToString()
                });
            }

            if (schemaVersion < 10)
            {
                new ScheduledJobDataManager().DeleteAllJobs();
            }

            if (schemaVersion < 11)
            {
                MigrateAndRemoveCoreEventLogTable();
            }

            if (schemaVersion < 12)
            {
                new ScheduledJobDataManager().DeleteAllJobs();
            }

            if (schemaVersion < DatabaseSchemaVersion)
            {
                UpdateSurveyDatabaseTables();
            }

            if (schemaVersion < DatabaseSchemaVersion)
            {
                UpdateSurveyDatabaseTables();
            }

            // Written only after all steps finish. If a step throws, the old value stays and the
            // steps run again next launch.
            devicePref.SetPref(new DevicePref
            {
                Key = LastDatabaseSchemaVersionKey,
                Value = DatabaseSchemaVersion.ToString()
            });
        }

        /// <summary>
        /// Rebuilds each stored survey's project database through an AppDatabaseManager bound to
        /// that survey's server path provider.
        /// </summary>
        private static void UpdateSurveyDatabaseTables()
        {
            MobileSurveyDataManager mobileSurveyDataManager = new MobileSurveyDataManager();
            foreach (MobileSurvey survey in mobileSurveyDataManager.GetSurveys())
            {
                AppDatabaseManager appDatabaseManager = new AppDatabaseManager(MultiServerManager.Instance.GetPathProvider(survey.ServerInfoId));
                appDatabaseManager.CreateProjectDatabase(survey.ProjectId);
            }
        }

        /// <summary>
        /// Ensures the core database exists, then rewrites each survey's server version with its
        /// own current Version value.
        /// </summary>
        private static void UpdateSurveyEntryDatabaseTables()
        {
            new CoreDatabaseManager().CreateDatabase();
            MobileSurveyDataManager mobileSurveyDataManager = new MobileSurveyDataManager();
            foreach (MobileSurvey survey in mobileSurveyDataManager.GetSurveys())
            {
                mobileSurveyDataManager.UpdateSurveyServerVersion(survey.ServerInfoId, survey.ProjectId, survey.Version);
            }
        }

        /// <summary>
        /// Deletes every demo survey entry along with the deep link token for its server and
        /// project.
        /// </summary>
        private static void RemoveDemoSurveyDatabaseTables()
        {
            MobileSurveyEntryDataManager mobileSurveyEntryDataManager = new MobileSurveyEntryDataManager();
            DeepLinkTokenDataManager deepLinkTokenDataManager = new DeepLinkTokenDataManager();

            List<MobileSurveyEntry> mobileSurveyEntryList = mobileSurveyEntryDataManager.GetEntries()
                .FindAll(entry => entry.IsDemoSurvey);

            foreach (var mobileSurveyEntry in mobileSurveyEntryList)
            {
                mobileSurveyEntryDataManager.DeleteEntry(mobileSurveyEntry.Id);
                deepLinkTokenDataManager.DeleteToken(mobileSurveyEntry.ServerInfoId, mobileSurveyEntry.ProjectId);
            }
        }

        /// <summary>
        /// Copies EventLog rows from the core database through EventLogDataManager, then empties
        /// the core table. An SQLiteException at any step is swallowed, and the steps after it are
        /// not performed.
        /// </summary>
        private static void MigrateAndRemoveCoreEventLogTable()
        {
            try
            {
                List<EventLog> eventLogList = new List<EventLog>();

                var coreDatabaseManager = new CoreDatabaseManager();

                coreDatabaseManager.Perform(connection =>
                {
                    eventLogList = connection.Table<EventLog>().ToList();
                });

                var appEventLogDataManager = new EventLogDataManager();
                foreach (var eventLog in eventLogList)
                {
                    appEventLogDataManager.InsertEventLog(eventLog);
                }

                coreDatabaseManager.Perform(connection =>
                {
                    connection.Execute($"DELETE FROM {nameof(EventLog)}");
                });
            }
            catch (SQLiteException)
            {
                // Is not necessary. Means we already deleted eventlog table.
            }
        }

        /// <summary>
        /// Throws a plain Exception naming the requested type when nothing was provided for it.
        /// </summary>
        public T GetService<T>() where T : class
        {
            if (_services.TryGetValue(typeof(T), out object value))
            {
                return (T)value;
            }

            throw new Exception("Cannot find registered service - " + typeof(T).FullName);
        }

        /// <summary>
        /// Replaces any service previously provided for the same type argument.
        /// </summary>
        public void Provide<T>(T service) where T : class
        {
            _services[typeof(T)] = service;
        }
    }
}
