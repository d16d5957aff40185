/*
 * Describes the columns of several tables as ColumnDefinition objects, with one nested
 * ColumnDefinitionCollection subclass per TableDefinitions entry. Each class holds its definitions
 * in static fields. Its static constructor registers every definition twice: once in a Hashtable
 * keyed by the exact column name string, and once in an ArrayList that keeps registration order.
 * GetColumns and GetOrderedColumns return those same static collections, so all instances of a
 * class and all callers share one pair per table. Each definition pairs a column name with its
 * table, a SqlParamType and a fixed set of constructor arguments.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
    public partial struct ColumnDefinitions
    {
        public partial class qReportListBaseInProjectCode : ColumnDefinitionCollection
        {
            /// <summary>
            /// Unlike the other classes here, this one creates its collections and all fifteen
            /// definitions inside the static constructor rather than in field initializers. The
            /// registration block reads the fields, so every assignment must come first. Moving a
            /// registration above its assignment would store null under that name and in the list,
            /// since Hashtable and ArrayList both accept null values.
            /// </summary>
            static qReportListBaseInProjectCode()
            {
                // A static constructor runs once for the type, so this single Hashtable and
                // ArrayList pair is created once and then handed to every caller of GetColumns and
                // GetOrderedColumns.
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();

                // ReportId is the only column in this class with the eighth argument set to true.
                // The sixth, seventh and ninth arguments are 0, 0 and false on every column in
                // this file.
                ReportId = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
                // The fifth argument is nonzero only on VarChar and NVarChar columns, for example
                // 64 here, 100 for CreatedBy and 255 for CustomKeywords. Guid, Integer, Bool and
                // Datetime columns pass 0.
                ReportName = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "ReportName", TortebexConstants.SqlParamType.NVarChar, true, 64, 0, 0, false, false);
                CreatedDate = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "CreatedDate", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
                ReportNumber = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "ReportNumber", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                // The fourth argument varies by column. IsPublic, CustomKeywords, DataSourceId,
                // ProjectCode, CompanyName, PermissionType and CompanyId pass false, and the other
                // eight pass true.
                IsPublic = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "IsPublic", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                CreatedBy = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "CreatedBy", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);
                CustomKeywords = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "CustomKeywords", TortebexConstants.SqlParamType.NVarChar, false, 255, 0, 0, false, false);
                DataSourceId = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "DataSourceId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
                // IsDeleted uses SqlParamType.Integer, whereas IsPublic and Offline use Bool.
                IsDeleted = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "IsDeleted", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                // ProjectCode and PermissionType are both VarChar with a size figure of 1.
                ProjectCode = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "ProjectCode", TortebexConstants.SqlParamType.VarChar, false, 1, 0, 0, false, false);
                CompanyName = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "CompanyName", TortebexConstants.SqlParamType.NVarChar, false, 255, 0, 0, false, false);
                PermissionType = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "PermissionType", TortebexConstants.SqlParamType.VarChar, false, 1, 0, 0, false, false);
                Offline = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "Offline", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
                UserId = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                CompanyId = new ColumnDefinition(TableDefinitions.qReportListBaseInProjectCode, "CompanyId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

                // Each column goes into both collections: the Hashtable for lookup by name and the
                // ArrayList for order. The default Hashtable compares string keys
                // case-sensitively, so Columns["reportid"] yields null rather than ReportId. If a
                // key were repeated in this block, the second assignment would overwrite the first
                // Hashtable entry while the ArrayList kept both, giving 15 list entries against 14
                // keys.
                Columns["ReportId"] = ReportId;
                // OrderedColumns receives the columns in the same sequence as these statements, so
                // ReportId sits at index 0 and CompanyId at index 14. Reordering the Add calls
                // changes what GetOrderedColumns reports.
                OrderedColumns.Add(ReportId);
                Columns["ReportName"] = ReportName;
                OrderedColumns.Add(ReportName);
                Columns["CreatedDate"] = CreatedDate;
                OrderedColumns.Add(CreatedDate);
                Columns["ReportNumber"] = ReportNumber;
                OrderedColumns.Add(ReportNumber);
                Columns["IsPublic"] = IsPublic;
                OrderedColumns.Add(IsPublic);
                Columns["CreatedBy"] = CreatedBy;
                OrderedColumns.Add(CreatedBy);
                Columns["CustomKeywords"] = CustomKeywords;
                OrderedColumns.Add(CustomKeywords);
                Columns["DataSourceId"] = DataSourceId;
                OrderedColumns.Add(DataSourceId);
                Columns["IsDeleted"] = IsDeleted;
                OrderedColumns.Add(IsDeleted);
                Columns["ProjectCode"] = ProjectCode;
                OrderedColumns.Add(ProjectCode);
                Columns["CompanyName"] = CompanyName;
                OrderedColumns.Add(CompanyName);
                Columns["PermissionType"] = PermissionType;
                OrderedColumns.Add(PermissionType);
                Columns["Offline"] = Offline;
                OrderedColumns.Add(Offline);
                Columns["UserId"] = UserId;
                OrderedColumns.Add(UserId);
                Columns["CompanyId"] = CompanyId;
                OrderedColumns.Add(CompanyId);
            }
            /// <summary>
            /// Returns the shared static Hashtable itself, not a copy, so an entry a caller adds or
            /// removes is seen by every instance and every later call.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// Returns the live static ArrayList in registration order. As with GetColumns, changes
            /// a caller makes to it persist for all users of the class.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// The instance carries no state of its own. An object serves only to reach the static
            /// collections through the two overrides.
            /// </summary>
            public qReportListBaseInProjectCode()
            {
            }
        }

        /// <summary>
        /// Column set for TableDefinitions.qReportListEndUser, with twelve columns. Its collections
        /// and definitions are static field initializers, which C# runs in textual order before the
        /// static constructor body.
        /// </summary>
        public class qReportListEndUser : ColumnDefinitionCollection
        {
            /// <summary>
            /// The field is not readonly, so code inside the class could reassign it. GetColumns
            /// returns whatever object it holds at call time.
            /// </summary>
            static private Hashtable Columns = new Hashtable();
            static private ArrayList OrderedColumns = new ArrayList();

            /// <summary>
            /// These public static fields are not readonly. Assigning a new ColumnDefinition to
            /// ReportId later would not update Columns or OrderedColumns, which keep the object
            /// registered during type initialization.
            /// </summary>
            static public ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.qReportListEndUser, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            static public ColumnDefinition ReportName = new ColumnDefinition(TableDefinitions.qReportListEndUser, "ReportName", TortebexConstants.SqlParamType.NVarChar, true, 64, 0, 0, false, false);
            static public ColumnDefinition ReportMasterContainerId = new ColumnDefinition(TableDefinitions.qReportListEndUser, "ReportMasterContainerId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
            static public ColumnDefinition CreatedDate = new ColumnDefinition(TableDefinitions.qReportListEndUser, "CreatedDate", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            static public ColumnDefinition IsTemplate = new ColumnDefinition(TableDefinitions.qReportListEndUser, "IsTemplate", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
            static public ColumnDefinition ReportNumber = new ColumnDefinition(TableDefinitions.qReportListEndUser, "ReportNumber", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            static public ColumnDefinition IsPublic = new ColumnDefinition(TableDefinitions.qReportListEndUser, "IsPublic", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            static public ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.qReportListEndUser, "CreatedBy", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);
            static public ColumnDefinition CustomKeywords = new ColumnDefinition(TableDefinitions.qReportListEndUser, "CustomKeywords", TortebexConstants.SqlParamType.NVarChar, false, 255, 0, 0, false, false);
            static public ColumnDefinition AccessedDate = new ColumnDefinition(TableDefinitions.qReportListEndUser, "AccessedDate", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            static public ColumnDefinition LastAccessedUserId = new ColumnDefinition(TableDefinitions.qReportListEndUser, "LastAccessedUserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            static public ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.qReportListEndUser, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

            /// <summary>
            /// By the time this body runs, every initializer above has finished, so Columns,
            /// OrderedColumns and all twelve definitions are non-null when registered.
            /// </summary>
            static qReportListEndUser()
            {

                // Registration order matches declaration order: ReportId lands at index 0 of
                // OrderedColumns and UserId at index 11. Each Hashtable key must match the name
                // string passed to its ColumnDefinition for lookups by that name to succeed.
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add(ReportId);
                Columns["ReportName"] = ReportName;
                OrderedColumns.Add(ReportName);
                Columns["ReportMasterContainerId"] = ReportMasterContainerId;
                OrderedColumns.Add(ReportMasterContainerId);
                Columns["CreatedDate"] = CreatedDate;
                OrderedColumns.Add(CreatedDate);
                Columns["IsTemplate"] = IsTemplate;
                OrderedColumns.Add(IsTemplate);
                Columns["ReportNumber"] = ReportNumber;
                OrderedColumns.Add(ReportNumber);
                Columns["IsPublic"] = IsPublic;
                OrderedColumns.Add(IsPublic);
                Columns["CreatedBy"] = CreatedBy;
                OrderedColumns.Add(CreatedBy);
                Columns["CustomKeywords"] = CustomKeywords;
                OrderedColumns.Add(CustomKeywords);
                Columns["AccessedDate"] = AccessedDate;
                OrderedColumns.Add(AccessedDate);
                Columns["LastAccessedUserId"] = LastAccessedUserId;
                OrderedColumns.Add(LastAccessedUserId);
                Columns["UserId"] = UserId;
                OrderedColumns.Add(UserId);
            }
            /// <summary>
            /// Same behaviour as the other GetColumns overrides: the shared static Hashtable is
            /// returned directly.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// Returns the shared static ArrayList, so positions 0 to 11 follow the Add calls in
            /// the static constructor.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// No per-instance setup; all column data lives in static fields.
            /// </summary>
            public qReportListEndUser()
            {
            }
        }

        /// <summary>
        /// Column set for TableDefinitions.ReportStyle, with twelve columns. StyleId alone passes
        /// true as the eighth argument.
        /// </summary>
        public class ReportStyle : ColumnDefinitionCollection
        {
            /// <summary>
            /// Not readonly, like the collection fields in qReportListEndUser.
            /// </summary>
            static private Hashtable Columns = new Hashtable();
            static private ArrayList OrderedColumns = new ArrayList();

            static public ColumnDefinition StyleId = new ColumnDefinition(TableDefinitions.ReportStyle, "StyleId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            static public ColumnDefinition StyleType = new ColumnDefinition(TableDefinitions.ReportStyle, "StyleType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// ReportId here passes false as the eighth argument, whereas the ReportId columns of
            /// the report list classes pass true.
            /// </summary>
            static public ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportStyle, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
            static public ColumnDefinition StyleName = new ColumnDefinition(TableDefinitions.ReportStyle, "StyleName", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);
            /// <summary>
            /// StyleXml and ConditionalFormattingXml use NText with a size figure of 0.
            /// </summary>
            static public ColumnDefinition StyleXml = new ColumnDefinition(TableDefinitions.ReportStyle, "StyleXml", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            static public ColumnDefinition IsDefault = new ColumnDefinition(TableDefinitions.ReportStyle, "IsDefault", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
            static public ColumnDefinition StyleXmlVersion = new ColumnDefinition(TableDefinitions.ReportStyle, "StyleXmlVersion", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            static public ColumnDefinition Chart_PaletteId = new ColumnDefinition(TableDefinitions.ReportStyle, "Chart_PaletteId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
            static public ColumnDefinition Chart_SeriesHandling = new ColumnDefinition(TableDefinitions.ReportStyle, "Chart_SeriesHandling", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            static public ColumnDefinition ConditionalFormattingXml = new ColumnDefinition(TableDefinitions.ReportStyle, "ConditionalFormattingXml", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            static public ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.ReportStyle, "LastChanged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            /// <summary>
            /// ZippedStyleXml is the only column in this file typed SqlParamType.Image.
            /// </summary>
            static public ColumnDefinition ZippedStyleXml = new ColumnDefinition(TableDefinitions.ReportStyle, "ZippedStyleXml", TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);

            /// <summary>
            /// Field initializers have already built both collections and all twelve definitions,
            /// so this body only registers them.
            /// </summary>
            static ReportStyle()
            {

                // StyleId ends up at index 0 and ZippedStyleXml at index 11 of OrderedColumns. A
                // name misspelled in a key here would leave the column reachable only through the
                // list.
                Columns["StyleId"] = StyleId;
                OrderedColumns.Add(StyleId);
                Columns["StyleType"] = StyleType;
                OrderedColumns.Add(StyleType);
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add(ReportId);
                Columns["StyleName"] = StyleName;
                OrderedColumns.Add(StyleName);
                Columns["StyleXml"] = StyleXml;
                OrderedColumns.Add(StyleXml);
                Columns["IsDefault"] = IsDefault;
                OrderedColumns.Add(IsDefault);
                Columns["StyleXmlVersion"] = StyleXmlVersion;
                OrderedColumns.Add(StyleXmlVersion);
                Columns["Chart_PaletteId"] = Chart_PaletteId;
                OrderedColumns.Add(Chart_PaletteId);
                Columns["Chart_SeriesHandling"] = Chart_SeriesHandling;
                OrderedColumns.Add(Chart_SeriesHandling);
                Columns["ConditionalFormattingXml"] = ConditionalFormattingXml;
                OrderedColumns.Add(ConditionalFormattingXml);
                Columns["LastChanged"] = LastChanged;
                OrderedColumns.Add(LastChanged);
                Columns["ZippedStyleXml"] = ZippedStyleXml;
                OrderedColumns.Add(ZippedStyleXml);
            }
            /// <summary>
            /// Returns the shared Hashtable; a missing key yields null from its indexer rather than
            /// throwing.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// Returns the shared ArrayList in the order of the static constructor's Add calls.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// No instance state; callers use an instance only to reach the static collections.
            /// </summary>
            public ReportStyle()
            {
            }
        }

        /// <summary>
        /// Column set for TableDefinitions.ReportEnduserPermission, with eleven columns. ReportId
        /// and EnduserId both pass true as the eighth argument, the two flagged columns in this
        /// class.
        /// </summary>
        public class ReportEnduserPermission : ColumnDefinitionCollection
        {
            /// <summary>
            /// The readonly modifier here only stops the field from being reassigned after type
            /// initialization. Both the Hashtable and the ArrayList can still have entries changed
            /// through the references GetColumns and GetOrderedColumns return.
            /// </summary>
            static private readonly Hashtable Columns = new Hashtable();
            static private readonly ArrayList OrderedColumns = new ArrayList();

            static public ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportEnduserPermission, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            static public ColumnDefinition EnduserId = new ColumnDefinition(TableDefinitions.ReportEnduserPermission, "EnduserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            /// <summary>
            /// PermissionType is VarChar with a size figure of 1, matching the PermissionType
            /// columns in the other permission classes and in qReportListBaseInProjectCode.
            /// </summary>
            static public ColumnDefinition PermissionType = new ColumnDefinition(TableDefinitions.ReportEnduserPermission, "PermissionType", TortebexConstants.SqlParamType.VarChar, false, 1, 0, 0, false, false);
            static public ColumnDefinition ExpiryDate = new ColumnDefinition(TableDefinitions.ReportEnduserPermission, "ExpiryDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            static public ColumnDefinition PersReportLevelTableName = new ColumnDefinition(TableDefinitions.ReportEnduserPermission, "PersReportLevelTableName", TortebexConstants.SqlParamType.VarChar, false, 20, 0, 0, false, false);
            static public ColumnDefinition PersReportLevelRelationName = new ColumnDefinition(TableDefinitions.ReportEnduserPermission, "PersReportLevelRelationName", TortebexConstants.SqlParamType.VarChar, false, 30, 0, 0, false, false);
            /// <summary>
            /// PersReportCode carries 1024, the largest size figure in this file.
            /// </summary>
            static public ColumnDefinition PersReportCode = new ColumnDefinition(TableDefinitions.ReportEnduserPermission, "PersReportCode", TortebexConstants.SqlParamType.VarChar, false, 1024, 0, 0, false, false);
            static public ColumnDefinition ExportUnits = new ColumnDefinition(TableDefinitions.ReportEnduserPermission, "ExportUnits", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            static public ColumnDefinition Role = new ColumnDefinition(TableDefinitions.ReportEnduserPermission, "Role", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);
            /// <summary>
            /// Filter and FilterTitle are the only NVarChar or VarChar columns in this file that
            /// pass 0 as the fifth argument.
            /// </summary>
            static public ColumnDefinition Filter = new ColumnDefinition(TableDefinitions.ReportEnduserPermission, "Filter", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false, false);
            static public ColumnDefinition FilterTitle = new ColumnDefinition(TableDefinitions.ReportEnduserPermission, "FilterTitle", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false, false);

            /// <summary>
            /// All eleven definitions are initialized before this body runs, so registering them
            /// here cannot store null.
            /// </summary>
            static ReportEnduserPermission()
            {
                // ReportId and EnduserId take the first two list positions, followed by
                // PermissionType at index 2 through FilterTitle at index 10.
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add(ReportId);
                Columns["EnduserId"] = EnduserId;
                OrderedColumns.Add(EnduserId);
                Columns["PermissionType"] = PermissionType;
                OrderedColumns.Add(PermissionType);
                Columns["ExpiryDate"] = ExpiryDate;
                OrderedColumns.Add(ExpiryDate);
                Columns["PersReportLevelTableName"] = PersReportLevelTableName;
                OrderedColumns.Add(PersReportLevelTableName);
                Columns["PersReportLevelRelationName"] = PersReportLevelRelationName;
                OrderedColumns.Add(PersReportLevelRelationName);
                Columns["PersReportCode"] = PersReportCode;
                OrderedColumns.Add(PersReportCode);
                Columns["ExportUnits"] = ExportUnits;
                OrderedColumns.Add(ExportUnits);
                Columns["Role"] = Role;
                OrderedColumns.Add(Role);
                Columns["Filter"] = Filter;
                OrderedColumns.Add(Filter);
                Columns["FilterTitle"] = FilterTitle;
                OrderedColumns.Add(FilterTitle);
            }
            /// <summary>
            /// Returns the readonly Hashtable field's object, which is still mutable through the
            /// returned reference.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// Returns the readonly ArrayList field's object, shared by every instance.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// No instance state.
            /// </summary>
            public ReportEnduserPermission()
            {
            }
        }

        /// <summary>
        /// Three-column set for TableDefinitions.ReportUserPermission. ReportId and UserId both
        /// pass true as the eighth argument, and the collection fields are readonly as in
        /// ReportEnduserPermission.
        /// </summary>
        public class ReportUserPermission : ColumnDefinitionCollection
        {
            /// <summary>
            /// Readonly prevents reassignment of the field but not changes to the Hashtable's
            /// entries.
            /// </summary>
            static private readonly Hashtable Columns = new Hashtable();
            static private readonly ArrayList OrderedColumns = new ArrayList();

            static public ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportUserPermission, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            static public ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.ReportUserPermission, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            static public ColumnDefinition PermissionType = new ColumnDefinition(TableDefinitions.ReportUserPermission, "PermissionType", TortebexConstants.SqlParamType.VarChar, false, 1, 0, 0, false, false);

            /// <summary>
            /// Registers the three columns, so OrderedColumns holds ReportId, UserId and
            /// PermissionType at indexes 0, 1 and 2.
            /// </summary>
            static ReportUserPermission()
            {
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add(ReportId);
                Columns["UserId"] = UserId;
                OrderedColumns.Add(UserId);
                Columns["PermissionType"] = PermissionType;
                OrderedColumns.Add(PermissionType);
            }
            /// <summary>
            /// Returns the shared static Hashtable itself.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// Returns the shared static ArrayList itself, in the order registered above.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// No instance state.
            /// </summary>
            public ReportUserPermission()
            {
            }
        }

        /// <summary>
        /// Same three-column shape as ReportUserPermission, with DataSourceId in place of ReportId
        /// and non-readonly collection fields.
        /// </summary>
        public class DataSourceUserPermission : ColumnDefinitionCollection
        {
            /// <summary>
            /// Not readonly, unlike the two permission classes above, so the class could replace
            /// the collection object after initialization.
            /// </summary>
            static private Hashtable Columns = new Hashtable();
            static private ArrayList OrderedColumns = new ArrayList();

            /// <summary>
            /// DataSourceId and UserId both pass true as the eighth argument; PermissionType passes
            /// false.
            /// </summary>
            static public ColumnDefinition DataSourceId = new ColumnDefinition(TableDefinitions.DataSourceUserPermission, "DataSourceId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            static public ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.DataSourceUserPermission, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            static public ColumnDefinition PermissionType = new ColumnDefinition(TableDefinitions.DataSourceUserPermission, "PermissionType", TortebexConstants.SqlParamType.VarChar, false, 1, 0, 0, false, false);

            /// <summary>
            /// Field initializers have run, so all three definitions exist when registered here.
            /// </summary>
            static DataSourceUserPermission()
            {

                // DataSourceId is at index 0, UserId at index 1 and PermissionType at index 2 of
                // OrderedColumns.
                Columns["DataSourceId"] = DataSourceId;
                OrderedColumns.Add(DataSourceId);
                Columns["UserId"] = UserId;
                OrderedColumns.Add(UserId);
                Columns["PermissionType"] = PermissionType;
                OrderedColumns.Add(PermissionType);
            }
            /// <summary>
            /// Returns the shared Hashtable; changes made to it affect every later caller.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// Returns the shared ArrayList in registration order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// No instance state.
            /// </summary>
            public DataSourceUserPermission()
            {
            }

        }

        /// <summary>
        /// Six-column set for TableDefinitions.enduser_lists using lower-case, underscore-separated
        /// names. The Hashtable keys are those exact strings, so a lookup must use "list_id", not
        /// "ListId".
        /// </summary>
        public class enduser_lists : ColumnDefinitionCollection
        {
            /// <summary>
            /// Not readonly; created once by the static initializer and shared by every instance.
            /// </summary>
            static private Hashtable Columns = new Hashtable();
            static private ArrayList OrderedColumns = new ArrayList();

            /// <summary>
            /// list_id is the only column in this class with the eighth argument set to true.
            /// </summary>
            static public ColumnDefinition list_id = new ColumnDefinition(TableDefinitions.enduser_lists, "list_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            /// <summary>
            /// list_nam is NVarChar with a size figure of 50.
            /// </summary>
            static public ColumnDefinition list_nam = new ColumnDefinition(TableDefinitions.enduser_lists, "list_nam", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
            static public ColumnDefinition ssl_portal_flg = new ColumnDefinition(TableDefinitions.enduser_lists, "ssl_portal_flg", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            static public ColumnDefinition created = new ColumnDefinition(TableDefinitions.enduser_lists, "created", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            static public ColumnDefinition user_id = new ColumnDefinition(TableDefinitions.enduser_lists, "user_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// HubId is the only column in this file typed SqlParamType.Long.
            /// </summary>
            static public ColumnDefinition HubId = new ColumnDefinition(TableDefinitions.enduser_lists, "HubId", TortebexConstants.SqlParamType.Long, true, 0, 0, 0, false, false);

            /// <summary>
            /// Initializers above have created both collections and all six definitions before this
            /// body runs.
            /// </summary>
            static enduser_lists()
            {

                // Registers the six columns so that list_id is at index 0 and HubId at index 5 of
                // OrderedColumns.
                Columns["list_id"] = list_id;
                OrderedColumns.Add(list_id);
                Columns["list_nam"] = list_nam;
                OrderedColumns.Add(list_nam);
                Columns["ssl_portal_flg"] = ssl_portal_flg;
                OrderedColumns.Add(ssl_portal_flg);
                Columns["created"] = created;
                OrderedColumns.Add(created);
                Columns["user_id"] = user_id;
                OrderedColumns.Add(user_id);
                Columns["HubId"] = HubId;
                OrderedColumns.Add(HubId);
            }
            /// <summary>
            /// Returns the shared static Hashtable itself.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// Returns the shared static ArrayList itself, in registration order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// No instance state.
            /// </summary>
            public enduser_lists()
            {
            }

        }

        public partial class enduser_users : ColumnDefinitionCollection
        {
            /// <summary>
            /// In this part of enduser_users, the initializers create the two collections and
            /// nineteen definitions. The collections start empty and gain entries only through
            /// explicit Columns[...] and OrderedColumns.Add calls like those in the other classes'
            /// static constructors.
            /// </summary>
            static private Hashtable Columns = new Hashtable();
            static private ArrayList OrderedColumns = new ArrayList();

            /// <summary>
            /// user_id is the only column shown for this class whose eighth argument is true.
            /// </summary>
            static public ColumnDefinition user_id = new ColumnDefinition(TableDefinitions.enduser_users, "user_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            static public ColumnDefinition company_id = new ColumnDefinition(TableDefinitions.enduser_users, "company_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// user_cde, passwd_txt and company_id pass true as the fourth argument along with
            /// user_id; every other column shown here passes false.
            /// </summary>
            static public ColumnDefinition user_cde = new ColumnDefinition(TableDefinitions.enduser_users, "user_cde", TortebexConstants.SqlParamType.NVarChar, true, 20, 0, 0, false, false);
            static public ColumnDefinition passwd_txt = new ColumnDefinition(TableDefinitions.enduser_users, "passwd_txt", TortebexConstants.SqlParamType.NVarChar, true, 50, 0, 0, false, false);
            static public ColumnDefinition email_txt = new ColumnDefinition(TableDefinitions.enduser_users, "email_txt", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
            static public ColumnDefinition cname_nam = new ColumnDefinition(TableDefinitions.enduser_users, "cname_nam", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
            static public ColumnDefinition sname_nam = new ColumnDefinition(TableDefinitions.enduser_users, "sname_nam", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
            static public ColumnDefinition language_num = new ColumnDefinition(TableDefinitions.enduser_users, "language_num", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// comment_txt is the only NText column here, and like the other NText columns it
            /// passes 0 as the fifth argument.
            /// </summary>
            static public ColumnDefinition comment_txt = new ColumnDefinition(TableDefinitions.enduser_users, "comment_txt", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            static public ColumnDefinition lastloggedon_dtm = new ColumnDefinition(TableDefinitions.enduser_users, "lastloggedon_dtm", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            static public ColumnDefinition datecreated_dtm = new ColumnDefinition(TableDefinitions.enduser_users, "datecreated_dtm", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            /// <summary>
            /// list_id here passes false as the eighth argument, while the list_id column in
            /// enduser_lists passes true.
            /// </summary>
            static public ColumnDefinition list_id = new ColumnDefinition(TableDefinitions.enduser_users, "list_id", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// securitykey_cde, password_salt_txt and password_key_txt are NVarChar with a size
            /// figure of 200.
            /// </summary>
            static public ColumnDefinition securitykey_cde = new ColumnDefinition(TableDefinitions.enduser_users, "securitykey_cde", TortebexConstants.SqlParamType.NVarChar, false, 200, 0, 0, false, false);
            static public ColumnDefinition securitykey_expire_dtm = new ColumnDefinition(TableDefinitions.enduser_users, "securitykey_expire_dtm", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            static public ColumnDefinition invalid_logons_num = new ColumnDefinition(TableDefinitions.enduser_users, "invalid_logons_num", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            static public ColumnDefinition password_salt_txt = new ColumnDefinition(TableDefinitions.enduser_users, "password_salt_txt", TortebexConstants.SqlParamType.NVarChar, false, 200, 0, 0, false, false);
            static public ColumnDefinition password_key_txt = new ColumnDefinition(TableDefinitions.enduser_users, "password_key_txt", TortebexConstants.SqlParamType.NVarChar, false, 200, 0, 0, false, false);
            static public ColumnDefinition password_created_dtm = new ColumnDefinition(TableDefinitions.enduser_users, "password_created_dtm", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            /// <summary>
            /// password_reset_flg is typed Integer, whereas ssl_portal_flg in enduser_lists uses
            /// Bool.
            /// </summary>
            static public ColumnDefinition password_reset_flg = new ColumnDefinition(TableDefinitions.enduser_users, "password_reset_flg", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
        }
    }

}
