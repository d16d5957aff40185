/*
 * Copies a finished video capture from a fixed temp file to the project's video upload location
 * under a new GUID file name, records it as a pending media upload, and reports the result through
 * the VideoReady or Error events. InitSettings must run first. It sets the path provider, file
 * manager and test flag, and it asks the subclass once whether a camera exists. Capture code gets
 * a cleared temp path with GetTempFilePath(true), records into it, then calls HandleCapturedVideo.
 * Frame rate, channel count and resolution are fixed here, while bitrate and the supported
 * sampling rate come from the subclass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;
using CoreLibrary.App;

namespace CoreLibrary.MediaUpload
{
    public abstract class VideoUploadManagerBase
    {
        private const double PreferredSamplingRate = 32000;

        /// <summary>
        /// Only the Medium entry is read, through Resolution.
        /// </summary>
        private static readonly Dictionary<VideoCaptureQuality, Size> Resolutions = new Dictionary<VideoCaptureQuality, Size>
        {
            {VideoCaptureQuality.Low, new Size(320, 240)},
            {VideoCaptureQuality.Medium, new Size(640, 480)},
            {VideoCaptureQuality.High, new Size(1280, 720)}
        };

        private IFileManager _fileManager;
        private SurveyEnginePathProvider _pathProvider;
        private bool _isTestMode;

        public abstract int Bitrate { get; }
        public bool IsCameraAvailable { get; private set; }
        public double SupportAudioSamplingRate => GetSupportedAudioSamplingRate(PreferredSamplingRate);
        public int SupportAudioChannel => 1;

        public int FrameRate => 30;
        public Size Resolution => Resolutions[VideoCaptureQuality.Medium];

        public event Action<string> Error;
        public event Action<VideoUploadData> VideoReady;

        protected void InitSettings(int serverInfoId, bool isTestMode)
        {
            _pathProvider = MultiServerManager.Instance.GetPathProvider(serverInfoId);
            _isTestMode = isTestMode;
            _fileManager = SelfCompMobile.Instance.GetService<IFileManager>();

            // The result is cached here, so a change in camera availability is not seen until
            // InitSettings runs again.
            IsCameraAvailable = GetIsCameraAvailable();
        }

        public void HandleCapturedVideo(string projectId, string questionId, string loopContext, int respondentId, int length)
        {
            string videoFilePath = GetTempFilePath(false);
            try
            {
                // A new GUID per capture gives each stored file its own name even though the temp
                // name never changes. The same name becomes the VideoId and is passed to
                // InsertMediaUpload.
                string videoFileName = Guid.NewGuid() + ".mp4";
                string targetFilePath = _pathProvider.GetVideoUploadPath(projectId, videoFileName);
                _fileManager.CopyFile(videoFilePath, targetFilePath);

                // Uses the same mm:ss format as audio: 75 seconds gives 01:15, and hours are
                // dropped.
                string videoLength = $"{(length / 60 % 60):00}:{(length % 60):00}";
                OnVideoReady(
                    new VideoUploadData(
                        questionId,
                        loopContext,
                        videoFileName,
                        targetFilePath,
                        videoLength
                    )
                );

                MediaUploadDataManager mediaUploadDataManager = new MediaUploadDataManager(_pathProvider);
                mediaUploadDataManager.InsertMediaUpload(projectId, videoFileName, respondentId, questionId, loopContext, MediaUploadType.Video, _isTestMode);
            }
            catch (Exception e)
            {
                OnError(e.Message);
            }
            finally
            {
                // The temp file is deleted on success and on failure alike, so a failed copy
                // cannot be retried from it.
                _fileManager.DeleteFile(videoFilePath);
            }
        }

        public string GetTempFilePath(bool deleteExist)
        {
            string path = $"{_pathProvider.Temp}/VIDEO.mp4";
            if (deleteExist == true)
            {
                _fileManager.DeleteFile(path);
            }
            return path;
        }

        private void OnError(string errorMessage)
        {
            Error?.Invoke(errorMessage);
        }

        private void OnVideoReady(VideoUploadData videoUploadData)
        {
            VideoReady?.Invoke(videoUploadData);
        }

        protected abstract bool GetIsCameraAvailable();
        protected abstract double GetSupportedAudioSamplingRate(double preferredRate);
    }
}
