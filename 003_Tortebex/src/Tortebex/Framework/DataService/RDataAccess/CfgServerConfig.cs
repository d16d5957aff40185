/*
 * Defines the three columns of CfgServerConfig and registers them by name and by position in
 * static collections shared by every instance. ConfigId and ServerId pass true as the eighth
 * constructor argument. ConfigValue is a VarChar that passes 500 as its numeric argument, where
 * CfgConfig's ConfigValue passes 8000.
 */
#region	Using Directives
using System.Collections;
using Tortebex.Framework.Common;
#endregion
namespace Tortebex.Framework.DataService.RDataAccess
{
public partial struct ColumnDefinitions
{

		public partial class CfgServerConfig: ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// CfgServerConfig.ConfigId
			/// </summary>
			public static ColumnDefinition ConfigId = new ColumnDefinition(TableDefinitions.CfgServerConfig, "ConfigId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			/// <summary>
			/// CfgServerConfig.ServerId
			/// </summary>
			public static ColumnDefinition ServerId = new ColumnDefinition(TableDefinitions.CfgServerConfig, "ServerId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			/// <summary>
			/// CfgServerConfig.ConfigValue
			/// </summary>
			public static ColumnDefinition ConfigValue = new ColumnDefinition(TableDefinitions.CfgServerConfig, "ConfigValue", TortebexConstants.SqlParamType.VarChar, true, 500, 0, 0, false, false);

			#endregion

			static CfgServerConfig()
			{
				// The order is ConfigId, ServerId, ConfigValue, so GetOrderedColumns()[2] is
				// ConfigValue. Code that reads by position depends on this sequence.
				Columns["ConfigId"] = ConfigId;
				OrderedColumns.Add(ConfigId);
				Columns["ServerId"] = ServerId;
				OrderedColumns.Add(ServerId);
				Columns["ConfigValue"] = ConfigValue;
				OrderedColumns.Add(ConfigValue);
			}

			/// <summary>
			/// Each nested class has its own static Columns, so this ConfigValue entry never
			/// collides with the one in CfgConfig.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the static ArrayList directly, in the insertion order set above.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}

		}

}
}
