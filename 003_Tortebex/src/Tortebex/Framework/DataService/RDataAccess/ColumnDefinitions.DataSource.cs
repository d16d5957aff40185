/*
 * Describes the columns of several database tables as static ColumnDefinition objects, with one
 * nested ColumnDefinitionCollection subclass per table. Each definition records its table, column
 * name, a TortebexConstants.SqlParamType, a flag, three integers and two more flags. The static
 * constructors register the definitions twice: in a Hashtable keyed by the column-name string, for
 * lookup, and in an ArrayList, for walking the columns in the order they were added. Code that
 * holds only the base type reaches these shared collections through the GetColumns and
 * GetOrderedColumns overrides. Those overrides always see filled collections, because the runtime
 * initializes a type before its first use.
 */
namespace Tortebex.Framework.DataService.RDataAccess
{
	using System;
	using System.Collections;
	using Tortebex.Framework.Common;
	
	public partial struct ColumnDefinitions
	{
		
		public partial class Report:ColumnDefinitionCollection
		{
			/// <summary>
			/// Report builds both collections and all 41 definitions inside this static constructor
			/// rather than in field initializers, so the order of statements here is the order of
			/// initialization. Each definition must be created above its registration line;
			/// otherwise the Hashtable and ArrayList would receive null for that column. The
			/// runtime runs this body once, before the first access to any static member of Report
			/// or the creation of the first Report instance.
			/// </summary>
			static Report() {
				// Both collections are created before anything is registered, because every
				// registration line below indexes into Columns and appends to OrderedColumns.
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();
				// Among Report's columns, only ReportId passes true as the eighth argument, and
				// only ReportNumber passes true as the last one. The string-typed columns carry a
				// nonzero fifth argument, for example ReportName 64, CreatedBy 100 and
				// PowerPointTemplate 255, while every fixed-size type passes 0.
				ReportId = new ColumnDefinition(TableDefinitions.Report,"ReportId", TortebexConstants.SqlParamType.Guid ,true, 0,0,0  , true  , false);
				ReportName = new ColumnDefinition(TableDefinitions.Report,"ReportName", TortebexConstants.SqlParamType.NVarChar ,true, 64,0,0  , false  , false);
				// The fourth argument is set per column. It is false here, and it is false for
				// every column from UserId onward except LastUpdatedDate, PersFilterBase and
				// UseBitStreams.
				ReportMasterContainerId = new ColumnDefinition(TableDefinitions.Report,"ReportMasterContainerId", TortebexConstants.SqlParamType.Guid ,false, 0,0,0  , false  , false);
				CreatedDate = new ColumnDefinition(TableDefinitions.Report,"CreatedDate", TortebexConstants.SqlParamType.Datetime ,true, 0,0,0  , false  , false);
				IsTemplate = new ColumnDefinition(TableDefinitions.Report,"IsTemplate", TortebexConstants.SqlParamType.Bool ,true, 0,0,0  , false  , false);
				DataSourceId = new ColumnDefinition(TableDefinitions.Report,"DataSourceId", TortebexConstants.SqlParamType.Guid ,false, 0,0,0  , false  , false);
				// ReportNumber is the one Report column whose final argument is true, matching
				// DataSourceNumber in DataSource and id in translation_routing.
				ReportNumber = new ColumnDefinition(TableDefinitions.Report,"ReportNumber", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , false  , true);
				Offline = new ColumnDefinition(TableDefinitions.Report,"Offline", TortebexConstants.SqlParamType.Bool ,true, 0,0,0  , false  , false);
				TestData = new ColumnDefinition(TableDefinitions.Report,"TestData", TortebexConstants.SqlParamType.Bool ,true, 0,0,0  , false  , false);
				DefaultLanguageId = new ColumnDefinition(TableDefinitions.Report,"DefaultLanguageId", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , false  , false);
				IsPublic = new ColumnDefinition(TableDefinitions.Report,"IsPublic", TortebexConstants.SqlParamType.Bool ,false, 0,0,0  , false  , false);
				CreatedBy = new ColumnDefinition(TableDefinitions.Report,"CreatedBy", TortebexConstants.SqlParamType.VarChar ,true, 100,0,0  , false  , false);
				TimeZoneOffset = new ColumnDefinition(TableDefinitions.Report,"TimeZoneOffset", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , false  , false);
				FirstDayOfWeek = new ColumnDefinition(TableDefinitions.Report,"FirstDayOfWeek", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , false  , false);
				CacheExpireRateUnit = new ColumnDefinition(TableDefinitions.Report,"CacheExpireRateUnit", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , false  , false);
				CacheExpireRateN = new ColumnDefinition(TableDefinitions.Report,"CacheExpireRateN", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , false  , false);
				UserId = new ColumnDefinition(TableDefinitions.Report,"UserId", TortebexConstants.SqlParamType.Integer ,false, 0,0,0  , false  , false);
				PersReportProjectId = new ColumnDefinition(TableDefinitions.Report,"PersReportProjectId", TortebexConstants.SqlParamType.Guid ,false, 0,0,0  , false  , false);
				PersReportFormId = new ColumnDefinition(TableDefinitions.Report,"PersReportFormId", TortebexConstants.SqlParamType.VarChar ,false, 50,0,0  , false  , false);
				LastUpdatedDate = new ColumnDefinition(TableDefinitions.Report,"LastUpdatedDate", TortebexConstants.SqlParamType.Datetime ,true, 0,0,0  , false  , false);
				MaxAggregatedTables = new ColumnDefinition(TableDefinitions.Report,"MaxAggregatedTables", TortebexConstants.SqlParamType.Integer ,false, 0,0,0  , false  , false);
				IsExportable = new ColumnDefinition(TableDefinitions.Report,"IsExportable", TortebexConstants.SqlParamType.Bool ,false, 0,0,0  , false  , false);
				CacheExpiryDate = new ColumnDefinition(TableDefinitions.Report,"CacheExpiryDate", TortebexConstants.SqlParamType.Datetime ,false, 0,0,0  , false  , false);
				PowerPointTemplate = new ColumnDefinition(TableDefinitions.Report,"PowerPointTemplate", TortebexConstants.SqlParamType.NVarChar ,false, 255,0,0  , false  , false);
				PersFilterBase = new ColumnDefinition(TableDefinitions.Report,"PersFilterBase", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , false  , false);
				LastLogged = new ColumnDefinition(TableDefinitions.Report,"LastLogged", TortebexConstants.SqlParamType.Datetime ,false, 0,0,0  , false  , false);
				LastFlushed = new ColumnDefinition(TableDefinitions.Report,"LastFlushed", TortebexConstants.SqlParamType.Datetime ,false, 0,0,0  , false  , false);
				UseBitStreams = new ColumnDefinition(TableDefinitions.Report,"UseBitStreams", TortebexConstants.SqlParamType.Bool ,true, 0,0,0  , false  , false);
				RuntimeVersion = new ColumnDefinition(TableDefinitions.Report,"RuntimeVersion", TortebexConstants.SqlParamType.Integer ,false, 0,0,0  , false  , false);
				DeletedTimestamp = new ColumnDefinition(TableDefinitions.Report,"DeletedTimestamp", TortebexConstants.SqlParamType.Datetime ,false, 0,0,0  , false  , false);
				CompanyId = new ColumnDefinition(TableDefinitions.Report,"CompanyId", TortebexConstants.SqlParamType.Integer ,false, 0,0,0  , false  , false);
				PanelId = new ColumnDefinition(TableDefinitions.Report,"PanelId", TortebexConstants.SqlParamType.VarChar ,false, 32,0,0  , false  , false);
				SpecialFlag = new ColumnDefinition(TableDefinitions.Report,"SpecialFlag", TortebexConstants.SqlParamType.Integer ,false, 0,0,0  , false  , false);
				ViewModeAuthorizationUserName = new ColumnDefinition(TableDefinitions.Report,"ViewModeAuthorizationUserName", TortebexConstants.SqlParamType.VarChar ,false, 64,0,0  , false  , false);
				SurveyLayoutId = new ColumnDefinition(TableDefinitions.Report,"SurveyLayoutId", TortebexConstants.SqlParamType.NVarChar ,false, 50,0,0  , false  , false);
				LastChanged = new ColumnDefinition(TableDefinitions.Report,"LastChanged", TortebexConstants.SqlParamType.Datetime ,false, 0,0,0  , false  , false);
				CustomKeywords = new ColumnDefinition(TableDefinitions.Report,"CustomKeywords", TortebexConstants.SqlParamType.NVarChar ,false, 255,0,0  , false  , false);
				LastViewed = new ColumnDefinition(TableDefinitions.Report,"LastViewed", TortebexConstants.SqlParamType.Datetime ,false, 0,0,0  , false  , false);
				IsAjaxEnabled = new ColumnDefinition(TableDefinitions.Report,"IsAjaxEnabled", TortebexConstants.SqlParamType.Bool ,false, 0,0,0  , false  , false);
				LastComponentUpdatePropertyChange = new ColumnDefinition(TableDefinitions.Report,"LastComponentUpdatePropertyChange", TortebexConstants.SqlParamType.Datetime ,false, 0,0,0  , false  , false);
				InstantAnalyticsReport = new ColumnDefinition(TableDefinitions.Report,"InstantAnalyticsReport", TortebexConstants.SqlParamType.Integer ,false, 0,0,0  , false  , false);
				// Each column is registered under the same string as its name argument, so
				// Columns["ReportName"] returns the ReportName definition and OrderedColumns[1] is
				// that same object. The Hashtable compares keys with default string equality,
				// which is case-sensitive, so "reportname" finds nothing. Its indexer returns null
				// for an unknown name rather than throwing.
				Columns["ReportId"]  = ReportId; OrderedColumns.Add(ReportId);
				// The Hashtable indexer overwrites an existing key, while ArrayList.Add always
				// appends. If a name were registered twice, the Hashtable would hold 41 entries
				// and the list 42, and the two would no longer agree.
				Columns["ReportName"]  = ReportName; OrderedColumns.Add(ReportName);
				Columns["ReportMasterContainerId"]  = ReportMasterContainerId; OrderedColumns.Add(ReportMasterContainerId);
				Columns["CreatedDate"]  = CreatedDate; OrderedColumns.Add(CreatedDate);
				Columns["IsTemplate"]  = IsTemplate; OrderedColumns.Add(IsTemplate);
				Columns["DataSourceId"]  = DataSourceId; OrderedColumns.Add(DataSourceId);
				Columns["ReportNumber"]  = ReportNumber; OrderedColumns.Add(ReportNumber);
				Columns["Offline"]  = Offline; OrderedColumns.Add(Offline);
				Columns["TestData"]  = TestData; OrderedColumns.Add(TestData);
				Columns["DefaultLanguageId"]  = DefaultLanguageId; OrderedColumns.Add(DefaultLanguageId);
				Columns["IsPublic"]  = IsPublic; OrderedColumns.Add(IsPublic);
				Columns["CreatedBy"]  = CreatedBy; OrderedColumns.Add(CreatedBy);
				Columns["TimeZoneOffset"]  = TimeZoneOffset; OrderedColumns.Add(TimeZoneOffset);
				Columns["FirstDayOfWeek"]  = FirstDayOfWeek; OrderedColumns.Add(FirstDayOfWeek);
				Columns["CacheExpireRateUnit"]  = CacheExpireRateUnit; OrderedColumns.Add(CacheExpireRateUnit);
				Columns["CacheExpireRateN"]  = CacheExpireRateN; OrderedColumns.Add(CacheExpireRateN);
				Columns["UserId"]  = UserId; OrderedColumns.Add(UserId);
				Columns["PersReportProjectId"]  = PersReportProjectId; OrderedColumns.Add(PersReportProjectId);
				Columns["PersReportFormId"]  = PersReportFormId; OrderedColumns.Add(PersReportFormId);
				Columns["LastUpdatedDate"]  = LastUpdatedDate; OrderedColumns.Add(LastUpdatedDate);
				Columns["MaxAggregatedTables"]  = MaxAggregatedTables; OrderedColumns.Add(MaxAggregatedTables);
				Columns["IsExportable"]  = IsExportable; OrderedColumns.Add(IsExportable);
				Columns["CacheExpiryDate"]  = CacheExpiryDate; OrderedColumns.Add(CacheExpiryDate);
				Columns["PowerPointTemplate"]  = PowerPointTemplate; OrderedColumns.Add(PowerPointTemplate);
				Columns["PersFilterBase"]  = PersFilterBase; OrderedColumns.Add(PersFilterBase);
				Columns["LastLogged"]  = LastLogged; OrderedColumns.Add(LastLogged);
				Columns["LastFlushed"]  = LastFlushed; OrderedColumns.Add(LastFlushed);
				Columns["UseBitStreams"]  = UseBitStreams; OrderedColumns.Add(UseBitStreams);
				Columns["RuntimeVersion"]  = RuntimeVersion; OrderedColumns.Add(RuntimeVersion);
				Columns["DeletedTimestamp"]  = DeletedTimestamp; OrderedColumns.Add(DeletedTimestamp);
				Columns["CompanyId"]  = CompanyId; OrderedColumns.Add(CompanyId);
				Columns["PanelId"]  = PanelId; OrderedColumns.Add(PanelId);
				Columns["SpecialFlag"]  = SpecialFlag; OrderedColumns.Add(SpecialFlag);
				Columns["ViewModeAuthorizationUserName"]  = ViewModeAuthorizationUserName; OrderedColumns.Add(ViewModeAuthorizationUserName);
				Columns["SurveyLayoutId"]  = SurveyLayoutId; OrderedColumns.Add(SurveyLayoutId);
				Columns["LastChanged"]  = LastChanged; OrderedColumns.Add(LastChanged);
				Columns["CustomKeywords"]  = CustomKeywords; OrderedColumns.Add(CustomKeywords);
				Columns["LastViewed"]  = LastViewed; OrderedColumns.Add(LastViewed);
				Columns["IsAjaxEnabled"]  = IsAjaxEnabled; OrderedColumns.Add(IsAjaxEnabled);
				Columns["LastComponentUpdatePropertyChange"]  = LastComponentUpdatePropertyChange; OrderedColumns.Add(LastComponentUpdatePropertyChange);
				// This is the last registration, so InstantAnalyticsReport sits at index 40 of
				// OrderedColumns. Any column added to Report needs both a creation line above and
				// a registration line here to appear in either collection.
				Columns["InstantAnalyticsReport"]  = InstantAnalyticsReport; OrderedColumns.Add(InstantAnalyticsReport);

			}
			
