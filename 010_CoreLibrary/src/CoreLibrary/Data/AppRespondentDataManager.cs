/*
 * Keeps survey respondents in a per-project SQLite store and answers status, upload and completion
 * questions about them, building on the Perform, InsertRespondent and DeleteRespondent helpers of
 * RespondentDataManager. Each public method passes the project id to Perform and reads or updates
 * Respondent rows by RespondentId or Rowguid inside the callback. A respondent's status is
 * computed on each call from its ResponseControlElement rows together with its IsUploaded flag and
 * Description. That computed status decides upload eligibility, completion counts and whether the
 * uploaded flag may be cleared. Downloaded server respondents are inserted once per Rowguid, and
 * their response data and column definitions go to two helper managers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Lormenia.Capi.Mobile.Common.Model;
using CoreLibrary.Data.Model;
using Newtonsoft.Json;
using SQLite;
using static Lormenia.SurveyEngine.Mobile.MobileConstants;

namespace CoreLibrary.Data
{
    public class AppRespondentDataManager : RespondentDataManager
    {
        /// <summary>
        /// Built in the constructor from the same path provider; used only to store the respondent
        /// column definitions as a survey preference.
        /// </summary>
        private SurveyPrefDataManager _surveyPrefDataManager;
        /// <summary>
        /// Also built from the constructor's path provider; syncs downloaded response data and
        /// deletes response rows, always on the connection this class already holds.
        /// </summary>
        private AppResponseSetDataManager _appResponseSetDataManager;

        public AppRespondentDataManager(SurveyEnginePathProvider pathProvider) : base(pathProvider)
        {
            _surveyPrefDataManager = new SurveyPrefDataManager(pathProvider);
            _appResponseSetDataManager = new AppResponseSetDataManager(pathProvider);
        }

        /// <summary>
        /// Status rules. Null or no control values gives NotStarted. Any control values start as
        /// Incomplete. A "status" key overrides that default. An Unknown status counts as
        /// Uploaded or Incomplete only when "interview_start" exists, and stays Unknown
        /// otherwise. Incomplete becomes Uploaded once the respondent is flagged uploaded or has a
        /// non-empty Description.
        /// </summary>
        public RespondentStatus GetRespondentStatus(Respondent respondent, IList<ResponseControlElement> responseControlValues )
        {
            // The starting value is also the result for a null or empty control list, since the
            // else branch below only sets it again.
            RespondentStatus respondentStatus = RespondentStatus.NotStarted;

            if (responseControlValues != null && responseControlValues.Any())
            {
                respondentStatus = RespondentStatus.Incomplete;

                if (responseControlValues.Any(rc => rc.Key.Equals("status")))
                {
                    // If several rows have the "status" key, only the first one is read. The key
                    // match is case-sensitive, unlike the value match in
                    // ConvertRespondentStatusValue.
                    respondentStatus = ConvertRespondentStatusValue(responseControlValues.First(rc => rc.Key.Equals("status")).Value);
                }

                // Unknown here means the "status" value did not match any known string. Without
                // an "interview_start" row it is returned unchanged.
                if (respondentStatus == RespondentStatus.Unknown)
                {
                    if (responseControlValues.Any(rc => rc.Key.Equals("interview_start")))
                    {
                        // Worked case: rows {"status":"pending","interview_start":…} with
                        // IsUploaded false and an empty Description give Unknown, then Incomplete
                        // here; a non-empty Description would give Uploaded.
                        if (respondent.IsUploaded || !String.IsNullOrEmpty(respondent.Description))
                        {
                            respondentStatus = RespondentStatus.Uploaded;
                        }
                        else
                        {
                            respondentStatus = RespondentStatus.Incomplete;
                        }
                    }
                }
                else if (respondentStatus == RespondentStatus.Incomplete && (respondent.IsUploaded || !String.IsNullOrEmpty(respondent.Description)))
                {
                    respondentStatus = RespondentStatus.Uploaded;
                }
            }
            else
            {
                respondentStatus = RespondentStatus.NotStarted;
            }

            return respondentStatus;
        }

	    /// <summary>
	    /// Works on the caller's connection, so methods that are already inside a Perform callback
	    /// can compute a status without another Perform call.
	    /// </summary>
	    private RespondentStatus GetRespondentStatus(SQLiteConnection connection, Respondent respondent)
	    {
		    var responseControlValues = connection
			    .Table<ResponseControlElement>()
			    .Where(rc => rc.RespondentId == respondent.RespondentId)
			    .ToList();

			return GetRespondentStatus(respondent, responseControlValues);
	    }

		public RespondentStatus GetRespondentStatus(string projectId, int respondentId)
        {
            // Unknown is returned when no respondent has this id.
            var result = RespondentStatus.Unknown;

            Perform(projectId, connection =>
            {
                // Any guards the First call below, which would throw if no row matched.
                if (connection.Table<Respondent>().Any(r => r.RespondentId == respondentId))
                {
                    var respondent = connection
                        .Table<Respondent>()
                        .First(r => r.RespondentId == respondentId);

                    var responseControlValues = (from rc in connection.Table<ResponseControlElement>()
                                                 where rc.RespondentId == respondentId
                                                 select rc).ToList();

                    result = GetRespondentStatus(respondent, responseControlValues);
                }
            });

            return result;
        }

        public string GetRespondentRowGuid(string projectId, int respondentId)
        {
            // Stays empty when no respondent has this id.
            var result = string.Empty;

            Perform(projectId, connection =>
            {
                if (connection.Table<Respondent>().Any(r => r.RespondentId == respondentId))
                {
                    var respondent = connection
                        .Table<Respondent>()
                        .First(r => r.RespondentId == respondentId);

                    result = respondent.Rowguid;
                }
            });

            return result;
        }

        /// <summary>
        /// Matching ignores case, so "Complete" and "COMPLETE" both map to Complete. Any other
        /// value, including null, maps to Unknown.
        /// </summary>
        private RespondentStatus ConvertRespondentStatusValue(string statusValue)
        {
            if (string.Equals(statusValue, "complete", StringComparison.OrdinalIgnoreCase))
            {
                return RespondentStatus.Complete;
            }

            if (string.Equals(statusValue, "incomplete", StringComparison.OrdinalIgnoreCase))
            {
                return RespondentStatus.Incomplete;
            }

            if (string.Equals(statusValue, "screened", StringComparison.OrdinalIgnoreCase))
            {
                return RespondentStatus.Screened;
            }

            if (string.Equals(statusValue, "error", StringComparison.OrdinalIgnoreCase))
            {
                return RespondentStatus.Error;
            }

            if (string.Equals(statusValue, "notanswered", StringComparison.OrdinalIgnoreCase))
            {
                return RespondentStatus.NotStarted;
            }

            if (string.Equals(statusValue, "quotafull", StringComparison.OrdinalIgnoreCase))
            {
                return RespondentStatus.QuotaFull;
            }

            return RespondentStatus.Unknown;
        }

        private void SaveColumnDefinitions(string projectId, IList<string> columnDefinitions)
        {
            // A null list is saved as an empty JSON array, so the stored preference always holds
            // valid JSON.
            if (columnDefinitions == null)
            {
                columnDefinitions = new List<string>();
            }

            // Written under one fixed key per project, so each new set of definitions goes to the
            // same preference entry.
            _surveyPrefDataManager.SetPref(projectId, new SurveyPref
            {
                Key = "surveyprefkeys_respondentcolumns",
                Value = JsonConvert.SerializeObject(columnDefinitions)
            });
        }

        /// <summary>
        /// Deduplicates by Rowguid. When a row with the same Rowguid already exists, its local id
        /// is returned and nothing is written, column definitions included. -1 is returned only if
        /// the callback never assigns a value.
        /// </summary>
        public int SaveRespondent(int serverInfoId, string projectId, MobileRespondent serverRespondent, IList<string> columnDefinitions)
        {
            var savedRespondentId = -1;

            Perform(projectId, connection =>
            {
                if (connection.Table<Respondent>().Any(r => r.Rowguid.Equals(serverRespondent.Rowguid)))
                {
                    savedRespondentId = connection.Table<Respondent>()
                        .First(r => r.Rowguid.Equals(serverRespondent.Rowguid))
                        .RespondentId;
                }
                else
                {
                    savedRespondentId = SaveRespondentData(connection, serverInfoId, projectId, serverRespondent);

                    // Runs only after a new row has been inserted.
                    SaveColumnDefinitions(projectId, columnDefinitions);
                }
            });

            return savedRespondentId;
        }

        public string GetRespondentSurveyDescription(int serverInfoId, string projectId, IList<string> columnDefinitions, MobileRespondent serverRespondent, int savedRespondentId)
        {
            // columnDefinitions and ColumnValues are parallel lists: the value for a column sits
            // at that column's position. Example: definitions ["Name","SurveyDescription"] with
            // values ["A","B"] give "B". A missing name or a shorter value list gives null.
            var i = columnDefinitions.IndexOf("SurveyDescription");
            
            if (i >= 0 && i < serverRespondent.ColumnValues.Count)
            {
                return serverRespondent.ColumnValues[i]; 
            }

            return null;
        }

        private int SaveRespondentData(SQLiteConnection connection, int serverInfoId, string projectId, MobileRespondent serverRespondent)
        {
            // A downloaded respondent starts as not uploaded with an undefined source, and its
            // column values are stored as one JSON string.
            var respondent = new Respondent
            {
                Rowguid = serverRespondent.Rowguid,
                Sid = serverRespondent.Sid,
                IsUploaded = false,
                RespondentSource = CapiRespondentSource.Undefined,
                ColumnValues = JsonConvert.SerializeObject(serverRespondent.ColumnValues)
            };
            respondent.Assign();

            // The insert has to come first because the two steps below need the new local
            // RespondentId.
            var savedRespondent = InsertRespondent(connection, respondent);

            // Links the server's respondent id to the new local id for this server and project.
            new DeepLinkTokenDataManager().UpdateLocalRespondentId(serverInfoId, projectId, serverRespondent.RespondentId, savedRespondent.RespondentId);
            
            // Passes the same connection, so the response rows are written in the same Perform
            // callback as the respondent row.
            _appResponseSetDataManager.SyncDownloadedResponse(connection, projectId, savedRespondent, serverRespondent.ResponseData, serverRespondent.ResponseControlData);

            return savedRespondent.RespondentId;
        }

        public void SetRespondentUploaded(string projectId, int respondentId)
        {
            Perform(projectId, connection =>
            {
                if (connection.Table<Respondent>().Any(r => r.RespondentId == respondentId))
                {
                    var respondent = connection
                        .Table<Respondent>()
                        .Where(r => r.RespondentId == respondentId)
                        .First();

                    respondent.IsUploaded = true;
                    // Local time is stored. A missing id leaves the store untouched.
                    respondent.LastSynchronizedTime = DateTime.Now;

                    connection.Update(respondent);
                }
            });
        }

        public void ResetRespondentUploaded(string projectId, int respondentId)
        {
            Perform(projectId, connection =>
            {
                // Only rows already marked uploaded are considered, so calling this on a pending
                // row does nothing.
                if (connection.Table<Respondent>().Any(r => r.RespondentId == respondentId && r.IsUploaded == true))
                {
                    var respondent = connection
                        .Table<Respondent>()
                        .Where(r => r.RespondentId == respondentId)
                        .First();

					// Only an Error status clears the flag, which puts the row back into the
					// pending-upload set. Other statuses stay uploaded; an Incomplete row would
					// read as Uploaded anyway while the flag is set.
					if (GetRespondentStatus(connection, respondent) == RespondentStatus.Error)
					{
						respondent.IsUploaded = false;
						connection.Update(respondent);
					}
                }
            });
        }

        public void SetRespondentUnassigned(string projectId, int respondentId)
        {
            Perform(projectId, connection =>
            {
                if (connection.Table<Respondent>().Any(r => r.RespondentId == respondentId))
                {
                    var respondent = connection
                        .Table<Respondent>()
                        .Where(r => r.RespondentId == respondentId)
                        .First();

                    // An unassigned respondent is then excluded from upload and counts as done in
                    // IsFullyUploadedOrUnassigned.
                    respondent.Unassign();

                    connection.Update(respondent);
                }
            });
        }

	    private bool IsEligibleForUpload(
		    SQLiteConnection connection, 
			Respondent respondent, 
		    List<int> uploadIncompleteIds)
	    {
		    // These rows are rejected before any status query. Because IsUploaded is false past
		    // this point, an Uploaded status can only come from a non-empty Description.
		    if (respondent.IsUploaded || !respondent.IsAssigned())
		    {
			    return false;
		    }

		    var respondentStatus = GetRespondentStatus(connection, respondent);

			// Incomplete interviews upload only when the caller lists their id in
			// uploadIncompleteIds. Complete, QuotaFull, Screened and Error upload
			// unconditionally. NotStarted, Uploaded and Unknown never upload.
			return respondentStatus == RespondentStatus.Incomplete
				       ? uploadIncompleteIds.Contains(respondent.RespondentId)
				       : (respondentStatus == RespondentStatus.Complete ||
					       respondentStatus == RespondentStatus.QuotaFull ||
					       respondentStatus == RespondentStatus.Screened ||
						   (respondentStatus == RespondentStatus.Error));

	    }

		/// <summary>
		/// uploadIncompleteIds must be non-null once any Incomplete row is reached, because
		/// Contains is called on it.
		/// </summary>
		public IList<Respondent> GetPendingUploadRespondents(string projectId, List<int> uploadIncompleteIds)
		{
            var result = new List<Respondent>();

            Perform(projectId, connection =>
            {
                // Filters on the flag in the query, then computes status row by row, which runs
                // one control-row query per pending respondent.
                var pendingUploadRespondents = connection
                    .Table<Respondent>()
                    .Where(r => r.IsUploaded == false)
                    .ToList();

                foreach (var respondent in pendingUploadRespondents)
                {
					if (IsEligibleForUpload(connection, respondent, uploadIncompleteIds))
					{
						result.Add(respondent);
					}
                }
            });

			return result;
		}

        /// <summary>
        /// Counts only Complete, a narrower test than IsRespondentCompletedStatus, which also
        /// accepts QuotaFull and Screened. Each id runs its own Perform call; ids not found add
        /// nothing, and a duplicated id is counted each time it appears.
        /// </summary>
        public int GetCompletedRespondentsCount(string projectId, List<int> respondentIdList)
        {
            var completedRespondentStatus = new[] { RespondentStatus.Complete };

            var result = 0;

            foreach (var respondentId in respondentIdList)
            {
                if (IsRespondentCompleted(projectId, respondentId, completedRespondentStatus))
                {
                    result++;
                }
            }

            return result;
        }

        public bool IsRespondentCompletedStatus(string projectId, int respondentId)
        {
            var completedRespondentStatus = new[] { RespondentStatus.Complete, RespondentStatus.QuotaFull, RespondentStatus.Screened };

            return IsRespondentCompleted(projectId, respondentId, completedRespondentStatus);
        }

        /// <summary>
        /// Shared check for both completion tests: false for a missing id, otherwise whether the
        /// computed status is in completedStatus.
        /// </summary>
        private bool IsRespondentCompleted(string projectId, int respondentId, RespondentStatus[] completedStatus)
        {
            var result = false;

            Perform(projectId, connection =>
            {
                if (connection.Table<Respondent>().Any(r => r.RespondentId == respondentId))
                {
                    var respondent = connection
                        .Table<Respondent>()
                        .Where(r => r.RespondentId == respondentId)
                        .First();

                    result = completedStatus.Contains(GetRespondentStatus(connection, respondent));
                }
            });

            return result;
        }

		/// <summary>
		/// Uses the same filter and eligibility rule as GetPendingUploadRespondents but stops at
		/// the first eligible row, so no list is built.
		/// </summary>
		public bool IsRespondentAvailableToUpload(string projectId, List<int> uploadIncompleteIds)
		{
            var result = false;

            Perform(projectId, connection =>
            {
                var pendingUploadRespondents = connection
                    .Table<Respondent>()
                    .Where(r => r.IsUploaded == false)
                    .ToList();

                foreach (var respondent in pendingUploadRespondents)
                {
					if (IsEligibleForUpload(connection, respondent, uploadIncompleteIds))
					{
						result = true;
						break;
					}
                }
            });

            return result;
		}

        public bool IsFullyUploadedOrUnassigned(string projectId, int respondentId)
        {
            var result = false;

            Perform(projectId, connection =>
            {
                if (connection.Table<Respondent>().Any(r => r.RespondentId == respondentId))
                {
                    var respondent = connection
                        .Table<Respondent>()
                        .Where(r => r.RespondentId == respondentId)
                        .First();

                    // A missing id returns false, so an unknown respondent never counts as
                    // finished.
                    result = !respondent.IsAssigned() || respondent.IsUploaded;
                }
            });

            return result;
        }

        public Respondent CreateMultiCompletionRespondent(string projectId, RespondentTemplate template)
        {
            Respondent respondent = null;

            Perform(projectId, connection =>
            {
                // Assigned before insert so the new row can pass the IsAssigned check in upload
                // eligibility. The returned object is the instance that InsertRespondent gives
                // back.
                respondent = Respondent.CreateMultiCompletion(template.ColumnValues);
                respondent.Assign();
                respondent = InsertRespondent(connection, respondent);
            });

            return respondent;
        }

        public void DeleteRespondentFully(string projectId, int respondentId)
        {
            Perform(projectId, connection =>
            {
                // Response and control rows are removed before the respondent row, all on the same
                // connection inside one Perform call.
                _appResponseSetDataManager.DeleteResponse(connection, respondentId);
                _appResponseSetDataManager.DeleteResponseControl(connection, respondentId);
                DeleteRespondent(connection, respondentId);
            });
        }
    }
}
