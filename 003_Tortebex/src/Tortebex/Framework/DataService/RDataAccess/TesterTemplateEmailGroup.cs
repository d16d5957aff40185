/*
 * Describes the six columns of the TesterTemplateEmailGroup table, from EmailGroupId through
 * AdditionalFieldXml. The static constructor fills a name lookup and an ordered list with them
 * once. The two overrides hand back those shared static collections.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class TesterTemplateEmailGroup : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition EmailGroupId = new ColumnDefinition(TableDefinitions.TesterTemplateEmailGroup, "EmailGroupId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			/// <summary>
			/// This TemplateId has the same Integer type as TesterTemplate.TemplateId but is its
			/// own ColumnDefinition bound to TesterTemplateEmailGroup, so the two are distinct
			/// objects held in distinct collections.
			/// </summary>
			public static ColumnDefinition TemplateId = new ColumnDefinition(TableDefinitions.TesterTemplateEmailGroup, "TemplateId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition Email = new ColumnDefinition(TableDefinitions.TesterTemplateEmailGroup, "Email", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);
			public static ColumnDefinition GroupCode = new ColumnDefinition(TableDefinitions.TesterTemplateEmailGroup, "GroupCode", TortebexConstants.SqlParamType.VarChar, false, 100, 0, 0, false, false);
			public static ColumnDefinition PanelistId = new ColumnDefinition(TableDefinitions.TesterTemplateEmailGroup, "PanelistId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			/// <summary>
			/// AdditionalFieldXml is the only Xml-typed column in these tables. Together with
			/// GroupCode, it is one of the two columns here that pass false as the fourth argument.
			/// </summary>
			public static ColumnDefinition AdditionalFieldXml = new ColumnDefinition(TableDefinitions.TesterTemplateEmailGroup, "AdditionalFieldXml", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);

			static TesterTemplateEmailGroup()
			{
				Columns["EmailGroupId"] = EmailGroupId;
				OrderedColumns.Add(EmailGroupId);
				Columns["TemplateId"] = TemplateId;
				OrderedColumns.Add(TemplateId);
				Columns["Email"] = Email;
				OrderedColumns.Add(Email);
				Columns["GroupCode"] = GroupCode;
				OrderedColumns.Add(GroupCode);
				Columns["PanelistId"] = PanelistId;
				OrderedColumns.Add(PanelistId);
				Columns["AdditionalFieldXml"] = AdditionalFieldXml;
				OrderedColumns.Add(AdditionalFieldXml);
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
