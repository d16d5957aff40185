/*
 * Defines the fourteen columns of ReportParameterValue. Each is registered in a static Hashtable
 * keyed by name and a static ArrayList in insertion order. Both are shared by every instance and
 * returned as they are by the two overrides. NodeId alone passes true as the eighth constructor
 * argument, and NodeId and ParameterId are the only two passing true as the fourth. Two names
 * begin with an underscore, and the keys keep that prefix exactly.
 */
#region	Using Directives
using System;
using System.Collections;
using Tortebex.Framework.Common;
#endregion
namespace Tortebex.Framework.DataService.RDataAccess
{
public partial struct ColumnDefinitions
{

		public partial class ReportParameterValue: ColumnDefinitionCollection
		{
			/// <summary>
			/// Keys equal both the field names and the column names passed in, including the
			/// leading underscore of _RelativeToPosition and _RelativeToId.
			/// </summary>
			private static readonly Hashtable Columns = new Hashtable();
			/// <summary>
			/// Index order follows the Add calls below, which match the field declaration order.
			/// </summary>
			private static readonly ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// ReportParameterValue.NodeId
			/// </summary>
			public static ColumnDefinition NodeId = new ColumnDefinition(TableDefinitions.ReportParameterValue, "NodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);

			/// <summary>
			/// ReportParameterValue.ParentNodeId
			/// </summary>
			public static ColumnDefinition ParentNodeId = new ColumnDefinition(TableDefinitions.ReportParameterValue, "ParentNodeId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);

			/// <summary>
			/// ReportParameterValue.ParameterId
			/// </summary>
			public static ColumnDefinition ParameterId = new ColumnDefinition(TableDefinitions.ReportParameterValue, "ParameterId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);

			/// <summary>
			/// ReportParameterValue.ValueIdent
			/// </summary>
			public static ColumnDefinition ValueIdent = new ColumnDefinition(TableDefinitions.ReportParameterValue, "ValueIdent", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);

			/// <summary>
			/// ReportParameterValue.ValueName
			/// </summary>
			public static ColumnDefinition ValueName = new ColumnDefinition(TableDefinitions.ReportParameterValue, "ValueName", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);

			/// <summary>
			/// ReportParameterValue.ValueType
			/// </summary>
			public static ColumnDefinition ValueType = new ColumnDefinition(TableDefinitions.ReportParameterValue, "ValueType", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			/// <summary>
			/// ReportParameterValue.DataSourceNodeIdent
			/// </summary>
			public static ColumnDefinition DataSourceNodeIdent = new ColumnDefinition(TableDefinitions.ReportParameterValue, "DataSourceNodeIdent", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);

			/// <summary>
			/// ReportParameterValue.FormId
			/// </summary>
			public static ColumnDefinition FormId = new ColumnDefinition(TableDefinitions.ReportParameterValue, "FormId", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);

			/// <summary>
			/// ReportParameterValue.Precode
			/// </summary>
			public static ColumnDefinition Precode = new ColumnDefinition(TableDefinitions.ReportParameterValue, "Precode", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);

			/// <summary>
			/// ReportParameterValue.IsOther
			/// </summary>
			public static ColumnDefinition IsOther = new ColumnDefinition(TableDefinitions.ReportParameterValue, "IsOther", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);

			/// <summary>
			/// ReportParameterValue._RelativeToPosition
			/// </summary>
			public static ColumnDefinition _RelativeToPosition = new ColumnDefinition(TableDefinitions.ReportParameterValue, "_RelativeToPosition", TortebexConstants.SqlParamType.Char, false, 1, 0, 0, false, false);

			/// <summary>
			/// ReportParameterValue._RelativeToId
			/// </summary>
			public static ColumnDefinition _RelativeToId = new ColumnDefinition(TableDefinitions.ReportParameterValue, "_RelativeToId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);

			/// <summary>
			/// ReportParameterValue.Sort
			/// </summary>
			public static ColumnDefinition Sort = new ColumnDefinition(TableDefinitions.ReportParameterValue, "Sort", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			/// <summary>
			/// ReportParameterValue.RecodedVariableIdent
			/// </summary>
			public static ColumnDefinition RecodedVariableIdent = new ColumnDefinition(TableDefinitions.ReportParameterValue, "RecodedVariableIdent", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);

			#endregion

			static ReportParameterValue()
			{
				// Positions: NodeId 0, ParentNodeId 1, ParameterId 2, then ValueIdent 3 through
				// RecodedVariableIdent 13, for a Count of 14.
				Columns["NodeId"] = NodeId;
				OrderedColumns.Add(NodeId);
				Columns["ParentNodeId"] = ParentNodeId;
				OrderedColumns.Add(ParentNodeId);
				Columns["ParameterId"] = ParameterId;
				OrderedColumns.Add(ParameterId);
				Columns["ValueIdent"] = ValueIdent;
				OrderedColumns.Add(ValueIdent);
				// This table is separate from the one in CfgValueType, so this ValueName entry and
				// that one never collide.
				Columns["ValueName"] = ValueName;
				OrderedColumns.Add(ValueName);
				Columns["ValueType"] = ValueType;
				OrderedColumns.Add(ValueType);
				Columns["DataSourceNodeIdent"] = DataSourceNodeIdent;
				OrderedColumns.Add(DataSourceNodeIdent);
				Columns["FormId"] = FormId;
				OrderedColumns.Add(FormId);
				Columns["Precode"] = Precode;
				OrderedColumns.Add(Precode);
				Columns["IsOther"] = IsOther;
				OrderedColumns.Add(IsOther);
				// The key has a leading underscore here, unlike Presentation's RelativeToPosition
				// key, so a lookup with the Presentation spelling returns null from this table.
				Columns["_RelativeToPosition"] = _RelativeToPosition;
				OrderedColumns.Add(_RelativeToPosition);
				// _RelativeToId is a Guid column like NodeId and ParentNodeId; _RelativeToPosition
				// above it is a Char passing 1.
				Columns["_RelativeToId"] = _RelativeToId;
				OrderedColumns.Add(_RelativeToId);
				Columns["Sort"] = Sort;
				OrderedColumns.Add(Sort);
				// RecodedVariableIdent is added last, at index 13. A new column needs both a field
				// and a pair of lines here to appear in both collections.
				Columns["RecodedVariableIdent"] = RecodedVariableIdent;
				OrderedColumns.Add(RecodedVariableIdent);
			}

			/// <summary>
			/// Returns the same static Hashtable on each call.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the same static ArrayList on each call.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}

		}

}
}
