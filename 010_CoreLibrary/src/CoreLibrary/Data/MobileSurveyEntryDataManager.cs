/*
 * Stores and updates survey entry rows in the local SQLite database. Each row is found either by
 * its Id or by the combination of server info id, project id and root respondent id. Every public
 * method does its work inside a Perform callback from the base manager, so reads and writes use
 * the connection that Perform supplies. An entry is created or revived, then has a respondent
 * started, and then either records that respondent as completed or passes it to the
 * incomplete-upload manager. Remove only flags a row as removed, which a later Create for the same
 * key clears, while DeleteEntry drops the row outright.
 */
using Lormenia.Capi.Mobile.Common.Model;
using CoreLibrary.Data.Model;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CoreLibrary.Data
{
    public class MobileSurveyEntryDataManager : CoreDatabaseManager
    {
        /// <summary>
        /// When a row with the same server, project and root respondent already exists, it is only
        /// un-removed and serverRespondent is ignored. Otherwise a new row is built, given its
        /// respondent ids and template, and inserted.
        /// </summary>
        public void Create(int serverInfoId, string projectId, int respondentId, MobileRespondent serverRespondent)
        {
            Perform(connection =>
            {
                // The Any check guards the First call, so First is reached only when a matching
                // row exists.
                if (connection.Table<MobileSurveyEntry>().Any(p => p.ServerInfoId == serverInfoId && projectId.Equals(p.ProjectId) && p.RootRespondentId == respondentId))
                {
                    MobileSurveyEntry entry = connection.Table<MobileSurveyEntry>().First(p => p.ServerInfoId == serverInfoId && projectId.Equals(p.ProjectId) && p.RootRespondentId == respondentId);
                    entry.IsRemoved = false;
                    connection.Update(entry);
                    return;
                }

                MobileSurveyEntry newEntry = new MobileSurveyEntry
                {
                    ServerInfoId = serverInfoId,
                    ProjectId = projectId,
                    IsRemoved = false,
                    Created = DateTime.Now
                };
                // Seeds an empty completed-respondent list, so a new entry starts with no
                // completed respondents.
                newEntry.SetCompletedRespondentIdList(new List<int>());

                // AddServerRespondent runs before Insert, so the template row it creates already
                // exists and its id is set on the entry before the entry is written.
                connection.Insert(AddServerRespondent(connection, newEntry, respondentId, serverRespondent));
            });
        }

        /// <summary>
        /// Returns null when no row matches the server, project and root respondent triple.
        /// </summary>
        public MobileSurveyEntry GetSurveyEntry(int serverInfoId, string projectId, int respondentId)
        {
            MobileSurveyEntry result = null;
            Perform(connection =>
            {
                if (connection.Table<MobileSurveyEntry>().Any(p => p.ServerInfoId == serverInfoId && projectId.Equals(p.ProjectId) && p.RootRespondentId == respondentId))
                {
                    result = connection.Table<MobileSurveyEntry>().First(p => p.ServerInfoId == serverInfoId && projectId.Equals(p.ProjectId) && p.RootRespondentId == respondentId);
                }
            });
            return result;
        }

        /// <summary>
        /// Returns null when no row has this Id.
        /// </summary>
        public MobileSurveyEntry GetSurveyEntry(int surveyEntryId)
        {
            MobileSurveyEntry result = null;
            Perform(connection =>
            {
                if (connection.Table<MobileSurveyEntry>().Any(p => surveyEntryId == p.Id))
                {
                    result = connection.Table<MobileSurveyEntry>().First(p => surveyEntryId == p.Id);
                }
            });
            return result;
        }

        /// <summary>
        /// Returns every row, including those flagged as removed.
        /// </summary>
        public List<MobileSurveyEntry> GetEntries()
        {
            List<MobileSurveyEntry> result = new List<MobileSurveyEntry>();
            Perform(connection => { result = connection.Table<MobileSurveyEntry>().ToList(); });
            return result;
        }

        /// <summary>
        /// Returns only rows not flagged as removed, newest Created first.
        /// </summary>
        public List<MobileSurveyEntry> GetLiveEntries()
        {
            List<MobileSurveyEntry> result = new List<MobileSurveyEntry>();
            Perform(connection =>
            {
                result = connection.Table<MobileSurveyEntry>().Where(e => e.IsRemoved == false).OrderByDescending(x => x.Created).ToList();
            });
            return result;
        }

        /// <summary>
        /// Returns only rows flagged as removed, with no ordering applied.
        /// </summary>
        public List<MobileSurveyEntry> GetRemovedEntries()
        {
            List<MobileSurveyEntry> result = new List<MobileSurveyEntry>();
            Perform(connection =>
            {
                result = connection.Table<MobileSurveyEntry>().Where(e => e.IsRemoved == true).ToList();
            });
            return result;
        }

        /// <summary>
        /// Records which respondent is in progress. ProcessRespondentCompletion and
        /// ProcessIncompleteRespondent later read this value. An unknown id changes nothing.
        /// </summary>
        public void StartRespondent(int surveyEntryId, int newRespondentId)
        {
            Perform(connection =>
           {
               if (connection.Table<MobileSurveyEntry>().Any(p => surveyEntryId == p.Id))
               {
                   MobileSurveyEntry entry = connection.Table<MobileSurveyEntry>().First(p => surveyEntryId == p.Id);
                   entry.CurrentRespondentId = newRespondentId;
                   connection.Update(entry);
               }
           });
        }

        public void ProcessRespondentCompletion(int surveyEntryId)
        {
            Perform(connection =>
            {
                if (connection.Table<MobileSurveyEntry>().Any(p => surveyEntryId == p.Id))
                {
                    MobileSurveyEntry entry = connection.Table<MobileSurveyEntry>().First(p => surveyEntryId == p.Id);

                    // The id is read before ResetCurrentRespondent runs, because the reset would
                    // otherwise lose it.
                    int completedRespondentId = entry.CurrentRespondentId;
                    var completedRespondents = entry.GetCompletedRespondentIdList();
                    // The Contains check keeps the list free of repeats, so completing respondent
                    // 7 twice leaves [7], not [7, 7].
                    if (!completedRespondents.Contains(completedRespondentId))
                    {
                        completedRespondents.Add(completedRespondentId);
                    }
                    // The list is written back through the setter before Update, so the addition
                    // is carried into the saved row.
                    entry.SetCompletedRespondentIdList(completedRespondents);
                    entry.ResetCurrentRespondent();

                    connection.Update(entry);
                }
            });
        }

        /// <summary>
        /// Hands the current respondent to the incomplete-upload records instead of the completed
        /// list, then clears it from the entry. An unknown id changes nothing.
        /// </summary>
        public void ProcessIncompleteRespondent(int surveyEntryId)
        {
            // The manager receives the same connection as the Update below, so both writes go
            // through one connection.
            var manager = new UploadIncompleteRespondentDataManager();
            Perform(connection =>
            {
                if (connection.Table<MobileSurveyEntry>().Any(p => surveyEntryId == p.Id))
                {
                    MobileSurveyEntry entry = connection.Table<MobileSurveyEntry>().First(p => surveyEntryId == p.Id);
                    int incompleteRespondentId = entry.CurrentRespondentId;

                    manager.AddIncompleteRespondent(connection, entry.ServerInfoId, entry.ProjectId, entry.Id, incompleteRespondentId);

                    entry.ResetCurrentRespondent();
                    connection.Update(entry);
                }
            });
        }

        /// <summary>
        /// This is a soft remove: the row stays, shows up in GetRemovedEntries, and Create with the
        /// same key revives it.
        /// </summary>
        public void Remove(int surveyEntryId)
        {
            Perform(connection =>
            {
                if (connection.Table<MobileSurveyEntry>().Any(p => surveyEntryId == p.Id))
                {
                    MobileSurveyEntry entry = connection.Table<MobileSurveyEntry>().First(p => surveyEntryId == p.Id);
                    entry.IsRemoved = true;
                    connection.Update(entry);
                }
            });
        }

        /// <summary>
        /// Deletes the row with a parameterized statement. A missing Id simply deletes nothing.
        /// </summary>
        public void DeleteEntry(int surveyEntryId)
        {
            Perform(connection =>
            connection.Execute("DELETE FROM MobileSurveyEntry WHERE Id = ?",
                surveyEntryId
            ));
        }

        /// <summary>
        /// Find returns the first row matching the triple, or null. When it is null, nothing is
        /// written.
        /// </summary>
        public void UpdateSurveyDescription(int serverInfoId, string projectId, int respondentId, string description)
        {
            Perform(connection =>
            {
                MobileSurveyEntry entry = connection.Find<MobileSurveyEntry>(p =>
                    serverInfoId == p.ServerInfoId &&
                    projectId.Equals(p.ProjectId) &&
                    p.RootRespondentId == respondentId
                );

                if (entry != null)
                {
                    entry.SurveyDescription = description;
                    connection.Update(entry);
                }
            });
        }

        /// <summary>
        /// Writes a separate override column by entry Id, so the description set by
        /// UpdateSurveyDescription is left as it is.
        /// </summary>
        public void UpdateSurveyDescriptionOverride(int surveyEntryId, string description)
        {
            Perform(connection =>
            {
                MobileSurveyEntry entry = connection.Find<MobileSurveyEntry>(p =>
                    surveyEntryId == p.Id
                );

                if (entry != null)
                {
                    entry.SurveyDescriptionOverride = description;
                    connection.Update(entry);
                }
            });
        }

        /// <summary>
        /// Only rows whose root respondent is -1 are considered. The result is true when such a row
        /// for this server and project has the sync flag set.
        /// </summary>
        public bool IsDeepLinkSyncRequired(int serverInfoId, string projectId)
        {
            bool result = false;
            Perform(connection =>
            {
                var entry = connection.Find<MobileSurveyEntry>(p =>
                    serverInfoId == p.ServerInfoId &&
                    projectId.Equals(p.ProjectId) &&
                    p.RootRespondentId == -1 &&
                    p.IsDeepLinkSyncRequired
                );

                result = (entry != null);
            });

            return result;
        }

        /// <summary>
        /// The flag is set on whichever row matches the triple. IsDeepLinkSyncRequired only sees it
        /// when respondentId is -1.
        /// </summary>
        public void SetDeepLinkSyncIsRequired(int serverInfoId, string projectId, int respondentId, bool isDeepLinkSyncRequired)
        {
            Perform(connection =>
            {
                MobileSurveyEntry entry = connection.Find<MobileSurveyEntry>(p =>
                    serverInfoId == p.ServerInfoId &&
                    projectId.Equals(p.ProjectId) &&
                    p.RootRespondentId == respondentId
                );

                if (entry != null)
                {
                    entry.IsDeepLinkSyncRequired = isDeepLinkSyncRequired;
                    connection.Update(entry);
                }
            });
        }

        /// <summary>
        /// Rebinds an existing entry to respondentId and creates a new template from
        /// serverRespondent. A missing entry changes nothing.
        /// </summary>
        public void ApplyServerRespondent(int surveyEntryId, int respondentId, MobileRespondent serverRespondent)
        {
            Perform(connection =>
            {
                var existingEntry = connection.Find<MobileSurveyEntry>(p =>
                    surveyEntryId == p.Id
                );

                if (existingEntry != null)
                {
                    connection.Update(AddServerRespondent(connection, existingEntry, respondentId, serverRespondent));
                }
            });
        }

        /// <summary>
        /// Sets root and current respondent to the same id and creates the template on the caller's
        /// connection, using the entry's ServerInfoId and ProjectId. Those two fields must already
        /// be set before this call. The entry itself is not saved here; the same instance is
        /// returned for the caller to insert or update.
        /// </summary>
        private MobileSurveyEntry AddServerRespondent(SQLiteConnection connection, MobileSurveyEntry entry, int respondentId,
            MobileRespondent serverRespondent)
        {
            entry.RootRespondentId = respondentId;
            entry.CurrentRespondentId = respondentId;
            entry.RespondentTemplateId = new RespondentTemplateDataManager().Create(connection, entry.ServerInfoId, entry.ProjectId,
                serverRespondent);

            return entry;
        }
    }
}
