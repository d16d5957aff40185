/*
 * Describes the resource table's seven columns and registers each, in declaration order, into a
 * static Hashtable keyed by name and a static ArrayList, once in the static constructor. Both
 * overrides return those shared static collections, so all instances of resource see the same
 * entries.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{	
	public partial struct ColumnDefinitions
	{
		public class resource : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

            /// <summary>
            /// resource_ID and contextType are the only columns here whose eighth argument is true.
            /// ident also passes true as its fourth argument, like them, but passes false as its
            /// eighth.
            /// </summary>
            public static ColumnDefinition resource_ID = new ColumnDefinition(TableDefinitions.resource, "resource_ID", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition section_ID = new ColumnDefinition(TableDefinitions.resource, "section_ID", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition display_order = new ColumnDefinition(TableDefinitions.resource, "display_order", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition ident = new ColumnDefinition(TableDefinitions.resource, "ident", TortebexConstants.SqlParamType.VarChar, true,50, 0, 0, false, false);
			public static ColumnDefinition description = new ColumnDefinition(TableDefinitions.resource, "description", TortebexConstants.SqlParamType.VarChar, false,256, 0, 0, false, false);
			public static ColumnDefinition contextType = new ColumnDefinition(TableDefinitions.resource, "contextType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition contextId = new ColumnDefinition(TableDefinitions.resource, "contextId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);


			/// <summary>
			/// Registration order fixes the order GetOrderedColumns yields, so inserting a column
			/// between existing Add calls shifts the position of every later column for code that
			/// walks the list by index.
			/// </summary>
			static resource()
			{
				Columns["resource_ID"] = resource_ID;
				OrderedColumns.Add(resource_ID);
				Columns["section_ID"] = section_ID;
				OrderedColumns.Add(section_ID);
				Columns["display_order"] = display_order;
				OrderedColumns.Add(display_order);
				Columns["ident"] = ident;
				OrderedColumns.Add(ident);
				Columns["description"] = description;
				OrderedColumns.Add(description);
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

		} //resource
	} //ColumnDefinitions
} //namespace
