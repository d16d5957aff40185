using System;
using System.Collections.Generic;
using System.Linq;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Tortebex.Lormenia.Authoring.Capi;
using Email = Tortebex.Lormenia.Authoring.Capi.Email;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    /// <summary>
    /// Email data manager per project - stores all email representation json-fies.
    /// </summary>
    public class EmailDataManager : DatabaseManager
    {
        public EmailDataManager(SurveyEnginePathProvider pathProvider) : base(pathProvider)
        {

        }

        public EmailDataManager()
        {

        }

        /// <summary>
        /// Get email object by id
        /// </summary>
        /// <param name="projectId">Project id</param>
        /// <param name="id">Email id</param>
        /// <returns>Email object</returns>
        public Email GetEmail(string projectId, Guid id)
        {
            // Overwritten by Find, which gives null for an unknown id; the null check below
            // depends on that.
            var model = new Model.Email();

            // The key is the Guid as a string, matching how AddEmail stores it.
            Perform(projectId, connection => model = connection.Find<Model.Email>(id.ToString()));
            return (model == null) ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<Email>(model.RawContent);
        }

        /// <summary>
        /// Get all email objects in a list form.
        /// </summary>
        /// <param name="projectId">Project id</param>
        /// <returns>List of email objects</returns>
        public IList<Email> GetEmails(string projectId)
        {
            var emails = new List<Email>();
            // Every row is deserialized inside the connection scope; a record whose JSON does not
            // fit Email makes the whole list call fail.
            Perform(projectId,
                connection =>
                    emails =
                        connection.Table<Model.Email>()
                            .ToList()
                            .Select(item => Newtonsoft.Json.JsonConvert.DeserializeObject<Email>(item.RawContent))
                            .ToList());
            return emails;
        }

        /// <summary>
        /// Add email to a project message list.
        /// </summary>
        /// <param name="projectId">Project id</param>
        /// <param name="email">Email object reference</param>
        /// <returns>New Email UUID as a DB record id.</returns>
        public Guid AddEmail(string projectId, Email email)
        {
            // The record id is generated here rather than taken from the email, so the same email
            // added twice becomes two records; callers keep the returned Guid to remove it later.
            var newEmailGuid = Guid.NewGuid();
            var model = new Model.Email
            {
                Guid = newEmailGuid.ToString(),
                RawContent = Newtonsoft.Json.JsonConvert.SerializeObject(email)
            };

            // Each project has its own database, so the same id in another project is a separate
            // record.
            Perform(projectId, connection => connection.Insert(model));
            return newEmailGuid;
        }

        /// <summary>
        /// Remove particular email by Database record id in a project context.
        /// </summary>
        /// <param name="projectId">Project id</param>
        /// <param name="id">Email id to remove</param>
        public void RemoveEmail(string projectId, Guid id)
        {
            Perform(projectId, connection => connection.Delete<Model.Email>(id.ToString()));
        }

        /// <summary>
        /// Clear project email messages.
        /// </summary>
        /// <param name="projectId">Project id</param>
        public void RemoveAllEmails(string projectId)
        {
            Perform(projectId, connection => connection.DeleteAll<Model.Email>());
        }
    }
}
