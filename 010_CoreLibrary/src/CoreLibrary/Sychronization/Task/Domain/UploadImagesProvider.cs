/*
 * Uploads each valid image of one respondent that is not yet marked uploaded. Each file is read
 * from the server's image upload path and sent, and the server's checksum is compared with one
 * computed locally. The public UploadImage handles the images one at a time: it marks each success
 * in ImageUploadDataManager, then drops the image bytes and collects memory before moving to the
 * next. Failures are counted instead of stopping the loop, and if there were any, one
 * SelfCompMobileSyncException is thrown at the end. The private UploadImage returns false for a
 * forced failure, an HTTP exception, a non-OK status or a checksum mismatch.
 */
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Dev;
using CoreLibrary.Sychronization.Http;
using Lormenia.Capi.Mobile.Common;
using Lormenia.Capi.Mobile.Common.Payloads;
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using CoreLibrary.Utils;
using Lormenia.Capi.Mobile.Common.Model;

namespace CoreLibrary.Sychronization.Task.Domain
{
    public class UploadImagesProvider
    {
        public void UploadImage(ImageUploadDataManager imageUploadDataManager, string selfCompleteToken, Dictionary<string, object> infoDictionary, int serverInfoId, string projectId, int respondentId)
        {
            var serverHost = SyncTaskUtils.GetServerHost(serverInfoId);
            var imagesForUpload = imageUploadDataManager.GetValidImages(projectId, respondentId);
            // Counts images that failed in this run. Images already marked uploaded are neither
            // retried nor counted.
            var failedUploadCount = 0;

            foreach (var imageForUpload in imagesForUpload)
            {
                if (!imageForUpload.IsUploaded)
                {
                    var mobileImageUpload = new MobileImageUpload
                    {
                        ProjectId = projectId,
                        ImageId = imageForUpload.ImageId,
                        RawContent = GetImageContent(serverInfoId, projectId, imageForUpload.ImageId)
                    };

                    var wasSuccessful = UploadImage(selfCompleteToken, serverHost, infoDictionary, mobileImageUpload);

                    if (wasSuccessful)
                    {
                        // MediaId is added only for this log entry and removed right after, so the
                        // caller's shared infoDictionary goes back to its earlier keys.
                        infoDictionary.Add("MediaId", imageForUpload.ImageId);
                        imageUploadDataManager.UpdateImage(mobileImageUpload.ProjectId, mobileImageUpload.ImageId, true);
                        EventLogger.SyncInfo("Image file has been uploaded", infoDictionary);
                        infoDictionary.Remove("MediaId");
                    }
                    else
                    {
                        failedUploadCount++;
                    }

                    // Releasing the byte array before CollectMemory keeps large image buffers from
                    // piling up across iterations.
                    mobileImageUpload.RawContent = null;
                    mobileImageUpload = null;
                    MobileUtils.CollectMemory();
                }
            }

            if (failedUploadCount > 0)
            {
                // The denominator counts all valid images, including ones skipped as already
                // uploaded. For example, 5 valid images with 3 already uploaded and 2 failures
                // gives "2/5 images failed to upload."
                throw new SelfCompMobileSyncException(string.Format("{0}/{1} images failed to upload.", failedUploadCount, imagesForUpload.Count));
            }
        }

        private byte[] GetImageContent(int serverInfoId, string projectId, string imageId)
        {
            var path = MultiServerManager.Instance.GetPathProvider(serverInfoId).GetImageUploadPath(projectId, imageId);
            return File.ReadAllBytes(path);
        }

        private bool UploadImage(string selfCompleteToken, string serverHost, Dictionary<string, object> infoDictionary, MobileImageUpload mobileImageUpload)
        {
            if (CheckForceFailureTrigger())
            {
                return false;
            }

            var responseOptions = new HttpResponseOptions
            {
                InfoDictionary = infoDictionary,
                SeeOtherAsOk = false,
                UnauthorizedMessage = "Failed to upload images. Respondent does not exist.",
                ErrorMessage = "Image upload failed. ImageId: " + mobileImageUpload.ImageId,
                TimeoutMessage = "Image upload failed failed because the request timed out."
            };

            var result = true;
            try
            {
                using (var httpRequest = HttpRequestFactory.UploadImage(selfCompleteToken, serverHost, mobileImageUpload))
                {
                    httpRequest.ProcessResponse<MediaUploadResult>(responseOptions,
                        (response, mediaUploadResult) =>
                        {
                            // A reply that disallows data upload and carries an empty checksum is
                            // only logged as info; result is not set to false on this branch.
                            if (!mediaUploadResult.IsDataUploadAllowed && mediaUploadResult.Checksum.Equals(""))
                            {
                                EventLogger.SyncInfo("Image upload not allowed for project " + mobileImageUpload.ProjectId + ".", infoDictionary);
                            }
                            else
                            {
                                // The checksum computed locally from the uploaded content must
                                // equal the one the server returns. The dev trigger can force the
                                // mismatch path.
                                var checksum = mobileImageUpload.GenerateChecksum();
                                var forceChecksumError = DevForceFailureTrigger.Check(DevForceFailure.UploadImageMobileInvalidChecksum);
                                if (!mediaUploadResult.Checksum.Equals(checksum) || forceChecksumError)
                                {
                                    EventLogger.SyncError("Image upload failed checksum. ImageId: " + mobileImageUpload.ImageId, infoDictionary);
                                    result = false;
                                }
                            }
                        },
                        (HttpStatusCode statusCode) =>
                        {
                            // The status handler sets result from the status code alone, so any
                            // status other than OK marks the upload as failed.
                            result = statusCode.Equals(HttpStatusCode.OK);
                        }
                    );
                }
            }
            catch (SelfCompMobileHttpException)
            {
                // An HTTP exception becomes a plain false, so the caller counts the image as
                // failed and moves on. Exceptions of other types propagate out of the loop.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns true only for the UploadImageError trigger, which skips the request. The
        /// UploadImageNetwork check's return value is ignored, and the method then returns false.
        /// </summary>
        private bool CheckForceFailureTrigger()
        {
            if (DevForceFailureTrigger.Check(DevForceFailure.UploadImageError))
            {
                return true;
            }

            DevForceFailureTrigger.Check(DevForceFailure.UploadImageNetwork);

            return false;
        }
    }
}
