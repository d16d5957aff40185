/*
 * Defines the thirteen columns of the Presentation table. Each one is registered in a
 * case-sensitive, name-keyed Hashtable and in a positional ArrayList, both static and shared by
 * every instance. Field initializers run in textual order before the static constructor, so the
 * collections and all the definitions exist when it fills them. PresentationId alone passes true
 * as the eighth constructor argument. Only PresentationId, ReportId and Collapsed pass true as the
 * fourth.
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

		public partial class Presentation: ColumnDefinitionCollection
		{
			/// <summary>
			/// Every key equals the C# field name. For RelativeToId, that differs in case from the
			/// "RelativeToID" column name passed to its constructor.
			/// </summary>
			private static readonly Hashtable Columns = new Hashtable();
			/// <summary>
			/// Positions follow the Add calls in the static constructor, which here match the field
			/// declaration order.
			/// </summary>
			private static readonly ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// Presentation.PresentationId
			/// </summary>
			public static ColumnDefinition PresentationId = new ColumnDefinition(TableDefinitions.Presentation, "PresentationId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);

			/// <summary>
			/// Presentation.ReportId
			/// </summary>
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.Presentation, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);

			/// <summary>
			/// Presentation.UserId
			/// </summary>
			public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.Presentation, "UserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			/// <summary>
			/// Presentation.EndUserId
			/// </summary>
			public static ColumnDefinition EndUserId = new ColumnDefinition(TableDefinitions.Presentation, "EndUserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			/// <summary>
			/// Presentation.PresentationName
			/// </summary>
			public static ColumnDefinition PresentationName = new ColumnDefinition(TableDefinitions.Presentation, "PresentationName", TortebexConstants.SqlParamType.NVarChar, false, 150, 0, 0, false, false);

			/// <summary>
			/// Presentation.PresentationXml
			/// </summary>
			public static ColumnDefinition PresentationXml = new ColumnDefinition(TableDefinitions.Presentation, "PresentationXml", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);

			/// <summary>
			/// Presentation.PanelistId
			/// </summary>
			public static ColumnDefinition PanelistId = new ColumnDefinition(TableDefinitions.Presentation, "PanelistId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			/// <summary>
			/// Presentation.PresentationDescription
			/// </summary>
			public static ColumnDefinition PresentationDescription = new ColumnDefinition(TableDefinitions.Presentation, "PresentationDescription", TortebexConstants.SqlParamType.NVarChar, false, 250, 0, 0, false, false);

			/// <summary>
			/// Presentation.LastModified
			/// </summary>
			public static ColumnDefinition LastModified = new ColumnDefinition(TableDefinitions.Presentation, "LastModified", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);

			/// <summary>
			/// Presentation.RelativeToID
			/// </summary>
			public static ColumnDefinition RelativeToId = new ColumnDefinition(TableDefinitions.Presentation, "RelativeToID", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);

			/// <summary>
			/// Presentation.RelativeToPosition
			/// </summary>
			public static ColumnDefinition RelativeToPosition = new ColumnDefinition(TableDefinitions.Presentation, "RelativeToPosition", TortebexConstants.SqlParamType.Char, false, 1, 0, 0, false, false);

			/// <summary>
			/// Presentation.Sort
			/// </summary>
			public static ColumnDefinition Sort = new ColumnDefinition(TableDefinitions.Presentation, "Sort", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			/// <summary>
			/// Presentation.Collapsed
			/// </summary>
			public static ColumnDefinition Collapsed = new ColumnDefinition(TableDefinitions.Presentation, "Collapsed", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);

			#endregion

			static Presentation()
			{
				// Insertion order sets the positions: PresentationId is 0, LastModified is 8,
				// RelativeToId is 9 and Collapsed is 12, for a Count of 13.
				Columns["PresentationId"] = PresentationId;
				OrderedColumns.Add(PresentationId);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["UserId"] = UserId;
				OrderedColumns.Add(UserId);
				Columns["EndUserId"] = EndUserId;
				OrderedColumns.Add(EndUserId);
				Columns["PresentationName"] = PresentationName;
				OrderedColumns.Add(PresentationName);
				Columns["PresentationXml"] = PresentationXml;
				OrderedColumns.Add(PresentationXml);
				Columns["PanelistId"] = PanelistId;
				OrderedColumns.Add(PanelistId);
				Columns["PresentationDescription"] = PresentationDescription;
				OrderedColumns.Add(PresentationDescription);
				Columns["LastModified"] = LastModified;
				OrderedColumns.Add(LastModified);
				// The key is spelled RelativeToId, while the definition's column name is
				// RelativeToID. Because the default comparer is case-sensitive,
				// Columns["RelativeToID"] returns null and only the spelling used here finds the
				// entry.
				Columns["RelativeToId"] = RelativeToId;
				OrderedColumns.Add(RelativeToId);
				Columns["RelativeToPosition"] = RelativeToPosition;
				OrderedColumns.Add(RelativeToPosition);
				Columns["Sort"] = Sort;
				OrderedColumns.Add(Sort);
				// Collapsed is added last. A column inserted before it would shift its index from
				// 12, which matters to any code that reads GetOrderedColumns by position.
				Columns["Collapsed"] = Collapsed;
				OrderedColumns.Add(Collapsed);
			}

			/// <summary>
			/// Returns the shared Hashtable itself, so lookups must use the exact key spellings
			/// above.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared ArrayList itself; its Count is 13 after the static constructor.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}

		}

}
}