			/// <summary>
			/// Returns the static Hashtable itself rather than a copy. Every Report instance hands
			/// out the same object, so any entry a caller adds or removes is seen by all other
			/// users of Report.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}
			
			/// <summary>
			/// Enumerating a Hashtable gives no guaranteed order, so this list is the way to get
			/// columns in registration order. For Report that runs from ReportId at index 0 to
			/// InstantAnalyticsReport at index 40.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}	
		
		/// <summary>
		/// Column set for the translation_routing table. Its names are lowercase and
		/// underscore-separated, and because lookups are case-sensitive, callers must pass them
		/// exactly as written.
		/// </summary>
		public class translation_routing:ColumnDefinitionCollection
		{
			/// <summary>
			/// These collections and the column fields below are set by static field initializers.
			/// C# runs those in textual order before the static constructor body, so every field is
			/// already non-null when the constructor registers it.
			/// </summary>
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			/// <summary>
			/// id is the only column in this class with both trailing flags true. Every column
			/// passes true as the fourth argument except object_id, nodename_txt and status_cde.
			/// </summary>
			public static ColumnDefinition id = new ColumnDefinition(TableDefinitions.translation_routing,"id", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , true  , true);
			public static ColumnDefinition project_id = new ColumnDefinition(TableDefinitions.translation_routing,"project_id", TortebexConstants.SqlParamType.VarChar ,true, 50,0,0  , false  , false);
			public static ColumnDefinition username_txt = new ColumnDefinition(TableDefinitions.translation_routing,"username_txt", TortebexConstants.SqlParamType.VarChar ,true, 64,0,0  , false  , false);
			public static ColumnDefinition lang_id = new ColumnDefinition(TableDefinitions.translation_routing,"lang_id", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , false  , false);
			public static ColumnDefinition object_id = new ColumnDefinition(TableDefinitions.translation_routing,"object_id", TortebexConstants.SqlParamType.VarChar ,false, 64,0,0  , false  , false);
			public static ColumnDefinition nodename_txt = new ColumnDefinition(TableDefinitions.translation_routing,"nodename_txt", TortebexConstants.SqlParamType.VarChar ,false, 64,0,0  , false  , false);
			/// <summary>
			/// status_cde has the smallest nonzero fifth argument in this class, 16. The other
			/// string columns here use 50 or 64.
			/// </summary>
			public static ColumnDefinition status_cde = new ColumnDefinition(TableDefinitions.translation_routing,"status_cde", TortebexConstants.SqlParamType.VarChar ,false, 16,0,0  , false  , false);
			
