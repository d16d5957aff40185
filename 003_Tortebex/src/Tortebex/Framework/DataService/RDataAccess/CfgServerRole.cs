/*
 * Defines the ServerId, RoleId and Enabled columns of CfgServerRole and loads them into the shared
 * name table and ordered list the first time the type is touched. The two integer columns pass
 * true as the eighth constructor argument, and Enabled, a Bool, passes false there.
 */
#region	Using Directives
using System.Collections;
using Tortebex.Framework.Common;
#endregion
namespace Tortebex.Framework.DataService.RDataAccess
{
public partial struct ColumnDefinitions
{

		public partial class CfgServerRole: ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// CfgServerRole.ServerId
			/// </summary>
			public static ColumnDefinition ServerId = new ColumnDefinition(TableDefinitions.CfgServerRole, "ServerId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			/// <summary>
			/// CfgServerRole.RoleId
			/// </summary>
			public static ColumnDefinition RoleId = new ColumnDefinition(TableDefinitions.CfgServerRole, "RoleId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			/// <summary>
			/// CfgServerRole.Enabled
			/// </summary>
			public static ColumnDefinition Enabled = new ColumnDefinition(TableDefinitions.CfgServerRole, "Enabled", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);

			#endregion

			static CfgServerRole()
			{
				// The public static fields are not readonly. Assigning a new ColumnDefinition to
				// one of them after this constructor runs leaves the old object in Columns and
				// OrderedColumns.
				Columns["ServerId"] = ServerId;
				OrderedColumns.Add(ServerId);
				Columns["RoleId"] = RoleId;
				OrderedColumns.Add(RoleId);
				Columns["Enabled"] = Enabled;
				OrderedColumns.Add(Enabled);
			}

			/// <summary>
			/// Returns the shared table holding three keys: ServerId, RoleId and Enabled.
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
