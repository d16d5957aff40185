/*
 * Defines the 15 columns of the RuleSet table and registers each one in a name-keyed Hashtable and
 * an order-keeping ArrayList shared by all instances. Field initializers first create the
 * collections and definitions, the static constructor then fills both collections, and the two
 * overrides return those same instances.
 */
namespace Tortebex.Framework.DataService.RDataAccess
{
	using System.Collections;
	using Tortebex.Framework.Common;

	public partial struct ColumnDefinitions
	{
		public class RuleSet : ColumnDefinitionCollection
		{
			private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
			private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
			#region Column Definitions
			/// <summary>
			/// The column names spell Ruleset with a lower-case s, while the fields use RuleSet.
			/// Keys follow the column names and compare case-sensitively, so Columns["RulesetId"]
			/// finds this definition but Columns["RuleSetId"] returns null. Like PanelRule's
			/// RuleId, this is the only definition whose last two flags are both true.
			/// </summary>
			public static ColumnDefinition RuleSetId = new ColumnDefinition(TableDefinitions.RuleSet, "RulesetId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.RuleSet, "PanelId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			/// <summary>
			/// Size is non-zero only for RulesetName (128) and the three VarChar user columns (64);
			/// the Xml, NText, Datetime, Bool and Integer columns pass 0.
			/// </summary>
			public static ColumnDefinition RuleSetName = new ColumnDefinition(TableDefinitions.RuleSet, "RulesetName", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false, false);
			public static ColumnDefinition RuleSetTypeId = new ColumnDefinition(TableDefinitions.RuleSet, "RulesetTypeId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition RuleSetSteps = new ColumnDefinition(TableDefinitions.RuleSet, "RulesetSteps", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
			public static ColumnDefinition StatusId = new ColumnDefinition(TableDefinitions.RuleSet, "StatusId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition Comment = new ColumnDefinition(TableDefinitions.RuleSet, "Comment", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
			public static ColumnDefinition Created = new ColumnDefinition(TableDefinitions.RuleSet, "Created", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
			public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.RuleSet, "CreatedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
			public static ColumnDefinition Modified = new ColumnDefinition(TableDefinitions.RuleSet, "Modified", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
			public static ColumnDefinition ModifiedBy = new ColumnDefinition(TableDefinitions.RuleSet, "ModifiedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
			public static ColumnDefinition LastExecuted = new ColumnDefinition(TableDefinitions.RuleSet, "LastExecuted", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
			public static ColumnDefinition LastExecutedBy = new ColumnDefinition(TableDefinitions.RuleSet, "LastExecutedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
			public static ColumnDefinition DisableSampling = new ColumnDefinition(TableDefinitions.RuleSet, "DisableSampling", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
			public static ColumnDefinition CompanyId = new ColumnDefinition(TableDefinitions.RuleSet, "CompanyId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			#endregion


			/// <summary>
			/// Registers all 15 definitions in declaration order. A key that differed from its
			/// definition's column name would still appear in OrderedColumns but be missed by name
			/// lookups.
			/// </summary>
			static RuleSet()
			{
				Columns["RulesetId"] = RuleSetId;
				OrderedColumns.Add(RuleSetId);
				Columns["PanelId"] = PanelId;
				OrderedColumns.Add(PanelId);
				Columns["RulesetName"] = RuleSetName;
				OrderedColumns.Add(RuleSetName);
				Columns["RulesetTypeId"] = RuleSetTypeId;
				OrderedColumns.Add(RuleSetTypeId);
				Columns["RulesetSteps"] = RuleSetSteps;
				OrderedColumns.Add(RuleSetSteps);
				Columns["StatusId"] = StatusId;
				OrderedColumns.Add(StatusId);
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
				Columns["LastExecuted"] = LastExecuted;
				OrderedColumns.Add(LastExecuted);
				Columns["LastExecutedBy"] = LastExecutedBy;
				OrderedColumns.Add(LastExecutedBy);
				Columns["DisableSampling"] = DisableSampling;
				OrderedColumns.Add(DisableSampling);
				Columns["CompanyId"] = CompanyId;
				OrderedColumns.Add(CompanyId);
			}
			/// <summary>
			/// Returns the shared Hashtable, not a copy. Its enumeration order is unspecified, so
			/// use GetOrderedColumns when order matters.
			/// </summary>
			public override System.Collections.Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared list, with RulesetId first and CompanyId last.
			/// </summary>
			public override System.Collections.ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}

		}
	}
}
