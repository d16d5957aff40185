/*
 * Tells the server which survey content files the device already holds and, when the server
 * reports a change, downloads a replacement package and writes its files into the file library.
 * ProcessSync groups the project's stored survey files by folder and cryptic folder override and
 * sends one payload per group, carrying local file stamps. It hands the returned download info to
 * DownloadContentFile, which fetches the package through a nested DownloadFileTask. SaveFile then
 * deserializes the package, writes each file under a lowercased path and records it in the survey
 * file table. _pathProvider is set at the start of ProcessSync and every path helper reads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Lormenia.Capi.Mobile.Common;
using Lormenia.Capi.Mobile.Common.Payloads;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Dev;
using CoreLibrary.Sychronization.Http;
using CoreLibrary.Utils;
using Lormenia.SurveyEngine.Mobile.API;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace CoreLibrary.Sychronization.Task
{
    public class DownloadContentFilesTask : BaseProjectSyncTask
    {
        /// <summary>
        /// Path provider for the current server, assigned in ProcessSync and read by
        /// GetCrypticFolderPath and SaveFile, so those helpers only work after ProcessSync has set
        /// it.
        /// </summary>
        private SurveyEnginePathProvider _pathProvider;

        public DownloadContentFilesTask()
        {
            TaskErrored += OnTaskErrored;
        }

        /// <summary>
        /// The InfoDictionary set here is reused by every log call in this task, including the
        /// error handler.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            ResponseOptions = new HttpResponseOptions
            {
                InfoDictionary = GetInfoDictionary(),
                SeeOtherAsOk = true,
                ErrorMessage = "Failed to download content files",
                NoContentMessage = "Content files has been deleted",
                NotModifiedMessage = "Content files are up to date"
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
            // Development hook that can force a content-file error or a network failure before any
            // work is done.
            DevForceFailureTrigger.Check(DevForceFailure.SurveyContentFilesError, DevForceFailure.SurveyContentFilesNetwork);

            _pathProvider = MultiServerManager.Instance.GetPathProvider(ServerInfoId);
            MobileSurvey survey = new MobileSurveyDataManager().GetSurvey(ServerInfoId, ProjectId);
            // The survey's cryptic folder is the default. Any file group without an override
            // resolves under it, both when building stamps and when saving.
            var defaultCrypticFolderName = survey.FileLibraryCrypticFolder;

            // One payload per stored folder group. The server compares these stamps with its own
            // copies to decide the download state.
            List<MobileFileSyncPayload> orderedMobileFileSyncPayloads = CreateMobileFileSyncPayloads(defaultCrypticFolderName);

            using (IHttpRequest request =
                HttpRequestFactory.GetContentFiles(GetProjectSelfCompleteToken(), GetServerHost(), ProjectId, orderedMobileFileSyncPayloads))
            {
                // The success callback receives the server's download info. The second callback
                // receives a status code, and only NotModified is acted on, by adding "already
                // downloaded" progress.
                request.ProcessResponse<MobileFileDownloadInfo>(
                    ResponseOptions,
                    (response, downloadInfo) =>
                    {
                        EventLogger.SyncInfo("Content Files downloaded", ResponseOptions.InfoDictionary);
                        IFileManager fileManager = SelfCompMobile.Instance.GetService<IFileManager>();

                        // FileSame and FileNotFound only log. Any other state means there is a
                        // package to download and save.
                        switch (downloadInfo.FileDownloadState)
                        {
                            case CommonConstants.CapiFileDownloadState.FileSame:
                                EventLogger.SyncInfo("Local version of content files are up to date", ResponseOptions.InfoDictionary);
                                break;

                            case CommonConstants.CapiFileDownloadState.FileNotFound:
                                EventLogger.SyncInfo("The content files on the device were not found on the server.", ResponseOptions.InfoDictionary);
                                break;

                            default:
                                try
                                {
                                    // Clearing a leftover temp file with this Guid comes first.
                                    // The finally block removes it again whether saving succeeded
                                    // or threw.
                                    fileManager.DeleteTempFile(ServerInfoId, downloadInfo.Guid.ToString());
                                    SaveFile(DownloadContentFile(downloadInfo), defaultCrypticFolderName); // The content file(s) is downloaded and saved
                                }
                                finally
                                {
                                    fileManager.DeleteTempFile(ServerInfoId, downloadInfo.Guid.ToString());
                                }
                                break;
                        }

                        // Logged after every branch, including FileSame and FileNotFound.
                        EventLogger.SyncInfo("Content files successfully downloaded", ResponseOptions.InfoDictionary);
                    },
                    statusCode =>
                    {
                        if (statusCode == HttpStatusCode.NotModified)
                        {
                            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.ContentFilesAlreadyDownloaded);
                            UiSyncUtils.AddPackageUpdateProgress(DeepLinkProgress.ContentFilesAlreadyDownloaded);
                        }
                    });
            }
        }

        /// <summary>
        /// Builds one payload per distinct pair of CrypticFolderOverride and FolderName. Example:
        /// a.png and b.png in "img" with no override, plus c.css in "css" with override "X", give
        /// two payloads, ("img", null) and ("css", "X").
        /// </summary>
        private List<MobileFileSyncPayload> CreateMobileFileSyncPayloads(string defaultCrypticFolderName)
        {
            var mobileFileSyncPayloads = new List<MobileFileSyncPayload>();
            var surveyFileDataManager = new MobileSurveyFileDataManager();

            // The grouping key is an anonymous type, so two files fall into one group only when
            // both the override and the folder name are equal.
            foreach (var fileFolderGroup in surveyFileDataManager.GetSurveyFiles(ServerInfoId, ProjectId).GroupBy(
                @file => new {CrypticFolderOverride = @file.CrypticFolderOverride, FolderName = @file.FolderName}))
            {
                mobileFileSyncPayloads.Add(GetFilesFromFolder(defaultCrypticFolderName, fileFolderGroup.Key.FolderName, fileFolderGroup.Key.CrypticFolderOverride));
            }

            return mobileFileSyncPayloads;
        }

        /// <summary>
        /// Example: FileLibrary "/lib" and name "AbC" give "/lib/abc". The lowercasing matches the
        /// lowercased paths SaveFile writes to.
        /// </summary>
        private string GetCrypticFolderPath(string crypticFolderName)
        {
            return Path.Combine(_pathProvider.FileLibrary, crypticFolderName.ToLower());
        }

        /// <summary>
        /// Joins the resolved cryptic folder path with folderName as stored. Only files directly in
        /// that directory get a stamp, because EnumerateFiles without options does not descend into
        /// subfolders.
        /// </summary>
        private MobileFileSyncPayload GetFilesFromFolder(string defaultCrypticFolderName, string folderName, string crypticFolderOverride)
        {
            var fileManager = SelfCompMobile.Instance.GetService<IFileManager>();

            // A null override falls back to the survey default. The override itself, possibly
            // null, is what goes on the payload.
            var crypticFolderName = crypticFolderOverride ?? defaultCrypticFolderName;
            var localDirectoryFullName = Path.Combine(GetCrypticFolderPath(crypticFolderName), folderName);
            var mobileFileSyncPayload = new MobileFileSyncPayload(folderName) { CrypticFolderOverride = crypticFolderOverride };

            // When the directory is missing, SynchronizationFileStamps is left as the payload's
            // constructor set it, so no stamps are sent for that folder.
            if (Directory.Exists(localDirectoryFullName))
            {
                List<string> files = Directory.EnumerateFiles(localDirectoryFullName).ToList();
                mobileFileSyncPayload.SynchronizationFileStamps = new List<MobileFileStamp>();

                foreach (string file in files)
                {
                    mobileFileSyncPayload.SynchronizationFileStamps.Add(fileManager.GetLocalFileStamp(file));
                }
            }

            return mobileFileSyncPayload;
        }

        /// <summary>
        /// Downloads to the temp folder under the Guid and has the server verify the content, then
        /// returns the full temp path. A failed download or check throws, so no progress is added
        /// and SaveFile is never reached.
        /// </summary>
        private string DownloadContentFile(MobileFileDownloadInfo mobileFileDownloadInfo)
        {
            var syncTask = new DownloadFileTask { ServerInfoId = ServerInfoId, Guid = mobileFileDownloadInfo.Guid, FileSize = mobileFileDownloadInfo.FileSize };
            syncTask.Sync();
            if (!syncTask.IsDownloaded) throw new SelfCompMobileSyncException("FileContent file content check failed");

            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.ContentFilesDownloaded);
            UiSyncUtils.AddPackageUpdateProgress(DeepLinkProgress.ContentFilesDownloaded);

            return syncTask.GetDownloadFilename();
        }

        /// <summary>
        /// Reads the temp file as an array of folder packages and writes each existing file with
        /// contents into its folder. It then tells listeners that the survey content files changed.
        /// </summary>
        private void SaveFile(string downloadedFileName, string defaultCrypticFolderName)
        {
            try
            {
                var fileManager = SelfCompMobile.Instance.GetService<IFileManager>();
                var surveyFileDataManager = new MobileSurveyFileDataManager();

                ContentFolderPackage[] contentFolderPackages = fileManager.DeserializeFile<ContentFolderPackage[]>(downloadedFileName);

                // A null package array returns early, without the update message or the extracted
                // progress.
                if (contentFolderPackages == null) return;

                foreach (ContentFolderPackage packageGroup in contentFolderPackages)
                {
                    if (packageGroup.SynchronizationFileStamps != null)
                    {
                        foreach (SynchronizationFileStamp file in packageGroup.SynchronizationFileStamps)
                        {
                            try
                            {
                                // Entries flagged as missing, or with null contents, are neither
                                // written nor recorded.
                                if (file.FileExists && file.FileContents != null)
                                {
                                    // Folder and file names are lowercased both for the path and
                                    // for the database row, so names differing only in case map to
                                    // one file.
                                    var loweredFolderName = packageGroup.FolderName.ToLower();
                                    var loweredFileName = file.Name.ToLower();
                                    var crypticFolderName = packageGroup.CrypticFolderOverride ?? defaultCrypticFolderName;

                                    var destinationFullPath = Path.Combine(GetCrypticFolderPath(crypticFolderName), loweredFolderName, loweredFileName);
                                    // A destination that resolves outside the file library, for
                                    // example a name containing "..", throws here. The catch below
                                    // logs it and moves on to the next file.
                                    if (!IsInsideFolder(_pathProvider.FileLibrary, destinationFullPath))
                                        throw new InvalidOperationException("Content file path is outside the file library");

                                    fileManager.WriteFile(destinationFullPath, file.FileContents);

                                    // Records the package's own override, which may be null,
                                    // rather than the resolved folder name.
                                    surveyFileDataManager.InsertSurveyFileIfNotExist(ServerInfoId, ProjectId, loweredFolderName, loweredFileName, packageGroup.CrypticFolderOverride);
                                }
                            }
                            catch (Exception e)
                            {
                                // Per-file failures are logged and swallowed, so one bad file does
                                // not stop the rest of the package.
                                EventLogger.AppError("Failed to save downloaded content file: " + file.Name.ToLower(), e, false);
                            }
                        }
                    }
                }

                // Sent once after all packages are processed, even when some files failed.
                MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyContentFiles());
            }
            catch (Exception e)
            {
                // Failures outside the per-file loop, such as deserialization, are wrapped so that
                // the sync as a whole fails.
                throw new SelfCompMobileSyncException("Failed to save downloaded content file", e);
            }

            // Reached only when the try block finished without returning early.
            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.ContentFilesExtracted);
            UiSyncUtils.AddPackageUpdateProgress(DeepLinkProgress.ContentFilesExtracted);
        }

        /// <summary>
        /// Returns true when path resolves to a location under baseFolder. A null or empty base
        /// means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // The trailing separator stops a sibling folder with a shared prefix from matching.
            // Base "/lib" becomes "/lib/", so "/library/a.png" is rejected and "/lib/img/a.png"
            // passes.
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                fullBase += Path.DirectorySeparatorChar;

            // Both sides go through GetFullPath, so "." and ".." segments are resolved first. The
            // ordinal comparison is case-sensitive.
            return Path.GetFullPath(path).StartsWith(fullBase, StringComparison.Ordinal);
        }
    }
}
