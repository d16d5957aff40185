/*
 * Describes the columns of four monitoring tables and a survey table as static ColumnDefinition
 * objects, each built from its table, column name, parameter type, a flag, three integers and two
 * more flags. For each monitoring class a static constructor registers every definition twice:
 * once in a Hashtable keyed by the column name for lookup, and once in an ArrayList whose order is
 * the order of the Add calls. The overridden GetColumns and GetOrderedColumns return those static
 * collections, so every instance of one class sees the same definitions. The survey class declares
 * its column fields with the same constructor.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
    public partial struct ColumnDefinitions
    {
        public partial class ReportalMonitor : ColumnDefinitionCollection
        {
            /// <summary>
            /// Runs once per application domain, before the first access to a static member of
            /// ReportalMonitor or the first instance, and the runtime keeps other threads from
            /// seeing the class half-initialised. It creates both collections first, then builds
            /// the 21 definitions, then adds them. The collections must exist before any Add, and
            /// each field must already hold its definition, because Add stores whatever reference
            /// the field holds at that moment.
            /// </summary>
            static ReportalMonitor()
            {
                // Fresh collections are assigned here, so both start empty when the Add calls
                // below run.
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                // Id is the only ReportalMonitor column whose last two arguments are true. It uses
                // Long, where WebServiceMonitor's Id uses Integer. The fourth argument is true
                // only for Id, Performed, UserId, UserType and IsPdfExport.
                Id = new ColumnDefinition(TableDefinitions.ReportalMonitor, "Id", TortebexConstants.SqlParamType.Long, true, 0, 0, 0, true, true);
                ReportId = new ColumnDefinition(TableDefinitions.ReportalMonitor, "ReportId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
                CpuMillisTotal = new ColumnDefinition(TableDefinitions.ReportalMonitor, "CpuMillisTotal", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                CpuMillisUserCode = new ColumnDefinition(TableDefinitions.ReportalMonitor, "CpuMillisUserCode", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                RealMillisTotal = new ColumnDefinition(TableDefinitions.ReportalMonitor, "RealMillisTotal", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ErrorFlag = new ColumnDefinition(TableDefinitions.ReportalMonitor, "ErrorFlag", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                ErrorString = new ColumnDefinition(TableDefinitions.ReportalMonitor, "ErrorString", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
                Performed = new ColumnDefinition(TableDefinitions.ReportalMonitor, "Performed", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
                // The fifth argument is non-zero only for the NVarChar and VarChar columns: 150
                // for PageName, 256 for WebServer and 30 for PortalId. NText and the fixed-size
                // types pass 0.
                PageName = new ColumnDefinition(TableDefinitions.ReportalMonitor, "PageName", TortebexConstants.SqlParamType.NVarChar, false, 150, 0, 0, false, false);
                Cached = new ColumnDefinition(TableDefinitions.ReportalMonitor, "Cached", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                WebServer = new ColumnDefinition(TableDefinitions.ReportalMonitor, "WebServer", TortebexConstants.SqlParamType.VarChar, false, 256, 0, 0, false, false);
                ViewMode = new ColumnDefinition(TableDefinitions.ReportalMonitor, "ViewMode", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                ViewModePageId = new ColumnDefinition(TableDefinitions.ReportalMonitor, "ViewModePageId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
                UserId = new ColumnDefinition(TableDefinitions.ReportalMonitor, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                UserType = new ColumnDefinition(TableDefinitions.ReportalMonitor, "UserType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                PortalId = new ColumnDefinition(TableDefinitions.ReportalMonitor, "PortalId", TortebexConstants.SqlParamType.VarChar, false, 30, 0, 0, false, false);
                IsPdfExport = new ColumnDefinition(TableDefinitions.ReportalMonitor, "IsPdfExport", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
                WarningFlag = new ColumnDefinition(TableDefinitions.ReportalMonitor, "WarningFlag", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                ComponentId = new ColumnDefinition(TableDefinitions.ReportalMonitor, "ComponentId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
                ServiceId = new ColumnDefinition(TableDefinitions.ReportalMonitor, "ServiceId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                IsService = new ColumnDefinition(TableDefinitions.ReportalMonitor, "IsService", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);

                // Add columns to the list of columns.
                Columns.Add("Id", Id);
                // Each column goes into both collections in the same step, so the ArrayList order
                // matches the construction order above: Id at index 0, ReportId at 1 and IsService
                // last at 20. Hashtable.Add throws ArgumentException on a repeated key, and inside
                // a static constructor that surfaces as TypeInitializationException on first use,
                // so a duplicate name here leaves the whole class unusable.
                OrderedColumns.Add(Id);
                // The key string is written separately from the name passed to the
                // ColumnDefinition, and the two agree in every entry, so renaming a column means
                // changing both. The default Hashtable comparison is case-sensitive, so a lookup
                // of "reportid" would not find this column.
                Columns.Add("ReportId", ReportId);
                OrderedColumns.Add(ReportId);
                Columns.Add("CpuMillisTotal", CpuMillisTotal);
                OrderedColumns.Add(CpuMillisTotal);
                Columns.Add("CpuMillisUserCode", CpuMillisUserCode);
                OrderedColumns.Add(CpuMillisUserCode);
                Columns.Add("RealMillisTotal", RealMillisTotal);
                OrderedColumns.Add(RealMillisTotal);
                Columns.Add("ErrorFlag", ErrorFlag);
                OrderedColumns.Add(ErrorFlag);
                Columns.Add("ErrorString", ErrorString);
                OrderedColumns.Add(ErrorString);
                Columns.Add("Performed", Performed);
                OrderedColumns.Add(Performed);
                Columns.Add("PageName", PageName);
                OrderedColumns.Add(PageName);
                Columns.Add("Cached", Cached);
                OrderedColumns.Add(Cached);
                Columns.Add("WebServer", WebServer);
                OrderedColumns.Add(WebServer);
                Columns.Add("ViewMode", ViewMode);
                OrderedColumns.Add(ViewMode);
                Columns.Add("ViewModePageId", ViewModePageId);
                OrderedColumns.Add(ViewModePageId);
                Columns.Add("UserId", UserId);
                OrderedColumns.Add(UserId);
                Columns.Add("UserType", UserType);
                OrderedColumns.Add(UserType);
                Columns.Add("PortalId", PortalId);
                OrderedColumns.Add(PortalId);
                Columns.Add("IsPdfExport", IsPdfExport);
                OrderedColumns.Add(IsPdfExport);
                Columns.Add("WarningFlag", WarningFlag);
                OrderedColumns.Add(WarningFlag);
                Columns.Add("ComponentId", ComponentId);
                OrderedColumns.Add(ComponentId);
                Columns.Add("ServiceId", ServiceId);
                OrderedColumns.Add(ServiceId);
                // IsService is added last, so it is the final item GetOrderedColumns returns. A
                // column appended after it would land at index 21.
                Columns.Add("IsService", IsService);
                OrderedColumns.Add(IsService);
            }

            /// <summary>
            /// Returns the static table itself. No copy is made, so an entry a caller adds or
            /// removes is seen by every later caller of this class.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// Returns the same ArrayList on each call. Code that needs columns in a fixed order
            /// should use this list, because the Hashtable's enumeration order is not defined.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>
        /// Column set for the ReportMonitor table, with 15 columns. Here the collections and
        /// definitions come from static field initializers, which run in declaration order before
        /// the static constructor body. So both collections and all 15 fields are set by the time
        /// the Add calls run. PageName is VarChar of 256 rather than NVarChar of 150, and the class
        /// has ProjectId and Context but no UserId, UserType or PortalId.
        /// </summary>
        public class ReportMonitor : ColumnDefinitionCollection
        {
            // List of columns.
            private static Hashtable Columns = new Hashtable();
            // Ordered list of columns. Order of calls to Add method is used to determine order of columns listing.
            private static ArrayList OrderedColumns = new ArrayList();
            // Properties.
            public static ColumnDefinition Id = new ColumnDefinition(TableDefinitions.ReportMonitor, "Id", TortebexConstants.SqlParamType.Long, true, 0, 0, 0, true, true);
            public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportMonitor, "ReportId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
            public static ColumnDefinition CpuMillisTotal = new ColumnDefinition(TableDefinitions.ReportMonitor, "CpuMillisTotal", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition CpuMillisUserCode = new ColumnDefinition(TableDefinitions.ReportMonitor, "CpuMillisUserCode", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition RealMillisTotal = new ColumnDefinition(TableDefinitions.ReportMonitor, "RealMillisTotal", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition ErrorFlag = new ColumnDefinition(TableDefinitions.ReportMonitor, "ErrorFlag", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            public static ColumnDefinition ErrorString = new ColumnDefinition(TableDefinitions.ReportMonitor, "ErrorString", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            /// <summary>
            /// Performed and Id are the only ReportMonitor columns whose fourth argument is true.
            /// </summary>
            public static ColumnDefinition Performed = new ColumnDefinition(TableDefinitions.ReportMonitor, "Performed", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            public static ColumnDefinition PageName = new ColumnDefinition(TableDefinitions.ReportMonitor, "PageName", TortebexConstants.SqlParamType.VarChar, false, 256, 0, 0, false, false);
            public static ColumnDefinition Cached = new ColumnDefinition(TableDefinitions.ReportMonitor, "Cached", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            public static ColumnDefinition WebServer = new ColumnDefinition(TableDefinitions.ReportMonitor, "WebServer", TortebexConstants.SqlParamType.VarChar, false, 256, 0, 0, false, false);
            public static ColumnDefinition ViewMode = new ColumnDefinition(TableDefinitions.ReportMonitor, "ViewMode", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            /// <summary>
            /// Context appears in no other class here. ProjectId is sized 50, as in
            /// BitStreamMonitor, while WebServiceMonitor sizes it 32.
            /// </summary>
            public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.ReportMonitor, "ProjectId", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
            public static ColumnDefinition Context = new ColumnDefinition(TableDefinitions.ReportMonitor, "Context", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition ViewModePageId = new ColumnDefinition(TableDefinitions.ReportMonitor, "ViewModePageId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);

            /// <summary>
            /// Only fills the collections. Where a field is declared in the source does not affect
            /// the Add calls, since every static initializer finishes before this body runs.
            /// </summary>
            static ReportMonitor()
            {
                // Add columns to the list of columns.
                Columns.Add("Id", Id);
                // Keeps the same pairing as the other classes, with each Add to Columns followed
                // by an Add to OrderedColumns. This gives ProjectId index 12, Context 13 and
                // ViewModePageId 14.
                OrderedColumns.Add(Id);
                Columns.Add("ReportId", ReportId);
                OrderedColumns.Add(ReportId);
                Columns.Add("CpuMillisTotal", CpuMillisTotal);
                OrderedColumns.Add(CpuMillisTotal);
                Columns.Add("CpuMillisUserCode", CpuMillisUserCode);
                OrderedColumns.Add(CpuMillisUserCode);
                Columns.Add("RealMillisTotal", RealMillisTotal);
                OrderedColumns.Add(RealMillisTotal);
                Columns.Add("ErrorFlag", ErrorFlag);
                OrderedColumns.Add(ErrorFlag);
                Columns.Add("ErrorString", ErrorString);
                OrderedColumns.Add(ErrorString);
                Columns.Add("Performed", Performed);
                OrderedColumns.Add(Performed);
                Columns.Add("PageName", PageName);
                OrderedColumns.Add(PageName);
                Columns.Add("Cached", Cached);
                OrderedColumns.Add(Cached);
                Columns.Add("WebServer", WebServer);
                OrderedColumns.Add(WebServer);
                Columns.Add("ViewMode", ViewMode);
                OrderedColumns.Add(ViewMode);
                Columns.Add("ProjectId", ProjectId);
                OrderedColumns.Add(ProjectId);
                Columns.Add("Context", Context);
                OrderedColumns.Add(Context);
                // ViewModePageId is added last and so ends the ordered list, even though in
                // ReportalMonitor it sits in the middle. Each class's order comes only from its
                // own Add sequence.
                Columns.Add("ViewModePageId", ViewModePageId);
                OrderedColumns.Add(ViewModePageId);
            }

            /// <summary>
            /// Returns the static table shared by all ReportMonitor instances, keyed by the exact
            /// strings used in the constructor.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// Returns the list filled in the constructor, in Add order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>
        /// Column set for the WebServiceMonitor table, with 15 columns. Its two collections are
        /// static readonly, so the fields cannot be reassigned after type initialization, although
        /// their contents can still change through Add or Remove. Id uses Integer rather than Long.
        /// Id and Performed are the only columns whose fourth argument is true.
        /// </summary>
        public class WebServiceMonitor : ColumnDefinitionCollection
        {
            // List of columns.
            private static readonly Hashtable Columns = new Hashtable();

            // Ordered list of columns. Order of calls to Add method is used to determine order of columns listing.
            private static readonly ArrayList OrderedColumns = new ArrayList();

            // Properties.
            public static ColumnDefinition Id = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "Id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            /// <summary>
            /// String columns mix NVarChar (WebserviceName 100, MethodName 100, WebServer 256,
            /// UserName 64) and VarChar (IpAddress 64, ProjectId 32). WebServer is NVarChar here
            /// but VarChar in the other three monitor classes.
            /// </summary>
            public static ColumnDefinition WebserviceName = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "WebserviceName", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
            public static ColumnDefinition CpuMillisTotal = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "CpuMillisTotal", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition CpuMillisUserCode = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "CpuMillisUserCode", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition RealMillisTotal = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "RealMillisTotal", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition ErrorFlag = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "ErrorFlag", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            public static ColumnDefinition ErrorString = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "ErrorString", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            public static ColumnDefinition Performed = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "Performed", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            public static ColumnDefinition MethodName = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "MethodName", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
            public static ColumnDefinition WebServer = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "WebServer", TortebexConstants.SqlParamType.NVarChar, false, 256, 0, 0, false, false);
            /// <summary>
            /// UserId passes false as its fourth argument here, while ReportalMonitor and
            /// BitStreamMonitor pass true for their UserId.
            /// </summary>
            public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "UserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition UserName = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "UserName", TortebexConstants.SqlParamType.NVarChar, false, 64, 0, 0, false, false);
            public static ColumnDefinition CustomKey = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "CustomKey", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition IpAddress = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "IpAddress", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
            public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.WebServiceMonitor, "ProjectId", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);

            /// <summary>
            /// Registers the 15 columns in declaration order, putting WebserviceName at index 1,
            /// MethodName at 8 and ProjectId last at 14.
            /// </summary>
            static WebServiceMonitor()
            {
                // Add columns to the list of columns.
                Columns.Add("Id", Id);
                OrderedColumns.Add(Id);
                // Lookups must use this exact spelling. A request for "WebServiceName" finds no
                // key, and the Hashtable indexer returns null for it.
                Columns.Add("WebserviceName", WebserviceName);
                OrderedColumns.Add(WebserviceName);
                Columns.Add("CpuMillisTotal", CpuMillisTotal);
                OrderedColumns.Add(CpuMillisTotal);
                Columns.Add("CpuMillisUserCode", CpuMillisUserCode);
                OrderedColumns.Add(CpuMillisUserCode);
                Columns.Add("RealMillisTotal", RealMillisTotal);
                OrderedColumns.Add(RealMillisTotal);
                Columns.Add("ErrorFlag", ErrorFlag);
                OrderedColumns.Add(ErrorFlag);
                Columns.Add("ErrorString", ErrorString);
                OrderedColumns.Add(ErrorString);
                Columns.Add("Performed", Performed);
                OrderedColumns.Add(Performed);
                Columns.Add("MethodName", MethodName);
                OrderedColumns.Add(MethodName);
                Columns.Add("WebServer", WebServer);
                OrderedColumns.Add(WebServer);
                Columns.Add("UserId", UserId);
                OrderedColumns.Add(UserId);
                Columns.Add("UserName", UserName);
                OrderedColumns.Add(UserName);
                Columns.Add("CustomKey", CustomKey);
                OrderedColumns.Add(CustomKey);
                Columns.Add("IpAddress", IpAddress);
                OrderedColumns.Add(IpAddress);
                Columns.Add("ProjectId", ProjectId);
                OrderedColumns.Add(ProjectId);
            }

            /// <summary>
            /// Returns the static table shared by all WebServiceMonitor instances.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// Returns the ordered list, which has the same 15 definitions as the table.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>
        /// Column set for the BitStreamMonitor table, the widest here with 26 columns. Beside
        /// CpuMillisTotal, CpuMillisUserCode and RealMillisTotal it has a parallel trio of
        /// Client-prefixed Integer columns. Its identifiers include ReportId, PageId and
        /// WysiwygComponentId, all Guid. Id, Performed, UserId and UserType are the only columns
        /// whose fourth argument is true.
        /// </summary>
        public class BitStreamMonitor : ColumnDefinitionCollection
        {
            // List of columns.
            private static Hashtable Columns = new Hashtable();
            // Ordered list of columns. Order of calls to Add method is used to determine order of columns listing.
            private static ArrayList OrderedColumns = new ArrayList();
            // Properties.
            public static ColumnDefinition Id = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "Id", TortebexConstants.SqlParamType.Long, true, 0, 0, 0, true, true);
            public static ColumnDefinition OperationType = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "OperationType", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "ReportId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
            public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "ProjectId", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
            public static ColumnDefinition CpuMillisTotal = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "CpuMillisTotal", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition CpuMillisUserCode = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "CpuMillisUserCode", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition RealMillisTotal = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "RealMillisTotal", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// The three Client columns match the three columns above them in every argument except
            /// the name.
            /// </summary>
            public static ColumnDefinition ClientCpuMillisTotal = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "ClientCpuMillisTotal", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition ClientCpuMillisUserCode = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "ClientCpuMillisUserCode", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition ClientRealMillisTotal = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "ClientRealMillisTotal", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition ErrorFlag = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "ErrorFlag", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            public static ColumnDefinition ErrorString = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "ErrorString", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            public static ColumnDefinition Performed = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "Performed", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            public static ColumnDefinition PageName = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "PageName", TortebexConstants.SqlParamType.NVarChar, false, 150, 0, 0, false, false);
            public static ColumnDefinition PageId = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "PageId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
            public static ColumnDefinition WysiwygComponentId = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "WysiwygComponentId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
            public static ColumnDefinition TaskInstanceId = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "TaskInstanceId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition Application = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "Application", TortebexConstants.SqlParamType.VarChar, false, 256, 0, 0, false, false);
            public static ColumnDefinition WebServer = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "WebServer", TortebexConstants.SqlParamType.VarChar, false, 256, 0, 0, false, false);
            /// <summary>
            /// BitstreamServer is sized 255, Application and WebServer 256, and BitstreamVariant
            /// 128. Each size is passed as given, and nothing here checks one against another.
            /// </summary>
            public static ColumnDefinition BitstreamServer = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "BitstreamServer", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
            public static ColumnDefinition BitstreamVariant = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "BitstreamVariant", TortebexConstants.SqlParamType.VarChar, false, 128, 0, 0, false, false);
            public static ColumnDefinition ViewMode = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "ViewMode", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            /// <summary>
            /// UserId and UserType pass true as the fourth argument, as in ReportalMonitor.
            /// </summary>
            public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition UserType = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "UserType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition PortalId = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "PortalId", TortebexConstants.SqlParamType.VarChar, false, 30, 0, 0, false, false);
            public static ColumnDefinition WarningFlag = new ColumnDefinition(TableDefinitions.BitStreamMonitor, "WarningFlag", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);

            /// <summary>
            /// Adds all 26 definitions in declaration order, so OperationType sits at index 1 right
            /// after Id and WarningFlag ends the list at 25.
            /// </summary>
            static BitStreamMonitor()
            {
                // Add columns to the list of columns.
                Columns.Add("Id", Id);
                OrderedColumns.Add(Id);
                Columns.Add("OperationType", OperationType);
                OrderedColumns.Add(OperationType);
                Columns.Add("ReportId", ReportId);
                OrderedColumns.Add(ReportId);
                Columns.Add("ProjectId", ProjectId);
                OrderedColumns.Add(ProjectId);
                Columns.Add("CpuMillisTotal", CpuMillisTotal);
                OrderedColumns.Add(CpuMillisTotal);
                Columns.Add("CpuMillisUserCode", CpuMillisUserCode);
                OrderedColumns.Add(CpuMillisUserCode);
                Columns.Add("RealMillisTotal", RealMillisTotal);
                OrderedColumns.Add(RealMillisTotal);
                // The Client columns take indices 7 to 9 of the ordered list, right after
                // RealMillisTotal at index 6.
                Columns.Add("ClientCpuMillisTotal", ClientCpuMillisTotal);
                OrderedColumns.Add(ClientCpuMillisTotal);
                Columns.Add("ClientCpuMillisUserCode", ClientCpuMillisUserCode);
                OrderedColumns.Add(ClientCpuMillisUserCode);
                Columns.Add("ClientRealMillisTotal", ClientRealMillisTotal);
                OrderedColumns.Add(ClientRealMillisTotal);
                Columns.Add("ErrorFlag", ErrorFlag);
                OrderedColumns.Add(ErrorFlag);
                Columns.Add("ErrorString", ErrorString);
                OrderedColumns.Add(ErrorString);
                Columns.Add("Performed", Performed);
                OrderedColumns.Add(Performed);
                Columns.Add("PageName", PageName);
                OrderedColumns.Add(PageName);
                Columns.Add("PageId", PageId);
                OrderedColumns.Add(PageId);
                Columns.Add("WysiwygComponentId", WysiwygComponentId);
                OrderedColumns.Add(WysiwygComponentId);
                Columns.Add("TaskInstanceId", TaskInstanceId);
                OrderedColumns.Add(TaskInstanceId);
                Columns.Add("Application", Application);
                OrderedColumns.Add(Application);
                Columns.Add("WebServer", WebServer);
                OrderedColumns.Add(WebServer);
                Columns.Add("BitstreamServer", BitstreamServer);
                OrderedColumns.Add(BitstreamServer);
                Columns.Add("BitstreamVariant", BitstreamVariant);
                OrderedColumns.Add(BitstreamVariant);
                Columns.Add("ViewMode", ViewMode);
                OrderedColumns.Add(ViewMode);
                Columns.Add("UserId", UserId);
                OrderedColumns.Add(UserId);
                Columns.Add("UserType", UserType);
                OrderedColumns.Add(UserType);
                Columns.Add("PortalId", PortalId);
                OrderedColumns.Add(PortalId);
                Columns.Add("WarningFlag", WarningFlag);
                OrderedColumns.Add(WarningFlag);
            }

            /// <summary>
            /// Returns the static table shared by all BitStreamMonitor instances.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// Returns the 26-entry ordered list built in the constructor.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        public partial class survey : ColumnDefinitionCollection
        {
            // List of columns.
            private static readonly Hashtable Columns = new Hashtable();

            // Ordered list of columns. Order of calls to Add method is used to determine order of columns listing.
            private static readonly ArrayList OrderedColumns = new ArrayList();

            // Properties.
            public static ColumnDefinition name = new ColumnDefinition(TableDefinitions.survey, "name", TortebexConstants.SqlParamType.VarChar, false, 256, 0, 0, false, false);
            /// <summary>
            /// Every survey column passes false for the fourth argument and for both final flags,
            /// so none of them is set up like the Id columns of the monitor classes. name is
            /// VarChar 256, while descr and companyname are NVarChar 4000.
            /// </summary>
            public static ColumnDefinition descr = new ColumnDefinition(TableDefinitions.survey, "descr", TortebexConstants.SqlParamType.NVarChar, false, 4000, 0, 0, false, false);
            public static ColumnDefinition companyname = new ColumnDefinition(TableDefinitions.survey, "companyname", TortebexConstants.SqlParamType.NVarChar, false, 4000, 0, 0, false, false);
            public static ColumnDefinition logofile = new ColumnDefinition(TableDefinitions.survey, "logofile", TortebexConstants.SqlParamType.VarChar, false, 150, 0, 0, false, false);
            public static ColumnDefinition status = new ColumnDefinition(TableDefinitions.survey, "status", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// last_compile_dtm is Datetime but passes false as the fourth argument, unlike
            /// Performed in each monitor class.
            /// </summary>
            public static ColumnDefinition last_compile_dtm = new ColumnDefinition(TableDefinitions.survey, "last_compile_dtm", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition barred = new ColumnDefinition(TableDefinitions.survey, "barred", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition default_lang_id = new ColumnDefinition(TableDefinitions.survey, "default_lang_id", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition QuestionnaireVersion = new ColumnDefinition(TableDefinitions.survey, "QuestionnaireVersion", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// UseStateBag and enable_short_urls are Bool, while barred and SurveyLinkExpiryEnabled
            /// are Integer.
            /// </summary>
            public static ColumnDefinition UseStateBag = new ColumnDefinition(TableDefinitions.survey, "UseStateBag", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            /// <summary>
            /// bitstream_indexes is the only column in this document sized 512.
            /// </summary>
            public static ColumnDefinition bitstream_indexes = new ColumnDefinition(TableDefinitions.survey, "bitstream_indexes", TortebexConstants.SqlParamType.VarChar, false, 512, 0, 0, false, false);
            public static ColumnDefinition SurveyLinkExpiryEnabled = new ColumnDefinition(TableDefinitions.survey, "SurveyLinkExpiryEnabled", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition enable_short_urls = new ColumnDefinition(TableDefinitions.survey, "enable_short_urls", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
        }
    }
}
