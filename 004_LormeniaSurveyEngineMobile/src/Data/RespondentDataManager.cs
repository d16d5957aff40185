/*
 * Persists respondents for each project. Each new respondent gets an id from a running counter
 * kept in the SurveyPref row "surveypref_lastrespondentid". Free-form answer data is kept as two
 * parallel JSON lists: the column names live in the SurveyPref row
 * "surveyprefkeys_respondentcolumns", and each respondent's ColumnValues holds the values in the
 * same positions. UpdateRespondentData merges a Hashtable into that layout, adds unseen keys to
 * the shared column list and pads the value list. The update, insert-with-id and
 * delete-then-insert paths all build their rows through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Newtonsoft.Json;
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    public class RespondentDataManager : DatabaseManager
    {
        public RespondentDataManager()
        {
        }

        public RespondentDataManager(SurveyEnginePathProvider pathProvider) : base(pathProvider)
        {
        }

        public IList<Respondent> GetRespondent(string projectId)
        {
            var result = new List<Respondent>();

            Perform(projectId, (connection) =>
                {
                    result = connection.Table<Respondent>().ToList();
                });

            return result;
        }

        public Respondent GetRespondent(string projectId, int respondentId)
        {
            Respondent respondent = null;

            Perform(projectId, connection =>
                {
                    // Checking with Any before calling First makes a missing id return null
                    // instead of reaching First with nothing to find.
                    if (connection.Table<Respondent>().Any(r => r.RespondentId == respondentId))
                        respondent = connection.Table<Respondent>().First(r => r.RespondentId == respondentId);
                });

            return respondent;
        }

        public Respondent InsertRespondent(string projectId, Respondent respondent)
        {
            Respondent result = null;

            Perform(projectId, connection =>
            {
                result = InsertRespondent(connection, respondent);
            });


            return result;
        }

        /// <summary>
        /// Sets the id from the counter, overwriting whatever RespondentId the caller set, and then
        /// inserts. The first call stores "1" and uses id 1. A later call reads "1", writes "2" and
        /// uses id 2.
        /// </summary>
        public Respondent InsertRespondent(SQLiteConnection connection, Respondent respondent)
        {
            var lasRespondentIDPresents =
                connection.Table<SurveyPref>().Any(p => p.Key.Equals("surveypref_lastrespondentid"));

            var lastRespondentID = 1;

            if(lasRespondentIDPresents)
            {
                // The stored value is parsed as a plain integer. It is written with the invariant
                // culture, so the text stays culture-independent.
                lastRespondentID = int.Parse(
                    connection.Table<SurveyPref>().First(p => p.Key.Equals("surveypref_lastrespondentid")).Value) + 1;

                connection.Update(new SurveyPref
                {
                    Key = "surveypref_lastrespondentid",
                    Value = lastRespondentID.ToString(CultureInfo.InvariantCulture)
                });
            } 
            else 
            {
                connection.Insert(new SurveyPref
                {
                    Key = "surveypref_lastrespondentid",
                    Value = lastRespondentID.ToString(CultureInfo.InvariantCulture)
                });
            }

            respondent.RespondentId = lastRespondentID;
            connection.Insert(respondent);

            return respondent;
        }

        public void UpdateRespondent(string projectId, int respondentId, Hashtable respondentData)
        {
            Perform(projectId, connection =>
                {
                    // The respondent has to exist already. Its LastUpdateTime takes local time
                    // before the new data is merged in and the row is saved.
                    var respondent = connection.Table<Respondent>().First(r => r.RespondentId == respondentId);
                    respondent.LastUpdateTime = DateTime.Now;
                    UpdateRespondentData(connection, respondent, respondentData);
                    connection.Update(respondent);
                });
        }

        /// <summary>
        /// Unlike the counter-based insert, this overload uses the id the caller gives and does not
        /// touch "surveypref_lastrespondentid".
        /// </summary>
        public void InsertRespondent(int respondentId, string projectId, Hashtable respondentData)
        {
            Perform(projectId, connection =>
                {
                    InsertRespondent(connection, respondentId, respondentData);
                });

        }

        private void InsertRespondent(SQLiteConnection connection, int respondentId, Hashtable respondentData)
        {
            var respondent = new Respondent { RespondentId = respondentId };
            UpdateRespondentData(connection, respondent, respondentData);

            connection.Insert(respondent);
        }

        public void DeleteRespondent(string projectId, int respondentId)
        {
            Perform(projectId, connection =>
                {
                    DeleteRespondent(connection, respondentId);
                });
        }

        protected void DeleteRespondent(SQLiteConnection connection, int respondentId)
        {
            connection.Execute("DELETE FROM Respondent WHERE RespondentId = ?", respondentId);
        }

        public void DeleteInsertRespondent(int respondentId, string projectId, Hashtable respondentData)
        {
            Perform(projectId, connection =>
            {
                // The delete and the insert run in the same Perform callback, so any existing row
                // with this id is replaced by one built only from respondentData.
                DeleteRespondent(connection, respondentId);
                InsertRespondent(connection, respondentId, respondentData);
            });

           
        }

        private void UpdateRespondentData(SQLiteConnection connection, Respondent respondent, IDictionary respondentData)
        {
            // Null values are skipped here, so a null sid, rowguid or CapiInterviewerId leaves
            // that field unchanged.
            foreach (DictionaryEntry data in respondentData)
            {
                if (data.Value == null)
                    continue;

                if (data.Key.Equals("sid"))
                    respondent.Sid = data.Value.ToString();
                else if (data.Key.Equals("rowguid"))
                    respondent.Rowguid = data.Value.ToString();
                else if (data.Key.Equals("CapiInterviewerId"))
                    respondent.CapiInterviewerId = data.Value.ToString();
            }

            var columnsInformation = connection.Table<SurveyPref>().FirstOrDefault(p => p.Key.Equals("surveyprefkeys_respondentcolumns"));

            // Without the column list, only the three dedicated fields are updated and
            // ColumnValues stays as it was.
            if (columnsInformation == null)
                return;

            var columns = JsonConvert.DeserializeObject<List<string>>(columnsInformation.Value);
            var valuesList = JsonConvert.DeserializeObject<List<string>>(respondent.ColumnValues);
            // Keys are cast to string, so every key in respondentData must be a string. New keys
            // are added even when their value is null, and the list is stored again so that all
            // respondents share the same positions.
            var absentColumns = respondentData.Keys.Cast<string>().Where(columnName => !columns.Contains(columnName)).ToList();

            if (absentColumns.Any())
            {
                columns.AddRange(absentColumns);
                columnsInformation.Value = JsonConvert.SerializeObject(columns);
                connection.Update(columnsInformation);
            }

            // Pads with nulls so that every column index is valid. For example, columns [sid, age,
            // city] with stored values ["x"] become ["x", null, null] before the entries are
            // written.
            var count = columns.Count - valuesList.Count;
            
            if (count > 0)
            {
                valuesList.AddRange(new string[count]);
            }

            foreach (DictionaryEntry entry in respondentData)
            {
                var colIndex = columns.IndexOf(entry.Key.ToString());

                if (colIndex >= 0)
                {
                    // Unlike the first loop, a null value here does overwrite the stored value
                    // with null.
                    valuesList[colIndex] = entry.Value == null ? null : entry.Value.ToString();
                }
            }

            respondent.ColumnValues = JsonConvert.SerializeObject(valuesList);
        }
    }
}
