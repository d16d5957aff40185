/*
 * Defines the seven columns of the ReportScriptDebug table, from DebugLineId through SysTimestamp.
 * Each one is registered in a Hashtable by name and in an ArrayList by position when the class is
 * first touched. Callers get those same two static collections from GetColumns and
 * GetOrderedColumns.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class ReportScriptDebug : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition DebugLineId = new ColumnDefinition(TableDefinitions.ReportScriptDebug, "DebugLineId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportScriptDebug, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition UserType = new ColumnDefinition(TableDefinitions.ReportScriptDebug, "UserType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.ReportScriptDebug, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition Timestamp = new ColumnDefinition(TableDefinitions.ReportScriptDebug, "Timestamp", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			/// <summary>
			/// DebugText is the only NVarChar column here and passes 4000 as its fifth argument;
			/// every other column in this table passes 0 there.
			/// </summary>
			public static ColumnDefinition DebugText = new ColumnDefinition(TableDefinitions.ReportScriptDebug, "DebugText", TortebexConstants.SqlParamType.NVarChar, true, 4000, 0, 0, false, false);
			public static ColumnDefinition SysTimestamp = new ColumnDefinition(TableDefinitions.ReportScriptDebug, "SysTimestamp", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);

			static ReportScriptDebug()
			{
				// Assigning through the indexer rather than Add means a repeated key would
				// silently replace the earlier entry while the ArrayList kept both, leaving the
				// two collections with different counts. Every name here is distinct, giving seven
				// entries in each.
				Columns["DebugLineId"] = DebugLineId;
				OrderedColumns.Add(DebugLineId);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["UserType"] = UserType;
				OrderedColumns.Add(UserType);
				Columns["UserId"] = UserId;
				OrderedColumns.Add(UserId);
				Columns["Timestamp"] = Timestamp;
				OrderedColumns.Add(Timestamp);
				Columns["DebugText"] = DebugText;
				OrderedColumns.Add(DebugText);
				Columns["SysTimestamp"] = SysTimestamp;
				OrderedColumns.Add(SysTimestamp);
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
