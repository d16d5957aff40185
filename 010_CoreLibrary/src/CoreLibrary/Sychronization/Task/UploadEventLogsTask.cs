/*
 * Sends stored event logs to the event log server and token given by ProdServerManager, not to a
 * survey server. On start the task deletes old logs. ProcessSync then reads the first batch, packs
 * it with device details, converts each log's properties and creation time, and uploads it. Only
 * after the server answers true are the sent rows deleted and a new task queued, which repeats the
 * cycle with the following rows.
 */
using Lormenia.Capi.Mobile.Common.Model;
using Lormenia.Capi.Mobile.Common.Payloads;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Sychronization.Http;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace CoreLibrary.Sychronization.Task
{
    /// <summary>
    /// Uploads stored event logs in batches of up to 50 over Wi-Fi only. Each run whose batch the
    /// server takes queues a follow-up until the table is empty.
    /// </summary>
    public class UploadEventLogsTask : BaseSyncTask
    {
        /// <summary>
        /// Rows per request. The chain of follow-up tasks ends on the first run that reads no rows.
        /// </summary>
        private const int MaxUploadCount = 50;
        private EventLogDataManager _eventLogDataManager;
        private IDeviceManager _deviceManager;

        public override int MaxQueueCount { get { return 5; } }
        public override SyncConnectionFilter ConnectionFilter { get { return SyncConnectionFilter.WifiOnly; } }

        public UploadEventLogsTask()
        {
            TaskErrored += OnTaskErrored;
            TaskStarted += OnTaskStarted;
            // Built once per instance. Each queued follow-up is a new instance with its own
            // managers.
            _eventLogDataManager = new EventLogDataManager();
            _deviceManager = SelfCompMobile.Instance.GetService<IDeviceManager>();
        }

        protected override void Initialize()
        {
            ResponseOptions = new HttpResponseOptions
            {
                InfoDictionary = GetInfoDictionary(),
                ErrorMessage = "Failed to upload event logs"
            };
        }

        private void OnTaskStarted(object sender, SyncTaskEventArgs args)
        {
            // Runs on every start, including each follow-up, before the batch is read.
            _eventLogDataManager.DeleteOldEventLogs();
        }

        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
        }

        protected override bool CheckProcess()
        {
            return true;
        }
        protected override void ProcessSync()
        {
            // Always reads from offset 0, because rows that were sent are deleted. After a failed
            // upload the same batch is read again by the next scheduled run.
            int start = 0;
            List<EventLog> logs = _eventLogDataManager.GetEventLogs(start, MaxUploadCount);
            if (logs.Count > 0)
            {
                if (UploadEventLogs(PackEventLogs(logs)))
                {
                    // Deletes exactly the rows read for this batch. For example, 120 stored logs
                    // take runs of 50, 50 and 20, then a fourth run reads none and queues nothing.
                    _eventLogDataManager.DeleteEventLogs(logs);
                
                    // keep trying until all sent
                    SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new UploadEventLogsTask());
                }
            }
        }

        private bool UploadEventLogs(MobileEventLogs mobileEventLogs)
        {
            bool isProcessSuccess = false;
            HttpRequestFactory.UploadEventLogs(ProdServerManager.GetEventLogSelfCompleteToken(), ProdServerManager.GetEventLogServerHost(), mobileEventLogs)
                .ProcessResponse<string>(ResponseOptions, (response, responseResult) =>
                {
                    // Convert.ToBoolean accepts "True" or "False" in any letter case and gives
                    // false for null. Any other text throws FormatException.
                    isProcessSuccess = Convert.ToBoolean(responseResult);
                });
            
            return isProcessSuccess;
        }
        
        private MobileEventLogs PackEventLogs(List<EventLog> eventLogs)
        {
            var logs = new List<MobileEventLog>();
            foreach(var eventLog in eventLogs)
            {
                logs.Add(ConvertLog(eventLog));
            }

            return new MobileEventLogs
            {
                AppName = _deviceManager.AppName,
                AppVersion = _deviceManager.AppVersion,
                OsVersion = _deviceManager.OS,
                PlatformType = _deviceManager.PlatformType,
                DeviceModel = _deviceManager.Model,
                DeviceId = _deviceManager.DeviceId,
                ConnectionType = _deviceManager.ConnectionStatus.ConnectionType.ToString(),
                EventLogs = logs
            };
        }
        private MobileEventLog ConvertLog(EventLog log)
        {
            return new MobileEventLog
            {                   
                Message = log.Message,
                Category = log.Category,
                Type = log.Type,
                Prperties = JsonConvert.DeserializeObject<Dictionary<string, string>>(log.Properties),
                Exception = log.Exception,
                Created = ConvertCreatedTimeToServerLogFormat(log.Created.ToUniversalTime())
            };
        }

        private string ConvertCreatedTimeToServerLogFormat(DateTime created)
        {
            // Produces year-month-day, a literal T, 24-hour time with milliseconds, and a literal
            // Z, which matches the UTC value passed in.
            return string.Format("{0:yyyy-MM-ddTHH:mm:ss.fffZ}", created);
        }
    }
}