			/// <summary>
			/// Registers the seven columns in field order, so OrderedColumns[0] is id and
			/// OrderedColumns[6] is status_cde. Columns["lang_id"] returns the lang_id definition.
			/// </summary>
			static translation_routing() {
				Columns["id"]  = id; OrderedColumns.Add(id);
				Columns["project_id"]  = project_id; OrderedColumns.Add(project_id);
				Columns["username_txt"]  = username_txt; OrderedColumns.Add(username_txt);
				Columns["lang_id"]  = lang_id; OrderedColumns.Add(lang_id);
				Columns["object_id"]  = object_id; OrderedColumns.Add(object_id);
				Columns["nodename_txt"]  = nodename_txt; OrderedColumns.Add(nodename_txt);
				Columns["status_cde"]  = status_cde; OrderedColumns.Add(status_cde);

			}
			
			/// <summary>
			/// Like Report.GetColumns, this returns the shared static table, so every
			/// translation_routing instance returns the same object.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}
			
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}	

#region DataSource
		
		/// <summary>
		/// Nine columns for the DataSource table. DataSourceId carries the eighth-argument flag and
		/// DataSourceNumber the last one, the same pattern Report uses for ReportId and
		/// ReportNumber.
		/// </summary>
		public class DataSource:ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static   ColumnDefinition DataSourceId = new ColumnDefinition(TableDefinitions.DataSource,"DataSourceId", TortebexConstants.SqlParamType.Guid ,true, 0,0,0  , true  , false);
			public static ColumnDefinition DataSourceName = new ColumnDefinition(TableDefinitions.DataSource,"DataSourceName", TortebexConstants.SqlParamType.NVarChar ,true, 100,0,0  , false  , false);
			public static ColumnDefinition Created = new ColumnDefinition(TableDefinitions.DataSource,"Created", TortebexConstants.SqlParamType.Datetime ,true, 0,0,0  , false  , false);
			public static ColumnDefinition DataSourceNumber = new ColumnDefinition(TableDefinitions.DataSource,"DataSourceNumber", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , false  , true);
			/// <summary>
			/// This CreatedBy passes 64 as its fifth argument, whereas Report.CreatedBy passes 100.
			/// Each class owns a separate ColumnDefinition, so changing one leaves the other as it
			/// is.
			/// </summary>
			public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.DataSource,"CreatedBy", TortebexConstants.SqlParamType.VarChar ,true, 64,0,0  , false  , false);
			public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.DataSource,"UserId", TortebexConstants.SqlParamType.Integer ,false, 0,0,0  , false  , false);
			public static ColumnDefinition DeletedTimestamp = new ColumnDefinition(TableDefinitions.DataSource,"DeletedTimestamp", TortebexConstants.SqlParamType.Datetime ,false, 0,0,0  , false  , false);
			/// <summary>
			/// CompanyId passes true as the fourth argument here, while Report.CompanyId passes
			/// false. Same-named columns in different classes are not required to match.
			/// </summary>
			public static ColumnDefinition CompanyId = new ColumnDefinition(TableDefinitions.DataSource,"CompanyId", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , false  , false);
			/// <summary>
			/// HubId is the only column in these classes declared with SqlParamType.Long.
			/// </summary>
			public static ColumnDefinition HubId = new ColumnDefinition(TableDefinitions.DataSource,"HubId", TortebexConstants.SqlParamType.Long ,false, 0,0,0  , false  , false);
			
