/*
 * Keeps one named resource file under the server's surveys root in step with the server.
 * ProcessSync sends the stamp of the local copy. When the server reports a change, ProcessResponse
 * fetches the package with a nested DownloadFileTask, SaveFile writes the file it contains, and
 * the resource cache entry for FileName is queued for clearing. Failures are logged and raised as
 * deep link errors.
 */
using System.IO;
using Lormenia.Capi.Mobile.Common;
using Lormenia.Capi.Mobile.Common.Payloads;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Dev;
using CoreLibrary.Sychronization.Http;
using Lormenia.SurveyEngine.Mobile.API;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace CoreLibrary.Sychronization.Task
{
    public class DownloadResourceTask : BaseSelfCompleteSyncTask
    {
        /// <summary>
        /// Name relative to SurveysRoot, used for the local stamp and the cache entry. The written
        /// path comes from the downloaded stamp's Name instead.
        /// </summary>
        public string FileName { get; set; }

        public DownloadResourceTask()
        {
            TaskErrored += OnTaskErrored;
        }

        protected override void Initialize()
        {
            base.Initialize();

            ResponseOptions = new HttpResponseOptions
            {
                InfoDictionary = GetInfoDictionary(),
                SeeOtherAsOk = true,
                NoContentMessage = "Download resource returned no content because this resource file does not exist on the server",
                NotModifiedMessage = "Resource is up to date",
                ErrorMessage = "Failed to download resource file"
            };
        }

        /// <summary>
        /// Logs the failure with the task's info dictionary, then raises it as a deep link error.
        /// </summary>
        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
            RaiseDeepLinkError(args);
        }

        protected override bool CheckProcess()
        {
            return true;
        }

        protected override void ProcessSync()
        {
            // Development hook that can force a resource error or a network failure before any
            // request.
            DevForceFailureTrigger.Check(DevForceFailure.SurveyResourcesError, DevForceFailure.SurveyResourcesNetwork);

            SurveyEnginePathProvider pathProvider = MultiServerManager.Instance.GetPathProvider(ServerInfoId);
            // The server compares this stamp of the current local copy with its own to choose the
            // download state.
            MobileFileStamp synchronizationFileStamp = SelfCompMobile.Instance.GetService<IFileManager>().GetLocalFileStamp(Path.Combine(pathProvider.SurveysRoot, FileName));

            using (IHttpRequest request = HttpRequestFactory.DownloadResourceFile(GetSelfCompleteToken(), GetServerHost(), synchronizationFileStamp))
            {
                request.ProcessResponse<MobileFileDownloadInfo>(
                    ResponseOptions,
                    (response, mobileFileDownloadInfo) => { ProcessResponse(mobileFileDownloadInfo); });
            }
        }

        /// <summary>
        /// FileSame and FileNotFound only log. Other states download and save.
        /// </summary>
        private void ProcessResponse(MobileFileDownloadInfo downloadInfo)
        {
            switch (downloadInfo.FileDownloadState)
            {
                case CommonConstants.CapiFileDownloadState.FileSame:
                    EventLogger.SyncInfo("The resource file is up to date.", ResponseOptions.InfoDictionary);
                    break;

                case CommonConstants.CapiFileDownloadState.FileNotFound:
                    EventLogger.SyncInfo("The resource file was not found on the server.", ResponseOptions.InfoDictionary);
                    break;

                default:
                    IFileManager fileManager = SelfCompMobile.Instance.GetService<IFileManager>();

                    try
                    {
                        // Clearing a leftover temp file with this Guid comes first, because
                        // DownloadFileTask appends to it.
                        fileManager.DeleteTempFile(ServerInfoId, downloadInfo.Guid.ToString());
                        SaveFile(DownloadFile(downloadInfo)); // The resource file is downloaded and saved
                    }
                    finally
                    {
                        // Runs even when download or save threw: the temp file is removed and
                        // cache clearing for FileName is still queued.
                        fileManager.DeleteTempFile(ServerInfoId, downloadInfo.Guid.ToString());
                        SelfCompMobile.Instance.GetService<MobileCacheManager>().AddClearResourceCache(ServerInfoId, FileName);
                    }
                    break;
            }

            // Logged after every branch, including FileSame and FileNotFound.
            EventLogger.SyncInfo("Resource file successfully downloaded", ResponseOptions.InfoDictionary);
        }

        /// <summary>
        /// Returns the full temp path. It throws when the download or the server content check
        /// failed.
        /// </summary>
        private string DownloadFile(MobileFileDownloadInfo mobileFileDownloadInfo)
        {
            var syncTask = new DownloadFileTask { ServerInfoId = ServerInfoId, Guid = mobileFileDownloadInfo.Guid, FileSize = mobileFileDownloadInfo.FileSize };
            syncTask.Sync();
            if (!syncTask.IsDownloaded) throw new SelfCompMobileSyncException("Resource file content check failed");

            return syncTask.GetDownloadFilename();
        }

        /// <summary>
        /// Expects the downloaded file to hold a single SynchronizationFileStamp. It writes that
        /// stamp's contents only when the stamp is flagged as existing and its contents are
        /// non-null, and otherwise does nothing.
        /// </summary>
        public void SaveFile(string downloadedFileName)
        {
            try
            {
                IFileManager fileManager = SelfCompMobile.Instance.GetService<IFileManager>();
                SynchronizationFileStamp synchronizationFileStamp = fileManager.DeserializeFile<SynchronizationFileStamp>(downloadedFileName);

                if (synchronizationFileStamp.FileExists && synchronizationFileStamp.FileContents != null)
                {
                    var surveysRoot = MultiServerManager.Instance.GetPathProvider(ServerInfoId).SurveysRoot;
                    var destinationFullPath = Path.Combine(surveysRoot, synchronizationFileStamp.Name);
                    // A Name that resolves outside SurveysRoot throws here. The catch below then
                    // wraps this exception like any other failure.
                    if (!IsInsideFolder(surveysRoot, destinationFullPath))
                        throw new SelfCompMobileSyncException("Resource file path is outside the surveys folder");

                    fileManager.WriteFile(destinationFullPath, synchronizationFileStamp.FileContents);
                }
            }
            catch (System.Exception e)
            {
                throw new SelfCompMobileSyncException("Failed to save downloaded resource file", e);
            }
        }

        /// <summary>
        /// Same containment check as the content files task. Example: base "/surveys" becomes
        /// "/surveys/", so "/surveys2/x" is rejected.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                fullBase += Path.DirectorySeparatorChar;

            return Path.GetFullPath(path).StartsWith(fullBase, System.StringComparison.Ordinal);
        }
    }
}
