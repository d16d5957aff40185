/*
 * Describes the five columns of the ReportScriptAssembly table and collects them in a name-keyed
 * Hashtable and an ordered ArrayList that the overrides return unchanged. ReportId and
 * AssemblyMode are the only columns here that set the first trailing flag, and neither sets the
 * second, unlike the single integer id column of most other tables.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class ReportScriptAssembly : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportScriptAssembly, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition AssemblyMode = new ColumnDefinition(TableDefinitions.ReportScriptAssembly, "AssemblyMode", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition AssemblyBinary = new ColumnDefinition(TableDefinitions.ReportScriptAssembly, "AssemblyBinary", TortebexConstants.SqlParamType.Image, true, 0, 0, 0, false, false);
			/// <summary>
			/// PdbBinary passes false as the fourth argument while AssemblyBinary passes true,
			/// though both use the Image type. Version is the only column here with a nonzero fifth
			/// argument, 32.
			/// </summary>
			public static ColumnDefinition PdbBinary = new ColumnDefinition(TableDefinitions.ReportScriptAssembly, "PdbBinary", TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);
			public static ColumnDefinition Version = new ColumnDefinition(TableDefinitions.ReportScriptAssembly, "Version", TortebexConstants.SqlParamType.VarChar, true, 32, 0, 0, false, false);

			static ReportScriptAssembly()
			{
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["AssemblyMode"] = AssemblyMode;
				OrderedColumns.Add(AssemblyMode);
				Columns["AssemblyBinary"] = AssemblyBinary;
				OrderedColumns.Add(AssemblyBinary);
				Columns["PdbBinary"] = PdbBinary;
				OrderedColumns.Add(PdbBinary);
				Columns["Version"] = Version;
				OrderedColumns.Add(Version);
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