			/// <summary>
			/// The order of these registration lines, not the order of the fields, decides
			/// OrderedColumns. Here the two match, so index 0 is DataSourceId and index 8 is HubId.
			/// </summary>
			static DataSource() {
				Columns["DataSourceId"]  = DataSourceId; OrderedColumns.Add(DataSourceId);
				Columns["DataSourceName"]  = DataSourceName; OrderedColumns.Add(DataSourceName);
				Columns["Created"]  = Created; OrderedColumns.Add(Created);
				Columns["DataSourceNumber"]  = DataSourceNumber; OrderedColumns.Add(DataSourceNumber);
				Columns["CreatedBy"]  = CreatedBy; OrderedColumns.Add(CreatedBy);
				Columns["UserId"]  = UserId; OrderedColumns.Add(UserId);
				Columns["DeletedTimestamp"]  = DeletedTimestamp; OrderedColumns.Add(DeletedTimestamp);
				Columns["CompanyId"]  = CompanyId; OrderedColumns.Add(CompanyId);
				Columns["HubId"]  = HubId; OrderedColumns.Add(HubId);

			}
			
			public override Hashtable GetColumns()
			{
				return Columns;
			}
			
			/// <summary>
			/// Returns the nine definitions in registration order, as the same shared ArrayList on
			/// every call.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		/// <summary>
		/// Column set for DataSourceNode, twelve columns registered in field order. The DsProject_
		/// and DsOperation_ prefixes are part of the registered names, so lookups must include
		/// them.
		/// </summary>
		public class DataSourceNode:ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			/// <summary>
			/// NodeId is the one column here whose eighth argument is true. ParentNodeId passes
			/// false for both that flag and the fourth argument, unlike its counterpart in
			/// DataSourceNode_SelfRef.
			/// </summary>
			public static ColumnDefinition NodeId = new ColumnDefinition(TableDefinitions.DataSourceNode,"NodeId", TortebexConstants.SqlParamType.Guid ,true, 0,0,0  , true  , false);
			public static ColumnDefinition ParentNodeId = new ColumnDefinition(TableDefinitions.DataSourceNode,"ParentNodeId", TortebexConstants.SqlParamType.Guid ,false, 0,0,0  , false  , false);
			public static ColumnDefinition DataSourceId = new ColumnDefinition(TableDefinitions.DataSourceNode,"DataSourceId", TortebexConstants.SqlParamType.Guid ,true, 0,0,0  , false  , false);
			public static ColumnDefinition Name = new ColumnDefinition(TableDefinitions.DataSourceNode,"Name", TortebexConstants.SqlParamType.NVarChar ,true, 100,0,0  , false  , false);
			public static ColumnDefinition DsProject_ProjectId = new ColumnDefinition(TableDefinitions.DataSourceNode,"DsProject_ProjectId", TortebexConstants.SqlParamType.Guid ,false, 0,0,0  , false  , false);
			public static ColumnDefinition DsProject_TableId = new ColumnDefinition(TableDefinitions.DataSourceNode,"DsProject_TableId", TortebexConstants.SqlParamType.VarChar ,false, 50,0,0  , false  , false);
			/// <summary>
			/// DsProject_JoinKeys has a fifth argument of 500, the largest in this document.
			/// </summary>
			public static ColumnDefinition DsProject_JoinKeys = new ColumnDefinition(TableDefinitions.DataSourceNode,"DsProject_JoinKeys", TortebexConstants.SqlParamType.VarChar ,false, 500,0,0  , false  , false);
			public static ColumnDefinition DsOperation_OperationType = new ColumnDefinition(TableDefinitions.DataSourceNode,"DsOperation_OperationType", TortebexConstants.SqlParamType.Integer ,false, 0,0,0  , false  , false);
			public static ColumnDefinition Sort = new ColumnDefinition(TableDefinitions.DataSourceNode,"Sort", TortebexConstants.SqlParamType.Integer ,false, 0,0,0  , false  , false);
			/// <summary>
			/// _RelativeToPosition is a Char column with a fifth argument of 1. Both
			/// underscore-prefixed columns are registered under their names with the underscore, so
			/// Columns["RelativeToId"] without it returns null.
			/// </summary>
			public static ColumnDefinition _RelativeToPosition = new ColumnDefinition(TableDefinitions.DataSourceNode,"_RelativeToPosition", TortebexConstants.SqlParamType.Char ,false, 1,0,0  , false  , false);
			public static ColumnDefinition _RelativeToId = new ColumnDefinition(TableDefinitions.DataSourceNode,"_RelativeToId", TortebexConstants.SqlParamType.Guid ,false, 0,0,0  , false  , false);
			public static ColumnDefinition DataSourceNodeIdent = new ColumnDefinition(TableDefinitions.DataSourceNode,"DataSourceNodeIdent", TortebexConstants.SqlParamType.VarChar ,true, 50,0,0  , false  , false);
			
