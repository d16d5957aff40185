/*
 * Defines the four columns of ReportCustomText and registers them by name and by position in
 * static collections shared by every instance. ReportId, CustomTextId and LanguageId all pass true
 * as the eighth constructor argument. CustomText, the only NVarChar column, passes false there and
 * passes 100 as its numeric argument.
 */
#region	Using Directives
using System;
using System.Collections;
using Tortebex.Framework.Common;
#endregion
namespace Tortebex.Framework.DataService.RDataAccess
{
public partial struct ColumnDefinitions
{

		public partial class ReportCustomText: ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// ReportCustomText.ReportID
			/// </summary>
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportCustomText, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);

			/// <summary>
			/// ReportCustomText.CustomTextId
			/// </summary>
			public static ColumnDefinition CustomTextId = new ColumnDefinition(TableDefinitions.ReportCustomText, "CustomTextId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			/// <summary>
			/// ReportCustomText.LanguageId
			/// </summary>
			public static ColumnDefinition LanguageId = new ColumnDefinition(TableDefinitions.ReportCustomText, "LanguageId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			/// <summary>
			/// ReportCustomText.CustomText
			/// </summary>
			public static ColumnDefinition CustomText = new ColumnDefinition(TableDefinitions.ReportCustomText, "CustomText", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);

			#endregion

			static ReportCustomText()
			{
				// The order is ReportId, CustomTextId, LanguageId, CustomText. The three
				// definitions passing true as the eighth argument occupy indexes 0 to 2, and
				// CustomText is index 3.
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["CustomTextId"] = CustomTextId;
				OrderedColumns.Add(CustomTextId);
				// LanguageId is an Integer like CustomTextId, while ReportId is a Guid; the types
				// come from TortebexConstants.SqlParamType.
				Columns["LanguageId"] = LanguageId;
				OrderedColumns.Add(LanguageId);
				Columns["CustomText"] = CustomText;
				OrderedColumns.Add(CustomText);
			}

			/// <summary>
			/// Returns the static table itself, which holds four entries after the static
			/// constructor.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the static list itself, so reordering the Add calls above changes what
			/// callers see by index.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}

		}

}
}
