/*
 * Holds the nine column definitions of the ReportScript table, each bound to
 * TableDefinitions.ReportScript, and publishes them through GetColumns as a name lookup and
 * through GetOrderedColumns in declaration order. Both collections are static, filled once by the
 * static constructor, and shared by every instance. Only ScriptId sets the two trailing flags, as
 * the integer id columns of most other tables here do.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class ReportScript : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition ScriptId = new ColumnDefinition(TableDefinitions.ReportScript, "ScriptId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportScript, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptName = new ColumnDefinition(TableDefinitions.ReportScript, "ScriptName", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);
			public static ColumnDefinition ScriptOwnerId = new ColumnDefinition(TableDefinitions.ReportScript, "ScriptOwnerId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptType = new ColumnDefinition(TableDefinitions.ReportScript, "ScriptType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptOwnerType = new ColumnDefinition(TableDefinitions.ReportScript, "ScriptOwnerType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptCode = new ColumnDefinition(TableDefinitions.ReportScript, "ScriptCode", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
			/// <summary>
			/// StartCodeLine is the one column here whose fourth argument is false, while
			/// ReportRuntimeScript's StartCodeLine passes true, so the two definitions are not
			/// interchangeable.
			/// </summary>
			public static ColumnDefinition StartCodeLine = new ColumnDefinition(TableDefinitions.ReportScript, "StartCodeLine", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.ReportScript, "LastChanged", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);

			/// <summary>
			/// Each column is stored under the same string passed to its constructor and appended
			/// in the same sequence, so the last position, index 8, is LastChanged, and
			/// Columns["LastChanged"] returns that same object. Renaming a column means changing
			/// both the constructor string and its key here.
			/// </summary>
			static ReportScript()
			{
				Columns["ScriptId"] = ScriptId;
				OrderedColumns.Add(ScriptId);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["ScriptName"] = ScriptName;
				OrderedColumns.Add(ScriptName);
				Columns["ScriptOwnerId"] = ScriptOwnerId;
				OrderedColumns.Add(ScriptOwnerId);
				Columns["ScriptType"] = ScriptType;
				OrderedColumns.Add(ScriptType);
				Columns["ScriptOwnerType"] = ScriptOwnerType;
				OrderedColumns.Add(ScriptOwnerType);
				Columns["ScriptCode"] = ScriptCode;
				OrderedColumns.Add(ScriptCode);
				Columns["StartCodeLine"] = StartCodeLine;
				OrderedColumns.Add(StartCodeLine);
				Columns["LastChanged"] = LastChanged;
				OrderedColumns.Add(LastChanged);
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
