/*
 * Uploads a respondent's recorded audio and video files to the server in 4 MB chunks, resuming
 * from the chunk index stored for each media item. UploadMedia goes through each valid item not
 * yet uploaded and reads one chunk at a time from the path given by the server's path provider. It
 * wraps each chunk in an audio or video payload and sends it through UploadAudio or UploadVideo.
 * After each accepted chunk the stored index moves forward; after the last chunk the item is
 * marked uploaded. A failed last chunk resets the stored index to 0, so the whole file is sent
 * again on a later run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Lormenia.Capi.Mobile.Common.Model;
using Lormenia.Capi.Mobile.Common.Payloads;
using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Dev;
using CoreLibrary.Sychronization.Http;
using CoreLibrary.Utils;
using static Lormenia.Capi.Mobile.Common.Utils.SecurityUtil;

namespace CoreLibrary.Sychronization.Task.Domain
{
    public class UploadMediaProvider
    {
        /// <summary>
        /// Chunk length in bytes (4 × 1024 × 1024). A file of 10,000,000 bytes goes up as chunks 0
        /// and 1 of this size, then chunk 2 of 1,611,392 bytes.
        /// </summary>
        private const long ChunkSize = 4194304; // 4MB
        /// <summary>
        /// Both fields are set at the start of each UploadMedia call. The upload and path helpers
        /// read them, so those helpers only work once UploadMedia has set them for the current
        /// server.
        /// </summary>
        private string _serverHost;
        private SurveyEnginePathProvider _pathProvider;

        /// <summary>
        /// Processes items one after another. A failing chunk stops only its own item. Once every
        /// item has been tried, the method throws if any item failed. infoDictionary is shared by
        /// every request and log call for the whole run.
        /// </summary>
        public void UploadMedia(MediaUploadDataManager mediaUploadDataManager, string selfCompleteToken,
            Dictionary<string, object> infoDictionary, int serverInfoId, string projectId, int respondentId)
        {
            _serverHost = SyncTaskUtils.GetServerHost(serverInfoId);
            _pathProvider = MultiServerManager.Instance.GetPathProvider(serverInfoId);
            var validMediaUploads = mediaUploadDataManager.GetValidMediaUploads(projectId, respondentId);
            var failures = new HashSet<string>();

            foreach (var mediaUpload in validMediaUploads)
            {
                // Items already marked uploaded are skipped, so a rerun after a partial failure
                // only resends unfinished media.
                if (mediaUpload.IsUploaded)
                    continue;

                var mediaId = mediaUpload.MediaId;
                // Resume point: an earlier run that stopped midway left the next chunk index in
                // storage, so sending continues from there rather than from 0.
                var chunkIndex = mediaUpload.ChunkIndex;

                // track if current upload attempt failed
                bool uploadFailed = false;

                // upload all chunks
                for (bool isLastChunk = false; !isLastChunk;)
                {
                    // GetMediaUploadChunk sets isLastChunk, which ends the loop once the final
                    // chunk has been handled. A media type other than Audio or Video makes the
                    // path lookup throw before anything is sent.
                    var bytes = GetMediaUploadChunk(projectId, mediaId, mediaUpload.MediaType, chunkIndex, out isLastChunk);

                    if (mediaUpload.MediaType == MediaUploadType.Audio)
                    {
                        // The payload gets a checksum only when this is the last chunk.
                        var audioUpload = CreateAudioUpload(projectId, mediaId, chunkIndex, isLastChunk, bytes);
                        uploadFailed = !UploadAudio(selfCompleteToken, infoDictionary, audioUpload);
                        // Dropping the payload's reference to the chunk buffer before
                        // CollectMemory lets the collection reclaim it before the next chunk is
                        // read.
                        audioUpload.RawContent = null;
                        audioUpload = null;
                    }
                    else if (mediaUpload.MediaType == MediaUploadType.Video)
                    {
                        var videoUpload = CreateVideoUpload(projectId, mediaId, chunkIndex, isLastChunk, bytes);
                        uploadFailed = !UploadVideo(selfCompleteToken, infoDictionary, videoUpload);
                        videoUpload.RawContent = null;
                        videoUpload = null;
                    }

                    // Releases the chunk and forces a compacting collection, so large chunk
                    // buffers do not pile up across loop iterations.
                    bytes = null;
                    MobileUtils.CollectMemory();

                    // On failure the stored chunk index is left as it is, or as the upload helper
                    // reset it. The item is recorded once in the set, and control moves to the
                    // next item.
                    if (uploadFailed)
                    {
                        failures.Add(mediaId);
                        break;
                    }

                    if (isLastChunk)
                    {
                        // mark as Uploaded only after the final chunk has been successfully uploaded
                        infoDictionary.Add("MediaId", mediaId);
                        // Marks the item as uploaded only after the server accepted the final
                        // chunk.
                        mediaUploadDataManager.UpdateMediaUpload(projectId, mediaId, true);
                        EventLogger.SyncInfo(string.Format("{0} file has been uploaded", mediaUpload.MediaType.ToString()), infoDictionary);
                        // Removing MediaId restores the shared dictionary. Otherwise
                        // Dictionary.Add would throw for the next item that completes.
                        infoDictionary.Remove("MediaId");
                    }
                    else
                    {
                        // only increment the chunk index if the upload was successful
                        chunkIndex += 1;
                        // Saving the new index after every accepted chunk means an interrupted run
                        // resumes at the next unsent chunk.
                        mediaUploadDataManager.UpdateMediaUploadChunkIndex(projectId, mediaId, chunkIndex);
                    }
                }
            }
            if (failures.Count > 0)
            {
                // Counts distinct failed media ids against all valid items, including those
                // skipped as already uploaded. For example, one failure among three items gives
                // "1/3".
                throw new SelfCompMobileSyncException($"{failures.Count}/{validMediaUploads.Count} media files failed to upload.");
            }
        }

        /// <summary>
        /// The checksum comes from the whole file on disk and is sent only with the last chunk.
        /// Earlier chunks carry an empty string.
        /// </summary>
        private MobileAudioUpload CreateAudioUpload(string projectId, string mediaId, int chunkIndex, bool isLastChunk, byte[] chunk)
        {
            var checksum = isLastChunk == true ? GetChecksum(MediaUploadType.Audio, projectId, mediaId) : string.Empty;

            return new MobileAudioUpload
            {
                ProjectId = projectId,
                UploadId = mediaId,
                Checksum = checksum,
                ChunkIndex = chunkIndex,
                IsLastChunk = isLastChunk,
                RawContent = chunk
            };
        }

        /// <summary>
        /// Video counterpart of CreateAudioUpload, with the same checksum rule.
        /// </summary>
        private MobileVideoUpload CreateVideoUpload(string projectId, string mediaId, int chunkIndex, bool isLastChunk, byte[] chunk)
        {
            var checksum = isLastChunk == true ? GetChecksum(MediaUploadType.Video, projectId, mediaId) : string.Empty;

            return new MobileVideoUpload
            {
                ProjectId = projectId,
                UploadId = mediaId,
                Checksum = checksum,
                ChunkIndex = chunkIndex,
                IsLastChunk = isLastChunk,
                RawContent = chunk
            };
        }

        private string GetChecksum(MediaUploadType mediaType, string projectId, string mediaId)
        {
            // Hashes the complete media file at the path resolved for its type, not only the chunk
            // being sent.
            var checksum = CreateMd5HashFromFile(GetMediaFilePath(projectId, mediaId, mediaType));
            // This will cause a checksum mismatch error on the server.
            if (DevForceFailureTrigger.Check(DevForceFailure.UploadMediaServerInvalidChecksum))
                checksum += "failuretriggertest";
            return checksum;
        }

        /// <summary>
        /// Returns true when the chunk was accepted. success starts as true and changes only in the
        /// callbacks or when a SelfCompMobileHttpException is caught. For the last chunk, a reply
        /// with IsDataUploadAllowed false is logged and leaves success true. Any other last-chunk
        /// reply must echo the checksum that was sent.
        /// </summary>
        private bool UploadAudio(string selfCompleteToken, Dictionary<string, object> infoDictionary, MobileAudioUpload mediaUpload)
        {
            // A fired first-chunk or last-chunk error trigger reports failure without sending
            // anything.
            if (CheckForceFailureTrigger(mediaUpload.ChunkIndex, mediaUpload.IsLastChunk))
            {
                // upload failed
                return false;
            }

            // Messages handed to ProcessResponse for each kind of outcome. The error and
            // not-modified texts name the upload id and chunk index.
            var responseOptions = new HttpResponseOptions
            {
                InfoDictionary = infoDictionary,
                SeeOtherAsOk = false,
                UnauthorizedMessage = $"Upload media file chunk failed because the respondent does not exist.",
                ErrorMessage = CreateErrorMessage(MediaUploadType.Audio, mediaUpload),
                NotModifiedMessage = CreateNotModifiedMessage(MediaUploadType.Audio, mediaUpload),
                TimeoutMessage = $"Upload media file chunk failed because the request timed out."
            };

            var success = true;
            try
            {
                using (var request = HttpRequestFactory.UploadAudio(selfCompleteToken, _serverHost, mediaUpload))
                {
                    request.ProcessResponse<MediaUploadResult>(
                        responseOptions,
                        (response, mediaUploadResult) =>
                        {
                            if (mediaUpload.IsLastChunk)
                            {
                                if (!mediaUploadResult.IsDataUploadAllowed)
                                {
                                    EventLogger.SyncInfo(CreateMediaUploadNotAllowedMessage(mediaUpload.ProjectId),
                                        infoDictionary);
                                    return;
                                }

                                success = ValidateChecksum(MediaUploadType.Audio, mediaUpload, mediaUploadResult, infoDictionary);
                            }
                        }, statusCode =>
                        {
                            // Only OK and NotModified count as success. A chunk the server reports
                            // as already received therefore does not stop the upload.
                            success = statusCode.Equals(HttpStatusCode.OK) || statusCode.Equals(HttpStatusCode.NotModified);
                            // A failed last chunk resets the stored index to 0, so the next
                            // UploadMedia run resends the file from its first chunk. A 500 reply
                            // to this chunk is also logged as a possible checksum mismatch on the
                            // server.
                            if (!success && mediaUpload.IsLastChunk)
                            {
                                if (statusCode.Equals(HttpStatusCode.InternalServerError))
                                {
                                    EventLogger.SyncError(
                                        CreateChecksumMismatchServerMessage(MediaUploadType.Audio, mediaUpload),
                                        infoDictionary);
                                }

                                // restart upload
                                var uploadDataManager = new MediaUploadDataManager();
                                uploadDataManager.UpdateMediaUploadChunkIndex(mediaUpload.ProjectId,
                                    mediaUpload.UploadId, 0);
                            }
                        });
                }
            }
            catch (SelfCompMobileHttpException)
            {
                // HTTP failures raised by the request become a false result. The caller then
                // records a failed item instead of aborting the whole run.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Same flow and success rules as UploadAudio, using the video request and video wording in
        /// the messages.
        /// </summary>
        private bool UploadVideo(string selfCompleteToken, Dictionary<string, object> infoDictionary, MobileVideoUpload mediaUpload)
        {
            if (CheckForceFailureTrigger(mediaUpload.ChunkIndex, mediaUpload.IsLastChunk))
            {
                // upload failed
                return false;
            }

            var responseOptions = new HttpResponseOptions
            {
                InfoDictionary = infoDictionary,
                SeeOtherAsOk = false,
                UnauthorizedMessage = $"Upload media file chunk failed because the respondent does not exist.",
                ErrorMessage = CreateErrorMessage(MediaUploadType.Video, mediaUpload),
                NotModifiedMessage = CreateNotModifiedMessage(MediaUploadType.Video, mediaUpload),
                TimeoutMessage = $"Upload media file chunk failed because the request timed out."
            };

            var success = true;
            try
            {
                using (var request = HttpRequestFactory.UploadVideo(selfCompleteToken, _serverHost, mediaUpload))
                {
                    request.ProcessResponse<MediaUploadResult>(
                        responseOptions,
                        (response, mediaUploadResult) =>
                        {
                            if (mediaUpload.IsLastChunk)
                            {
                                if (!mediaUploadResult.IsDataUploadAllowed)
                                {
                                    EventLogger.SyncInfo(CreateMediaUploadNotAllowedMessage(mediaUpload.ProjectId),
                                        infoDictionary);
                                    return;
                                }

                                success = ValidateChecksum(MediaUploadType.Video, mediaUpload, mediaUploadResult, infoDictionary);
                            }
                        }, statusCode =>
                        {
                            success = statusCode.Equals(HttpStatusCode.OK) || statusCode.Equals(HttpStatusCode.NotModified);
                            if (!success && mediaUpload.IsLastChunk)
                            {
                                if (statusCode.Equals(HttpStatusCode.InternalServerError))
                                {
                                    EventLogger.SyncError(
                                        CreateChecksumMismatchServerMessage(MediaUploadType.Video, mediaUpload),
                                        infoDictionary);
                                }

                                // restart upload
                                var uploadDataManager = new MediaUploadDataManager();
                                uploadDataManager.UpdateMediaUploadChunkIndex(mediaUpload.ProjectId,
                                    mediaUpload.UploadId, 0);
                            }
                        });
                }
            }
            catch (SelfCompMobileHttpException)
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Returns true only when an error trigger fires for chunk 0 or for the last chunk. A
        /// single-chunk file is checked against both.
        /// </summary>
        private bool CheckForceFailureTrigger(int chunkIndex, bool isLastChunk)
        {
            if (chunkIndex == 0)
            {
                if (DevForceFailureTrigger.Check(DevForceFailure.UploadMediaFirstChunkError))
                    return true;
                DevForceFailureTrigger.Check(DevForceFailure.UploadMediaFirstChunkNetwork);
            }
            if (isLastChunk)
            {
                if (DevForceFailureTrigger.Check(DevForceFailure.UploadMediaLastChunkError))
                    return true;
                DevForceFailureTrigger.Check(DevForceFailure.UploadMediaLastChunkNetwork);
            }
            return false;
        }

        /// <summary>
        /// Used only for the last chunk. It compares the checksum returned by the server with the
        /// one sent; a mismatch, or the mobile checksum trigger, is logged and gives false.
        /// </summary>
        private static bool ValidateChecksum(MediaUploadType mediaType, MediaUploadBase mediaUpload, MediaUploadResult mediaUploadResult, Dictionary<string, object> infoDictionary)
        {
            // For testing purposes allow invalid checksum forcing via dev settings
            if (!mediaUploadResult.Checksum.Equals(mediaUpload.Checksum) || DevForceFailureTrigger.Check(DevForceFailure.UploadMediaMobileInvalidChecksum))
            {
                EventLogger.SyncError(CreateChecksumMismatchMobileMessage(mediaType, mediaUpload), infoDictionary);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Failures of the last chunk and of earlier chunks get different wording. Both end with
        /// the upload id and chunk index.
        /// </summary>
        private static string CreateErrorMessage(MediaUploadType mediaType, MediaUploadBase mediaUpload)
        {
            return mediaUpload.IsLastChunk ?
                $"{mediaType} upload final chunk failed. {CreateUploadChunkIdentifierMessage(mediaUpload)}" :
                $"{mediaType} upload chunk error. {CreateUploadChunkIdentifierMessage(mediaUpload)}";
        }

        private static string CreateNotModifiedMessage(MediaUploadType mediaType, MediaUploadBase mediaUpload)
        {
            return $"{mediaType} chunk was previously uploaded. {CreateUploadChunkIdentifierMessage(mediaUpload)}";
        }

        private static string CreateChecksumMismatchServerMessage(MediaUploadType mediaType, MediaUploadBase mediaUpload)
        {
            return $"{mediaType} possible invalid checksum error on server. {CreateUploadChunkIdentifierMessage(mediaUpload)}";
        }

        private static string CreateChecksumMismatchMobileMessage(MediaUploadType mediaType, MediaUploadBase mediaUpload)
        {
            return $"{mediaType} invalid checksum error on mobile. {CreateUploadChunkIdentifierMessage(mediaUpload)}";
        }

        private static string CreateMediaUploadNotAllowedMessage(string projectId)
        {
            return $"Media upload not allowed for project {projectId}.";
        }

        /// <summary>
        /// Common suffix for upload log messages, in the form "UploadId: abc, ChunkIndex: 2."
        /// </summary>
        private static string CreateUploadChunkIdentifierMessage(MediaUploadBase mediaUpload)
        {
            return $"UploadId: {mediaUpload.UploadId}, ChunkIndex: {mediaUpload.ChunkIndex}.";
        }

        /// <summary>
        /// Resolves the file on disk through the path provider set by UploadMedia. Any type other
        /// than Audio or Video throws a sync exception.
        /// </summary>
        private string GetMediaFilePath(string projectId, string mediaId, MediaUploadType mediaType)
        {
            switch (mediaType)
            {
                case MediaUploadType.Audio:
                    return _pathProvider.GetAudioUploadPath(projectId, mediaId);
                case MediaUploadType.Video:
                    return _pathProvider.GetVideoUploadPath(projectId, mediaId);
                default:
                    throw new SelfCompMobileSyncException($"Cannot upload unknown media type {mediaType}.");
            }
        }

        /// <summary>
        /// Opens the file on every call and reads only the requested slice, so the file is never
        /// held in memory whole.
        /// </summary>
        private byte[] GetMediaUploadChunk(string projectId, string mediaId, MediaUploadType mediaType, int chunkIndex, out bool isLastChunk)
        {
            var filePath = GetMediaFilePath(projectId, mediaId, mediaType);

            byte[] chunk;
            // The offset is chunkIndex × ChunkSize, cast to int; chunk 2 starts at byte 8,388,608.
            int position = (int)(chunkIndex == 0 ? 0 : (chunkIndex * ChunkSize));

            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // A chunk is last when it reaches or passes the end of the file. A file of exactly
                // 4,194,304 bytes is one full chunk marked last, and an empty file gives a
                // zero-length last chunk.
                isLastChunk = position + ChunkSize >= fileStream.Length;
                // Only the final slice is shortened, to the bytes remaining after the offset.
                int length = (int)(position + ChunkSize > fileStream.Length ? fileStream.Length - position : ChunkSize);

                chunk = new byte[length];
                fileStream.Seek(position, SeekOrigin.Begin);
                fileStream.Read(chunk, 0, length);
            }

            return chunk;
        }
    }
}
