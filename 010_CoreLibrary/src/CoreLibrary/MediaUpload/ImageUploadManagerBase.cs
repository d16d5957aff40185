/*
 * Turns a picked or captured image into an upload-ready file and a database record. A subclass
 * calls InitSettings first, which loads size limits from the server's settings.
 * ResizeAndRenderUploadedImage then resizes the image on a worker task and checks the result
 * against the byte limit. It then either raises ImageReady and stores a row, or raises Error and
 * deletes the outputs. ImageUploadData is the payload handed to ImageReady subscribers.
 */
namespace CoreLibrary.MediaUpload
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Data;
    using Data.Model;
    using App;
    using Lormenia.SurveyEngine.Mobile.API;
    using Lormenia.SurveyEngine.Mobile.Data;
    using System.IO;

    public class ImageUploadData
    {
        public string QuestionId { get; set; }
        public string LoopContext { get; set; }
        public string ImageId { get; set; }
        public string ImageFilePath { get; set; }
        
        public ImageUploadData()
        {

        }

        public ImageUploadData(string questionId, string loopContext, string imageId, string imageFilePath)
        {
            this.QuestionId = questionId;
            this.LoopContext = loopContext;
            this.ImageId = imageId;
            this.ImageFilePath = imageFilePath;
        }
    }

    /// <summary>
    /// Subclasses supply camera detection and must call InitSettings before starting any image,
    /// since every private field below is set only there.
    /// </summary>
    public abstract class ImageUploadManagerBase
    {
        private SurveyEnginePathProvider _pathProvider;
        private IImageResizer _imageResizer;
        private int _maxWidth;
        private int _maxHeight;
        private int _maxThumbSize;
        private int _maxFileSize;
        private bool _isTestMode;
        private Dictionary<MediaUploadMessage, string> _mediaUploadMessages;

        public bool IsCameraAvailable { get; private set; }

        public event Action<string> Error;

        /// <summary>
        /// The message dictionary must hold NoImageWarning and ImageSizeWarning entries, because
        /// the lookups that use them call First, which throws when no entry matches.
        /// </summary>
        protected void InitSettings(Int32 serverInfoId, bool isTestMode, IImageResizer imageResizer, Dictionary<MediaUploadMessage, string> mediaUploadMessages)
        {
            _pathProvider = MultiServerManager.Instance.GetPathProvider(serverInfoId);
            _isTestMode = isTestMode;
            _imageResizer = imageResizer;
            _mediaUploadMessages = mediaUploadMessages;

            IsCameraAvailable = GetIsCameraAvailable();

            ServerInfo serverInfo = new ServerInfoDataManager().GetServerInfo(serverInfoId);
            // A missing server info or a zero setting falls back to a default, so zero cannot be
            // used to mean no limit.
            _maxWidth = serverInfo != null && serverInfo.ImageUploadMaxWidth != 0 ? serverInfo.ImageUploadMaxWidth : 640;
            _maxHeight = serverInfo != null && serverInfo.ImageUploadMaxHeight != 0 ? serverInfo.ImageUploadMaxHeight : 480;
            _maxThumbSize = serverInfo != null && serverInfo.ImageUploadThumbSize != 0 ? serverInfo.ImageUploadThumbSize : 100;
            _maxFileSize = serverInfo != null && serverInfo.ImageUploadMaxFileSize != 0 ? serverInfo.ImageUploadMaxFileSize : 200;
            // The size setting is read as kilobytes and stored as bytes, so the default 200
            // becomes 204800.
            _maxFileSize = _maxFileSize * 1024;
        }

        protected abstract bool GetIsCameraAvailable();

        protected string GetNewImageId()
        {
            return Guid.NewGuid().ToString();
        }

        void ResizeAndRotate(string sourceFilePath, string targetFilePath, string thumbTargetFilePath)
        {
            _imageResizer.ResizeAndRotate(sourceFilePath, targetFilePath, thumbTargetFilePath, _maxWidth, _maxHeight,
                _maxThumbSize, false);
        }

        bool IsImageFileSizeAcceptable(string targetFilePath)
        {
            FileInfo targetFileInfo = new FileInfo(targetFilePath);
            // Compares the resized file's length in bytes with the limit; under the default, a
            // file of exactly 204800 bytes still passes.
            return targetFileInfo.Length <= _maxFileSize;
        }

        public event Action<ImageUploadData> ImageReady;
        protected async void ResizeAndRenderUploadedImage(string projectId, int respondentId, string questionId,
                                                          string loopContext, string imageFilePath,
                                                          bool deleteSourceFile)

        {
            // This check sits outside the try block, so a missing source file is reported and the
            // finally below does not run for it.
            if (!File.Exists(imageFilePath))
            {
                OnError(_mediaUploadMessages.First(m => m.Key == MediaUploadMessage.NoImageWarning).Value + ": " +
                        imageFilePath);
                return;
            }

            // A fresh GUID per call keeps the target and thumbnail paths of separate images from
            // colliding.
            string imageId = GetNewImageId();
            string targetFilePath = _pathProvider.GetImageUploadPath(projectId, imageId);
            string thumbTargetFilePath = _pathProvider.GetImageUploadThumbPath(projectId, imageId);

            try
            {
                // Resizing runs on a task so the caller's thread is not blocked; the method
                // resumes here once the resizer returns.
                await Task.Factory.StartNew(() => { ResizeAndRotate(imageFilePath, targetFilePath, thumbTargetFilePath); });

                if (IsImageFileSizeAcceptable(targetFilePath))
                {
                    // Subscribers get ImageReady before the database row is inserted; if the
                    // insert throws, the catch below still reports an Error after that event.
                    OnImageReady(new ImageUploadData(questionId, loopContext, imageId, targetFilePath));
                    new ImageUploadDataManager(_pathProvider).InsertImage(projectId, imageId, respondentId, questionId,
                        loopContext, _isTestMode);
                }
                else
                {
                    OnError(_mediaUploadMessages.First(m => m.Key == MediaUploadMessage.ImageSizeWarning).Value);
                    // Both the resized image and its thumbnail are removed, so an oversized result
                    // leaves no files behind.
                    File.Delete(targetFilePath);
                    File.Delete(thumbTargetFilePath);
                }
            }
            catch (Exception ex)
            {
                OnError(ex.Message);
            }
            finally
            {
                // Runs on success, size rejection and exception alike, so a temporary source copy
                // is removed whatever the outcome.
                if (deleteSourceFile)
                {
                    File.Delete(imageFilePath);
                }
            }
        }

        private void OnError(string errorMessage)
        {
            Error?.Invoke(errorMessage);
        }

        private void OnImageReady(ImageUploadData imageUploadData)
        {
            ImageReady?.Invoke(imageUploadData);
        }
    }
}
