/*
 * Declares runtime access to external table schemas. It maps between schema, table and hierarchy
 * ids, reads labels, hierarchy values and user-defined columns, walks hierarchy nodes and updates
 * rows.
 */
using System;
using System.Collections.Generic;
using Tortebex.Lormenia.Authoring.TableSchemas;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IExternalDatabaseRuntimeService
	{
    /// <summary>
    /// Returns a List&lt;bool&gt;; additionalColumnValues is a jagged array passed alongside
    /// additionalColumnNames.
    /// </summary>
    List<bool> UpdateRowInDesignAndRuntime(int tableId, string code, int[] languages, string[] texts, string[] relationValues, string[] additionalColumnNames, string[][] additionalColumnValues);
    int GetSchemaIdFromHierarchyId(int hierarchyId);

    /// <summary>
    /// PopReadAuthorization takes no argument, so it cannot name which schema's authorization it
    /// removes.
    /// </summary>
    void PushTableSchemaReadAuthorization(int schemaId);
    void PopReadAuthorization();

    Guid GetSchemaGuidFromSchemaId(int schemaId);

    bool IsHierarchySelfRef(int schemaId, int hierarchyId);
    string GetUserdefinedColumnValue(int schemaId, int tableId, string key, string additionalColumnName, int languageId);
    int GetSchemaIdFromTableId(int tableId);
    string GetLabelByHierarchyId(int schemaId, int hierarchyId, string precode, int language, bool runtime);
    List<string> GetHierarchyValues(int hierarchyId, int maskId, bool useLabels);

    HierarchyNode[] GetChildrenByParentHierarchyNode(int schemaId, int hierarchyId, HierarchyNode parentNode, int language, bool includeLeafs, bool oneLevel, HierarchyFilter[] filter, bool orderByText);

    /// <summary>
    /// Takes a where-predicate string paired with a name-to-value parameter dictionary and returns
    /// a sequence of string arrays for the requested column names.
    /// </summary>
    IEnumerable<string[]> GetUserdefinedColumnValues(int schemaId, int tableId, int languageId, string[] columnNames, string wherePredicate, Dictionary<string, object> sqlParameters);
  }
}
