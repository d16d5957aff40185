/*
 * Declares the six column definitions of the UserNewsItem table as static ColumnDefinition fields,
 * each bound to TableDefinitions.UserNewsItem, alongside a static Hashtable and ArrayList.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;
namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{		public partial class UserNewsItem : ColumnDefinitionCollection
		{			private static readonly Hashtable Columns = new Hashtable();
			/// <summary>
			/// Id, declared at the end of this line, is the only column here that sets the two
			/// trailing flags, as the integer id columns of most other tables do.
			/// </summary>
			private static readonly ArrayList OrderedColumns = new ArrayList();			public static ColumnDefinition Id = new ColumnDefinition(TableDefinitions.UserNewsItem, "Id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition NewsItemId = new ColumnDefinition(TableDefinitions.UserNewsItem, "NewsItemId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.UserNewsItem, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition IsRead = new ColumnDefinition(TableDefinitions.UserNewsItem, "IsRead", TortebexConstants.SqlParamType.Bit, true, 0, 0, 0, false, false);
			/// <summary>
			/// LastShown and EmailSent pass false as the fourth argument, unlike the other four
			/// columns. IsRead is the only Bit column in these tables.
			/// </summary>
			public static ColumnDefinition LastShown = new ColumnDefinition(TableDefinitions.UserNewsItem, "LastShown", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
			public static ColumnDefinition EmailSent = new ColumnDefinition(TableDefinitions.UserNewsItem, "EmailSent", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);		}
	}
}
