/*
 * Describes the two integer columns of the JobCategorization table and registers them, JobId then
 * CategorizationId, in a name-keyed Hashtable and an ordered ArrayList. Both getters return those
 * shared static collections themselves. It is the only table here in which no column passes true
 * for either of the last two constructor flags.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class JobCategorization : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition JobId = new ColumnDefinition(TableDefinitions.JobCategorization, "JobId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition CategorizationId = new ColumnDefinition(TableDefinitions.JobCategorization, "CategorizationId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

			static JobCategorization()
			{
				Columns["JobId"] = JobId;
				OrderedColumns.Add(JobId);
				Columns["CategorizationId"] = CategorizationId;
				OrderedColumns.Add(CategorizationId);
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
