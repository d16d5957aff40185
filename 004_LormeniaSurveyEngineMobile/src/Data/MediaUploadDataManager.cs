/*
 * Tracks media files attached to survey answers as MediaUpload rows in a per-project SQLite
 * database, with each call running its work through the inherited Perform helper, which is given
 * the project id and a connection callback. Inserting a file for a respondent, question and loop
 * context first detaches earlier rows for that same slot by clearing their QuestionId, so only the
 * newest row stays linked. GetValidMediaUploads returns the linked rows and GetUnusedMediaUploads
 * returns the detached ones. Upload progress is kept on each row as an IsUploaded flag and a
 * ChunkIndex, both changed by media id.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using SQLite;

#endregion

namespace Lormenia.SurveyEngine.Mobile.Data
{
    public class MediaUploadDataManager : DatabaseManager
    {
        public MediaUploadDataManager()
        {
        }

        public MediaUploadDataManager(SurveyEnginePathProvider pathProvider)
            : base(pathProvider)
        {
        }

        /// <summary>
        /// The new row starts as not uploaded at ChunkIndex 0, stamped with the current UTC time.
        /// </summary>
        public void InsertMediaUpload(string projectId, string mediaId, int respondentId, string questionId, string loopContext, MediaUploadType mediaType, bool isTestData)
        {
            Perform(projectId, connection =>
            {
                // All three fields must match. An answer in one loop context leaves rows for the
                // same question under other loop contexts linked.
                var mediaUploadRecordsToClear = connection.Table<MediaUpload>()
                                                        .Where(i => i.RespondentId == respondentId && i.QuestionId == questionId && i.LoopContext == loopContext)
                                                        .ToList();
                if (mediaUploadRecordsToClear.Count > 0)
                {
                    foreach (var mediaUpload in mediaUploadRecordsToClear)
                    {
                        // Earlier rows are kept rather than deleted. A null QuestionId drops them
                        // from GetValidMediaUploads and makes them show up in
                        // GetUnusedMediaUploads.
                        mediaUpload.QuestionId = null;
                        connection.Update(mediaUpload);
                    }
                }

                var newMediaUpload = new MediaUpload
                {
                    MediaId = mediaId,
                    Timestamp = DateTime.UtcNow,
                    RespondentId = respondentId,
                    QuestionId = questionId,
                    IsUploaded = false,
                    ChunkIndex = 0,
                    MediaType = mediaType,
                    IsTestData = isTestData,
                    LoopContext = loopContext
                };

                connection.Insert(newMediaUpload);
            });
        }

        public void UpdateMediaUpload(string projectId, string mediaId, bool isUploaded)
        {
            Perform(projectId, connection =>
            {
                // If no row has this media id, nothing is changed and no error is raised.
                // Otherwise only the first matching row is updated.
                if (connection.Table<MediaUpload>().Where(m => m.MediaId.Equals(mediaId)).Any())
                {
                    var mediaUpload = connection.Table<MediaUpload>().Where(m => m.MediaId.Equals(mediaId)).First();
                    mediaUpload.IsUploaded = isUploaded;

                    connection.Update(mediaUpload);
                }
            });
        }

        public void UpdateMediaUploadChunkIndex(string projectId, string mediaId, int chunkIndex)
        {
            Perform(projectId, connection =>
            {
                // Same lookup as UpdateMediaUpload. ChunkIndex is stored exactly as given, with no
                // range check.
                if (connection.Table<MediaUpload>().Where(m => m.MediaId.Equals(mediaId)).Any())
                {
                    var mediaUpload = connection.Table<MediaUpload>().Where(m => m.MediaId.Equals(mediaId)).First();
                    mediaUpload.ChunkIndex = chunkIndex;

                    connection.Update(mediaUpload);
                }
            });
        }

        public MediaUpload GetMediaUpload(string projectId, string mediaId)
        {
            MediaUpload result = null;
            // Find looks the row up by the table's primary key, so mediaId is matched against that
            // key. result stays null when there is no match.
            Perform(projectId, connection => result = connection.Find<MediaUpload>(mediaId));
            return result;
        }

        public List<MediaUpload> GetMediaUploads(string projectId)
        {
            var result = new List<MediaUpload>();
            Perform(projectId, connection => result.AddRange(connection.Table<MediaUpload>().ToList()));
            return result;
        }

        public List<MediaUpload> GetValidMediaUploads(string projectId, int respondentId)
        {
            var result = new List<MediaUpload>();
            // Rows detached by a later insert for the same slot are left out by the QuestionId
            // check.
            Perform(projectId, connection => result.AddRange(connection.Table<MediaUpload>()
                                                                    .Where(i => i.RespondentId == respondentId && i.QuestionId != null)
                                                                    .ToList()));
            return result;
        }

        public List<MediaUpload> GetTestMediaUploads(string projectId)
        {
            var result = new List<MediaUpload>();
            // This filter looks at the test flag alone, so it also returns test rows that were
            // detached by a later insert.
            Perform(projectId, connection => result.AddRange(connection.Table<MediaUpload>()
                                                                    .Where(i => i.IsTestData)
                                                                    .ToList()));
            return result;
        }

        public List<MediaUpload> GetUnusedMediaUploads(string projectId)
        {
            var result = new List<MediaUpload>();
            // Rows whose respondent id is zero or negative are excluded, even when they are
            // detached.
            Perform(projectId, connection => result.AddRange(connection.Table<MediaUpload>()
                                                                    .Where(i => i.RespondentId > 0 && i.QuestionId == null)
                                                                    .ToList()));
            return result;
        }

        public void RemoveMediaUpload(string projectId, string mediaId)
        {
            // Deletes by primary key. An unknown media id removes nothing.
            Perform(projectId, connection => connection.Delete<MediaUpload>(mediaId));
        }
    }
}
