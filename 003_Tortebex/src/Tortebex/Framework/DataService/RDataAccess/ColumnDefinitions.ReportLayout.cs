/*
 * Describes the columns of several report-layout tables so data-access code can look a column up
 * by name or walk the columns in a fixed order. Each nested class derives from
 * ColumnDefinitionCollection and keeps two static collections: a Hashtable from column name to
 * ColumnDefinition, and an ArrayList holding the same objects in the order they were added. A
 * static constructor fills both collections once per class, and the GetColumns and
 * GetOrderedColumns overrides return those same shared instances, not copies. Each
 * ColumnDefinition records its TableDefinitions entry, its column name, a SqlParamType and a fixed
 * run of flags and sizes.
 */
namespace Tortebex.Framework.DataService.RDataAccess
{
    using System;
    using Tortebex.Framework.Common;
    using System.Collections;
    public partial struct ColumnDefinitions
    {
    /// Class for TableDefinitions.WysiwygComponent
    public partial class WysiwygComponent : ColumnDefinitionCollection
        {
            /// <summary>
            /// This class builds its collections and every ColumnDefinition inside the static
            /// constructor, so statement order is the whole setup. The collections are created
            /// first, then the definitions, then the registrations. Registering a field before it
            /// is assigned would store null under its name and in the list. The CLR runs this once,
            /// before the first use of any static member or the first instance.
            /// </summary>
            static WysiwygComponent()
            {
                // Both collections start empty and end up holding 18 entries each, one for each
                // definition created below.
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                // ComponentId is the only column here with true in the eighth argument. Each other
                // table sets that slot to true only for its own Id column, except
                // FilterNode_SelfRef, which sets it for both NodeId and ParentNodeId. The ninth
                // argument is false for every column in this document.
                ComponentId = new ColumnDefinition(TableDefinitions.WysiwygComponent,"ComponentId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
                // The fourth argument is true here for ComponentId, ComponentType, ContainerId,
                // Hidden and ComponentXmlVersion, and false for the other thirteen columns of this
                // table.
                ComponentType = new ColumnDefinition(TableDefinitions.WysiwygComponent,"ComponentType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                ComponentXml = new ColumnDefinition(TableDefinitions.WysiwygComponent,"ComponentXml", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
                ContainerId = new ColumnDefinition(TableDefinitions.WysiwygComponent,"ContainerId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
                // The first integer argument is 100 here. In this document it is non-zero only for
                // NVarChar, VarChar and Char columns, for example 64 for FilterNode.NodeName, 1
                // for _RelativeToPosition and 512 for Report.CustomKeywords. Guid, Integer, NText,
                // Image, Bool and Datetime columns pass 0.
                ComponentName = new ColumnDefinition(TableDefinitions.WysiwygComponent,"ComponentName", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
                Sort = new ColumnDefinition(TableDefinitions.WysiwygComponent,"Sort", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                StyleId = new ColumnDefinition(TableDefinitions.WysiwygComponent,"StyleId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
                Chart_PaletteId = new ColumnDefinition(TableDefinitions.WysiwygComponent,"Chart_PaletteId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
                Hidden = new ColumnDefinition(TableDefinitions.WysiwygComponent,"Hidden", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
                Chart_AggregatedTableID = new ColumnDefinition(TableDefinitions.WysiwygComponent,"Chart_AggregatedTableID", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
                PageLink_LinkedReportPageId = new ColumnDefinition(TableDefinitions.WysiwygComponent,"PageLink_LinkedReportPageId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
                ComponentXmlVersion = new ColumnDefinition(TableDefinitions.WysiwygComponent,"ComponentXmlVersion", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                LastModified = new ColumnDefinition(TableDefinitions.WysiwygComponent,"LastModified", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                // ZippedComponentXml uses the Image type, and ComponentXml and
                // ConditionalFormattingXml use NText. All three pass 0 for every size argument.
                ZippedComponentXml = new ColumnDefinition(TableDefinitions.WysiwygComponent,"ZippedComponentXml", TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);
                Chart_SeriesHandling = new ColumnDefinition(TableDefinitions.WysiwygComponent,"Chart_SeriesHandling", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ConditionalFormattingXml = new ColumnDefinition(TableDefinitions.WysiwygComponent,"ConditionalFormattingXml", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
                SingleViewPlaceHolder_SingleViewId = new ColumnDefinition(TableDefinitions.WysiwygComponent,"SingleViewPlaceHolder_SingleViewId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
                LastChanged = new ColumnDefinition(TableDefinitions.WysiwygComponent,"LastChanged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);

                // Each column goes into the name table through the indexer and is appended to the
                // list in the same step, which keeps the two collections in step. The indexer
                // overwrites an existing key instead of throwing. A repeated name would therefore
                // leave one entry in Columns but two in OrderedColumns.
                Columns["ComponentId"] = ComponentId;
                // The order of the Add calls defines the order GetOrderedColumns returns:
                // ComponentId is at index 0 and Sort is at index 5.
                OrderedColumns.Add(ComponentId);
                Columns["ComponentType"] = ComponentType;
                OrderedColumns.Add(ComponentType);
                Columns["ComponentXml"] = ComponentXml;
                OrderedColumns.Add(ComponentXml);
                Columns["ContainerId"] = ContainerId;
                OrderedColumns.Add(ContainerId);
                Columns["ComponentName"] = ComponentName;
                OrderedColumns.Add(ComponentName);
                Columns["Sort"] = Sort;
                OrderedColumns.Add(Sort);
                Columns["StyleId"] = StyleId;
                OrderedColumns.Add(StyleId);
                Columns["Chart_PaletteId"] = Chart_PaletteId;
                OrderedColumns.Add(Chart_PaletteId);
                Columns["Hidden"] = Hidden;
                OrderedColumns.Add(Hidden);
                Columns["Chart_AggregatedTableID"] = Chart_AggregatedTableID;
                OrderedColumns.Add(Chart_AggregatedTableID);
                Columns["PageLink_LinkedReportPageId"] = PageLink_LinkedReportPageId;
                OrderedColumns.Add(PageLink_LinkedReportPageId);
                Columns["ComponentXmlVersion"] = ComponentXmlVersion;
                OrderedColumns.Add(ComponentXmlVersion);
                Columns["LastModified"] = LastModified;
                OrderedColumns.Add(LastModified);
                Columns["ZippedComponentXml"] = ZippedComponentXml;
                OrderedColumns.Add(ZippedComponentXml);
                Columns["Chart_SeriesHandling"] = Chart_SeriesHandling;
                OrderedColumns.Add(Chart_SeriesHandling);
                Columns["ConditionalFormattingXml"] = ConditionalFormattingXml;
                OrderedColumns.Add(ConditionalFormattingXml);
                Columns["SingleViewPlaceHolder_SingleViewId"] = SingleViewPlaceHolder_SingleViewId;
                OrderedColumns.Add(SingleViewPlaceHolder_SingleViewId);
                // LastChanged is registered last, so it is at index 17, and OrderedColumns ends
                // with a Count of 18, matching the 18 keys in Columns.
                Columns["LastChanged"] = LastChanged;
                OrderedColumns.Add(LastChanged);
            }

            /// <summary>
            /// Returns the shared static Hashtable itself, so a caller that adds or removes keys
            /// changes it for every later caller. Lookups need the exact name string.
            /// Columns["componentid"] yields null, because the default Hashtable key comparison is
            /// case-sensitive and the indexer returns null for a missing key rather than throwing.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the same list object on every call, ordered by the Add calls above. Index 2,
            /// for instance, is ComponentXml.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

    /// Class for TableDefinitions.FilterNode
    public class FilterNode : ColumnDefinitionCollection
        {
            /// <summary>
            /// These collections are declared before the column fields. Static field initializers
            /// run in text order, and all of them run before the static constructor body, so both
            /// collections and all nine definitions exist when the constructor fills the
            /// collections. readonly fixes only the reference, so the contents can still be
            /// changed.
            /// </summary>
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();

        public static ColumnDefinition NodeId = new ColumnDefinition(TableDefinitions.FilterNode,"NodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
        /// <summary>
        /// NodeName has a size of 64, smaller than the 100 used by the other name columns in this
        /// document. Its fourth argument is true.
        /// </summary>
        public static ColumnDefinition NodeName = new ColumnDefinition(TableDefinitions.FilterNode,"NodeName", TortebexConstants.SqlParamType.NVarChar, true, 64, 0, 0, false, false);
        public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.FilterNode,"ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
        /// <summary>
        /// FilterXml passes true in the fourth argument, whereas the NText columns of
        /// WysiwygComponent and Report pass false.
        /// </summary>
        public static ColumnDefinition FilterXml = new ColumnDefinition(TableDefinitions.FilterNode,"FilterXml", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
        public static ColumnDefinition FilterNodeType = new ColumnDefinition(TableDefinitions.FilterNode,"FilterNodeType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
        public static ColumnDefinition _RelativeToId = new ColumnDefinition(TableDefinitions.FilterNode,"_RelativeToId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
        /// <summary>
        /// _RelativeToPosition is a Char column of size 1, the smallest sized column in this
        /// document.
        /// </summary>
        public static ColumnDefinition _RelativeToPosition = new ColumnDefinition(TableDefinitions.FilterNode,"_RelativeToPosition", TortebexConstants.SqlParamType.Char, false, 1, 0, 0, false, false);
        public static ColumnDefinition Sort = new ColumnDefinition(TableDefinitions.FilterNode,"Sort", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
        /// <summary>
        /// FilterNode and FilterNode_SelfRef each declare their own NodeId and ParentNodeId. Each
        /// is created by a separate constructor call against a different TableDefinitions entry, so
        /// FilterNode.NodeId and FilterNode_SelfRef.NodeId are distinct objects.
        /// </summary>
        public static ColumnDefinition ParentNodeId = new ColumnDefinition(TableDefinitions.FilterNode,"ParentNodeId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);

            /// <summary>
            /// Registers the nine columns under their names and in declaration order, from NodeId
            /// at index 0 to ParentNodeId at index 8.
            /// </summary>
            static FilterNode()
            {
                Columns["NodeId"] = NodeId;
                OrderedColumns.Add(NodeId);
                Columns["NodeName"] = NodeName;
                OrderedColumns.Add(NodeName);
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add(ReportId);
                Columns["FilterXml"] = FilterXml;
                OrderedColumns.Add(FilterXml);
                Columns["FilterNodeType"] = FilterNodeType;
                OrderedColumns.Add(FilterNodeType);
                // Names are registered exactly as declared, leading underscore included, so a
                // lookup must also pass "_RelativeToId".
                Columns["_RelativeToId"] = _RelativeToId;
                OrderedColumns.Add(_RelativeToId);
                Columns["_RelativeToPosition"] = _RelativeToPosition;
                OrderedColumns.Add(_RelativeToPosition);
                Columns["Sort"] = Sort;
                OrderedColumns.Add(Sort);
                Columns["ParentNodeId"] = ParentNodeId;
                OrderedColumns.Add(ParentNodeId);
            }

            /// <summary>
            /// Hands back the shared static table filled by the static constructor. Because
            /// GetColumns is an instance method, the class has already been initialized by the time
            /// it can be called.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// The returned list is the one shared object, so changing it alters the column order
            /// for all callers.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

    /// Class for TableDefinitions.FilterNode_SelfRef
    public class FilterNode_SelfRef : ColumnDefinitionCollection
        {
            /// <summary>
            /// The same pair of shared collections as in the other classes, declared ahead of the
            /// fields so they exist before the static constructor runs.
            /// </summary>
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();

        /// <summary>
        /// NodeId and ParentNodeId both pass true in the eighth argument. This table is the only
        /// one with two columns marked that way.
        /// </summary>
        public static ColumnDefinition NodeId = new ColumnDefinition(TableDefinitions.FilterNode_SelfRef,"NodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
        public static ColumnDefinition ParentNodeId = new ColumnDefinition(TableDefinitions.FilterNode_SelfRef,"ParentNodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
        /// <summary>
        /// LevelsBelow is an Integer column whose fourth argument is true, like both Guid columns
        /// of this table.
        /// </summary>
        public static ColumnDefinition LevelsBelow = new ColumnDefinition(TableDefinitions.FilterNode_SelfRef,"LevelsBelow", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

            /// <summary>
            /// Only three columns are registered, so both collections hold three entries, in the
            /// order NodeId, ParentNodeId, LevelsBelow.
            /// </summary>
            static FilterNode_SelfRef()
            {
                Columns["NodeId"] = NodeId;
                OrderedColumns.Add(NodeId);
                Columns["ParentNodeId"] = ParentNodeId;
                OrderedColumns.Add(ParentNodeId);
                Columns["LevelsBelow"] = LevelsBelow;
                OrderedColumns.Add(LevelsBelow);
            }

            /// <summary>
            /// Returns the three-entry table. Looking up any other name, such as "Sort", yields
            /// null.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Same shared-list behavior as the other classes: index 0 is NodeId and index 2 is
            /// LevelsBelow.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

    /// Class for TableDefinitions.PageMaster
    public class PageMaster : ColumnDefinitionCollection
        {
            /// <summary>
            /// Created by the field initializers before the static constructor body reads them.
            /// </summary>
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();

        /// <summary>
        /// MasterId is the column this table marks in the eighth argument.
        /// </summary>
        public static ColumnDefinition MasterId = new ColumnDefinition(TableDefinitions.PageMaster,"MasterId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
        public static ColumnDefinition MasterName = new ColumnDefinition(TableDefinitions.PageMaster,"MasterName", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);
        public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.PageMaster,"ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
        /// <summary>
        /// ContainerId here passes false in the fourth argument, whereas
        /// WysiwygComponent.ContainerId passes true. Each column's settings come only from its own
        /// constructor call.
        /// </summary>
        public static ColumnDefinition ContainerId = new ColumnDefinition(TableDefinitions.PageMaster,"ContainerId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);

            /// <summary>
            /// Registers four columns, leaving MasterId at index 0 and ContainerId at index 3.
            /// </summary>
            static PageMaster()
            {
                Columns["MasterId"] = MasterId;
                OrderedColumns.Add(MasterId);
                Columns["MasterName"] = MasterName;
                OrderedColumns.Add(MasterName);
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add(ReportId);
                Columns["ContainerId"] = ContainerId;
                OrderedColumns.Add(ContainerId);
            }

            /// <summary>
            /// Returns the shared four-entry name table.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared four-entry list in registration order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

    /// Class for TableDefinitions.AutoLayout
    public class AutoLayout : ColumnDefinitionCollection
        {
            /// <summary>
            /// Declared ahead of the column fields so the static constructor finds both collections
            /// already created.
            /// </summary>
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();

        public static ColumnDefinition AutoLayoutId = new ColumnDefinition(TableDefinitions.AutoLayout,"AutoLayoutId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
        public static ColumnDefinition AutoLayoutName = new ColumnDefinition(TableDefinitions.AutoLayout,"AutoLayoutName", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);
        public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.AutoLayout,"ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
        public static ColumnDefinition ContainerId = new ColumnDefinition(TableDefinitions.AutoLayout,"ContainerId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
        /// <summary>
        /// PptSlideLayout is a plain Integer column with all size arguments 0 and its fourth
        /// argument false.
        /// </summary>
        public static ColumnDefinition PptSlideLayout = new ColumnDefinition(TableDefinitions.AutoLayout,"PptSlideLayout", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
        /// <summary>
        /// SlideLayout2007 is the only VarChar column in this document, with a size of 32. Every
        /// other character column is NVarChar or Char.
        /// </summary>
        public static ColumnDefinition SlideLayout2007 = new ColumnDefinition(TableDefinitions.AutoLayout,"SlideLayout2007", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);

            /// <summary>
            /// Registers the six columns in declaration order, ending with SlideLayout2007 at index
            /// 5.
            /// </summary>
            static AutoLayout()
            {
                Columns["AutoLayoutId"] = AutoLayoutId;
                OrderedColumns.Add(AutoLayoutId);
                Columns["AutoLayoutName"] = AutoLayoutName;
                OrderedColumns.Add(AutoLayoutName);
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add(ReportId);
                Columns["ContainerId"] = ContainerId;
                OrderedColumns.Add(ContainerId);
                Columns["PptSlideLayout"] = PptSlideLayout;
                OrderedColumns.Add(PptSlideLayout);
                Columns["SlideLayout2007"] = SlideLayout2007;
                OrderedColumns.Add(SlideLayout2007);
            }

            /// <summary>
            /// Returns the shared six-entry table keyed by exact column name.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared list, whose order matches the Add calls in the static
            /// constructor.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

    /// Class for TableDefinitions.Report
    public partial class Report : ColumnDefinitionCollection
        {
            /// <summary>
            /// Unlike the collections in the other classes, these two fields are not readonly, so
            /// the references themselves can be replaced as well as their contents.
            /// </summary>
            private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();

            //
            // public members containing the ColumnDefinition objects for each column
            //
        public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.Report,"ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
        /// <summary>
        /// Only ReportId, ReportName and ReportMasterContainerId pass true in the fourth argument.
        /// Every later column in this class passes false.
        /// </summary>
        public static ColumnDefinition ReportName = new ColumnDefinition(TableDefinitions.Report,"ReportName", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);
        public static ColumnDefinition ReportMasterContainerId = new ColumnDefinition(TableDefinitions.Report,"ReportMasterContainerId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
        public static ColumnDefinition CreatedDate = new ColumnDefinition(TableDefinitions.Report,"CreatedDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
        public static ColumnDefinition IsTemplate = new ColumnDefinition(TableDefinitions.Report,"IsTemplate", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
        /// <summary>
        /// DataSourceId is declared as NVarChar of size 100, not Guid, so values bound through it
        /// are strings.
        /// </summary>
        public static ColumnDefinition DataSourceId = new ColumnDefinition(TableDefinitions.Report,"DataSourceId", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
        public static ColumnDefinition ReportNumber = new ColumnDefinition(TableDefinitions.Report,"ReportNumber", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
        public static ColumnDefinition Offline = new ColumnDefinition(TableDefinitions.Report,"Offline", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
        public static ColumnDefinition TestData = new ColumnDefinition(TableDefinitions.Report,"TestData", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
        public static ColumnDefinition DefaultLanguageId = new ColumnDefinition(TableDefinitions.Report,"DefaultLanguageId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
        public static ColumnDefinition IsPublic = new ColumnDefinition(TableDefinitions.Report,"IsPublic", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
        public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.Report,"CreatedBy", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
        /// <summary>
        /// TimeZoneOffset and FirstDayOfWeek are plain Integer columns with all size arguments 0.
        /// </summary>
        public static ColumnDefinition TimeZoneOffset = new ColumnDefinition(TableDefinitions.Report,"TimeZoneOffset", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
        public static ColumnDefinition FirstDayOfWeek = new ColumnDefinition(TableDefinitions.Report,"FirstDayOfWeek", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
        public static ColumnDefinition CacheExpireRateUnit = new ColumnDefinition(TableDefinitions.Report,"CacheExpireRateUnit", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
        public static ColumnDefinition CacheExpireRateN = new ColumnDefinition(TableDefinitions.Report,"CacheExpireRateN", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
        public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.Report,"UserId", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
        public static ColumnDefinition PersReportProjectId = new ColumnDefinition(TableDefinitions.Report,"PersReportProjectId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
        public static ColumnDefinition PersReportFormId = new ColumnDefinition(TableDefinitions.Report,"PersReportFormId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
        public static ColumnDefinition LastUpdatedDate = new ColumnDefinition(TableDefinitions.Report,"LastUpdatedDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
        public static ColumnDefinition MaxAggregatedTables = new ColumnDefinition(TableDefinitions.Report,"MaxAggregatedTables", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
        public static ColumnDefinition IsExportable = new ColumnDefinition(TableDefinitions.Report,"IsExportable", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
        public static ColumnDefinition CacheExpiryDate = new ColumnDefinition(TableDefinitions.Report,"CacheExpiryDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
        /// <summary>
        /// PowerPointTemplate uses the Image type, like ZippedComponentXml, and PersFilterBase
        /// below uses NText. None of them sets a size.
        /// </summary>
        public static ColumnDefinition PowerPointTemplate = new ColumnDefinition(TableDefinitions.Report,"PowerPointTemplate", TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);
        public static ColumnDefinition PersFilterBase = new ColumnDefinition(TableDefinitions.Report,"PersFilterBase", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
        public static ColumnDefinition LastLogged = new ColumnDefinition(TableDefinitions.Report,"LastLogged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
        public static ColumnDefinition LastFlushed = new ColumnDefinition(TableDefinitions.Report,"LastFlushed", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
        public static ColumnDefinition UseBitStreams = new ColumnDefinition(TableDefinitions.Report,"UseBitStreams", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
        public static ColumnDefinition RuntimeVersion = new ColumnDefinition(TableDefinitions.Report,"RuntimeVersion", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
        public static ColumnDefinition DeletedTimestamp = new ColumnDefinition(TableDefinitions.Report,"DeletedTimestamp", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
        public static ColumnDefinition CompanyId = new ColumnDefinition(TableDefinitions.Report,"CompanyId", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
        public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.Report,"PanelId", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
        public static ColumnDefinition SpecialFlag = new ColumnDefinition(TableDefinitions.Report,"SpecialFlag", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
        public static ColumnDefinition ViewModeAuthorizationUserName = new ColumnDefinition(TableDefinitions.Report,"ViewModeAuthorizationUserName", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
        public static ColumnDefinition SurveyLayoutId = new ColumnDefinition(TableDefinitions.Report,"SurveyLayoutId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
        public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.Report,"LastChanged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
        /// <summary>
        /// CustomKeywords and LastComponentUpdatePropertyChange are the two columns sized 512, the
        /// largest size given in this document.
        /// </summary>
        public static ColumnDefinition CustomKeywords = new ColumnDefinition(TableDefinitions.Report,"CustomKeywords", TortebexConstants.SqlParamType.NVarChar, false, 512, 0, 0, false, false);
        public static ColumnDefinition LastViewed = new ColumnDefinition(TableDefinitions.Report,"LastViewed", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
        public static ColumnDefinition IsAjaxEnabled = new ColumnDefinition(TableDefinitions.Report,"IsAjaxEnabled", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
        public static ColumnDefinition LastComponentUpdatePropertyChange = new ColumnDefinition(TableDefinitions.Report,"LastComponentUpdatePropertyChange", TortebexConstants.SqlParamType.NVarChar, false, 512, 0, 0, false, false);
        /// <summary>
        /// InstantAnalyticsReport is the last column declared in this class, after IsAjaxEnabled.
        /// </summary>
        public static ColumnDefinition InstantAnalyticsReport = new ColumnDefinition(TableDefinitions.Report,"InstantAnalyticsReport", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
        }
    }
}
