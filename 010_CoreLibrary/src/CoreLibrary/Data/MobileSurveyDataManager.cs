/*
 * Keeps local survey records (MobileSurvey rows) in step with survey data from a server, with each
 * row identified by its ServerInfoId together with its ProjectId. Every read and write runs
 * through Perform, inherited from CoreDatabaseManager, which passes a connection to the lambda.
 * SyncSurveyInfo creates or refreshes a row from a SelfCompletionSurveyInfo payload. The Update
 * methods then change only the sync status, version or downloaded package fields of a row that
 * already exists. Each lookup first checks for a match with Any and then loads it with First, so a
 * missing row gives null or leaves the database unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lormenia.Capi.Mobile.Common.Payloads;
using CoreLibrary.App;
using CoreLibrary.Data.Model;

namespace CoreLibrary.Data
{
    public class MobileSurveyDataManager : CoreDatabaseManager
    {
        public MobileSurvey GetSurvey(int serverInfoId, string projectId)
        {
            // The lambda assigns result only when a matching row exists, so the method returns
            // null otherwise; if several rows match, First returns just one of them.
            MobileSurvey result = null;
            Perform(
                connection =>
                {
                    if (connection.Table<MobileSurvey>().Any(p => serverInfoId == p.ServerInfoId && projectId.Equals(p.ProjectId)))
                        result = connection.Table<MobileSurvey>().First(p => serverInfoId == p.ServerInfoId && projectId.Equals(p.ProjectId));
                });

            return result;
        }

        public List<MobileSurvey> GetSurveys()
        {
            // Because the list starts empty, callers get an empty list rather than null when the
            // lambda does not assign it.
            List<MobileSurvey> result = new List<MobileSurvey>();
            Perform(connection =>
             {
                 result = connection.Table<MobileSurvey>().ToList();
             });
            return result;
        }
        /// <summary>
        /// Each live entry from MobileSurveyEntryDataManager is looked up with GetSurvey, and
        /// entries with no local survey row are skipped.
        /// </summary>
        public List<MobileSurvey> GetLiveSurveys()
        {
            List<MobileSurvey> result = new List<MobileSurvey>();
            foreach (var mobileSurveyEntry in new MobileSurveyEntryDataManager().GetLiveEntries())
            {
                var survey = GetSurvey(mobileSurveyEntry.ServerInfoId, mobileSurveyEntry.ProjectId);

                // The duplicate check compares only ProjectId, so the first entry for a project
                // wins across servers; live entries (1,"A") and (2,"A") yield only the survey
                // stored for server 1.
                if (survey != null && !result.Any(s => s.ProjectId == survey.ProjectId))
                {
                    result.Add(survey);
                }
            }

            return result;
        }

        /// <summary>
        /// Maps the payload to a completion limit: 1 when multiple completes are not allowed,
        /// int.MaxValue when they are allowed but no count is given, otherwise the given count;
        /// AllowMultiCompletes true with MaxCompletesCount 5 gives 5.
        /// </summary>
        private int GetMaxCompletionCount(SelfCompletionSurveyInfo selfCompletionSurveyInfo)
        {
            if (!selfCompletionSurveyInfo.AllowMultiCompletes)
            {
                return 1;
            }
            if (selfCompletionSurveyInfo.MaxCompletesCount == null)
            {
                return int.MaxValue;
            }

            return (int) selfCompletionSurveyInfo.MaxCompletesCount;
        }

        /// <summary>
        /// Upsert keyed on the payload's ProjectCode matched against the stored ProjectId and on
        /// serverInfoId, so the same project code on two servers gives two separate rows.
        /// </summary>
        public void SyncSurveyInfo(SelfCompletionSurveyInfo selfCompletionSurveyInfo, int serverInfoId)
        {
            Perform(
                connection =>
                {
                    if (connection.Table<MobileSurvey>().Any(p => selfCompletionSurveyInfo.ProjectCode.Equals(p.ProjectId) && p.ServerInfoId == serverInfoId))
                    {
                        var mobileSurvey = connection.Table<MobileSurvey>().First(p => selfCompletionSurveyInfo.ProjectCode.Equals(p.ProjectId) && p.ServerInfoId == serverInfoId);
                        mobileSurvey.SurveyName = selfCompletionSurveyInfo.SurveyName;
                        mobileSurvey.FileLibraryCrypticFolder = selfCompletionSurveyInfo.FileLibraryCrypticFolder;
                        mobileSurvey.SurveyDescription = selfCompletionSurveyInfo.SurveyDescription;
                        mobileSurvey.ServerInfoId = serverInfoId;
                        mobileSurvey.IsClosed = selfCompletionSurveyInfo.IsClosed;
                        mobileSurvey.MaxCompletionCount = GetMaxCompletionCount(selfCompletionSurveyInfo);
                        mobileSurvey.LanguageId = selfCompletionSurveyInfo.LanguageId;
                        mobileSurvey.SurveyAdminCode = selfCompletionSurveyInfo.CodeRequiredToRemoveSurvey;
                        mobileSurvey.AutoRestartOnComplete = selfCompletionSurveyInfo.AutoRestartOnCompletedSurvey;
                        mobileSurvey.DisallowPauseAndResume = selfCompletionSurveyInfo.DisallowPauseAndResume;
                        mobileSurvey.TimeoutCount =
                            GetDiscardSurveyIfNoActionTakenAfterSeconds(selfCompletionSurveyInfo);
                        // The update path leaves SyncStatus, Version, ServerVersion and the
                        // downloaded package fields as they were. Only a newly inserted row starts
                        // with SyncStatus Downloading and both versions set to 0.
                        connection.Update(mobileSurvey);
                    }
                    else
                        connection.Insert(new MobileSurvey
                        {
                            ProjectId = selfCompletionSurveyInfo.ProjectCode,
                            SurveyName = selfCompletionSurveyInfo.SurveyName,
                            SurveyDescription = selfCompletionSurveyInfo.SurveyDescription,
                            FileLibraryCrypticFolder = selfCompletionSurveyInfo.FileLibraryCrypticFolder,
                            ServerInfoId = serverInfoId,
                            SyncStatus = SurveySyncStatus.Downloading,
                            IsClosed = selfCompletionSurveyInfo.IsClosed,
                            MaxCompletionCount = GetMaxCompletionCount(selfCompletionSurveyInfo),
                            LanguageId = selfCompletionSurveyInfo.LanguageId,
                            Version = 0,
                            ServerVersion = 0,
                            SurveyAdminCode = selfCompletionSurveyInfo.CodeRequiredToRemoveSurvey,
                            AutoRestartOnComplete = selfCompletionSurveyInfo.AutoRestartOnCompletedSurvey,
                            DisallowPauseAndResume = selfCompletionSurveyInfo.DisallowPauseAndResume,
                            TimeoutCount = GetDiscardSurveyIfNoActionTakenAfterSeconds(selfCompletionSurveyInfo)
                        });
                });
        }

        /// <summary>
        /// A missing discard timeout is stored as 0 in TimeoutCount.
        /// </summary>
        private static int GetDiscardSurveyIfNoActionTakenAfterSeconds(SelfCompletionSurveyInfo selfCompletionSurveyInfo)
        {
            return selfCompletionSurveyInfo.DiscardSurveyIfNoActionTakenAfterSeconds ?? 0;
        }

        /// <summary>
        /// Only changes a row that already exists; when nothing matches, no row is inserted and the
        /// call has no effect.
        /// </summary>
        public void UpdateSurveySyncStatus(int serverInfoId, string projectId, SurveySyncStatus status)
        {
            Perform(
                connection =>
                {
                    if (connection.Table<MobileSurvey>().Any(p => serverInfoId == p.ServerInfoId && projectId.Equals(p.ProjectId)))
                    {
                        var mobileSurvey = connection.Table<MobileSurvey>().First(p => serverInfoId == p.ServerInfoId && projectId.Equals(p.ProjectId));
                        mobileSurvey.SyncStatus = status;
                        connection.Update(mobileSurvey);
                    }
                });
        }
        /// <summary>
        /// Writes the same value to Version and ServerVersion, so the two are equal afterwards;
        /// version 3 leaves both at 3.
        /// </summary>
        public void UpdateSurveyVersion(int serverInfoId, string projectId, int version)
        {
            Perform(
                connection =>
                {
                    if (connection.Table<MobileSurvey>().Any(p => serverInfoId == p.ServerInfoId && projectId.Equals(p.ProjectId)))
                    {
                        var mobileSurvey = connection.Table<MobileSurvey>().First(p => serverInfoId == p.ServerInfoId && projectId.Equals(p.ProjectId));
                        mobileSurvey.Version = version;
                        mobileSurvey.ServerVersion = version;
                        connection.Update(mobileSurvey);
                    }
                });
        }
        /// <summary>
        /// Changes only ServerVersion, so it can move ahead of Version; after
        /// UpdateSurveyVersion(…, 3) and then this call with 4, Version is 3 and ServerVersion is
        /// 4.
        /// </summary>
        public void UpdateSurveyServerVersion(int serverInfoId, string projectId, int serverVersion)
        {
            Perform(
                connection =>
                {
                    if (connection.Table<MobileSurvey>().Any(p => serverInfoId == p.ServerInfoId && projectId.Equals(p.ProjectId)))
                    {
                        var mobileSurvey = connection.Table<MobileSurvey>().First(p => serverInfoId == p.ServerInfoId && projectId.Equals(p.ProjectId));
                        mobileSurvey.ServerVersion = serverVersion;
                        connection.Update(mobileSurvey);
                    }
                });
        }
        /// <summary>
        /// Sets the Downloaded status together with the package file name and package version in
        /// one Update, and leaves Version and ServerVersion as they were.
        /// </summary>
        public void UpdateSurveySyncStatusDownloaded(int serverInfoId, string projectId, string downloadedPackageFileName, int downloadedPackageVersion)
        {
            Perform(
                connection =>
                {
                    if (connection.Table<MobileSurvey>().Any(p => serverInfoId == p.ServerInfoId && projectId.Equals(p.ProjectId)))
                    {
                        var mobileSurvey = connection.Table<MobileSurvey>().First(p => serverInfoId == p.ServerInfoId && projectId.Equals(p.ProjectId));
                        mobileSurvey.SyncStatus = SurveySyncStatus.Downloaded;
                        mobileSurvey.LastDownloadedPackageFileName = downloadedPackageFileName;
                        mobileSurvey.LastDownloadedPackageVersion = downloadedPackageVersion;
                        connection.Update(mobileSurvey);
                    }
                });
        }


    }
}
