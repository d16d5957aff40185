/*
 * Asks the server whether a downloaded file matches the server's copy by sending a hash of the
 * file's leading bytes. ProcessSync reads the file at FilePath and hashes it with
 * HashBytesToString. The server's HashValuesMatch flag is kept for CheckResult, which stays false
 * if FilePath is empty or no successful response arrives.
 */
using System;
using System.Security.Cryptography;
using Lormenia.Capi.Mobile.Common;
using Lormenia.Capi.Mobile.Common.Payloads;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task
{
    public class FileContentCheckTask : BaseSelfCompleteSyncTask
    {
        /// <summary>
        /// Starts false and changes only in the success callback of the check request.
        /// </summary>
        private bool _result;

        public string FilePath { get; set; }
        public Guid Guid { get; set; }

        public FileContentCheckTask()
        {
            TaskErrored += OnTaskErrored;
            _result = false;
        }

        protected override void Initialize()
        {
            base.Initialize();
            
            ResponseOptions = new HttpResponseOptions
            {
                InfoDictionary = GetInfoDictionary(),
                SeeOtherAsOk = true,
                ErrorMessage = "FileContentCheck for downloaded file failed"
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
            // An empty path skips the request, so CheckResult returns false.
            if (string.IsNullOrEmpty(FilePath))
                return;
            
            // The whole file is read into memory, although only its leading bytes are hashed.
            string md5Value = HashBytesToString(SelfCompMobile.Instance.GetService<IFileManager>().ReadFile(FilePath));

            using (IHttpRequest request =
                HttpRequestFactory.CheckFileContent(GetSelfCompleteToken(), GetServerHost(), Guid, md5Value))
            {
                request.ProcessResponse<MobileFileContentCheckResult>(
                    ResponseOptions,
                    (response, result) => { _result = result.HashValuesMatch; }
                );
            }
        }

        public bool CheckResult()
        {
            return _result;
        }

        /// <summary>
        /// Hashes at most the first 4096 bytes: a 10000-byte file hashes bytes 0 to 4095, a
        /// 100-byte file all 100. BitConverter.ToString writes the 16-byte digest as uppercase hex
        /// pairs joined by hyphens, 47 characters in all.
        /// </summary>
        public string HashBytesToString(byte[] content)
        {
            // The server returns a value, indicating whether the Md5 hash for the first 4 KB content is identical with the downloaded file.
            int md5HashByteContentSize = content.Length > 4096 ? 4096 : content.Length;

            var algorithm = new MD5CryptoServiceProvider();
            return BitConverter.ToString(algorithm.ComputeHash(content, 0, md5HashByteContentSize));
        }
    }
}
