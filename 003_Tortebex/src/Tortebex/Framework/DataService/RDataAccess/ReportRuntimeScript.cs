/*
 * Defines the nine columns of the ReportRuntimeScript table as static ColumnDefinition objects.
 * The static constructor indexes them once into a name-keyed Hashtable and an insertion-ordered
 * ArrayList. The column set matches ReportScript except that it adds Increment and drops
 * LastChanged, and its StartCodeLine passes true where ReportScript's passes false. Both getters
 * return the shared collections directly.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class ReportRuntimeScript : ColumnDefinitionCollection
		{
			/// <summary>
			/// Hashtable enumeration does not follow insertion order, which is why OrderedColumns
			/// is kept alongside it for anything that must walk the columns in sequence.
			/// </summary>
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition ScriptId = new ColumnDefinition(TableDefinitions.ReportRuntimeScript, "ScriptId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportRuntimeScript, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition Increment = new ColumnDefinition(TableDefinitions.ReportRuntimeScript, "Increment", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptName = new ColumnDefinition(TableDefinitions.ReportRuntimeScript, "ScriptName", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);
			public static ColumnDefinition ScriptOwnerId = new ColumnDefinition(TableDefinitions.ReportRuntimeScript, "ScriptOwnerId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptType = new ColumnDefinition(TableDefinitions.ReportRuntimeScript, "ScriptType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptOwnerType = new ColumnDefinition(TableDefinitions.ReportRuntimeScript, "ScriptOwnerType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptCode = new ColumnDefinition(TableDefinitions.ReportRuntimeScript, "ScriptCode", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
			public static ColumnDefinition StartCodeLine = new ColumnDefinition(TableDefinitions.ReportRuntimeScript, "StartCodeLine", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

			/// <summary>
			/// C# runs every static field initializer before this body, so each column field is
			/// already built when it is added, and the body runs once, before the class is first
			/// used. Because Increment is added third, ScriptName sits at index 3 here but at index
			/// 2 in ReportScript, so code that addresses columns by position cannot share indexes
			/// between the two tables.
			/// </summary>
			static ReportRuntimeScript()
			{
				Columns["ScriptId"] = ScriptId;
				OrderedColumns.Add(ScriptId);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["Increment"] = Increment;
				OrderedColumns.Add(Increment);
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