			/// <summary>
			/// Twelve registrations, from NodeId at index 0 to DataSourceNodeIdent at index 11.
			/// DataSourceNodeIdent is the only string column here besides Name whose fourth
			/// argument is true.
			/// </summary>
			static DataSourceNode() {
				Columns["NodeId"]  = NodeId; OrderedColumns.Add(NodeId);
				Columns["ParentNodeId"]  = ParentNodeId; OrderedColumns.Add(ParentNodeId);
				Columns["DataSourceId"]  = DataSourceId; OrderedColumns.Add(DataSourceId);
				Columns["Name"]  = Name; OrderedColumns.Add(Name);
				Columns["DsProject_ProjectId"]  = DsProject_ProjectId; OrderedColumns.Add(DsProject_ProjectId);
				Columns["DsProject_TableId"]  = DsProject_TableId; OrderedColumns.Add(DsProject_TableId);
				Columns["DsProject_JoinKeys"]  = DsProject_JoinKeys; OrderedColumns.Add(DsProject_JoinKeys);
				Columns["DsOperation_OperationType"]  = DsOperation_OperationType; OrderedColumns.Add(DsOperation_OperationType);
				Columns["Sort"]  = Sort; OrderedColumns.Add(Sort);
				Columns["_RelativeToPosition"]  = _RelativeToPosition; OrderedColumns.Add(_RelativeToPosition);
				Columns["_RelativeToId"]  = _RelativeToId; OrderedColumns.Add(_RelativeToId);
				Columns["DataSourceNodeIdent"]  = DataSourceNodeIdent; OrderedColumns.Add(DataSourceNodeIdent);

			}
			
