/*
 * Defines the seven columns of the TesterTemplate table. The static constructor puts each into a
 * Hashtable keyed by column name and into an ArrayList in declaration order. GetColumns and
 * GetOrderedColumns return those static collections themselves, so a caller that adds or removes
 * entries changes them for every later caller.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class TesterTemplate : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition TemplateId = new ColumnDefinition(TableDefinitions.TesterTemplate, "TemplateId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition TemplateName = new ColumnDefinition(TableDefinitions.TesterTemplate, "TemplateName", TortebexConstants.SqlParamType.NVarChar, true, 256, 0, 0, false, false);
			public static ColumnDefinition Created = new ColumnDefinition(TableDefinitions.TesterTemplate, "Created", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.TesterTemplate, "CreatedBy", TortebexConstants.SqlParamType.VarChar, true, 64, 0, 0, false, false);
			/// <summary>
			/// Modified, ModifiedBy and PanelId pass false as the fourth argument, while the
			/// Created pair passes true. Otherwise the Modified and Created pairs use matching
			/// types, with 64 as the fifth argument for both VarChar user columns.
			/// </summary>
			public static ColumnDefinition Modified = new ColumnDefinition(TableDefinitions.TesterTemplate, "Modified", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
			public static ColumnDefinition ModifiedBy = new ColumnDefinition(TableDefinitions.TesterTemplate, "ModifiedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
			public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.TesterTemplate, "PanelId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			/// <summary>
			/// Insertion order fixes the positions, so TemplateId is at index 0 and PanelId at
			/// index 6 of OrderedColumns.
			/// </summary>
			static TesterTemplate()
			{
				Columns["TemplateId"] = TemplateId;
				OrderedColumns.Add(TemplateId);
				Columns["TemplateName"] = TemplateName;
				OrderedColumns.Add(TemplateName);
				Columns["Created"] = Created;
				OrderedColumns.Add(Created);
				Columns["CreatedBy"] = CreatedBy;
				OrderedColumns.Add(CreatedBy);
				Columns["Modified"] = Modified;
				OrderedColumns.Add(Modified);
				Columns["ModifiedBy"] = ModifiedBy;
				OrderedColumns.Add(ModifiedBy);
				Columns["PanelId"] = PanelId;
				OrderedColumns.Add(PanelId);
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
