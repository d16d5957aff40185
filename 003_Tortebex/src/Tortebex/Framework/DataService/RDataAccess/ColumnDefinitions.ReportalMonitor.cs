/*
 * Declares the ReportalMonitor table's twenty-one columns as public static ColumnDefinition
 * fields, each built against TableDefinitions.ReportalMonitor, next to a static Hashtable and
 * ArrayList for name lookup and ordered listing. The class is partial and derives from
 * ColumnDefinitionCollection. The declarations here create both collections empty and put no
 * column into them.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{	
	public partial struct ColumnDefinitions
	{
		public partial class ReportalMonitor : ColumnDefinitionCollection 
		{
			/// <summary>
			/// Unlike the readonly pairs in Banner, resource, sys_data and usr_data, these two
			/// fields can be reassigned, so code within the class can replace the collection
			/// objects as well as fill them.
			/// </summary>
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
		
			/// <summary>
			/// Every column here passes 0, 0, false and false as its sixth through ninth arguments.
			/// The first number is nonzero only on the VarChar columns: 36 for Id, 30 for PageName,
			/// 25 for WebServer, 10 for ViewMode and 64 for ViewModePageId. Integer, Bool, Datetime
			/// and NText columns pass 0.
			/// </summary>
			public static ColumnDefinition Id = new ColumnDefinition(TableDefinitions.ReportalMonitor , "Id", TortebexConstants.SqlParamType.VarChar, true, 36,  0, 0, false, false);
			/// <summary>
			/// The fourth argument is true for Id, ReportId, CpuMillisTotal, RealMillisTotal,
			/// ErrorFlag, Performed and Cached, and false for the other fourteen columns.
			/// </summary>
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportalMonitor , "ReportId", TortebexConstants.SqlParamType.Integer, true, 0,  0, 0, false, false);
			public static ColumnDefinition CpuMillisTotal = new ColumnDefinition(TableDefinitions.ReportalMonitor , "CpuMillisTotal", TortebexConstants.SqlParamType.Integer, true, 0,  0, 0, false, false);
			public static ColumnDefinition CpuMillisUserCode = new ColumnDefinition(TableDefinitions.ReportalMonitor , "CpuMillisUserCode", TortebexConstants.SqlParamType.Integer, false, 0,  0, 0, false, false);
			public static ColumnDefinition RealMillisTotal = new ColumnDefinition(TableDefinitions.ReportalMonitor , "RealMillisTotal", TortebexConstants.SqlParamType.Integer, true, 0,  0, 0, false, false);
		    public static ColumnDefinition ErrorFlag = new ColumnDefinition(TableDefinitions.ReportalMonitor , "ErrorFlag", TortebexConstants.SqlParamType.Bool, true, 0,  0, 0, false, false);
		    /// <summary>
		    /// ErrorString is NText and passes 0 as its first number, the same as BannerXml in
		    /// Banner, so a nonzero first number appears only on VarChar and NVarChar columns.
		    /// </summary>
		    public static ColumnDefinition ErrorString = new ColumnDefinition(TableDefinitions.ReportalMonitor , "ErrorString", TortebexConstants.SqlParamType.NText, false, 0,  0, 0, false, false);
		    public static ColumnDefinition Performed = new ColumnDefinition(TableDefinitions.ReportalMonitor , "Performed", TortebexConstants.SqlParamType.Datetime, true, 0,  0, 0, false, false);
   			public static ColumnDefinition PageName = new ColumnDefinition(TableDefinitions.ReportalMonitor , "PageName", TortebexConstants.SqlParamType.VarChar, false, 30,  0, 0, false, false);
			/// <summary>
			/// The fourth argument is set per column, not by type: ErrorFlag and Cached pass true,
			/// while IsPdfExport, WarningFlag and IsService, also Bool, pass false.
			/// </summary>
			public static ColumnDefinition Cached = new ColumnDefinition(TableDefinitions.ReportalMonitor , "Cached", TortebexConstants.SqlParamType.Bool, true, 0,  0, 0, false, false);
			public static ColumnDefinition WebServer = new ColumnDefinition(TableDefinitions.ReportalMonitor , "WebServer", TortebexConstants.SqlParamType.VarChar, false, 25,  0, 0, false, false);
			public static ColumnDefinition ViewMode = new ColumnDefinition(TableDefinitions.ReportalMonitor , "ViewMode", TortebexConstants.SqlParamType.VarChar, false, 10,  0, 0, false, false);
			public static ColumnDefinition ViewModePageId = new ColumnDefinition(TableDefinitions.ReportalMonitor , "ViewModePageId", TortebexConstants.SqlParamType.VarChar, false, 64,  0, 0, false, false);
			public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.ReportalMonitor, "UserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition UserType = new ColumnDefinition(TableDefinitions.ReportalMonitor , "UserType", TortebexConstants.SqlParamType.Integer, false, 0,  0, 0, false, false);
			public static ColumnDefinition PortalId = new ColumnDefinition(TableDefinitions.ReportalMonitor , "PortalId", TortebexConstants.SqlParamType.Integer, false, 0,  0, 0, false, false);
			public static ColumnDefinition IsPdfExport = new ColumnDefinition(TableDefinitions.ReportalMonitor , "IsPdfExport", TortebexConstants.SqlParamType.Bool, false, 0,  0, 0, false, false);
			public static ColumnDefinition WarningFlag = new ColumnDefinition(TableDefinitions.ReportalMonitor , "WarningFlag", TortebexConstants.SqlParamType.Bool, false, 0,  0, 0, false, false);
			public static ColumnDefinition ComponentId = new ColumnDefinition(TableDefinitions.ReportalMonitor  , "ComponentId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition ServiceId = new ColumnDefinition(TableDefinitions.ReportalMonitor  , "ServiceId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition IsService = new ColumnDefinition(TableDefinitions.ReportalMonitor  , "IsService", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);

		} //ReportalMonitor
	} //ColumnDefinitions
} //namespace
