/*
 * Declares column metadata for qCompanyList, with each column tagged with
 * TableDefinitions.qCompanyList, in the same form as the company definitions. A static constructor
 * builds 13 ColumnDefinition objects into public static fields and registers each in a name-keyed
 * Hashtable and in an ordered ArrayList. This class keeps its own private static readonly pair of
 * collections, and its list order differs from its construction order.
 */
using System.Collections;
using System.Data.SqlClient;
using static Tortebex.Framework.Common.TortebexConstants;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		#region qCompanyList Columns
		
public class qCompanyList : ColumnDefinitionCollection
		{
			/// <summary>
			/// readonly lets only the static constructor assign these references. The Hashtable and
			/// ArrayList they point to stay mutable through the references that GetColumns and
			/// GetOrderedColumns return.
			/// </summary>
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;
			
			static qCompanyList() //static constructor
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();
				// Several names repeat those of the company definitions, but these are separate
				// fields built with new objects bound to qCompanyList.
				// ColumnDefinitions.company.Name and ColumnDefinitions.qCompanyList.Name are
				// therefore different definitions.
				companyid = new ColumnDefinition(TableDefinitions.qCompanyList, "companyid", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false); 
				Name = new ColumnDefinition(TableDefinitions.qCompanyList, "Name", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false); 
				reporting_view_licences_num = new ColumnDefinition(TableDefinitions.qCompanyList, "reporting_view_licences_num", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				reporting_design_licences_num = new ColumnDefinition(TableDefinitions.qCompanyList, "reporting_design_licences_num", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				reporting_analyst_licences_num = new ColumnDefinition(TableDefinitions.qCompanyList, "reporting_analyst_licences_num", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				created_dtm = new ColumnDefinition(TableDefinitions.qCompanyList, "created_dtm", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); 
				created_by_txt = new ColumnDefinition(TableDefinitions.qCompanyList, "created_by_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false); 
				modified_dtm = new ColumnDefinition(TableDefinitions.qCompanyList, "modified_dtm", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); 
				modified_by_txt = new ColumnDefinition(TableDefinitions.qCompanyList, "modified_by_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false); 
				// usersActive, usersTotal, addon_id and ExtensionId have no counterpart among the
				// company definitions. addon_id is the only text column here sized 256.
				usersActive = new ColumnDefinition(TableDefinitions.qCompanyList, "usersActive", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				usersTotal = new ColumnDefinition(TableDefinitions.qCompanyList, "usersTotal", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				addon_id = new ColumnDefinition(TableDefinitions.qCompanyList, "addon_id", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 256, 0, 0, false, false); 
				ExtensionId = new ColumnDefinition(TableDefinitions.qCompanyList, "ExtensionId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				
				Columns[("companyid")] = companyid;
				OrderedColumns.Add(companyid);
				Columns[("Name")] = Name;
				OrderedColumns.Add(Name);
				Columns[("reporting_view_licences_num")] = reporting_view_licences_num;
				OrderedColumns.Add(reporting_view_licences_num);
				Columns[("reporting_design_licences_num")] = reporting_design_licences_num;
				OrderedColumns.Add(reporting_design_licences_num);
				Columns[("created_dtm")] = created_dtm;
				OrderedColumns.Add(created_dtm);
				Columns[("created_by_txt")] = created_by_txt;
				OrderedColumns.Add(created_by_txt);
				Columns[("modified_dtm")] = modified_dtm;
				OrderedColumns.Add(modified_dtm);
				Columns[("modified_by_txt")] = modified_by_txt;
				OrderedColumns.Add(modified_by_txt);
				Columns[("usersActive")] = usersActive;
				OrderedColumns.Add(usersActive);
				Columns[("usersTotal")] = usersTotal;
				OrderedColumns.Add(usersTotal);
				Columns[("addon_id")] = addon_id;
				OrderedColumns.Add(addon_id);
				// reporting_analyst_licences_num is constructed fifth but added twelfth, after
				// addon_id, so GetOrderedColumns yields it just before ExtensionId. Moving this
				// pair changes the positional order seen by every caller, while lookups in Columns
				// are unaffected.
				Columns[("reporting_analyst_licences_num")] = reporting_analyst_licences_num;
				OrderedColumns.Add(reporting_analyst_licences_num);
				Columns[("ExtensionId")] = ExtensionId;
				OrderedColumns.Add(ExtensionId);
			}
			
			public override Hashtable GetColumns()
			{
				return Columns;
			}
			
			
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
			/// <summary>
			/// Only the static constructor assigns these fields. Reading any of them first triggers
			/// that constructor, so outside code gets the constructed definitions unless something
			/// reassigns these writable fields.
			/// </summary>
			public static ColumnDefinition companyid;
			public static ColumnDefinition Name;
			public static ColumnDefinition reporting_view_licences_num;
			public static ColumnDefinition reporting_design_licences_num;
			public static ColumnDefinition reporting_analyst_licences_num;
			public static ColumnDefinition created_dtm;
			public static ColumnDefinition created_by_txt;
			public static ColumnDefinition modified_dtm;
			public static ColumnDefinition modified_by_txt;
			public static ColumnDefinition usersActive;
			public static ColumnDefinition usersTotal;
			public static ColumnDefinition addon_id;
			public static ColumnDefinition ExtensionId;
		}
		#endregion
		
	}
}
