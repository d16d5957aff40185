/*
 * Uploads the bug reports stored for the server set by ServerInfoId. ProcessSync reads the packed
 * reports from that server's path provider, wraps each one with the app version, and sends each in
 * its own request through UploadBugReport. A report is removed locally only after the server
 * reports it processed, so reports that fail stay stored for a later run.
 */
using System;
using System.Collections.Generic;
using Lormenia.Capi.Mobile.Common.Payloads;
using Lormenia.Capi.Mobile.Common.Model;
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task
{
    public class UploadBugReportTask : BaseSelfCompleteSyncTask
    {
        public UploadBugReportTask() : base()
        {
            TaskErrored += OnTaskErrored;
        }
        protected override void Initialize()
        {
            base.Initialize();
            ResponseOptions = new HttpResponseOptions
            {
                InfoDictionary = GetInfoDictionary(),
                ErrorMessage = "Failed to upload bug report"
            };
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
            var bugReportDataManager = new BugReportDataManager(MultiServerManager.Instance.GetPathProvider(ServerInfoId));
            IList<PackedBugReport> packedBugReports = bugReportDataManager.GetPackedBugReports();
            string appVersion = SelfCompMobile.Instance.GetService<IDeviceManager>().AppVersion;

            foreach (PackedBugReport report in packedBugReports)
            {
                // ConsoleVersion carries the app version read once before the loop. Apart from
                // RawContent, the other fields are fixed values.
                var mobileBugReport = new MobileBugReport
                {
                    ConsoleName = "",
                    ConsoleVersion = appVersion,
                    EndUserListId = -1,
                    RawContent = report.RawContent
                };

                if (UploadBugReport(mobileBugReport))
                {
                    // The stored Guid text is parsed with new Guid, which throws FormatException
                    // for text that is not a GUID.
                    bugReportDataManager.RemoveBugReport(new Guid(report.Guid));
                }
            }
        }

        private bool UploadBugReport(MobileBugReport mobileBugReport)
        {
            // Stays false unless the success callback runs, so a failed request counts as not
            // uploaded and the report is kept.
            bool isProcessSuccess = false;

            using (var request = HttpRequestFactory.UploadBugReport(GetSelfCompleteToken(), GetServerHost(),  mobileBugReport))
            {
                request.ProcessResponse<MobileBugReportInfo>(ResponseOptions, (response, reportInfo) =>
                {                   
                    // The server's IsProcessedSuccessfully flag decides the result, even for a
                    // response that reached this callback.
                    EventLogger.SyncInfo(reportInfo.IsProcessedSuccessfully? "Bug report uploading is successfully finished.": "Bug report uploading is fail.", ResponseOptions.InfoDictionary);
                    isProcessSuccess = reportInfo.IsProcessedSuccessfully;
                });
            }

            return isProcessSuccess;
        }
    }
}
