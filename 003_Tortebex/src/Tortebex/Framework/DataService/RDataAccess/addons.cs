/*
 * Defines the two columns of the addons table, addon_id and addon_nam, and registers them by name
 * and by position in static collections shared by every instance. Only addon_id passes true as the
 * fourth and eighth constructor arguments. addon_nam is a VarChar passing 64.
 */
#region	Using Directives
using System.Collections;
using Tortebex.Framework.Common;
#endregion
namespace Tortebex.Framework.DataService.RDataAccess
{
public partial struct ColumnDefinitions
{

		public partial class addons: ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// addons.addon_id
			/// </summary>
			public static ColumnDefinition addon_id = new ColumnDefinition(TableDefinitions.addons, "addon_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			/// <summary>
			/// addons.addon_nam
			/// </summary>
			public static ColumnDefinition addon_nam = new ColumnDefinition(TableDefinitions.addons, "addon_nam", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);

			#endregion

			static addons()
			{
				// Keys keep the lowercase, underscored names exactly as passed to the
				// constructors, so a lookup must use addon_nam as written.
				Columns["addon_id"] = addon_id;
				OrderedColumns.Add(addon_id);
				Columns["addon_nam"] = addon_nam;
				OrderedColumns.Add(addon_nam);
			}

			/// <summary>
			/// Returns the shared static table; it has two entries.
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