			public override Hashtable GetColumns()
			{
				return Columns;
			}
			
			/// <summary>
			/// Walking this list yields the columns in the order registered above.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		/// <summary>
		/// Three-column set for DataSourceNode_SelfRef. Both NodeId and ParentNodeId pass true for
		/// the fourth and eighth arguments. Apart from DataSourceLastAccessed, this is the only
		/// class in which more than one column sets the eighth flag.
		/// </summary>
		public class DataSourceNode_SelfRef:ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition NodeId = new ColumnDefinition(TableDefinitions.DataSourceNode_SelfRef,"NodeId", TortebexConstants.SqlParamType.Guid ,true, 0,0,0  , true  , false);
			public static ColumnDefinition ParentNodeId = new ColumnDefinition(TableDefinitions.DataSourceNode_SelfRef,"ParentNodeId", TortebexConstants.SqlParamType.Guid ,true, 0,0,0  , true  , false);
			/// <summary>
			/// LevelsBelow is the only column of this class whose eighth argument is false.
			/// </summary>
			public static ColumnDefinition LevelsBelow = new ColumnDefinition(TableDefinitions.DataSourceNode_SelfRef,"LevelsBelow", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , false  , false);
			
			/// <summary>
			/// Registers NodeId, ParentNodeId and LevelsBelow at indexes 0, 1 and 2. Names are
			/// shared with DataSourceNode, but each class keeps its own Hashtable, so the two never
			/// collide.
			/// </summary>
			static DataSourceNode_SelfRef() {
				Columns["NodeId"]  = NodeId; OrderedColumns.Add(NodeId);
				Columns["ParentNodeId"]  = ParentNodeId; OrderedColumns.Add(ParentNodeId);
				Columns["LevelsBelow"]  = LevelsBelow; OrderedColumns.Add(LevelsBelow);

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
		
		/// <summary>
		/// Four-column set for DataSourceProject. DataSourceProjectId carries the eighth-argument
		/// flag.
		/// </summary>
		public class DataSourceProject:ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition DataSourceProjectId = new ColumnDefinition(TableDefinitions.DataSourceProject,"DataSourceProjectId", TortebexConstants.SqlParamType.Guid ,true, 0,0,0  , true  , false);
			public static ColumnDefinition DataSourceId = new ColumnDefinition(TableDefinitions.DataSourceProject,"DataSourceId", TortebexConstants.SqlParamType.Guid ,true, 0,0,0  , false  , false);
			/// <summary>
			/// ProjectCode and ProjectAlias are both VarChar with a fifth argument of 50, and both
			/// pass true as the fourth argument.
			/// </summary>
			public static ColumnDefinition ProjectCode = new ColumnDefinition(TableDefinitions.DataSourceProject,"ProjectCode", TortebexConstants.SqlParamType.VarChar ,true, 50,0,0  , false  , false);
			
			public static ColumnDefinition ProjectAlias = new ColumnDefinition(TableDefinitions.DataSourceProject,"ProjectAlias", TortebexConstants.SqlParamType.VarChar ,true, 50,0,0  , false  , false);
			
			/// <summary>
			/// Registers the four columns in field order, so ProjectAlias, declared after a blank
			/// line, still lands last at index 3.
			/// </summary>
			static DataSourceProject() {
				Columns["DataSourceProjectId"]  = DataSourceProjectId; OrderedColumns.Add(DataSourceProjectId);
				Columns["DataSourceId"]  = DataSourceId; OrderedColumns.Add(DataSourceId);
				Columns["ProjectCode"]  = ProjectCode; OrderedColumns.Add(ProjectCode);
				Columns["ProjectAlias"]  = ProjectAlias; OrderedColumns.Add(ProjectAlias);
			}
			
			/// <summary>
			/// Returns the shared four-entry table, keyed by the exact strings registered above.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}
			
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		
		public partial class DataSourceLastAccessed:ColumnDefinitionCollection 
		{
			/// <summary>
			/// Static collections for DataSourceLastAccessed, created by field initializers like
			/// those of the other classes.
			/// </summary>
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			/// <summary>
			/// DataSourceId and UserId both pass true as the eighth argument, as NodeId and
			/// ParentNodeId do in DataSourceNode_SelfRef.
			/// </summary>
			public static ColumnDefinition DataSourceId = new ColumnDefinition(TableDefinitions.DataSourceLastAccessed,"DataSourceId", TortebexConstants.SqlParamType.Guid ,true, 0,0,0  , true  , false);
			public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.DataSourceLastAccessed,"UserId", TortebexConstants.SqlParamType.Integer ,true, 0,0,0  , true  , false);
			/// <summary>
			/// AccessedDate is a Datetime column whose eighth and last arguments are both false,
			/// while its fourth argument is true.
			/// </summary>
			public static ColumnDefinition AccessedDate = new ColumnDefinition(TableDefinitions.DataSourceLastAccessed,"AccessedDate", TortebexConstants.SqlParamType.Datetime ,true, 0,0,0  , false  , false);
		}
#endregion
		
	}
}
