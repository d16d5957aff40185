/*
 * Stores and reads one project's survey answers as key/value rows per respondent in two SQLite
 * tables, Response and ResponseControl, and rewrites answer keys to carry table ids taken from the
 * project's survey package. Each public method taking a project id hands an overload taking an
 * open SQLiteConnection to the inherited Perform, so callers can also chain several connection
 * overloads on one connection. Updates delete a respondent's rows and then insert the new values.
 * Answers go in with a value type so reads can turn the stored text back into objects; control
 * values carry no type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using SQLite;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.DataAccessInMemory;
using Lormenia.SurveyEngine.Mobile.Services;
using Lormenia.SurveyEngine.Mobile.API;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    /// <summary>
    /// Data access for responses and response control, built on the connection handling of
    /// DatabaseManager.
    /// </summary>
    public class ResponseSetDataManager : DatabaseManager
    {
        #region Constructors

        public ResponseSetDataManager()
        {
        }

        /// <summary>
        /// The path provider goes to the base class; GetSurveyPackageWithoutCache later reads the
        /// project folder through PathProvider.
        /// </summary>
        public ResponseSetDataManager(SurveyEnginePathProvider pathProvider)
            : base(pathProvider)
        {
        }

        #endregion

        #region Responses

        public void InsertResponse(string projectId, int responseId, int respondentId, Hashtable responseSetData)
        {
            Perform(
                projectId,
                connection => InsertResponse(connection, responseId, respondentId, responseSetData));
        }

        /// <summary>
        /// Writes one ResponseElement per hashtable entry in a single InsertAll; an empty hashtable
        /// inserts nothing. Set runInTransaction to false when the caller already holds a
        /// transaction.
        /// </summary>
        public void InsertResponse(SQLiteConnection connection, int responseId, int respondentId,
            Hashtable responseSetData, bool runInTransaction = true)
        {
            var responseElements = new List<ResponseElement>();

            foreach (var k in responseSetData.Keys)
            {
                var value = responseSetData[k];
                // Keys must be strings, or the cast throws InvalidCastException; the value type is
                // stored next to the text so GetResponseTable can convert it back.
                var responseElement = new ResponseElement
                { RespondentId = respondentId, Key = (string)k, Value = TypeConverters.ConvertResponseValueToString(value), ValueType = GetValueType(value), ResponseId = responseId };
                responseElements.Add(responseElement);
            }

            connection.InsertAll(responseElements, runInTransaction);
        }

        /// <summary>
        /// Builds a new hashtable with every key rewritten by GetResponseKeyWithTableId and the
        /// values unchanged. If two keys rewrite to the same key, Hashtable.Add throws
        /// ArgumentException.
        /// </summary>
        public Hashtable UpdateTableIdsBasedOnDeclarators(string projectId, IDictionary responseSetData)
        {
            var surveyPackage = GetSurveyPackageWithoutCache(projectId);
            var updatedResponseSetData = new Hashtable();
            foreach (string key in responseSetData.Keys)
                updatedResponseSetData.Add(GetResponseKeyWithTableId(surveyPackage, key), responseSetData[key]);
            return updatedResponseSetData;
        }

        private SurveyPackage GetSurveyPackageWithoutCache(string projectId)
        {          
            // Registers a singleton deserializer with the service locator on every call, yet the
            // package is read by the new instance created below.
            ServiceLocator.Locator.Register<ISurveyPackageDeserializer>(() => new SurveyPackageDeserializer()).UseSingleton();            
            string surveyPackageFilePath = System.IO.Path.Combine(PathProvider.GetProjectPath(projectId), "SurveyPackage.bin");
            return new SurveyPackageDeserializer().DeserializeSurveyPackage(surveyPackageFilePath);
        }

        /// <summary>
        /// The first comma-separated part, minus its last two characters, is the question id. For
        /// example, "Q5ab,1" gives "Q5"; if that statement's declarator for "Q5" has TableId 7, the
        /// result is "Q5_7,1". A key with no matching statement comes back unchanged.
        /// </summary>
        private static string GetResponseKeyWithTableId(SurveyPackage surveyPackage, string key)
        {            
            var elements = key.Split(',');
            var questionId = elements[0].Substring(0, elements[0].Length - 2);
            var q = FindStatement(questionId, surveyPackage);
            if (q == null)
                return key;
            // The declarator is looked up under the full question id, even when FindStatement
            // matched only a shorter prefix.
            var tableId = q.Declarators[questionId].TableId;
            elements[0] = questionId + "_" + tableId;
            return String.Join(",", elements);
        }

        /// <summary>
        /// Tries the id as given, then drops the last underscore segment and retries. For example,
        /// "A_B_C" tries "A_B" and then "A"; when no underscore is left, the result is null.
        /// </summary>
        private static QuestionStmt FindStatement(string questionId, SurveyPackage surveyPackage)
        {
            var statement = surveyPackage.QuestionStmtMap[questionId] as QuestionStmt;
            if (statement != null)
                return statement;
            var temp = questionId.Split('_');
            if (temp.Length > 1)
            {
                var newStart = temp[0];
                for (int i = 1; i < temp.Length - 1; i++)
                    newStart += "_" + temp[i];
                return FindStatement(newStart, surveyPackage);
            }

            return null;
        }

        /// <summary>
        /// GeoPoint is the only value given its own type; everything else is stored as String.
        /// </summary>
        private ResponseElementValueType GetValueType(object value)
        {
            if (value is GeoPoint)
                return ResponseElementValueType.GeoPoint;
            return ResponseElementValueType.String;
        }

        /// <summary>
        /// Returns every response row in the project, whatever the respondent; the list stays empty
        /// if Perform never runs the action.
        /// </summary>
        public IList<ResponseElement> GetResponse(string projectId)
        {
            var result = new List<ResponseElement>();

            Perform(projectId, connection => result = connection.Table<ResponseElement>().ToList());

            return result;
        }

        public IList<ResponseElement> GetResponse(string projectId, int respondentId)
        {
            var result = new List<ResponseElement>();

            Perform(projectId, connection => result = connection.Table<ResponseElement>().Where(r => r.RespondentId == respondentId).ToList());

            return result;
        }

        /// <summary>
        /// Reads the rows through the low-level SQLite3 API and takes columns by position: 2 is
        /// Key, 3 is Value, 4 is ValueType. This holds only while the Response table keeps that
        /// column order.
        /// </summary>
        public HashtableWithChangedList GetResponseTable(string projectId, int respondentId)
        {
            var table = new HashtableWithChangedList();

            Perform(projectId, connection =>
            {
                var statementHandle = SQLite3.Prepare2(connection.Handle, string.Format("SELECT * FROM Response WHERE RespondentId = {0}", respondentId));

                try
                {
                    while (SQLite3.Step(statementHandle) == SQLite3.Result.Row)
                    {
                        var key = SQLite3.ColumnText16(statementHandle, 2);
                        var value = SQLite3.ColumnText16(statementHandle, 3);

                        var valueType = (ResponseElementValueType) SQLite3.ColumnInt(statementHandle, 4);

                        // Values are loaded as initial values, so the table starts with no
                        // recorded changes.
                        table.SetInitialValue(key, TypeConverters.ConvertResponseValueToObject(value, valueType));
                    }
                }
                finally
                {
                    // Runs in finally so the prepared statement is released even if a conversion
                    // throws partway through the rows.
                    SQLite3.Finalize(statementHandle);
                }
            });

            return table;
        }

        public void UpdateResponse(string projectId, int responseId, int respondentId, Hashtable responseValues)
        {
            Perform(projectId, connection => UpdateResponse(connection, responseId, respondentId, responseValues));
        }

        /// <summary>
        /// Delete first, then insert, so the respondent ends up with exactly the new set of keys
        /// and no stale or duplicate rows. The two steps share the connection but run as separate
        /// statements.
        /// </summary>
        public void UpdateResponse(SQLiteConnection connection, int responseId, int respondentId, Hashtable responseValues)
        {
            DeleteResponse(connection, respondentId);
            InsertResponse(connection, responseId, respondentId, responseValues);
        }

        public void DeleteResponse(string projectId, int respondentId)
        {
            Perform(projectId, connection => DeleteResponse(connection, respondentId));
        }

        public void DeleteResponse(SQLiteConnection connection, int respondentId)
        {
            connection.Execute("DELETE FROM Response WHERE RespondentId = ?", respondentId);
        }

        /// <summary>
        /// Builds one "?" placeholder per key, with respondentId first in the argument list and the
        /// keys after it in the same order. For example, three keys give "IN (?,?,?)" and the
        /// arguments [respondentId, k1, k2, k3]. Keys must be strings for Cast.
        /// </summary>
        public void DeleteSelectedResponse(SQLiteConnection connection, int respondentId, Hashtable responseValues)
        {
            var keyList = responseValues.Keys.Cast<string>().ToList();
            string keys = String.Join(",", keyList.Select(key => "?"));
            var args = new List<object> { respondentId };
            args.AddRange(keyList);
            connection.Execute(
                $"DELETE FROM Response WHERE RespondentId = ? AND Key IN ({keys})", args.ToArray());
        }
        #endregion

        #region Response control

        public void InsertResponseControl(string projectId, int responseId, int respondentId,
            Hashtable responseControlData)
        {
            Perform(
                projectId,
                connection => InsertResponseControl(connection, responseId, respondentId, responseControlData));
        }

        /// <summary>
        /// Works like InsertResponse, but Convert.ToString accepts keys of any type, and no value
        /// type is stored.
        /// </summary>
        public void InsertResponseControl(SQLiteConnection connection, int responseId, int respondentId,
            Hashtable responseControlData, bool runInTransaction = true)
        {
            var responseControlElements = new List<ResponseControlElement>();

            foreach (var k in responseControlData.Keys)
            {
                var responseControlElement = new ResponseControlElement
                { RespondentId = respondentId, Key = Convert.ToString(k), Value = TypeConverters.ConvertResponseControlValueToString(responseControlData[k]), ResponseId = responseId };
                responseControlElements.Add(responseControlElement);
            }

            connection.InsertAll(responseControlElements, runInTransaction);
        }


        public IList<ResponseControlElement> GetResponseControl(string projectId)
        {
            var result = new List<ResponseControlElement>();

            Perform(projectId, connection => result = connection.Table<ResponseControlElement>().ToList());

            return result;
        }

        public IList<ResponseControlElement> GetResponseControl(string projectId, int respondentId)
        {
            var result = new List<ResponseControlElement>();

            Perform(projectId, connection => result = connection.Table<ResponseControlElement>().Where(r => r.RespondentId == respondentId).ToList());

            return result;
        }

        /// <summary>
        /// Column 2 is Key and column 3 is Value; the key is passed to the converter too, because
        /// control values carry no stored type.
        /// </summary>
        public HashtableWithChangedList GetResponseControlTable(string projectId, int respondentId)
        {
            var table = new HashtableWithChangedList();

            Perform(projectId, connection =>
            {
                var statementHandle = SQLite3.Prepare2(connection.Handle, string.Format("SELECT * FROM ResponseControl WHERE RespondentId = {0}", respondentId));

                try
                {
                    while (SQLite3.Step(statementHandle) == SQLite3.Result.Row)
                    {
                        var key = SQLite3.ColumnText16(statementHandle, 2);
                        var value = SQLite3.ColumnText16(statementHandle, 3);

                        table.SetInitialValue(key, TypeConverters.ConvertResponseControlValueToObject(key,value));
                    }
                }
                finally
                {
                    SQLite3.Finalize(statementHandle);
                }
            });

            return table;
        }

        /// <summary>
        /// Returns the ResponseId of the first control row for the respondent, or -1 when the
        /// respondent has no control rows. A respondent with only Response rows also gets -1.
        /// </summary>
        public int GetResponseId(string projectId, int respondentId)
        {
            int result=-1;

            Perform(projectId, connection =>
            {
                if(connection.Table<ResponseControlElement>().Any(r => r.RespondentId == respondentId))
                    result = connection.Table<ResponseControlElement>().First(r => r.RespondentId == respondentId).ResponseId;
            });

            return result;
        }

        public void UpdateResponseControl(string projectId, int responseId, int respondentId,
            Hashtable responseControlValues)
        {
            Perform(projectId,
                connection => UpdateResponseControl(connection, responseId, respondentId, responseControlValues));
        }

        /// <summary>
        /// Same delete-then-insert order as UpdateResponse, applied to the ResponseControl table.
        /// </summary>
        public void UpdateResponseControl(SQLiteConnection connection, int responseId, int respondentId,
            Hashtable responseControlValues)
        {
            DeleteResponseControl(connection, respondentId);
            InsertResponseControl(connection, responseId, respondentId, responseControlValues);
        }

        public void DeleteResponseControl(string projectId, int respondentId)
        {
            Perform(projectId, connection => DeleteResponseControl(connection, respondentId));
        }

        public void DeleteResponseControl(SQLiteConnection connection, int respondentId)
        {
            connection.Execute("DELETE FROM ResponseControl WHERE RespondentId = ?", respondentId);
        }

        public void DeleteSelectedResponseControl(SQLiteConnection connection, int respondentId, Hashtable responseControlValues)
        {
            var keyList = responseControlValues.Keys.Cast<string>().ToList();
            string keys = String.Join(",", keyList.Select(key => "?"));
            var args = new List<object> { respondentId };
            args.AddRange(keyList);
            connection.Execute(
                $"DELETE FROM ResponseControl WHERE RespondentId = ? AND Key IN ({keys})", args.ToArray());
        }
        #endregion


        /// <summary>
        /// The key comes from the in-memory production response set table, not from SQLite.
        /// </summary>
        public int GetNewResponsePrimaryKey(string projectId)
        {
            return InMemoryDatabase.ResponseSetTable(projectId, CacheVariant.Production, false).GetNewPrimaryKey();
        }

        /// <summary>
        /// Replaces only the keys passed in and leaves the respondent's other rows in place. All
        /// four steps run in one transaction, so a failure rolls back both tables together.
        /// </summary>
        public void UpdateSelectedResponsesAndResponseControl(string projectId, int responseId, int respondentId,
            Hashtable responseValues, Hashtable responseControlValues)
        {
            Perform(projectId, connection =>
            {
                connection.RunInTransaction(() =>
                {
                    DeleteSelectedResponse(connection, respondentId, responseValues);
                    // runInTransaction is false because the enclosing RunInTransaction already
                    // covers this insert.
                    InsertResponse(connection, responseId, respondentId, responseValues, false);

                    DeleteSelectedResponseControl(connection, respondentId, responseControlValues);
                    InsertResponseControl(connection, responseId, respondentId, responseControlValues, false);
                });
            });
        }
    }
}
