/*
 * Defines the two columns of CfgConfigAddon, ConfigId and addon_id, and registers them by name and
 * by position in static collections shared by every instance. ConfigId alone passes true as the
 * eighth constructor argument.
 */
#region	Using Directives
using System.Collections;
using Tortebex.Framework.Common;
#endregion
namespace Tortebex.Framework.DataService.RDataAccess
{
public partial struct ColumnDefinitions
{

		public partial class CfgConfigAddon: ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// CfgConfigAddon.ConfigId
			/// </summary>
			public static ColumnDefinition ConfigId = new ColumnDefinition(TableDefinitions.CfgConfigAddon, "ConfigId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			/// <summary>
			/// CfgConfigAddon.addon_id
			/// </summary>
			public static ColumnDefinition addon_id = new ColumnDefinition(TableDefinitions.CfgConfigAddon, "addon_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

			#endregion

			static CfgConfigAddon()
			{
				// Keys match the column names exactly, including the lowercase addon_id, because
				// lookups match case.
				Columns["ConfigId"] = ConfigId;
				OrderedColumns.Add(ConfigId);
				Columns["addon_id"] = addon_id;
				OrderedColumns.Add(addon_id);
			}

			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the static list, with ConfigId at index 0 and addon_id at index 1.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}

		}

}
}
