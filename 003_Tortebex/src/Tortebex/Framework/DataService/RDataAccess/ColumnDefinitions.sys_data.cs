/*
 * Describes sys_data's three columns, resource_ID, langID and data, and registers them once into a
 * shared name-keyed Hashtable and an ordered ArrayList that both overrides return.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{ 
	public partial struct ColumnDefinitions
	{
		public class sys_data : ColumnDefinitionCollection
		{
		    private static readonly Hashtable Columns = new Hashtable();
		    private static readonly ArrayList OrderedColumns = new ArrayList();

		
			/// <summary>
			/// resource_ID and langID both pass true as their fourth and eighth arguments. data is
			/// the only column with a nonzero first number, 2000, and it is declared NVarChar.
			/// </summary>
			public static ColumnDefinition resource_ID = new ColumnDefinition(TableDefinitions.sys_data, "resource_ID", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
		    public static ColumnDefinition langID = new ColumnDefinition(TableDefinitions.sys_data, "langID", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
		    public static ColumnDefinition data = new ColumnDefinition(TableDefinitions.sys_data, "data", TortebexConstants.SqlParamType.NVarChar, false,2000, 0, 0, false, false);

			static sys_data()
			{
				Columns["resource_ID"] = resource_ID;
				OrderedColumns.Add(resource_ID);
				Columns["langID"] = langID;
				OrderedColumns.Add(langID);
				Columns["data"] = data;
				OrderedColumns.Add(data);
			}

			public override Hashtable GetColumns() 
			{
				return Columns;
			}
			
			public override ArrayList GetOrderedColumns() 
			{
				return OrderedColumns;
			}

		} //sys_data
	} //ColumnDefinitions
} //namespace
