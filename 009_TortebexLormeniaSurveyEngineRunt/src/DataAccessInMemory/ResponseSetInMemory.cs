/*
 * Holds the response set for one respondent in the per-project in-memory tables. The constructor
 * either creates a new response row indexed by the respondent id, with its control row, or loads
 * the existing response and control values by that row's key. A copy of the response values is
 * kept as the original values.
 */
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.DataAccessInMemory
{
    public sealed class ResponseSetInMemory : ResponseSetInMemoryBase
    {
        public ResponseSetInMemory(string projectId, int respondentId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
            : base(respondentId)
        {
            var cacheVariant = DatabaseProviderMode.Instance.GetCacheVariant(surveyExecutionMode);
            // The response table is indexed by respondent id, so a null lookup means this
            // respondent has no response yet.
            if (InMemoryDatabase.ResponseSetTable(projectId, cacheVariant, useFileBackup: false).GetValueFromIndex(respondentId) == null)
            {
                // add respondentId as a parameter in Add to create index by it
                ResponseId = InMemoryDatabase.ResponseSetTable(projectId, cacheVariant, useFileBackup: false).Add(ResponseValues, respondentId);
                // The control row is written under the new response id so that both tables share
                // the key.
                InMemoryDatabase.ResponseControlTable(projectId, cacheVariant, useFileBackup: false).Update(ResponseId, ResponseControlValues);
            }
            else
            {
                ResponseId = InMemoryDatabase.ResponseSetTable(projectId, cacheVariant, useFileBackup: false).GetPrimaryKeyFromIndex(respondentId);
                ResponseValues = (Hashtable)InMemoryDatabase.ResponseSetTable(projectId, cacheVariant, useFileBackup: false).GetValue(ResponseId);
                ResponseControlValues = (Hashtable)InMemoryDatabase.ResponseControlTable(projectId, cacheVariant, useFileBackup: false).GetValue(ResponseId);
            }
            // Hashtable.Clone is shallow: keys and value references are copied, and later
            // assignments to keys of ResponseValues do not affect the copy.
            OriginalValues = (Hashtable)ResponseValues.Clone();
        }

        protected override string GetKey(Declarator decl, ArrayList loopQual)
        {
            // Example: identifier q1 with id 3 gives the key q1_3.
            return decl.Ident + "_" + RDataAccessHelper.GetIdFromDeclarator(decl, loopQual);
        }

        /// <summary>
        /// In-memory tables have nothing to release.
        /// </summary>
        public override void Close(bool throwErrors)
        {
        }
    }
}
