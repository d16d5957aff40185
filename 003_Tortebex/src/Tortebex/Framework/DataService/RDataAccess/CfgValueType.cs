/*
 * Defines the integer ValueId and VarChar ValueName columns of CfgValueType and registers both in
 * a Hashtable by name and an ArrayList by position, shared by every instance.
 */
#region	Using Directives
using System.Collections;
using Tortebex.Framework.Common;
#endregion
namespace Tortebex.Framework.DataService.RDataAccess
{
public partial struct ColumnDefinitions
{

		public partial class CfgValueType: ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// CfgValueType.ValueId
			/// </summary>
			public static ColumnDefinition ValueId = new ColumnDefinition(TableDefinitions.CfgValueType, "ValueId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			/// <summary>
			/// CfgValueType.ValueName
			/// </summary>
			public static ColumnDefinition ValueName = new ColumnDefinition(TableDefinitions.CfgValueType, "ValueName", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);

			#endregion

			static CfgValueType()
			{
				// ValueId is added first, at index 0. The static constructor runs only once, so
				// the collections are never refilled or duplicated on later use.
				Columns["ValueId"] = ValueId;
				OrderedColumns.Add(ValueId);
				Columns["ValueName"] = ValueName;
				OrderedColumns.Add(ValueName);
			}

			/// <summary>
			/// This Columns is separate from ReportParameterValue's, so the two ValueName entries
			/// never collide.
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
