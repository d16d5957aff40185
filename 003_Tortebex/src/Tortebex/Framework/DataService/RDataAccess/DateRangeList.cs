/*
 * Describes the four columns of the DateRangeList table as shared ColumnDefinition objects and
 * exposes them two ways: a Hashtable keyed by column name for lookup, and an ArrayList that keeps
 * declaration order. The static constructor fills both from the same field instances, so both
 * views return identical objects. For example, GetOrderedColumns()[2] and
 * GetColumns()["ListIdent"] are the same reference.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class DateRangeList : ColumnDefinitionCollection
		{
			/// <summary>
			/// Keys are the exact name strings given to each ColumnDefinition, and Hashtable
			/// compares string keys case-sensitively, so a lookup of "listid" finds nothing and
			/// returns null.
			/// </summary>
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition ListId = new ColumnDefinition(TableDefinitions.DateRangeList, "ListId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.DateRangeList, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition ListIdent = new ColumnDefinition(TableDefinitions.DateRangeList, "ListIdent", TortebexConstants.SqlParamType.VarChar, true, 32, 0, 0, false, false);
			public static ColumnDefinition ListXml = new ColumnDefinition(TableDefinitions.DateRangeList, "ListXml", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);

			static DateRangeList()
			{
				Columns["ListId"] = ListId;
				OrderedColumns.Add(ListId);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["ListIdent"] = ListIdent;
				OrderedColumns.Add(ListIdent);
				Columns["ListXml"] = ListXml;
				OrderedColumns.Add(ListXml);
			}
			public override Hashtable GetColumns()
			{
				return Columns;
			}
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
	}
}
