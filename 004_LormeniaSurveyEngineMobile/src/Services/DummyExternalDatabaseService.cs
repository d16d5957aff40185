/*
 * Implements IExternalDatabaseRuntimeService with members that each throw NotImplementedException.
 * Any schema, hierarchy or table lookup routed here therefore fails at the call instead of
 * returning an empty result. Nothing is stored and no argument is read.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.Authoring.ProjectManagement;
using Tortebex.Lormenia.Authoring.TableSchemas;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyExternalDatabaseService : IExternalDatabaseRuntimeService
    {
        #region Interface methods

        /// <summary>
        /// Throws before any of the row arrays are looked at, so even null or mismatched inputs
        /// give NotImplementedException rather than an argument error.
        /// </summary>
        public List<bool> UpdateRowInDesignAndRuntime(int tableId, string code, int[] languages, string[] texts, string[] relationValues, string[] additionalColumnNames, string[][] additionalColumnValues)
        {
            throw new System.NotImplementedException();
        }

        public int GetSchemaIdFromHierarchyId(int hierarchyId)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// This push and PopReadAuthorization below both throw, so a push-then-pop sequence stops
        /// at the push and never reaches its pop.
        /// </summary>
        public void PushTableSchemaReadAuthorization(int schemaId)
        {
            throw new System.NotImplementedException();
        }

        public void PopReadAuthorization()
        {
            throw new System.NotImplementedException();
        }

        public System.Guid GetSchemaGuidFromSchemaId(int schemaId)
        {
            throw new System.NotImplementedException();
        }

        public bool IsHierarchySelfRef(int schemaId, int hierarchyId)
        {
            throw new System.NotImplementedException();
        }

        public string GetUserdefinedColumnValue(int schemaId, int tableId, string key, string additionalColumnName, int languageId)
        {
            throw new System.NotImplementedException();
        }

        public int GetSchemaIdFromTableId(int tableId)
        {
            throw new System.NotImplementedException();
        }

        public string GetLabelByHierarchyId(int schemaId, int hierarchyId, string precode, int language, bool runtime)
        {
            throw new System.NotImplementedException();
        }

        public List<string> GetHierarchyValues(int hierarchyId, int maskId, bool useLabels)
        {
            throw new System.NotImplementedException();
        }

        public HierarchyNode[] GetChildrenByParentHierarchyNode(int schemaId, int hierarchyId, HierarchyNode parentNode,
            int language, bool includeLeafs, bool oneLevel, HierarchyFilter[] filter, bool orderByText)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The wherePredicate and sqlParameters are never evaluated. The method throws before any
        /// IEnumerable exists, so no deferred enumeration is involved.
        /// </summary>
        public IEnumerable<string[]> GetUserdefinedColumnValues(int schemaId, int tableId, int languageId, string[] columnNames, string wherePredicate, Dictionary<string, object> sqlParameters)
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }
}
