/*
 * Defines the SectionId and SectionName columns of CfgConfigSection. Once the static constructor
 * runs, they are available by name through a Hashtable and by position through an ArrayList. Both
 * override methods return the static collections themselves, so every instance shares the same two
 * entries.
 */
#region	Using Directives
using System.Collections;
using Tortebex.Framework.Common;
#endregion
namespace Tortebex.Framework.DataService.RDataAccess
{
public partial struct ColumnDefinitions
{

		public partial class CfgConfigSection: ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			#region ColumnDefinitions
			/// <summary>
			/// CfgConfigSection.SectionId
			/// </summary>
			public static ColumnDefinition SectionId = new ColumnDefinition(TableDefinitions.CfgConfigSection, "SectionId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

			/// <summary>
			/// CfgConfigSection.SectionName
			/// </summary>
			public static ColumnDefinition SectionName = new ColumnDefinition(TableDefinitions.CfgConfigSection, "SectionName", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);

			#endregion

			/// <summary>
			/// SectionId carries the key flag. Both definitions are built with
			/// TableDefinitions.CfgConfigSection as their table.
			/// </summary>
			static CfgConfigSection()
			{
				// Field initializers have already run, so SectionId and SectionName are non-null
				// when stored; SectionId lands at index 0.
				Columns["SectionId"] = SectionId;
				OrderedColumns.Add(SectionId);
				Columns["SectionName"] = SectionName;
				OrderedColumns.Add(SectionName);
			}

			/// <summary>
			/// Returns the same Hashtable on every call, not a copy.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the static list in insertion order: SectionId, then SectionName.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}

		}

}
}
