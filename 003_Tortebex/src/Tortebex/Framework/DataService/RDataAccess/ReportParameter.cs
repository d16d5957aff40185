/*
 * Defines the eleven columns of ReportParameter and, on first use of the type, loads them into a
 * name-keyed Hashtable and a positional ArrayList. Both override methods return these collections
 * directly. ParameterId, a Guid, alone passes true as the eighth constructor argument; ReportId,
 * also a Guid, passes false there. All six VarChar columns pass 32 as their numeric argument.
 * ParameterXml, the only NText column, passes 0.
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

		public partial class ReportParameter: ColumnDefinitionCollection
		{
			/// <summary>
			/// Every key here matches the column name passed to its ColumnDefinition exactly, and
			/// lookups are case-sensitive.
			/// </summary>
			private static readonly Hashtable Columns = new Hashtable();
			/// <summary>
			/// Position follows the sequence of Add calls in the static constructor, not the field
			/// declarations, though the two agree here.
			/// </summary>
			private static readonly ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// ReportParameter.ParameterId
			/// </summary>
			public static ColumnDefinition ParameterId = new ColumnDefinition(TableDefinitions.ReportParameter, "ParameterId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);

			/// <summary>
			/// ReportParameter.ReportId
			/// </summary>
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportParameter, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);

			/// <summary>
			/// ReportParameter.ParameterIdent
			/// </summary>
			public static ColumnDefinition ParameterIdent = new ColumnDefinition(TableDefinitions.ReportParameter, "ParameterIdent", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);

			/// <summary>
			/// ReportParameter.ParameterType
			/// </summary>
			public static ColumnDefinition ParameterType = new ColumnDefinition(TableDefinitions.ReportParameter, "ParameterType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

			/// <summary>
			/// ReportParameter.DerivationType
			/// </summary>
			public static ColumnDefinition DerivationType = new ColumnDefinition(TableDefinitions.ReportParameter, "DerivationType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

			/// <summary>
			/// ReportParameter.DeriveFromIdent
			/// </summary>
			public static ColumnDefinition DeriveFromIdent = new ColumnDefinition(TableDefinitions.ReportParameter, "DeriveFromIdent", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);

			/// <summary>
			/// ReportParameter.FromText
			/// </summary>
			public static ColumnDefinition FromText = new ColumnDefinition(TableDefinitions.ReportParameter, "FromText", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);

			/// <summary>
			/// ReportParameter.ToText
			/// </summary>
			public static ColumnDefinition ToText = new ColumnDefinition(TableDefinitions.ReportParameter, "ToText", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);

			/// <summary>
			/// ReportParameter.Prefix
			/// </summary>
			public static ColumnDefinition Prefix = new ColumnDefinition(TableDefinitions.ReportParameter, "Prefix", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);

			/// <summary>
			/// ReportParameter.Suffix
			/// </summary>
			public static ColumnDefinition Suffix = new ColumnDefinition(TableDefinitions.ReportParameter, "Suffix", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);

			/// <summary>
			/// ReportParameter.ParameterXml
			/// </summary>
			public static ColumnDefinition ParameterXml = new ColumnDefinition(TableDefinitions.ReportParameter, "ParameterXml", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);

			#endregion

			static ReportParameter()
			{
				// Positions run ParameterId 0, ReportId 1, ParameterIdent 2, ParameterType 3,
				// DerivationType 4 and so on to ParameterXml 10, for a Count of 11.
				Columns["ParameterId"] = ParameterId;
				OrderedColumns.Add(ParameterId);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["ParameterIdent"] = ParameterIdent;
				OrderedColumns.Add(ParameterIdent);
				Columns["ParameterType"] = ParameterType;
				OrderedColumns.Add(ParameterType);
				// Only ParameterId, ReportId, ParameterType and DerivationType pass true as the
				// fourth constructor argument; the other seven pass false.
				Columns["DerivationType"] = DerivationType;
				OrderedColumns.Add(DerivationType);
				Columns["DeriveFromIdent"] = DeriveFromIdent;
				OrderedColumns.Add(DeriveFromIdent);
				Columns["FromText"] = FromText;
				OrderedColumns.Add(FromText);
				Columns["ToText"] = ToText;
				OrderedColumns.Add(ToText);
				Columns["Prefix"] = Prefix;
				OrderedColumns.Add(Prefix);
				Columns["Suffix"] = Suffix;
				OrderedColumns.Add(Suffix);
				// ParameterXml is added last. A new column must be both declared and added here,
				// or neither collection will contain it.
				Columns["ParameterXml"] = ParameterXml;
				OrderedColumns.Add(ParameterXml);
			}

			/// <summary>
			/// Returns the shared static Hashtable, not a copy.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared static ArrayList, in the insertion order above.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}

		}

}
}
