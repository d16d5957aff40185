/*
 * Downloads one server file, identified by Guid, into the temp folder, then asks the server to
 * verify it through FileContentCheckTask. It makes up to three attempts and resumes from the bytes
 * already written. ProcessSync drives the retry loop, and Download appends each response stream to
 * the temp file. HandleDownloadError counts attempts, records the resume offset and waits before
 * the next try. Callers read IsDownloaded before using the file named by GetDownloadFilename.
 */
using System;
using System.IO;
using System.Threading;
using Lormenia.Capi.Mobile.Common;
using Lormenia.Capi.Mobile.Common.Payloads;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task
{
    public class DownloadFileTask : BaseSelfCompleteSyncTask
    {
        private const int MaxAttempts = 3;
        private readonly IFileManager _fileManager;

        /// <summary>
        /// Set only by CheckFileContent and cleared by OnTaskErrored. It stays false until a
        /// content check passes.
        /// </summary>
        private bool _downloadResult;
        /// <summary>
        /// Byte position the next request starts from, taken from the temp file's size after each
        /// failure.
        /// </summary>
        private long _offset;
        private int _attempts;
        public Guid Guid { get; set; }
        public long FileSize { get; set; }

        public bool IsDownloaded => _downloadResult;

        public DownloadFileTask()
        {
            _downloadResult = false;
            TaskErrored += OnTaskErrored;
            _fileManager = SelfCompMobile.Instance.GetService<IFileManager>();
        }

        protected override void Initialize()
        {
            base.Initialize();

            AddInfo("Guid", Guid);
            AddInfo("FileSize", FileSize);
            ResponseOptions = new HttpResponseOptions
            {
                InfoDictionary = GetInfoDictionary(),
                SeeOtherAsOk = true,
                ErrorMessage = "Failed to download file",
                UnauthorizedMessage = "Download file failed because it did not contain the lormenia server security header."
            };
        }

        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            _downloadResult = false;
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
        }

        protected override bool CheckProcess()
        {
            return true;
        }

        protected override void ProcessSync()
        {
            // Attempt count and offset are reset at the start of every run.
            _attempts = 0;
            _offset = 0;
            string filePath = GetDownloadFilename();

            // Download appends, so a leftover file with the same Guid would count toward FileSize.
            // Deleting it first starts from empty.
            DeleteTempFile();
            while (true)
            {
                try
                {
                    Download(_offset, filePath);

                    // Uses >=, so a file at or beyond FileSize counts as complete. Its content is
                    // verified afterwards by the hash check.
                    if (_fileManager.GetFileSize(filePath) >= FileSize)
                        break; // Downloaded file matches expected file size; exit loop successfully

                    if (!HandleDownloadError(filePath)) // Downloaded file is the wrong size; check whether another attempt can be made
                        throw new Exception("File download did not complete.");
                }
                catch (Exception e)
                {
                    // Any exception, including a failed request, counts as an attempt. Once
                    // attempts run out, the temp file has already been deleted and the exception
                    // propagates.
                    if (!HandleDownloadError(filePath, e))
                        throw;
                }
            }

            CheckFileContent(filePath);

            // A failed content check deletes the temp file, so callers are not left with
            // unverified data.
            if (!_downloadResult)
            {
                DeleteTempFile();
            }
        }

        /// <summary>
        /// With a path, returns the server's Temp folder joined with the Guid string. Without one,
        /// returns just the Guid string, the same name DeleteTempFile passes to the file manager.
        /// </summary>
        public string GetDownloadFilename(bool withPath = true)
        {
            return withPath ? Path.Combine(MultiServerManager.Instance.GetPathProvider(ServerInfoId).Temp, Guid.ToString()) : Guid.ToString();
        }

        /// <summary>
        /// Requests FileSize - offset bytes starting at offset. Example: FileSize 10000 with 6000
        /// bytes already written asks for 4000 bytes from position 6000.
        /// </summary>
        private void Download(long offset, string filePath)
        {
            using (IHttpRequest request =
                HttpRequestFactory.DownloadFileData(GetSelfCompleteToken(), GetServerHost(), Guid, offset,
                    FileSize - offset))
            {
                request.ProcessResponse<Stream>(
                    ResponseOptions,
                    (response, stream) => { _fileManager.AppendFile(filePath, stream); }
                );
            }
        }

        /// <summary>
        /// Trace: the first failure sets attempts to 1 and waits 2 s. The second sets it to 2 and
        /// waits 4 s. The third reaches MaxAttempts, deletes the temp file and returns false
        /// without waiting.
        /// </summary>
        private bool HandleDownloadError(string filePath, Exception e = null)
        {
            _attempts += 1;

            if (_attempts >= MaxAttempts)
            {
                DeleteTempFile();
                return false;
            }

            _offset = _fileManager.GetFileSize(filePath);
            string message = e != null ? $" {e.GetType().FullName}: {e.Message}" : "";
            EventLogger.SyncInfo($"File download attempt {_attempts} of {MaxAttempts} failed. Download {_offset} of {FileSize} bytes.{message} Retrying...", ResponseOptions.InfoDictionary);

            Thread.Sleep(TimeSpan.FromSeconds(_attempts * 2));

            return true;
        }

        /// <summary>
        /// Sends the temp file's hash to the server, and the server's match flag becomes
        /// _downloadResult.
        /// </summary>
        private void CheckFileContent(string filePath)
        {
            var syncTask = new FileContentCheckTask{ServerInfoId = ServerInfoId, Guid = Guid, FilePath = filePath};
            syncTask.Sync();
            _downloadResult = syncTask.CheckResult();
        }

        private void DeleteTempFile()
        {
            _fileManager.DeleteTempFile(ServerInfoId, Guid.ToString());
        }
    }
}
