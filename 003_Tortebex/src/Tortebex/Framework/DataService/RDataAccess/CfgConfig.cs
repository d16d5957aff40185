/*
 * Defines the six columns of the CfgConfig table as static ColumnDefinition objects and exposes
 * them two ways: a Hashtable keyed by column name and an ArrayList in insertion order. C# runs
 * static field initializers in textual order before the static constructor body. So both
 * collections and all six definitions already exist when the constructor fills them. Both override
 * methods return those same static objects, so all callers share one set, and a change made
 * through a returned collection is seen everywhere.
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

		public partial class CfgConfig: ColumnDefinitionCollection
		{
			/// <summary>
			/// The keys are the exact strings passed as column names, and the default Hashtable
			/// comparer is case-sensitive, so Columns["configid"] finds nothing.
			/// </summary>
			private static Hashtable Columns = new Hashtable();
			/// <summary>
			/// Index order follows the Add calls below: index 0 is ConfigId and index 5 is
			/// SectionId.
			/// </summary>
			private static ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// CfgConfig.ConfigId
			/// </summary>
			public static ColumnDefinition ConfigId = new ColumnDefinition(TableDefinitions.CfgConfig, "ConfigId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			/// <summary>
			/// CfgConfig.ConfigName
			/// </summary>
			public static ColumnDefinition ConfigName = new ColumnDefinition(TableDefinitions.CfgConfig, "ConfigName", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);

			/// <summary>
			/// CfgConfig.ConfigValue
			/// </summary>
			public static ColumnDefinition ConfigValue = new ColumnDefinition(TableDefinitions.CfgConfig, "ConfigValue", TortebexConstants.SqlParamType.VarChar, false, 8000, 0, 0, false, false);

			/// <summary>
			/// CfgConfig.ValueType
			/// </summary>
			public static ColumnDefinition ValueType = new ColumnDefinition(TableDefinitions.CfgConfig, "ValueType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

			/// <summary>
			/// CfgConfig.Visible
			/// </summary>
			public static ColumnDefinition Visible = new ColumnDefinition(TableDefinitions.CfgConfig, "Visible", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);

			/// <summary>
			/// CfgConfig.SectionId
			/// </summary>
			public static ColumnDefinition SectionId = new ColumnDefinition(TableDefinitions.CfgConfig, "SectionId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			#endregion

			/// <summary>
			/// Runs once, before the first use of any static member of CfgConfig; if it threw,
			/// every later access would raise TypeInitializationException.
			/// </summary>
			static CfgConfig()
			{
				// Each column is written to both collections in step. Repeating a name would
				// overwrite the Hashtable entry but append a second ArrayList item, and the two
				// would then disagree in count.
				Columns["ConfigId"] = ConfigId;
				OrderedColumns.Add(ConfigId);
				Columns["ConfigName"] = ConfigName;
				OrderedColumns.Add(ConfigName);
				Columns["ConfigValue"] = ConfigValue;
				OrderedColumns.Add(ConfigValue);
				// ValueType passes true as the fourth constructor argument, while ConfigValue
				// before it and SectionId after it pass false.
				Columns["ValueType"] = ValueType;
				OrderedColumns.Add(ValueType);
				Columns["Visible"] = Visible;
				OrderedColumns.Add(Visible);
				Columns["SectionId"] = SectionId;
				OrderedColumns.Add(SectionId);
			}

			/// <summary>
			/// Returns the shared static table itself, not a copy.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared static list; GetOrderedColumns()[2] is ConfigValue.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}

		}

}
}
