/*
 * Describes the usr_data table's columns and registers them once into a shared Hashtable keyed by
 * name and an ArrayList in declaration order. Both overrides return these collections as they are.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{	
	public partial struct ColumnDefinitions
	{
		public class usr_data : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// resource_ID, langID and contextType all pass true as their fourth and eighth
			/// arguments; data and contextId pass false for both.
			/// </summary>
			public static ColumnDefinition resource_ID = new ColumnDefinition(TableDefinitions.usr_data, "resource_ID", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition langID = new ColumnDefinition(TableDefinitions.usr_data, "langID", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition data = new ColumnDefinition(TableDefinitions.usr_data, "data", TortebexConstants.SqlParamType.NVarChar, false,2000, 0, 0, false, false);
			/// <summary>
			/// contextType and contextId are constructed with TableDefinitions.usr_data and
			/// are registered in this catalogue.
			/// </summary>
			public static ColumnDefinition contextType = new ColumnDefinition(TableDefinitions.usr_data, "contextType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition contextId = new ColumnDefinition(TableDefinitions.usr_data, "contextId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			/// <summary>
			/// All five columns are registered, each built against the usr_data table.
			/// </summary>
			static usr_data()
			{
				Columns["resource_ID"] = resource_ID;
				OrderedColumns.Add(resource_ID);
				Columns["langID"] = langID;
				OrderedColumns.Add(langID);
				Columns["data"] = data;
				OrderedColumns.Add(data);
				// contextType and contextId are added after data, so they take positions 3 and 4
				// of GetOrderedColumns. Code reading the first three positions by index sees the
				// same names in the same order as sys_data.
				Columns["contextType"] = contextType;
				OrderedColumns.Add(contextType);
				Columns["contextId"] = contextId;
				OrderedColumns.Add(contextId);
			}

			public override Hashtable GetColumns()
			{
				return Columns;
			}

			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		} //usr_data
	} //ColumnDefinitions
} //namespace
