/*
 * Builds the gallery-picker and camera intents for an image question and turns the returned
 * picture into a local file path for the base class to resize and upload. The question id, loop
 * context and camera target path are stored in one ImageUploadData between the call that launches
 * an intent and the handler that runs when it returns. So GetImagePickerActivity or
 * SetCurrentImageQuestion, and for the camera also GetTempImageUri, must be called before
 * HandleCapturedPicture or HandleSelectedPicture. Content URIs without a usable file path are
 * copied into a temp file in the external cache first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.App;
using AndroidX.Core.Content;
using CoreLibrary.App;
using CoreLibrary.App.Configs;
using CoreLibrary.App.Logging;
using CoreLibrary.MediaUpload;
using CoreLibrary.SurveyEngine;
using Environment = System.Environment;
using Uri = Android.Net.Uri;

namespace com.lormenia.selfcompapp.mediaupload
{
    public class ImageUploadManager : ImageUploadManagerBase
    {
        private readonly ImageUploadData _currentImageUploadData;
        private readonly Activity _context;

        public ImageUploadManager(int serverInfoId, Activity context, bool isTestMode)
        {
            _context = context;

            // Passes the platform resizer and the localized warning texts to the base class.
            InitSettings(serverInfoId, isTestMode, new ImageResizer(), GetMediaUploadMessageList());

            _currentImageUploadData = new ImageUploadData();
        }

        public Intent GetImagePickerActivity(string questionId, string loopContext)
        {
            SetCurrentImageQuestion(questionId, loopContext);

            var imagePickerIntent = new Intent();
            imagePickerIntent.SetType("image/*");
            imagePickerIntent.SetAction(Intent.ActionGetContent);
            // The chooser has an empty title and offers any app that can return an image.
            return Intent.CreateChooser(imagePickerIntent, string.Empty);
        }

        public void SetCurrentImageQuestion(string questionId, string loopContext)
        {
            _currentImageUploadData.QuestionId = questionId;
            _currentImageUploadData.LoopContext = loopContext;
        }

        /// <summary>
        /// Records the temp file's absolute path before building the URI, so HandleCapturedPicture
        /// later reads the file the camera wrote. The authority is the package name plus
        /// ".provider" and must match the app's FileProvider declaration. On failure the error is
        /// logged and false is returned with Uri.Empty.
        /// </summary>
        public bool GetTempImageUri(out Uri tempImageUri)
        {
            try
            {
                Java.IO.File tempImageFile = GetTempImageFile();
                _currentImageUploadData.ImageFilePath = tempImageFile.AbsolutePath;
                tempImageUri = FileProvider.GetUriForFile(_context, ConfigService.Config.Android.PackageName + ".provider", tempImageFile);
            }
            catch (Exception ex)
            {
                EventLogger.AppError("Failure to create temp image file URI", ex, false);
                tempImageUri = Uri.Empty;
                return false;
            }
            return true;
        }

        public Intent GetCameraActivity(Uri tempImageUri)
        {
            var cameraIntent = new Intent(MediaStore.ActionImageCapture);
            // The camera app writes the full-size photo to this URI instead of returning a
            // thumbnail.
            cameraIntent.PutExtra(MediaStore.ExtraOutput, tempImageUri);
            return cameraIntent;
        }

        protected override bool GetIsCameraAvailable()
        {
            var cameraIntent = new Intent(MediaStore.ActionImageCapture);
            // True when at least one installed activity answers the image-capture action.
            return _context.PackageManager.QueryIntentActivities(cameraIntent, PackageInfoFlags.MatchDefaultOnly).Any();
        }

        /// <summary>
        /// file URIs map straight to their local path. For content URIs the legacy "_data" column
        /// is tried, and the stream is copied to a temp file when that column is missing or its
        /// value does not start with "file". Other schemes or an empty cursor yield an ImageFile
        /// with a null path.
        /// </summary>
        private ImageFile GetImageFile(Uri uri)
        {
            if (uri.Scheme == "file")
            {
                return new ImageFile { FilePath = new System.Uri(uri.ToString()).LocalPath };
            }
            else if (uri.Scheme == "content")
            {
                using (var fromUriCursor = _context.ContentResolver.Query(uri, null, null, null, null))
                {
                    if (fromUriCursor != null && fromUriCursor.MoveToNext())
                    {
                        int columnIndex = fromUriCursor.GetColumnIndex("_data");
                        string imagePath = null;
                        if (columnIndex != -1)
                        {
                            imagePath = fromUriCursor.GetString(columnIndex);
                        }

                        bool isTempFile = false;
                        if (imagePath == null || !imagePath.StartsWith("file"))
                        {
                            isTempFile = true;
                            // OEM devices like Oppo and Huawei file path can not be retrieved so copying file to a temp 
                            // location to be able to process it ahead
                            Java.IO.File file = GetTempImageFile();
                            using (Stream fromUriStream = _context.ContentResolver.OpenInputStream(uri))
                            {
                                using (FileStream outputFileStream = System.IO.File.Create(file.Path))
                                {
                                    fromUriStream.CopyTo(outputFileStream);
                                }
                            }

                            imagePath = file.Path;
                        }

                        // IsTempFile tells the base class whether this path is a copy this class
                        // made.
                        return new ImageFile {FilePath = imagePath, IsTempFile = isTempFile};
                    }
                }
            }

            return new ImageFile();
        }

        private Java.IO.File GetTempImageFile()
        {
            // Creates a uniquely named file of the form iu_….jpg in the app's external cache
            // folder.
            return Java.IO.File.CreateTempFile("iu_", ".jpg", _context.ExternalCacheDir);
        }

        public void HandleCapturedPicture(string projectId, int respondentId)
        {
            string originalImageFilePath = _currentImageUploadData.ImageFilePath;
            // Passes true because the camera target is always a temp file created by
            // GetTempImageUri.
            ResizeAndRenderUploadedImage(projectId, respondentId, _currentImageUploadData.QuestionId, _currentImageUploadData.LoopContext, originalImageFilePath, true);
        }

        public void HandleSelectedPicture(string projectId, int respondentId, Uri uri)
        {
            var imageFile = GetImageFile(uri);
            ResizeAndRenderUploadedImage(projectId, respondentId, _currentImageUploadData.QuestionId, _currentImageUploadData.LoopContext, imageFile.FilePath, imageFile.IsTempFile);
            // Runs after processing, so the file name is stored even for an image the base class
            // handled with a warning.
            SaveOriginalFilenam(uri);
        }

        /// <summary>
        /// file URIs use their last path segment; any other scheme queries the display-name column.
        /// On any failure the empty string is still saved, replacing the previous name.
        /// </summary>
        private void SaveOriginalFilenam(Uri uri)
        {
            string originalFileName = string.Empty;
            try
            {
                if (uri.Scheme == "file")
                {
                    originalFileName = uri.LastPathSegment;
                }
                else
                {
                    using (var cursor = _context.ContentResolver.Query(uri, new[] {IOpenableColumns.DisplayName}, null, null, null))
                    {
                        if (null != cursor && cursor.MoveToFirst())
                        {
                            originalFileName = cursor.GetString(cursor.GetColumnIndex(IOpenableColumns.DisplayName));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.AppError("Failed to retrieve original filename for image", ex, false);
            }

            new MobileDeviceVariablesProvider().SetImageUploadLastFilename(originalFileName);
        }

        /// <summary>
        /// Resolves both texts from string resources when the manager is built, not when a warning
        /// is shown.
        /// </summary>
        private static Dictionary<MediaUploadMessage, string> GetMediaUploadMessageList()
        {
            string noImageMessage =
                SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.iu_no_image_message);
            string sizeMessage =
                SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.sizeMessage);
            var imageUploadMessages = new Dictionary<MediaUploadMessage, string>();
            imageUploadMessages.Add(MediaUploadMessage.NoImageWarning, noImageMessage);
            imageUploadMessages.Add(MediaUploadMessage.ImageSizeWarning, sizeMessage);
            return imageUploadMessages;
        }

        private class ImageFile
        {
            public string FilePath { get; set; }

            public bool IsTempFile { get; set; }
        }
    }
}
