/*
 * Gets a survey's package file onto the device during sync, and runs the package and content-file
 * sync tasks. DownloadSurveyPackage first checks the survey stored on the device. A survey already
 * marked Downloaded is answered from its stored file name and version, with no request. Otherwise
 * it asks the server for package info and, unless only checking, removes any earlier temp file for
 * that package Guid and runs a DownloadFileTask. The outcome goes back in a
 * SurveyPackageDownloadResult, whose ShouldContinueProcessing tells the caller whether to go on.
 */
using System;
using Lormenia.Capi.Mobile.Common.Payloads;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task.Domain
{
    public class DownloadSurveyPackageProvider
    {
        /// <summary>
        /// Built only through the static factories, since the setters are private. FileName stays
        /// null and Version stays 0 when a factory does not set them.
        /// </summary>
        public class SurveyPackageDownloadResult
        {
            public bool ShouldContinueProcessing { get; private set; }
            public string FileName { get; private set; }
            public int Version { get; private set; }

            /// <summary>
            /// Used when the server returned no package info or an empty Guid. FileName and Version
            /// keep their defaults.
            /// </summary>
            public static SurveyPackageDownloadResult StopProcessing()
            {
                return new SurveyPackageDownloadResult { ShouldContinueProcessing = false };
            }

            /// <summary>
            /// Version-only result; FileName is left null.
            /// </summary>
            public static SurveyPackageDownloadResult ContinueProcessing(int downloadedVersion)
            {
                return new SurveyPackageDownloadResult { ShouldContinueProcessing = true, Version = downloadedVersion };
            }

            public static SurveyPackageDownloadResult ContinueProcessing(string downloadedFileName, int downloadedVersion)
            {
                return new SurveyPackageDownloadResult { ShouldContinueProcessing = true, FileName = downloadedFileName, Version = downloadedVersion };
            }

        }
        /// <summary>
        /// When packageCheck is true, the package info is still fetched and its Guid still checked,
        /// but nothing is downloaded. The result then carries a null FileName with the server's
        /// version.
        /// </summary>
        public SurveyPackageDownloadResult DownloadSurveyPackage(string projectId, int serverInfoId, int version, HttpResponseOptions responseOptions, bool packageCheck = false)
        {
            var surveyDataManager = new MobileSurveyDataManager();
            var survey = surveyDataManager.GetSurvey(serverInfoId, projectId);
            // A survey already marked Downloaded returns at once: no request is made and the
            // version argument is not used.
            if (survey.SyncStatus == SurveySyncStatus.Downloaded)
            {
                return SurveyPackageDownloadResult.ContinueProcessing(survey.LastDownloadedPackageFileName, survey.LastDownloadedPackageVersion);
            }

            var surveyPackageInfo = GetSurveyPackageInfo(projectId, serverInfoId, version, responseOptions);

            // A null info means the success callback never ran. An empty Guid means the server
            // answered but named no package. Only the second case is logged; both stop processing.
            if (surveyPackageInfo == null || surveyPackageInfo.Guid.Equals(Guid.Empty))
            {
                if (surveyPackageInfo != null)
                {
                    EventLogger.SyncInfo("Survey Package Guid downloaded", responseOptions.InfoDictionary);
                }

                return SurveyPackageDownloadResult.StopProcessing();
            }

            string downloadedFilename = null;
            if (!packageCheck)
            {
                downloadedFilename = DownloadSurveyPackage(serverInfoId, surveyPackageInfo);
            }

            return SurveyPackageDownloadResult.ContinueProcessing(downloadedFilename, surveyPackageInfo.Version);
        }

        /// <summary>
        /// Returns null unless ProcessResponse invokes the success callback, the only place
        /// surveyPackageInfo is assigned.
        /// </summary>
        private MobileSurveyPackageInfo GetSurveyPackageInfo(string projectId, int serverInfoId, int version, HttpResponseOptions responseOptions)
        {
            var selfCompleteToken = SyncTaskUtils.GetProjectSelfCompleteToken(serverInfoId, projectId);
            var serverHost = SyncTaskUtils.GetServerHost(serverInfoId);
            MobileSurveyPackageInfo surveyPackageInfo = null;

            using (var request = HttpRequestFactory.GetSurveyPackage(selfCompleteToken, serverHost, projectId, version))
            {
                request.ProcessResponse<MobileSurveyPackageInfo>(responseOptions,
                    (response, packageInfo) =>
                    {
                        surveyPackageInfo = packageInfo;
                    });
            }

            return surveyPackageInfo;
        }

        private string DownloadSurveyPackage(int serverInfoId, MobileSurveyPackageInfo surveyPackageInfo)
        {
            // The temp file is identified by this server and the package Guid string. It is
            // removed before the new download task runs.
            SelfCompMobile.Instance.GetService<IFileManager>().DeleteTempFile(serverInfoId, surveyPackageInfo.Guid.ToString());
            var downloadFileTask = new DownloadFileTask
            {
                ServerInfoId = serverInfoId,
                Guid = surveyPackageInfo.Guid,
                FileSize = surveyPackageInfo.FileSize
            };
            downloadFileTask.Sync();

            // A task that ends without IsDownloaded set becomes a sync exception, which the public
            // DownloadSurveyPackage passes on instead of returning a result.
            if (!downloadFileTask.IsDownloaded)
            {
                throw new SelfCompMobileSyncException("SurveyPackage file content check failed");
            }

            return downloadFileTask.GetDownloadFilename(true);
        }

        /// <summary>
        /// Reads the version stored for the survey on the device and hands it to a
        /// DownloadSurveyPackageTask. The task is returned after Sync so the caller can inspect it.
        /// </summary>
        public BaseSyncTask SyncSurveyPackage(int serverInfoId, string projectId)
        {
            var surveyDataManager = new MobileSurveyDataManager();
            var version = surveyDataManager.GetSurvey(serverInfoId, projectId).Version;

            var downloadSurveyPackageTask = new DownloadSurveyPackageTask
            {
                ServerInfoId = serverInfoId,
                ProjectId = projectId,
                Version = version
            };
            downloadSurveyPackageTask.Sync();
            return downloadSurveyPackageTask;
        }

        /// <summary>
        /// Same pattern as SyncSurveyPackage but with no version: the content-files task runs
        /// synchronously and is then returned.
        /// </summary>
        public BaseSyncTask SyncContentFiles(int serverInfoId, string projectId)
        {
            var downloadContentFilesTask = new DownloadContentFilesTask
            {
                ServerInfoId = serverInfoId,
                ProjectId = projectId
            };

            downloadContentFilesTask.Sync();
            return downloadContentFilesTask;
        }
    }
}
