/*
 * Defines the two columns of the PanelRuleSourceType table: an Integer TypeId, whose first
 * trailing flag is true as for each table's key-named first column here, and an NVarChar Text of
 * size 256. The static constructor registers both by name and in order, and the overrides return
 * those shared collections.
 */
namespace Tortebex.Framework.DataService.RDataAccess
{
	using System.Collections;
	using Tortebex.Framework.Common;

	public partial struct ColumnDefinitions
	{
		public class PanelRuleSourceType : ColumnDefinitionCollection
		{
			private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
			private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();

			#region Column Definitions

			public static ColumnDefinition TypeId = new ColumnDefinition(TableDefinitions.PanelRuleSourceType, "TypeId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true,false);			
			public static ColumnDefinition Text = new ColumnDefinition(TableDefinitions.PanelRuleSourceType, "Text", TortebexConstants.SqlParamType.NVarChar, true, 256, 0, 0,false,false);	

			#endregion 
			
			static PanelRuleSourceType()
			{
				// TypeId is added first, so it heads GetOrderedColumns.
				Columns["TypeId"] = TypeId;
				OrderedColumns.Add(TypeId);
				Columns["Text"] = Text;
				OrderedColumns.Add(Text);
			}

			public override System.Collections.Hashtable GetColumns()
			{
				return Columns;
			}

			public override System.Collections.ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
	}
}
