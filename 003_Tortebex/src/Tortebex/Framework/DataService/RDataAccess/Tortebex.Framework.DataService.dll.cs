/*
 * Describes the columns of several database tables as static ColumnDefinition objects, one nested
 * class per table, each deriving from ColumnDefinitionCollection. Each class registers every
 * definition in two shared static collections: a Hashtable keyed by column name for lookup, and an
 * ArrayList that keeps registration order. The runtime runs a class's static constructor once,
 * before the class is first used. C# runs static field initializers in textual order before that
 * constructor body, so the definitions and collections exist by the time they are registered. The
 * two overrides return those same static instances, so every instance and every caller of a class
 * shares one table and one list.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using Tortebex.Framework.Common;
using Tortebex.Framework.DataService.RDataAccess;
namespace Tortebex.Framework.DataService.RDataAccess
{
    public partial struct ColumnDefinitions
    {
        public partial class DbRelation : ColumnDefinitionCollection
        {
            /// <summary>
            /// The runtime runs this once, before the first instance is created or a static member
            /// is touched. It builds the whole column set for TableDefinitions.DbRelation in three
            /// phases: create both collections, create the eleven definitions, then register them.
            /// The collections must be created first because every registration below writes into
            /// them.
            /// </summary>
            static DbRelation()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                // Among this class's definitions, RelationId is the only one whose last two flags
                // are both true. The integer Id columns of Hierarchy and HierarchyRelation follow
                // the same pattern, while the Guid Id columns further down end in true, false.
                RelationId  = new ColumnDefinition(TableDefinitions.DbRelation, "RelationId",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
                // The number after the first flag is nonzero only for character-typed columns: 30
                // here and 64 for DeletedUser. It is 0 for every integer and datetime column in
                // this class.
                RelationName  = new ColumnDefinition(TableDefinitions.DbRelation, "RelationName",  TortebexConstants.SqlParamType.VarChar, true, 30, 0, 0, false, false);
                IsGenerated  = new ColumnDefinition(TableDefinitions.DbRelation, "IsGenerated",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                ParentTable  = new ColumnDefinition(TableDefinitions.DbRelation, "ParentTable",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                ChildTable  = new ColumnDefinition(TableDefinitions.DbRelation, "ChildTable",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                Required  = new ColumnDefinition(TableDefinitions.DbRelation, "Required",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                // MaxSelfRelDepth, DeletedDate, DeletedUser and LastChanged are the only columns
                // of this class whose first flag is false.
                MaxSelfRelDepth  = new ColumnDefinition(TableDefinitions.DbRelation, "MaxSelfRelDepth",  TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Deleted  = new ColumnDefinition(TableDefinitions.DbRelation, "Deleted",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                DeletedDate  = new ColumnDefinition(TableDefinitions.DbRelation, "DeletedDate",  TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                DeletedUser  = new ColumnDefinition(TableDefinitions.DbRelation, "DeletedUser",  TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
                LastChanged  = new ColumnDefinition(TableDefinitions.DbRelation, "LastChanged",  TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                // Each pair stores the definition in the table under exactly the name string
                // passed to its constructor, then appends it to the list. The Hashtable indexer
                // replaces an existing key, but Add always appends. Registering one name twice
                // would therefore leave 12 list entries beside 11 table entries, and the two
                // collections would disagree.
                Columns["RelationId"] = RelationId;
                OrderedColumns.Add(RelationId);
                Columns["RelationName"] = RelationName;
                OrderedColumns.Add(RelationName);
                Columns["IsGenerated"] = IsGenerated;
                OrderedColumns.Add(IsGenerated);
                Columns["ParentTable"] = ParentTable;
                OrderedColumns.Add(ParentTable);
                Columns["ChildTable"] = ChildTable;
                OrderedColumns.Add(ChildTable);
                Columns["Required"] = Required;
                OrderedColumns.Add(Required);
                Columns["MaxSelfRelDepth"] = MaxSelfRelDepth;
                OrderedColumns.Add(MaxSelfRelDepth);
                Columns["Deleted"] = Deleted;
                OrderedColumns.Add(Deleted);
                Columns["DeletedDate"] = DeletedDate;
                OrderedColumns.Add(DeletedDate);
                Columns["DeletedUser"] = DeletedUser;
                OrderedColumns.Add(DeletedUser);
                Columns["LastChanged"] = LastChanged;
                OrderedColumns.Add(LastChanged);
            }

            /// <summary>
            /// Returns the shared static table itself, not a copy. Lookups such as ["ParentTable"]
            /// use the default case-sensitive string key comparison, so "parenttable" finds
            /// nothing. Any entry a caller adds or removes affects every user of DbRelation.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// A Hashtable does not enumerate in insertion order, so callers that need column order
            /// use this list. It yields RelationId first and LastChanged eleventh, matching the
            /// order of the Add calls in the static constructor.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>
        /// Column set for TableDefinitions.Hierarchy. Unlike DbRelation, field initializers create
        /// the collections and all eleven definitions, and the static constructor only registers
        /// them.
        /// </summary>
        public class Hierarchy : ColumnDefinitionCollection
        {
            /// <summary>
            /// Both collections are created by initializers, which finish before the static
            /// constructor body runs. Their position relative to the definition fields therefore
            /// does not affect registration.
            /// </summary>
            static Hashtable Columns = new Hashtable();
            static ArrayList OrderedColumns = new ArrayList();
            
            /// <summary>
            /// These fields are public, static and not readonly. If another definition is assigned
            /// to HierarchyId after the static constructor has run, the table and list still hold
            /// the original object, so the field and the collections disagree.
            /// </summary>
            public static ColumnDefinition HierarchyId  = new ColumnDefinition(TableDefinitions.Hierarchy, "HierarchyId",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition HierarchyGuid  = new ColumnDefinition(TableDefinitions.Hierarchy, "HierarchyGuid",  TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
            public static ColumnDefinition HierarchyName  = new ColumnDefinition(TableDefinitions.Hierarchy, "HierarchyName",  TortebexConstants.SqlParamType.NVarChar, true, 255, 0, 0, false, false);
            public static ColumnDefinition SchemaId  = new ColumnDefinition(TableDefinitions.Hierarchy, "SchemaId",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition Deleted  = new ColumnDefinition(TableDefinitions.Hierarchy, "Deleted",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedDate  = new ColumnDefinition(TableDefinitions.Hierarchy, "DeletedDate",  TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedUser  = new ColumnDefinition(TableDefinitions.Hierarchy, "DeletedUser",  TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
            public static ColumnDefinition LastUpdated  = new ColumnDefinition(TableDefinitions.Hierarchy, "LastUpdated",  TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition LastBitStreamWrite  = new ColumnDefinition(TableDefinitions.Hierarchy, "LastBitStreamWrite",  TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition LastChanged  = new ColumnDefinition(TableDefinitions.Hierarchy, "LastChanged",  TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            /// <summary>
            /// BitStreamFileSetBinary is the only Image-typed column here, and it is registered
            /// last, so it is the eleventh and final entry of the ordered list.
            /// </summary>
            public static ColumnDefinition BitStreamFileSetBinary  = new ColumnDefinition(TableDefinitions.Hierarchy, "BitStreamFileSetBinary",  TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);

            /// <summary>
            /// The Add order here, not the field declaration order, determines what
            /// GetOrderedColumns yields: HierarchyId at index 0 through BitStreamFileSetBinary at
            /// index 10.
            /// </summary>
            static Hierarchy()
            {
                Columns["HierarchyId"] = HierarchyId;
                OrderedColumns.Add(HierarchyId);
                Columns["HierarchyGuid"] = HierarchyGuid;
                OrderedColumns.Add(HierarchyGuid);
                Columns["HierarchyName"] = HierarchyName;
                OrderedColumns.Add(HierarchyName);
                Columns["SchemaId"] = SchemaId;
                OrderedColumns.Add(SchemaId);
                Columns["Deleted"] = Deleted;
                OrderedColumns.Add(Deleted);
                Columns["DeletedDate"] = DeletedDate;
                OrderedColumns.Add(DeletedDate);
                Columns["DeletedUser"] = DeletedUser;
                OrderedColumns.Add(DeletedUser);
                Columns["LastUpdated"] = LastUpdated;
                OrderedColumns.Add(LastUpdated);
                Columns["LastBitStreamWrite"] = LastBitStreamWrite;
                OrderedColumns.Add(LastBitStreamWrite);
                Columns["LastChanged"] = LastChanged;
                OrderedColumns.Add(LastChanged);
                Columns["BitStreamFileSetBinary"] = BitStreamFileSetBinary;
                OrderedColumns.Add(BitStreamFileSetBinary);
            }

            /// <summary>
            /// Same shared-instance behavior as DbRelation.GetColumns: the caller gets this class's
            /// single static table, keyed by the exact names registered below.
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

        /// <summary>
        /// Column set for TableDefinitions.HierarchyRelation, with eight columns that are created
        /// by initializers and registered by the static constructor.
        /// </summary>
        public class HierarchyRelation : ColumnDefinitionCollection
        {
            static Hashtable Columns = new Hashtable();
            static ArrayList OrderedColumns = new ArrayList();
            
            /// <summary>
            /// HierarchyId and RelationId here are separate objects from Hierarchy.HierarchyId and
            /// DbRelation.RelationId because they carry TableDefinitions.HierarchyRelation. The
            /// matching names cannot collide, since each class owns its own Hashtable.
            /// </summary>
            public static ColumnDefinition HierarchyRelationId  = new ColumnDefinition(TableDefinitions.HierarchyRelation, "HierarchyRelationId",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition RelationOrder  = new ColumnDefinition(TableDefinitions.HierarchyRelation, "RelationOrder",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition HierarchyId  = new ColumnDefinition(TableDefinitions.HierarchyRelation, "HierarchyId",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition RelationId  = new ColumnDefinition(TableDefinitions.HierarchyRelation, "RelationId",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition Deleted  = new ColumnDefinition(TableDefinitions.HierarchyRelation, "Deleted",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedDate  = new ColumnDefinition(TableDefinitions.HierarchyRelation, "DeletedDate",  TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedUser  = new ColumnDefinition(TableDefinitions.HierarchyRelation, "DeletedUser",  TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
            public static ColumnDefinition LastChanged  = new ColumnDefinition(TableDefinitions.HierarchyRelation, "LastChanged",  TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);

            /// <summary>
            /// Registers the eight columns. RelationOrder sits at index 1 of the ordered list,
            /// ahead of the two integer reference columns HierarchyId and RelationId.
            /// </summary>
            static HierarchyRelation()
            {
                Columns["HierarchyRelationId"] = HierarchyRelationId;
                OrderedColumns.Add(HierarchyRelationId);
                Columns["RelationOrder"] = RelationOrder;
                OrderedColumns.Add(RelationOrder);
                Columns["HierarchyId"] = HierarchyId;
                OrderedColumns.Add(HierarchyId);
                Columns["RelationId"] = RelationId;
                OrderedColumns.Add(RelationId);
                Columns["Deleted"] = Deleted;
                OrderedColumns.Add(Deleted);
                Columns["DeletedDate"] = DeletedDate;
                OrderedColumns.Add(DeletedDate);
                Columns["DeletedUser"] = DeletedUser;
                OrderedColumns.Add(DeletedUser);
                Columns["LastChanged"] = LastChanged;
                OrderedColumns.Add(LastChanged);
            }

            /// <summary>
            /// Returns the shared table for this class, holding eight entries after the static
            /// constructor has run.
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

        /// <summary>
        /// Column set for TableDefinitions.ReportNode, the largest shown, with 23 columns created
        /// by initializers and registered in the static constructor.
        /// </summary>
        public class ReportNode : ColumnDefinitionCollection
        {
            static Hashtable Columns = new Hashtable();
            static ArrayList OrderedColumns = new ArrayList();
            
            /// <summary>
            /// The key column is Guid-typed and ends in true, false, unlike the integer Id columns
            /// of the first three classes, which end in true, true.
            /// </summary>
            public static ColumnDefinition NodeId  = new ColumnDefinition(TableDefinitions.ReportNode, "NodeId",  TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            public static ColumnDefinition ParentNodeId  = new ColumnDefinition(TableDefinitions.ReportNode, "ParentNodeId",  TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
            public static ColumnDefinition NodeName  = new ColumnDefinition(TableDefinitions.ReportNode, "NodeName",  TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);
            public static ColumnDefinition ReportNodeType  = new ColumnDefinition(TableDefinitions.ReportNode, "ReportNodeType",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition ReportId  = new ColumnDefinition(TableDefinitions.ReportNode, "ReportId",  TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
            public static ColumnDefinition Sort  = new ColumnDefinition(TableDefinitions.ReportNode, "Sort",  TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition Page_ContainerId  = new ColumnDefinition(TableDefinitions.ReportNode, "Page_ContainerId",  TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
            public static ColumnDefinition Page_MasterId  = new ColumnDefinition(TableDefinitions.ReportNode, "Page_MasterId",  TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
            public static ColumnDefinition Page_IsFilterPage  = new ColumnDefinition(TableDefinitions.ReportNode, "Page_IsFilterPage",  TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
            public static ColumnDefinition Page_Height  = new ColumnDefinition(TableDefinitions.ReportNode, "Page_Height",  TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition Page_Width  = new ColumnDefinition(TableDefinitions.ReportNode, "Page_Width",  TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// Names that begin with an underscore are used exactly as written, both as the
            /// definition name and as the Hashtable key, so lookups must include the underscore.
            /// </summary>
            public static ColumnDefinition _RelativeToId  = new ColumnDefinition(TableDefinitions.ReportNode, "_RelativeToId",  TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
            /// <summary>
            /// The only Char column shown, and its length-position argument is 1.
            /// </summary>
            public static ColumnDefinition _RelativeToPosition  = new ColumnDefinition(TableDefinitions.ReportNode, "_RelativeToPosition",  TortebexConstants.SqlParamType.Char, false, 1, 0, 0, false, false);
            public static ColumnDefinition Hidden  = new ColumnDefinition(TableDefinitions.ReportNode, "Hidden",  TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
            public static ColumnDefinition SortOwner  = new ColumnDefinition(TableDefinitions.ReportNode, "SortOwner",  TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition WeightModel  = new ColumnDefinition(TableDefinitions.ReportNode, "WeightModel",  TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);
            public static ColumnDefinition PersFilterActive  = new ColumnDefinition(TableDefinitions.ReportNode, "PersFilterActive",  TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition SlideLayout  = new ColumnDefinition(TableDefinitions.ReportNode, "SlideLayout",  TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition Exportable  = new ColumnDefinition(TableDefinitions.ReportNode, "Exportable",  TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            public static ColumnDefinition Page_PageIdent  = new ColumnDefinition(TableDefinitions.ReportNode, "Page_PageIdent",  TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);
            public static ColumnDefinition DeletedTimeStamp  = new ColumnDefinition(TableDefinitions.ReportNode, "DeletedTimeStamp",  TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition SlideLayout2007  = new ColumnDefinition(TableDefinitions.ReportNode, "SlideLayout2007",  TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);
            public static ColumnDefinition IsAjaxEnabled  = new ColumnDefinition(TableDefinitions.ReportNode, "IsAjaxEnabled",  TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);

            /// <summary>
            /// Registers all 23 columns in declaration order. For example, GetOrderedColumns()[11]
            /// is _RelativeToId, and the last entry, index 22, is IsAjaxEnabled.
            /// </summary>
            static ReportNode()
            {
                Columns["NodeId"] = NodeId;
                OrderedColumns.Add(NodeId);
                Columns["ParentNodeId"] = ParentNodeId;
                OrderedColumns.Add(ParentNodeId);
                Columns["NodeName"] = NodeName;
                OrderedColumns.Add(NodeName);
                Columns["ReportNodeType"] = ReportNodeType;
                OrderedColumns.Add(ReportNodeType);
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add(ReportId);
                Columns["Sort"] = Sort;
                OrderedColumns.Add(Sort);
                Columns["Page_ContainerId"] = Page_ContainerId;
                OrderedColumns.Add(Page_ContainerId);
                Columns["Page_MasterId"] = Page_MasterId;
                OrderedColumns.Add(Page_MasterId);
                Columns["Page_IsFilterPage"] = Page_IsFilterPage;
                OrderedColumns.Add(Page_IsFilterPage);
                Columns["Page_Height"] = Page_Height;
                OrderedColumns.Add(Page_Height);
                Columns["Page_Width"] = Page_Width;
                OrderedColumns.Add(Page_Width);
                Columns["_RelativeToId"] = _RelativeToId;
                OrderedColumns.Add(_RelativeToId);
                Columns["_RelativeToPosition"] = _RelativeToPosition;
                OrderedColumns.Add(_RelativeToPosition);
                Columns["Hidden"] = Hidden;
                OrderedColumns.Add(Hidden);
                Columns["SortOwner"] = SortOwner;
                OrderedColumns.Add(SortOwner);
                Columns["WeightModel"] = WeightModel;
                OrderedColumns.Add(WeightModel);
                Columns["PersFilterActive"] = PersFilterActive;
                OrderedColumns.Add(PersFilterActive);
                Columns["SlideLayout"] = SlideLayout;
                OrderedColumns.Add(SlideLayout);
                Columns["Exportable"] = Exportable;
                OrderedColumns.Add(Exportable);
                Columns["Page_PageIdent"] = Page_PageIdent;
                OrderedColumns.Add(Page_PageIdent);
                Columns["DeletedTimeStamp"] = DeletedTimeStamp;
                OrderedColumns.Add(DeletedTimeStamp);
                Columns["SlideLayout2007"] = SlideLayout2007;
                OrderedColumns.Add(SlideLayout2007);
                Columns["IsAjaxEnabled"] = IsAjaxEnabled;
                OrderedColumns.Add(IsAjaxEnabled);
            }

            /// <summary>
            /// Returns the single shared 23-entry table, so changes made through one ReportNode
            /// instance are seen by all.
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

        /// <summary>
        /// Column set for TableDefinitions.ReportNode_SelfRef, with three columns. It is the only
        /// shown class in which two columns, NodeId and ParentNodeId, have true in the
        /// second-to-last flag.
        /// </summary>
        public class ReportNode_SelfRef : ColumnDefinitionCollection
        {
            /// <summary>
            /// Being readonly, these references cannot be replaced after initialization. Their
            /// contents can still change through the indexer and Add, which is how the static
            /// constructor fills them.
            /// </summary>
            static readonly Hashtable Columns = new Hashtable();
            static readonly ArrayList OrderedColumns = new ArrayList();
            
            public static ColumnDefinition NodeId  = new ColumnDefinition(TableDefinitions.ReportNode_SelfRef, "NodeId",  TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            /// <summary>
            /// This ParentNodeId is distinct from ReportNode.ParentNodeId: its first flag is true,
            /// where the ReportNode column has false.
            /// </summary>
            public static ColumnDefinition ParentNodeId  = new ColumnDefinition(TableDefinitions.ReportNode_SelfRef, "ParentNodeId",  TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            public static ColumnDefinition LevelsBelow  = new ColumnDefinition(TableDefinitions.ReportNode_SelfRef, "LevelsBelow",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

            /// <summary>
            /// Registers NodeId, ParentNodeId and LevelsBelow, so the ordered list has three
            /// entries, at indexes 0 to 2.
            /// </summary>
            static ReportNode_SelfRef()
            {
                Columns["NodeId"] = NodeId;
                OrderedColumns.Add(NodeId);
                Columns["ParentNodeId"] = ParentNodeId;
                OrderedColumns.Add(ParentNodeId);
                Columns["LevelsBelow"] = LevelsBelow;
                OrderedColumns.Add(LevelsBelow);
            }

            /// <summary>
            /// Returns the shared three-entry table built by the static constructor.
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

        /// <summary>
        /// Column set for TableDefinitions.WysiwygContainer, with three columns registered in the
        /// same way as the classes above.
        /// </summary>
        public class WysiwygContainer : ColumnDefinitionCollection
        {
            static readonly Hashtable Columns = new Hashtable();
            static readonly ArrayList OrderedColumns = new ArrayList();
            
            /// <summary>
            /// A separate object from WysiwygComponent.ContainerId, even though both use the name
            /// "ContainerId", because each is built for its own table definition.
            /// </summary>
            public static ColumnDefinition ContainerId  = new ColumnDefinition(TableDefinitions.WysiwygContainer, "ContainerId",  TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            public static ColumnDefinition ContainerType  = new ColumnDefinition(TableDefinitions.WysiwygContainer, "ContainerType",  TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// BodyAttributes is the only column of this class whose first flag is false, and it
            /// has 1000 in the length position.
            /// </summary>
            public static ColumnDefinition BodyAttributes  = new ColumnDefinition(TableDefinitions.WysiwygContainer, "BodyAttributes",  TortebexConstants.SqlParamType.NVarChar, false, 1000, 0, 0, false, false);

            /// <summary>
            /// Registers ContainerId, ContainerType and BodyAttributes in that order, which is the
            /// order GetOrderedColumns yields.
            /// </summary>
            static WysiwygContainer()
            {
                Columns["ContainerId"] = ContainerId;
                OrderedColumns.Add(ContainerId);
                Columns["ContainerType"] = ContainerType;
                OrderedColumns.Add(ContainerType);
                Columns["BodyAttributes"] = BodyAttributes;
                OrderedColumns.Add(BodyAttributes);
            }

            /// <summary>
            /// Returns the shared static table; callers may reuse it freely but should not add or
            /// remove entries.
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

        public partial class WysiwygComponent : ColumnDefinitionCollection
        {
            /// <summary>
            /// These readonly static fields have no initializer, so they can be assigned only in a
            /// static constructor of this class and stay null until one assigns them.
            /// </summary>
            static readonly Hashtable Columns;
            static readonly ArrayList OrderedColumns;
            
            /// <summary>
            /// All eighteen definition fields are declared without initializers and are null until
            /// assigned. Their declaration order does not set the ordered-column order; the order
            /// of the Add calls does.
            /// </summary>
            public static ColumnDefinition ComponentId;
            public static ColumnDefinition ComponentType;
            public static ColumnDefinition ComponentXml;
            public static ColumnDefinition ContainerId;
            public static ColumnDefinition ComponentName;
            public static ColumnDefinition Sort;
            public static ColumnDefinition StyleId;
            public static ColumnDefinition Chart_PaletteId;
            public static ColumnDefinition Hidden;
            public static ColumnDefinition Chart_AggregatedTableID;
            public static ColumnDefinition PageLink_LinkedReportPageId;
            public static ColumnDefinition ComponentXmlVersion;
            public static ColumnDefinition LastModified;
            public static ColumnDefinition ZippedComponentXml;
            public static ColumnDefinition Chart_SeriesHandling;
            public static ColumnDefinition ConditionalFormattingXml;
            public static ColumnDefinition SingleViewPlaceHolder_SingleViewId;
            /// <summary>
            /// LastChanged closes the field list here, as it does for DbRelation, Hierarchy and
            /// HierarchyRelation.
            /// </summary>
            public static ColumnDefinition LastChanged;
        }
    }
}
