/*
 * Defines the thirteen columns of the VirtualPanelVariable table. The static constructor indexes
 * them into a Hashtable by name and an ArrayList in declaration order, from VariableId at index 0
 * to PanelId at index 12. The key column VariableId is a Guid that sets the first trailing flag
 * but not the second, the same pattern as ReportScriptAssembly's key columns. GetColumns and
 * GetOrderedColumns return the shared static collections, not copies.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class VirtualPanelVariable : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition VariableId = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "VariableId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition Name = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "Name", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);
			/// <summary>
			/// Seven of the thirteen columns pass false as the fourth argument: LoopLevel,
			/// OutputField, Condition, Comment, Modified, ModifiedBy and PanelId. The other six
			/// pass true.
			/// </summary>
			public static ColumnDefinition LoopLevel = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "LoopLevel", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
			public static ColumnDefinition AggregateFunction = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "AggregateFunction", TortebexConstants.SqlParamType.NVarChar, true, 64, 0, 0, false, false);
			public static ColumnDefinition OutputField = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "OutputField", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
			/// <summary>
			/// Every VarChar and NVarChar column in these tables passes a nonzero fifth argument,
			/// such as 100 for Name or 15 for ReturnType. Condition and Comment, like the NText,
			/// Xml, Guid, Integer and Datetime columns, pass 0.
			/// </summary>
			public static ColumnDefinition Condition = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "Condition", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
			public static ColumnDefinition Comment = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "Comment", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
			public static ColumnDefinition Created = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "Created", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			/// <summary>
			/// CreatedBy and ModifiedBy are NVarChar here, whereas TesterTemplate declares its
			/// same-named columns as VarChar. Each definition belongs to its own table and is not
			/// shared.
			/// </summary>
			public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "CreatedBy", TortebexConstants.SqlParamType.NVarChar, true, 64, 0, 0, false, false);
			public static ColumnDefinition Modified = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "Modified", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
			public static ColumnDefinition ModifiedBy = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "ModifiedBy", TortebexConstants.SqlParamType.NVarChar, false, 64, 0, 0, false, false);
			public static ColumnDefinition ReturnType = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "ReturnType", TortebexConstants.SqlParamType.VarChar, true, 15, 0, 0, false, false);
			public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.VirtualPanelVariable, "PanelId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			/// <summary>
			/// All the static field initializers above complete before this body runs, so no added
			/// entry is null. Each key repeats its column's constructor string, so renaming a
			/// column needs both changed for name lookups to keep working.
			/// </summary>
			static VirtualPanelVariable()
			{
				Columns["VariableId"] = VariableId;
				OrderedColumns.Add(VariableId);
				Columns["Name"] = Name;
				OrderedColumns.Add(Name);
				Columns["LoopLevel"] = LoopLevel;
				OrderedColumns.Add(LoopLevel);
				Columns["AggregateFunction"] = AggregateFunction;
				OrderedColumns.Add(AggregateFunction);
				Columns["OutputField"] = OutputField;
				OrderedColumns.Add(OutputField);
				Columns["Condition"] = Condition;
				OrderedColumns.Add(Condition);
				Columns["Comment"] = Comment;
				OrderedColumns.Add(Comment);
				Columns["Created"] = Created;
				OrderedColumns.Add(Created);
				Columns["CreatedBy"] = CreatedBy;
				OrderedColumns.Add(CreatedBy);
				Columns["Modified"] = Modified;
				OrderedColumns.Add(Modified);
				Columns["ModifiedBy"] = ModifiedBy;
				OrderedColumns.Add(ModifiedBy);
				Columns["ReturnType"] = ReturnType;
				OrderedColumns.Add(ReturnType);
				Columns["PanelId"] = PanelId;
				OrderedColumns.Add(PanelId);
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
