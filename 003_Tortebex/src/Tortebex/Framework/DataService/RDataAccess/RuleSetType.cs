/*
 * Describes the integer id and NVarChar name columns of the RuleSetType table. Both are stored in
 * a name-keyed Hashtable and an ordered ArrayList that the overrides return as shared static
 * objects.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class RuleSetType : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition RuleSetTypeId = new ColumnDefinition(TableDefinitions.RuleSetType, "RulesetTypeId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition RuleSetTypeName = new ColumnDefinition(TableDefinitions.RuleSetType, "RulesetTypeName", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false, false);

			static RuleSetType()
			{
				// Keys use the lowercase-s spelling "RulesetTypeId" and "RulesetTypeName" taken
				// from the column strings, so lookups must use that spelling rather than the field
				// names.
				Columns["RulesetTypeId"] = RuleSetTypeId;
				OrderedColumns.Add(RuleSetTypeId);
				Columns["RulesetTypeName"] = RuleSetTypeName;
				OrderedColumns.Add(RuleSetTypeName);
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
