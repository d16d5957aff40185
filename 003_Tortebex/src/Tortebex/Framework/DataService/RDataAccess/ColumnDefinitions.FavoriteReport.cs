/*
 * Builds static column metadata for several tables or queries, once per class. Each class's static
 * constructor creates one ColumnDefinition per column. It then registers each one both in a
 * Hashtable keyed by column name and in an ArrayList in a fixed order. GetColumns serves lookups
 * by name and GetOrderedColumns serves code that needs a stable column sequence; both return the
 * same shared collections on every call. The public static ColumnDefinition fields give callers
 * direct typed access to the same objects held in those collections.
 */
using System;
using System.Collections;

using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
    public partial struct ColumnDefinitions
    {
        public partial class ExtendedFilter : ColumnDefinitionCollection
        {
            /// <summary>
            /// The runtime runs this once, before the first use of any static member or instance.
            /// So the fields below are set before GetColumns or a field such as ReportId is read.
            /// </summary>
            static ExtendedFilter()
            {
                // Fresh collections are created first so that the registrations below fill an
                // empty Hashtable and ArrayList. These are the exact instances the overrides
                // return.
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                
                // The arguments are the owning table, the column name, its SQL parameter type, a
                // flag that is true for every column of this class, and a length. The length is 0
                // for fixed-size types such as Guid, Bool, Datetime and NText, and 15 for the
                // NVarChar columns. Then come two zeros, a flag that is true only for FilterId
                // among these seven, and a final false.
                FilterId = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.ExtendedFilter, "FilterId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false );
                ReportId = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.ExtendedFilter, "ReportId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false );
                FilterXml = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.ExtendedFilter, "FilterXml", Tortebex.Framework.Common.TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false );
                UserId = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.ExtendedFilter, "UserId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, true, 15, 0, 0, false, false );
                PortalId = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.ExtendedFilter, "PortalId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, true, 15, 0, 0, false, false );
                IsPublic = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.ExtendedFilter, "IsPublic", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false );
                LastChanged = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.ExtendedFilter, "LastChanged", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false );
    
                // Each column is added to both collections in the same step, so the name index and
                // the ordered list hold the same seven objects. Adding a column to only one would
                // make GetColumns and GetOrderedColumns disagree. The Hashtable indexer silently
                // overwrites a repeated key, while ArrayList.Add would append a duplicate, so each
                // name must appear once.
                Columns["FilterId"] = FilterId;
                OrderedColumns.Add( FilterId );
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add( ReportId );
                Columns["FilterXml"] = FilterXml;
                OrderedColumns.Add( FilterXml );
                Columns["UserId"] = UserId;
                OrderedColumns.Add( UserId );
                Columns["PortalId"] = PortalId;
                OrderedColumns.Add( PortalId );
                Columns["IsPublic"] = IsPublic;
                OrderedColumns.Add( IsPublic );
                Columns["LastChanged"] = LastChanged;
                OrderedColumns.Add( LastChanged );
                
            }
    
            /// <summary>
            /// Returns the shared Hashtable itself, not a copy, so a caller that adds or removes
            /// entries changes what every other caller sees. Lookups use the exact column-name
            /// strings registered above with the default case-sensitive comparison. So "filterid"
            /// finds nothing, and a missing name yields null.
            /// </summary>
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }
            
            /// <summary>
            /// Returns the shared ArrayList in the order of the Add calls: FilterId, ReportId,
            /// FilterXml, UserId, PortalId, IsPublic, LastChanged.
            /// </summary>
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            
        }
    
        /// <summary>
        /// Follows the same pattern for five columns. Here the static collections and column fields
        /// are declared in the class itself, so every instance shares them.
        /// </summary>
        public class FiscalCalendar : ColumnDefinitionCollection
        {
            /// <summary>
            /// The name-keyed index of the column definitions, filled only by the static
            /// constructor.
            /// </summary>
            private static Hashtable Columns;
            /// <summary>
            /// The column definitions in registration order; it holds the same objects as Columns.
            /// </summary>
            private static ArrayList OrderedColumns;
    
            public static ColumnDefinition Id;
            public static ColumnDefinition Name;
            public static ColumnDefinition CompanyId;
            public static ColumnDefinition FiscalCalendarXml;
            public static ColumnDefinition LastChanged;
    
            static FiscalCalendar()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                
                // Name is VarChar with length 100 and CompanyId is Integer with length 0. Among
                // these five, only Id gets true for the eighth argument.
                Id = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.FiscalCalendar, "Id", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false );
                Name = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.FiscalCalendar, "Name", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false );
                CompanyId = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.FiscalCalendar, "CompanyId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false );
                FiscalCalendarXml = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.FiscalCalendar, "FiscalCalendarXml", Tortebex.Framework.Common.TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false );
                LastChanged = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.FiscalCalendar, "LastChanged", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false );
    
                // Registration order matches construction order, so GetOrderedColumns yields Id,
                // Name, CompanyId, FiscalCalendarXml, LastChanged.
                Columns["Id"] = Id;
                OrderedColumns.Add( Id );
                Columns["Name"] = Name;
                OrderedColumns.Add( Name );
                Columns["CompanyId"] = CompanyId;
                OrderedColumns.Add( CompanyId );
                Columns["FiscalCalendarXml"] = FiscalCalendarXml;
                OrderedColumns.Add( FiscalCalendarXml );
                Columns["LastChanged"] = LastChanged;
                OrderedColumns.Add( LastChanged );
                
            }
    
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }
            
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            
        }
    
        /// <summary>
        /// A two-column definition. Unlike the other classes here, neither column gets true for the
        /// eighth constructor argument.
        /// </summary>
        public class FavoriteReport : ColumnDefinitionCollection
        {
            private static Hashtable Columns;
            private static ArrayList OrderedColumns;
    
            public static ColumnDefinition UserId;
            public static ColumnDefinition ReportId;
    
            static FavoriteReport()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                
                // UserId is NVarChar with length 15 and ReportId is a Guid with length 0, matching
                // the ExtendedFilter columns of the same names.
                UserId = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.FavoriteReport, "UserId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, true, 15, 0, 0, false, false );
                ReportId = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.FavoriteReport, "ReportId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false );
    
                Columns["UserId"] = UserId;
                OrderedColumns.Add( UserId );
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add( ReportId );
                
            }
    
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }
            
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            
        }
    
        /// <summary>
        /// Repeats ReportId and UserId from FavoriteReport and adds six more columns, eight in all.
        /// </summary>
        public class qFavoriteReportList : ColumnDefinitionCollection
        {
            private static Hashtable Columns;
            private static ArrayList OrderedColumns;
    
            public static ColumnDefinition ReportId;
            public static ColumnDefinition UserId;
            public static ColumnDefinition ReportName;
            public static ColumnDefinition CreatedDate;
            public static ColumnDefinition ReportNumber;
            public static ColumnDefinition CreatedBy;
            public static ColumnDefinition CustomKeywords;
            public static ColumnDefinition CompanyName;
    
            static qFavoriteReportList()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                
                // ReportId is the only column here with true for the eighth argument.
                // CustomKeywords, below, is the only column in this file with false for the
                // fourth.
                ReportId = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.qFavoriteReportList, "ReportId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false );
                // UserId is declared Integer here, while FavoriteReport declares a column of the
                // same name as NVarChar with length 15. So parameters built from the two
                // definitions get different SQL types.
                UserId = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.qFavoriteReportList, "UserId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false );
                ReportName = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.qFavoriteReportList, "ReportName", Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, true, 64, 0, 0, false, false );
                CreatedDate = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.qFavoriteReportList, "CreatedDate", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false );
                ReportNumber = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.qFavoriteReportList, "ReportNumber", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false );
                CreatedBy = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.qFavoriteReportList, "CreatedBy", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false );
                CustomKeywords = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.qFavoriteReportList, "CustomKeywords", Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, false, 255, 0, 0, false, false );
                CompanyName = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.qFavoriteReportList, "CompanyName", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 255, 0, 0, false, false );
    
                // Registration order differs from construction order: UserId is created second but
                // added seventh. So GetOrderedColumns yields ReportId, ReportName, CreatedDate,
                // ReportNumber, CreatedBy, CustomKeywords, UserId, CompanyName. Code that reads
                // columns by position must follow this list, not the field order above.
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add( ReportId );
                Columns["ReportName"] = ReportName;
                OrderedColumns.Add( ReportName );
                Columns["CreatedDate"] = CreatedDate;
                OrderedColumns.Add( CreatedDate );
                Columns["ReportNumber"] = ReportNumber;
                OrderedColumns.Add( ReportNumber );
                Columns["CreatedBy"] = CreatedBy;
                OrderedColumns.Add( CreatedBy );
                Columns["CustomKeywords"] = CustomKeywords;
                OrderedColumns.Add( CustomKeywords );
                // Moving this pair changes UserId's position in GetOrderedColumns but not its
                // lookup by name.
                Columns["UserId"] = UserId;
                OrderedColumns.Add( UserId );
                Columns["CompanyName"] = CompanyName;
                OrderedColumns.Add( CompanyName );
                
            }
    
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }
            
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            
        }
    
        /// <summary>
        /// Five columns, where the eighth-argument flag is true for DocumentUrn rather than for
        /// IndexingTaskId.
        /// </summary>
        public class IndexingTaskPending : ColumnDefinitionCollection
        {
            private static Hashtable Columns;
            private static ArrayList OrderedColumns;
    
            public static ColumnDefinition IndexingTaskId;
            public static ColumnDefinition CompanyRefId;
            public static ColumnDefinition DocumentUrn;
            public static ColumnDefinition TimeStamp;
            public static ColumnDefinition Error;
    
            static IndexingTaskPending()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                
                // IndexingTaskId is the only column in this file with the Long parameter type;
                // CompanyRefId is Integer.
                IndexingTaskId = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.IndexingTaskPending, "IndexingTaskId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Long, true, 0, 0, 0, false, false );
                CompanyRefId = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.IndexingTaskPending, "CompanyRefId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false );
                // DocumentUrn is NVarChar with length 200.
                DocumentUrn = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.IndexingTaskPending, "DocumentUrn", Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, true, 200, 0, 0, true, false );
                TimeStamp = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.IndexingTaskPending, "TimeStamp", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false );
                // Error is NVarChar with length 8000, the largest length given in this file.
                Error = new ColumnDefinition( Tortebex.Framework.DataService.RDataAccess.TableDefinitions.IndexingTaskPending, "Error", Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, true, 8000, 0, 0, false, false );
    
                // The Add calls follow construction order: IndexingTaskId, CompanyRefId,
                // DocumentUrn, TimeStamp, Error.
                Columns["IndexingTaskId"] = IndexingTaskId;
                OrderedColumns.Add( IndexingTaskId );
                Columns["CompanyRefId"] = CompanyRefId;
                OrderedColumns.Add( CompanyRefId );
                Columns["DocumentUrn"] = DocumentUrn;
                OrderedColumns.Add( DocumentUrn );
                Columns["TimeStamp"] = TimeStamp;
                OrderedColumns.Add( TimeStamp );
                Columns["Error"] = Error;
                OrderedColumns.Add( Error );
                
            }
    
            /// <summary>
            /// Like the other overrides, this returns the static Hashtable itself. It is already
            /// filled, because creating an instance first triggers the static constructor.
            /// </summary>
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }
            
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            
        }
    }
    
}
