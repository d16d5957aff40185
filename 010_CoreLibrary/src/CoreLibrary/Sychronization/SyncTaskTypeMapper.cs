/*
 * Maps sync task classes to SyncTaskType values, and each value to a SyncTaskDef holding its
 * direction. One lazily created instance behind Mapper holds both dictionaries, and the static
 * helpers read from it. SyncTaskRunner uses GetTaskType when storing tasks, GetClassType to
 * rebuild them from stored rows, and GetSyncTypeDef to report the direction. Add, Override and
 * Reset change only the class map at runtime, which lets a different class stand in for a task
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreLibrary.App;
using CoreLibrary.Sychronization.Task;

namespace CoreLibrary.Sychronization
{
    public class SyncTaskTypeMapper
    {
        /// <summary>
        /// Class-to-type map, also searched in reverse by value. The def map is keyed by type
        /// alone, so swapping classes never changes a direction.
        /// </summary>
        private readonly Dictionary<Type, SyncTaskType> _syncTypeMap;
        private readonly Dictionary<SyncTaskType, SyncTaskDef> _syncTaskDefMap;

        /// <summary>
        /// Created on the first access of Mapper and reused afterwards.
        /// </summary>
        private static SyncTaskTypeMapper _instance;

        private SyncTaskTypeMapper()
        {
            _syncTypeMap = new Dictionary<Type, SyncTaskType>();
            _syncTaskDefMap = new Dictionary<SyncTaskType, SyncTaskDef>();
            InitializeTypeMap();
        }

        /// <summary>
        /// Uses indexer assignment rather than Add, so calling it again, as Reset does, overwrites
        /// entries instead of throwing on duplicate keys.
        /// </summary>
        private void InitializeTypeMap()
        {
            _syncTypeMap[typeof(DeepLinkingSyncTask)] = SyncTaskType.DeepLinkingSync;
            _syncTypeMap[typeof(DownloadSurveyInfoTask)] = SyncTaskType.SurveyInfo;
            _syncTypeMap[typeof(DownloadResourcesTask)] = SyncTaskType.DownloadResources;
            _syncTypeMap[typeof(DownloadResourceTask)] = SyncTaskType.DownloadResource;
            _syncTypeMap[typeof(DownloadSurveyPackageTask)] = SyncTaskType.DownloadSurveyPackage;
            _syncTypeMap[typeof(DownloadFileTask)] = SyncTaskType.DownloadFile;
            _syncTypeMap[typeof(FileContentCheckTask)] = SyncTaskType.FileContentCheck;
            _syncTypeMap[typeof(ProjectSyncTask)] = SyncTaskType.ProjectSyncTask;
            _syncTypeMap[typeof(UploadAllRespondentDataTask)] = SyncTaskType.UploadAllRespondentData;
            _syncTypeMap[typeof(UploadRespondentsTask)] = SyncTaskType.UploadRespondents;
            _syncTypeMap[typeof(DownloadRespondentTask)] = SyncTaskType.DownloadRespondent;
            _syncTypeMap[typeof(UploadBugReportTask)] = SyncTaskType.UploadBugReport;
            _syncTypeMap[typeof(UploadAllLogsTask)] = SyncTaskType.UploadAllLogs;
            _syncTypeMap[typeof(FullSyncTask)] = SyncTaskType.FullSync;
            _syncTypeMap[typeof(UploadEventLogsTask)] = SyncTaskType.UploadEventLogs;
            _syncTypeMap[typeof(BackgroundSyncTask)] = SyncTaskType.BackgroundSync;
            _syncTypeMap[typeof(UploadEmailTask)] = SyncTaskType.UploadEmail;
            _syncTypeMap[typeof(UploadEmailsTask)] = SyncTaskType.UploadEmails;
            _syncTypeMap[typeof(CheckSurveyPackageTask)] = SyncTaskType.CheckSurveyPackage;
            _syncTypeMap[typeof(UpdateSurveyPackageTask)] = SyncTaskType.UpdateSurveyPackage;
            _syncTypeMap[typeof(CheckSurveyInfoTask)] = SyncTaskType.CheckSurveyInfo;
            _syncTypeMap[typeof(DeepLinkTokenTask)] = SyncTaskType.DeepLinkToken;

            // These directions become SyncTaskRunner's current direction. Every type in the class
            // map above has an entry here, e.g. UploadRespondents maps to Sending and
            // DownloadRespondent to Receiving.
            _syncTaskDefMap[SyncTaskType.SurveyInfo] = SyncTaskDef.Create(SyncTaskType.SurveyInfo, SyncDirection.Receiving);
            _syncTaskDefMap[SyncTaskType.DeepLinkingSync] = SyncTaskDef.Create(SyncTaskType.DeepLinkingSync, SyncDirection.Receiving);
            _syncTaskDefMap[SyncTaskType.DownloadSurveyPackage] = SyncTaskDef.Create(SyncTaskType.DownloadSurveyPackage, SyncDirection.Receiving);
            _syncTaskDefMap[SyncTaskType.DownloadFile] = SyncTaskDef.Create(SyncTaskType.DownloadFile, SyncDirection.Receiving);
            _syncTaskDefMap[SyncTaskType.FileContentCheck] = SyncTaskDef.Create(SyncTaskType.FileContentCheck, SyncDirection.Sending);
            _syncTaskDefMap[SyncTaskType.DownloadResource] = SyncTaskDef.Create(SyncTaskType.DownloadResource, SyncDirection.Receiving);
            _syncTaskDefMap[SyncTaskType.DownloadResources] = SyncTaskDef.Create(SyncTaskType.DownloadResources, SyncDirection.Receiving);
            _syncTaskDefMap[SyncTaskType.ProjectSyncTask] = SyncTaskDef.Create(SyncTaskType.ProjectSyncTask, SyncDirection.Receiving);
            _syncTaskDefMap[SyncTaskType.UploadAllRespondentData] = SyncTaskDef.Create(SyncTaskType.UploadAllRespondentData, SyncDirection.Sending);
            _syncTaskDefMap[SyncTaskType.UploadRespondents] = SyncTaskDef.Create(SyncTaskType.UploadRespondents, SyncDirection.Sending);
            _syncTaskDefMap[SyncTaskType.DownloadRespondent] = SyncTaskDef.Create(SyncTaskType.DownloadRespondent, SyncDirection.Receiving);
            _syncTaskDefMap[SyncTaskType.UploadBugReport] = SyncTaskDef.Create(SyncTaskType.UploadBugReport, SyncDirection.Sending);
            _syncTaskDefMap[SyncTaskType.UploadAllLogs] = SyncTaskDef.Create(SyncTaskType.UploadAllLogs, SyncDirection.Sending);
            _syncTaskDefMap[SyncTaskType.FullSync] = SyncTaskDef.Create(SyncTaskType.FullSync, SyncDirection.Sending);
            _syncTaskDefMap[SyncTaskType.UploadEventLogs] = SyncTaskDef.Create(SyncTaskType.UploadEventLogs, SyncDirection.Sending);
            _syncTaskDefMap[SyncTaskType.BackgroundSync] = SyncTaskDef.Create(SyncTaskType.BackgroundSync, SyncDirection.Sending);
            _syncTaskDefMap[SyncTaskType.UploadEmail] = SyncTaskDef.Create(SyncTaskType.UploadEmail, SyncDirection.Sending);
            _syncTaskDefMap[SyncTaskType.UploadEmails] = SyncTaskDef.Create(SyncTaskType.UploadEmails, SyncDirection.Sending);
            _syncTaskDefMap[SyncTaskType.CheckSurveyPackage] = SyncTaskDef.Create(SyncTaskType.CheckSurveyPackage, SyncDirection.Receiving);
            _syncTaskDefMap[SyncTaskType.UpdateSurveyPackage] = SyncTaskDef.Create(SyncTaskType.UpdateSurveyPackage, SyncDirection.Receiving);
            _syncTaskDefMap[SyncTaskType.CheckSurveyInfo] = SyncTaskDef.Create(SyncTaskType.CheckSurveyInfo, SyncDirection.Receiving);
            _syncTaskDefMap[SyncTaskType.DeepLinkToken] = SyncTaskDef.Create(SyncTaskType.DeepLinkToken, SyncDirection.Sending);
        }

        /// <summary>
        /// Returns null for a type without a def, such as Unknown or a type added only to the class
        /// map. Any new task type that SyncTaskRunner runs therefore needs an entry in the def map.
        /// </summary>
        private SyncTaskDef GetSyncTaskDef(SyncTaskType type)
        {
            if (_syncTaskDefMap.ContainsKey(type))
            {
                return _syncTaskDefMap[type];
            }
            return null;
        }

        /// <summary>
        /// Classes that are not registered come back as Unknown, including subclasses of registered
        /// ones, since lookup is by exact Type.
        /// </summary>
        private SyncTaskType GetSyncTaskType(Type type)
        {
            if (_syncTypeMap.ContainsKey(type))
            {
                return _syncTypeMap[type];
            }
            return SyncTaskType.Unknown;
        }

        /// <summary>
        /// The reverse lookup scans the values. When several classes share one type, which can
        /// happen after Add, First returns whichever the dictionary enumerates first, and
        /// Dictionary does not guarantee that order.
        /// </summary>
        private Type GetSyncClassType(SyncTaskType type)
        {
            if (_syncTypeMap.ContainsValue(type))
            {
                return _syncTypeMap.First(t => t.Value == type).Key;
            }
            return null;
        }

        /// <summary>
        /// Sets or replaces the type for one class but leaves other classes mapped to the same type
        /// in place.
        /// </summary>
        public void Add(Type classType, SyncTaskType taskType)
        {
            _syncTypeMap[classType] = taskType;
        }

        /// <summary>
        /// Removes the first class found for the task type before mapping the new class, so the
        /// reverse lookup then yields the new class. For example, overriding UploadRespondents with
        /// another class drops UploadRespondentsTask from the map.
        /// </summary>
        public void Override(Type classType, SyncTaskType taskType)
        {
            if (_syncTypeMap.ContainsValue(taskType))
            {
                _syncTypeMap.Remove(_syncTypeMap.First(t => t.Value == taskType).Key);
            }
            _syncTypeMap[classType] = taskType;
        }

        /// <summary>
        /// Restores the 22 built-in class entries and drops anything added with Add or Override;
        /// the def map is reassigned with the same values.
        /// </summary>
        public void Reset()
        {
            _syncTypeMap.Clear();
            InitializeTypeMap();
        }

        /// <summary>
        /// Lazily creates the single instance with ??, with no locking around the creation.
        /// </summary>
        public static SyncTaskTypeMapper Mapper => _instance ?? (_instance = new SyncTaskTypeMapper());

        /// <summary>
        /// The static helpers all route through Mapper, so the first call from anywhere builds both
        /// maps.
        /// </summary>
        public static SyncTaskType GetTaskType(Type type)
        {
            return Mapper.GetSyncTaskType(type);
        }
        
        public static Type GetClassType(SyncTaskType type)
        {
            return Mapper.GetSyncClassType(type);
        }

        public static SyncTaskDef GetSyncTypeDef(SyncTaskType type)
        {
            return Mapper.GetSyncTaskDef(type);
        }
    }
}
