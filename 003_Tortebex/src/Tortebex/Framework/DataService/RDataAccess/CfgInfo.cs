/*
 * Defines the single Datetime column LastChanged for CfgInfo and registers it in both static
 * collections, so each holds exactly one entry.
 */
#region	Using Directives
using System.Collections;
using Tortebex.Framework.Common;
#endregion
namespace Tortebex.Framework.DataService.RDataAccess
{
public partial struct ColumnDefinitions
{

		public partial class CfgInfo: ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// CfgInfo.LastChanged
			/// </summary>
			public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.CfgInfo, "LastChanged", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);

			#endregion

			static CfgInfo()
			{
				// With one column, GetColumns().Count and GetOrderedColumns().Count are both 1. No
				// definition here passes true as the eighth constructor argument.
				Columns["LastChanged"] = LastChanged;
				OrderedColumns.Add(LastChanged);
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
