using System;
using System.Collections.Generic;
using System.Linq;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data.Model;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    /// <summary>
    /// Per-project data manager to perform actions with images uploading database
    /// </summary>
    public class ImageUploadDataManager : DatabaseManager
    {
        public ImageUploadDataManager()
        {
        }

        public ImageUploadDataManager(SurveyEnginePathProvider pathProvider) : base(pathProvider)
        {
        }

        /// <summary>
        /// Adds image to database.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="imageId"></param>
        /// <param name="respondentId"></param>
        /// <param name="questionId"></param>
        /// <param name="loopContext"></param>
        /// <param name="isTestData"></param>
        public void InsertImage(string projectId, string imageId, int respondentId, string questionId, string loopContext, bool isTestData)
        {
            // Unbinding the old images and inserting the new one run in one Perform call, so under
            // the lock no other caller sees the question bound to zero or two images.
            Perform(projectId, connection =>
            {
                //Clear old questionId value of images already bound to the same question and loop context
                var images = connection.Table<ImageUpload>().Where(i => 
                    i.RespondentId == respondentId && 
                    i.QuestionId == questionId && 
                    i.LoopContext == loopContext).ToList();

                if (images.Count > 0)
                {
                    foreach (var image in images)
                    {
                        // The old rows are kept with a null question id rather than deleted, which
                        // is what makes GetUnusedImages list them.
                        image.QuestionId = null;
                        connection.Update(image);
                    }
                }

                //Add array in Image table with ImageId and current datetime TimeStamp
                var newImage = new ImageUpload
                {
                    ImageId = imageId, Timestamp = DateTime.UtcNow, RespondentId = respondentId, QuestionId = questionId, IsUploaded = false, IsTestData = isTestData,
                    LoopContext = loopContext
                };

                // Inserting an imageId that already exists fails if ImageId is the primary key,
                // since Find and Delete below look images up by it.
                connection.Insert(newImage);
            });
        }

        /// <summary>
        /// Changes image state after uploading
        /// </summary>
        /// <param name="projectId">Current project id</param>
        /// <param name="imageId">Image to change id</param>
        /// <param name="isUploaded">New state for uploaded flag</param>
        public void UpdateImage(string projectId, string imageId, bool isUploaded)
        {
            Perform(projectId, connection =>
            {
                // An unknown imageId is ignored without error; only the first match is updated.
                if (connection.Table<ImageUpload>().Where(i => i.ImageId.Equals(imageId)).Any())
                {
                    var image = connection.Table<ImageUpload>().Where(i => i.ImageId.Equals(imageId)).First();
                    image.IsUploaded = isUploaded;
                    connection.Update(image);
                }
            });
        }

        /// <summary>
        /// Get image by id
        /// </summary>
        /// <param name="projectId">Current project id</param>
        /// <param name="imageId">Image id</param>
        /// <returns>Image</returns>
        public ImageUpload GetImage(string projectId, string imageId)
        {
            ImageUpload image = null;

            Perform(projectId, connection => image = connection.Find<ImageUpload>(imageId));

            return image;
        }

        /// <summary>
        /// Get all images
        /// </summary>
        /// <param name="projectId">Current project id</param>
        /// <returns>Images list</returns>
        public List<ImageUpload> GetImages(string projectId)
        {
            var imagesResult = new List<ImageUpload>();

            // Rows are copied into a list created outside the action, so the result stays usable
            // after the connection is disposed; with no rows it is empty, not null.
            Perform(projectId, connection => imagesResult.AddRange(connection.Table<ImageUpload>().ToList()));

            return imagesResult;
        }

        /// <summary>
        /// Get uploaded images for specified respondent - at least one of uploaded image must be bind with any question
        /// </summary>
        /// <param name="projectId">Current project id</param>
        /// <param name="respondentId">Current respondent identifier</param>
        /// <returns>Images list</returns>
        public List<ImageUpload> GetValidImages(string projectId, int respondentId)
        {
            var result = new List<ImageUpload>();

            // Only images still bound to a question count as valid; images unbound by a later
            // InsertImage are left out.
            Perform(projectId, connection => result.AddRange(connection.Table<ImageUpload>().Where(i => i.RespondentId.Equals(respondentId) && i.QuestionId != null).ToList()));

            return result;
        }

        /// <summary>
        /// Get images under test for specified project
        /// </summary>
        /// <param name="projectId">Current project id</param>
        /// <returns>Test images list</returns>
        public List<ImageUpload> GetTestImages(string projectId)
        {
            var result = new List<ImageUpload>();

            // Test images are returned whatever their respondent, question or upload state.
            Perform(projectId, connection => result.AddRange(connection.Table<ImageUpload>().Where(i => i.IsTestData).ToList()));

            return result;
        }

        /// <summary>
        /// Get unused images
        /// </summary>
        /// <param name="projectId">Current project id</param>
        /// <returns>Unused images list</returns>
        public List<ImageUpload> GetUnusedImages(string projectId)
        {
            var result = new List<ImageUpload>();

            // Unbound images with a respondent id of zero or less are left out of the unused list.
            Perform(projectId, connection => result.AddRange(connection.Table<ImageUpload>().Where(i => i.RespondentId > 0 && i.QuestionId == null).ToList()));

            return result;
        }

        /// <summary>
        /// Deletes image record from database.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="imageId"></param>
        public void RemoveImageUpload(string projectId, string imageId)
        {
            // Deleting an unknown imageId changes nothing and does not throw.
            Perform(projectId, connection => connection.Delete<ImageUpload>(imageId));
        }
    }
}
