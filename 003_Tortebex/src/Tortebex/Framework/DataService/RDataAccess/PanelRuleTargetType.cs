/*
 * Mirrors the source-type catalogue for the PanelRuleTargetType table, with the same Integer
 * TypeId and NVarChar(256) Text definitions. The static constructor registers both by column name
 * and in order, and the two overrides hand back those shared collections.
 */
namespace Tortebex.Framework.DataService.RDataAccess
{
	using System.Collections;
	using Tortebex.Framework.Common;
	
	public partial struct ColumnDefinitions
	{
		public class PanelRuleTargetType : ColumnDefinitionCollection
		{
			private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
			private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();

			#region Column Definitions

			public static ColumnDefinition TypeId = new ColumnDefinition(TableDefinitions.PanelRuleTargetType, "TypeId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true,false);			
			public static ColumnDefinition Text = new ColumnDefinition(TableDefinitions.PanelRuleTargetType, "Text", TortebexConstants.SqlParamType.NVarChar, true, 256, 0, 0,false,false);	

			#endregion 
			
			static PanelRuleTargetType()
			{
				// The keys must match the column names exactly, since lookups compare them
				// case-sensitively.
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
