/*
 * Defines the two integer columns of CfgConfigRole, ConfigId and RoleId. Both pass true as the
 * fourth and eighth constructor arguments. Both are loaded into a name-keyed Hashtable and an
 * ordered ArrayList the first time the type is used.
 */
#region	Using Directives
using System.Collections;
using Tortebex.Framework.Common;
#endregion
namespace Tortebex.Framework.DataService.RDataAccess
{
public partial struct ColumnDefinitions
{

		public partial class CfgConfigRole: ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// CfgConfigRole.ConfigId
			/// </summary>
			public static ColumnDefinition ConfigId = new ColumnDefinition(TableDefinitions.CfgConfigRole, "ConfigId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			/// <summary>
			/// CfgConfigRole.RoleId
			/// </summary>
			public static ColumnDefinition RoleId = new ColumnDefinition(TableDefinitions.CfgConfigRole, "RoleId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			#endregion

			static CfgConfigRole()
			{
				// ConfigId is added first, so it is index 0 of GetOrderedColumns and RoleId is
				// index 1.
				Columns["ConfigId"] = ConfigId;
				OrderedColumns.Add(ConfigId);
				Columns["RoleId"] = RoleId;
				OrderedColumns.Add(RoleId);
			}

			/// <summary>
			/// Returns the shared Hashtable, so an entry added or removed by a caller affects all
			/// later callers.
			/// </summary>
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
