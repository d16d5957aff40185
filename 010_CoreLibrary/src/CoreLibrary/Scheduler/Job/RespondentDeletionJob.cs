/*
 * Recurring cleanup job that removes local respondent data for survey entries marked as removed,
 * then clears unused and test images for the entries that remain. For each removed entry it
 * deletes the completed, incomplete and in-progress respondents along with their uploaded image
 * files and rows. It then deletes the entry's template and the entry itself, and logs how many
 * respondents were removed. Each entry has its own try block, so a failure is logged and the loop
 * moves on to the next entry. ProcessJob ends by rescheduling the job 60 minutes ahead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;
using CoreLibrary.App;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Sychronization.Task;

namespace CoreLibrary.Scheduler.Job
{
    public class RespondentDeletionJob : BaseScheduledJob
    {
        private const int LastRunFromMin = 60;

        public override bool IsRecurring => true;
        protected override bool CheckProcess()
        {
            return true;
        }

        protected override void JobStarted()
        {
        }

        protected override void JobEnded()
        {
        }

        protected override void JobErrored(Exception failedException)
        {
        }

        protected override void ProcessJob()
        {
            MobileSurveyEntryDataManager entryDataManager = new MobileSurveyEntryDataManager();
            RespondentTemplateDataManager respondentTemplateDataManager = new RespondentTemplateDataManager();
            UploadIncompleteRespondentDataManager incompleteRespondentDataManager = new UploadIncompleteRespondentDataManager();

            foreach (var entry in entryDataManager.GetRemovedEntries())
            {
                string projectId = entry.ProjectId;
                try
                {
                    // Entries can belong to different servers, so the managers that depend on
                    // paths are built for each entry.
                    var pathProvider = MultiServerManager.Instance.GetPathProvider(entry.ServerInfoId);
                    AppRespondentDataManager respondentDataManager = new AppRespondentDataManager(pathProvider);
                    ImageUploadDataManager imageUploadDataManager = new ImageUploadDataManager(pathProvider);
                    List<int> completedRespondentIds = entry.GetCompletedRespondentIdList();
                    foreach (var respondentId in completedRespondentIds)
                    {
                        DeleteUploadedImages(imageUploadDataManager, pathProvider, projectId, respondentId);
                        respondentDataManager.DeleteRespondentFully(projectId, respondentId);
                    }

                    // This count only feeds the log line: 3 completed, 2 incomplete and one
                    // in-progress respondent give a message reporting 6.
                    int deletedCount = completedRespondentIds.Count;
                    List<int> incompleteRespondentIds = incompleteRespondentDataManager.GetIncompleteRespondentIds(entry.ServerInfoId, projectId, entry.Id);
                    foreach (var respondentId in incompleteRespondentIds)
                    {
                        DeleteUploadedImages(imageUploadDataManager, pathProvider, projectId, respondentId);
                        respondentDataManager.DeleteRespondentFully(projectId, respondentId);
                    }

                    deletedCount += incompleteRespondentIds.Count;
                    // The incomplete list for this entry is cleared only after all its respondents
                    // are deleted, so a throw before this point leaves the list in place.
                    incompleteRespondentDataManager.RemoveIncompleteRespondent(entry.ServerInfoId, projectId, entry.Id);

                    if (entry.IsRespondentInProgress())
                    {
                        DeleteUploadedImages(imageUploadDataManager, pathProvider, projectId, entry.CurrentRespondentId);
                        respondentDataManager.DeleteRespondentFully(projectId, entry.CurrentRespondentId);
                        deletedCount++;
                    }

                    // The template and the entry are deleted last, so a failure at any earlier
                    // step leaves the entry record in place.
                    respondentTemplateDataManager.DeleteTemplate(entry.RespondentTemplateId);
                    entryDataManager.DeleteEntry(entry.Id);

                    App.Logging.EventLogger.AppInfo($"{deletedCount} respondents removed for survey card({entry.Id} - {entry.ProjectId})");
                }
                catch (Exception e)
                {
                    App.Logging.EventLogger.AppError($"Failed to cleanup respondents for survey({entry.ProjectId})", e, false);
                }
            }

            // This pass runs after the removal pass, over the entries returned at this point, and
            // it has its own per-entry error handling.
            foreach (var entry in entryDataManager.GetEntries())
            {
                string projectId = entry.ProjectId;
                try
                {
                    var pathProvider = MultiServerManager.Instance.GetPathProvider(entry.ServerInfoId);
                    ImageUploadDataManager imageUploadDataManager = new ImageUploadDataManager(pathProvider);
                    DeleteUnusedImages(imageUploadDataManager, pathProvider, projectId);
                }
                catch (Exception e)
                {
                    App.Logging.EventLogger.AppError($"Failed to cleanup unused media for survey({projectId})", e, false);
                }
            }

            // Reached only if both loops finish; a throw from GetRemovedEntries or GetEntries
            // skips this call and leaves NextRunTime unchanged.
            SetNextRunTime(LastRunFromMin);
        }

        /// <summary>
        /// Of the images GetValidImages returns for this respondent, only those marked IsUploaded
        /// are deleted here.
        /// </summary>
        private void DeleteUploadedImages(ImageUploadDataManager imageUploadDataManager, SurveyEnginePathProvider pathProvider, string projectId, int respondentId)
        {
            foreach (var imageUpload in imageUploadDataManager.GetValidImages(projectId, respondentId))
            {
                if (imageUpload.IsUploaded)
                {
                    DeleteImage(imageUploadDataManager, pathProvider, projectId, imageUpload.ImageId);
                }
            }
        }

        /// <summary>
        /// Deletes every image that GetUnusedImages or GetTestImages returns for the project,
        /// whether or not it was uploaded.
        /// </summary>
        private void DeleteUnusedImages(ImageUploadDataManager imageUploadDataManager, SurveyEnginePathProvider pathProvider, string projectId)
        {
            foreach (var imageUpload in imageUploadDataManager.GetUnusedImages(projectId))
            {
                DeleteImage(imageUploadDataManager, pathProvider, projectId, imageUpload.ImageId);
            }

            foreach (var imageUpload in imageUploadDataManager.GetTestImages(projectId))
            {
                DeleteImage(imageUploadDataManager, pathProvider, projectId, imageUpload.ImageId);
            }
        }

        /// <summary>
        /// Removes the main file and then the thumbnail before the ImageUpload row, so if a file
        /// delete throws, the row remains. File.Delete does not throw when the file is already
        /// gone.
        /// </summary>
        private void DeleteImage(ImageUploadDataManager imageUploadDataManager, SurveyEnginePathProvider pathProvider, string projectId, string imageId)
        {
            //delete from File
            File.Delete(pathProvider.GetImageUploadPath(projectId, imageId));
            File.Delete(pathProvider.GetImageUploadThumbPath(projectId, imageId));

            //delete from ImageUpload
            imageUploadDataManager.Perform(projectId, connection => connection.Execute("DELETE FROM ImageUpload WHERE ImageId = ?", imageId));
        }
    }
}
