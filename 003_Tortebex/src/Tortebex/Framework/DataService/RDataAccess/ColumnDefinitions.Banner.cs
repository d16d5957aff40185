/*
 * Describes the Banner table's five columns as public static ColumnDefinition fields and registers
 * them once, in the static constructor, into two shared collections: a Hashtable keyed by column
 * name and an ArrayList in registration order. GetColumns and GetOrderedColumns return those same
 * static objects from any instance, so every caller works with one shared pair.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public class Banner : ColumnDefinitionCollection
		{
			/// <summary>
			/// Keys are the literal strings written in the static constructor, matched
			/// case-sensitively by a default Hashtable, and kept apart from the name passed to each
			/// ColumnDefinition, so renaming a column means changing both.
			/// </summary>
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			public static ColumnDefinition BannerId = new ColumnDefinition(TableDefinitions.Banner, "BannerId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);

			public static ColumnDefinition BannerName = new ColumnDefinition(TableDefinitions.Banner, "BannerName", TortebexConstants.SqlParamType.NVarChar, false, 255, 0, 0, false, false);

			public static ColumnDefinition BannerXml = new ColumnDefinition(TableDefinitions.Banner, "BannerXml", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);

			public static ColumnDefinition TopNodeId = new ColumnDefinition(TableDefinitions.Banner, "TopNodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);

			public static ColumnDefinition BannerIdent = new ColumnDefinition(TableDefinitions.Banner, "BannerIdent", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);


			static Banner()
			{
				Columns["BannerId"] = BannerId;
				OrderedColumns.Add(BannerId);
				Columns["BannerName"] = BannerName;
				OrderedColumns.Add(BannerName);
				Columns["BannerXml"] = BannerXml;
				OrderedColumns.Add(BannerXml);
				Columns["TopNodeId"] = TopNodeId;
				OrderedColumns.Add(TopNodeId);
				Columns["BannerIdent"] = BannerIdent;
				OrderedColumns.Add(BannerIdent);
			}

			public override Hashtable GetColumns()
			{
				return Columns;
			}

			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		} //Banner
	} //ColumnDefinitions
}
