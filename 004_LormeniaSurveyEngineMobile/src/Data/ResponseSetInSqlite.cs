/*
 * Holds one respondent's survey answers and control values for a project in memory, backed by a
 * shared response cache and the project's SQLite tables. Construction looks up or allocates the
 * response id, fills the cache from the database only when it is not loaded, and wraps the cached
 * values in change-tracking tables. OriginalValues keeps a snapshot of the answers taken at that
 * point. Close writes only the changed entries through the response writer, clears the change
 * lists and reloads the cache from the tracked tables.
 */
using System.Collections;
using System.Collections.Generic;
using Lormenia.SurveyEngine.Mobile.API;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.DataAccessInMemory;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    public sealed class ResponseSetInSqlite : ResponseSetInMemoryBase
    {
        private readonly string _projectId;
        private readonly ResponseSetDataManager _surveyEngineDataManager;
        private readonly ResponseCacheService _responseCacheService;
        private readonly IMobileResponseWriter _responseWriter;

        /// <summary>
        /// The cast holds because Read assigns HashtableWithChangedList instances to both value
        /// tables; Write depends on their change lists.
        /// </summary>
        private HashtableWithChangedList ResponseValuesWithChangedList => (HashtableWithChangedList)ResponseValues;

        private HashtableWithChangedList ResponseControlValuesWithChangedList =>
            (HashtableWithChangedList)ResponseControlValues;

        public ResponseSetInSqlite(string projectId, int respondentId) : base(respondentId)
        {
            _projectId = projectId;
            _surveyEngineDataManager = new ResponseSetDataManager();
            _responseCacheService = ResponseCacheService.Instance;
            _responseWriter = new ResponseWriter();

            // Read must run before the snapshot below, because Read is what sets ResponseValues.
            Read();

            // Shallow copy, so keys added to or replaced in ResponseValues later do not alter this
            // snapshot.
            OriginalValues = (Hashtable)ResponseValues.Clone();
        }

        /// <summary>
        /// Joins the identifier with the id derived from the loop qualifiers, for example "Q1_3"
        /// when the identifier is Q1 and the helper yields 3.
        /// </summary>
        protected override string GetKey(Declarator decl, ArrayList loopQual)
        {
            return decl.Ident + "_" + RDataAccessHelper.GetIdFromDeclarator(decl, loopQual);
        }

        /// <summary>
        /// throwErrors is not consulted; closing always writes.
        /// </summary>
        public override void Close(bool throwErrors)
        {
            Write();
        }

        private void Write()
        {
            //save dirty data
            var responseValues = (Hashtable)ResponseValuesWithChangedList.ChangedList.Clone();
            // Both change lists are cloned so the writer receives copies that the Clear calls
            // below do not empty.
            var responseControlValues = (Hashtable)ResponseControlValuesWithChangedList.ChangedList.Clone();

            // write data to db
            _responseWriter.Write(_projectId, ResponseId, RespondentId, responseValues, responseControlValues);

            // clean dirty data
            ResponseValuesWithChangedList.ChangedList.Clear();
            ResponseControlValuesWithChangedList.ChangedList.Clear();

            // update cache to include the written data
            _responseCacheService.Load(ResponseValuesWithChangedList, ResponseControlValuesWithChangedList);
        }

        private void Read()
        {
            // A result of zero or less means no stored response for this respondent, so a new
            // primary key is allocated instead.
            int responseId = _surveyEngineDataManager.GetResponseId(_projectId, RespondentId);

            ResponseId = responseId <= 0
                ? _surveyEngineDataManager.GetNewResponsePrimaryKey(_projectId)
                : responseId;

            // Tables are read only when the shared cache reports that it is not loaded; otherwise
            // its current contents are reused as they are.
            if (!_responseCacheService.IsLoaded)
            {
                var responseControl = _surveyEngineDataManager.GetResponseControlTable(_projectId, RespondentId);
                var response = _surveyEngineDataManager.GetResponseTable(_projectId, RespondentId);
                _responseCacheService.Load(response, responseControl);
            }

            // Wrapping the cache values in HashtableWithChangedList adds the change tracking that
            // Write reads from.
            ResponseValues = (Hashtable)new HashtableWithChangedList((IDictionary)_responseCacheService.Values);
            ResponseControlValues =
                (Hashtable)new HashtableWithChangedList((IDictionary)_responseCacheService.ControlValues);
        }
    }
}
