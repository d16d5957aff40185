/*
 * Describes the two columns of the RuleSetStatus table, registering them in a name-keyed Hashtable
 * and an ordered ArrayList that the overrides return as shared static objects.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class RuleSetStatus : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition RuleSetStatusId = new ColumnDefinition(TableDefinitions.RuleSetStatus, "RulesetStatusId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition RuleSetStatusName = new ColumnDefinition(TableDefinitions.RuleSetStatus, "RulesetStatusName", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false, false);

			static RuleSetStatus()
			{
				// The key is "RulesetStatusId", spelled as in the column name and not as the field
				// RuleSetStatusId. Because string keys compare case-sensitively,
				// Columns["RuleSetStatusId"] returns null.
				Columns["RulesetStatusId"] = RuleSetStatusId;
				OrderedColumns.Add(RuleSetStatusId);
				Columns["RulesetStatusName"] = RuleSetStatusName;
				OrderedColumns.Add(RuleSetStatusName);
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
