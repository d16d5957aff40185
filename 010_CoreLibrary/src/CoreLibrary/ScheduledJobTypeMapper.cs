/*
 * Maps the three scheduled job classes to their ScheduledJobType values and back, using one table
 * built when the single shared instance is first created.
 */
namespace CoreLibrary
{
    using App;
    using Scheduler.Job;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ScheduledJobTypeMapper
    {
        private readonly Dictionary<Type, ScheduledJobType> _jobTypeMap;
        private static ScheduledJobTypeMapper _instance;


        private ScheduledJobTypeMapper()
        {
            _jobTypeMap = new Dictionary<Type, ScheduledJobType>();
            InitializeTypeMap();
        }

        private void InitializeTypeMap()
        {
            _jobTypeMap[typeof(UploadAllRespondentDataJob)] = ScheduledJobType.UploadAllRespondentData;
            _jobTypeMap[typeof(UploadEventLogJob)] = ScheduledJobType.UploadEventLog;
            _jobTypeMap[typeof(RespondentDeletionJob)] = ScheduledJobType.RespondentDeletion;
        }

        private ScheduledJobType GetScheduledJobType(Type type)
        {
            if (_jobTypeMap.ContainsKey(type))
            {
                return _jobTypeMap[type];
            }
            // Any type not registered maps to Unknown, including a subclass of a listed job,
            // because the lookup matches the exact Type.
            return ScheduledJobType.Unknown;
        }

        /// <summary>
        /// The reverse lookup scans the values. A type with no class gives null, and if two classes
        /// ever shared a value, the first in enumeration order would be returned.
        /// </summary>
        private Type GetJobClassType(ScheduledJobType type)
        {
            if (_jobTypeMap.ContainsValue(type))
            {
                return _jobTypeMap.First(t => t.Value == type).Key;
            }
            return null;
        }

        public static ScheduledJobTypeMapper Mapper
        {
            // The instance and its table are created on first use by either static method.
            get { return _instance ?? (_instance = new ScheduledJobTypeMapper()); }
        }

        public static ScheduledJobType GetJobType(Type type)
        {
            return Mapper.GetScheduledJobType(type);
        }

        public static Type GetClassType(ScheduledJobType type)
        {
            return Mapper.GetJobClassType(type);
        }
    }
}
