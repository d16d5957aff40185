/*
 * Maps database table and view columns to ColumnDefinition objects, one nested
 * ColumnDefinitionCollection subclass per table. Each subclass keeps two static collections: a
 * Hashtable keyed by the database column name string, and an ArrayList holding the same
 * definitions in the order its static constructor registers them. The static constructor fills
 * both collections on first use of the class, and the GetColumns and GetOrderedColumns overrides
 * hand back those same shared instances rather than copies. So every instance of a given subclass
 * sees one shared pair of collections, and a change made through one caller is visible to all
 * others.
 */
namespace Tortebex.Framework.DataService.RDataAccess
{
    using System;
    using System.Collections;

    using Tortebex.Framework.Common;

    public partial struct ColumnDefinitions
    {
        #region RuleManagement Objects
        //RuleManagemet
        public partial class SegmentNode : ColumnDefinitionCollection
        {
            /// <summary>
            /// Returns the class-wide static table itself, not a copy, so adding or removing an
            /// entry through the result changes what every SegmentNode instance reports.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// Returns the shared ordered list filled by the static constructor below. Its order is
            /// registration order, which a caller can rely on for positional column lists.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// Runs once, before the first use of the class, and registers nine columns, each in
            /// both the keyed table and the ordered list. Hashtable assignment replaces an existing
            /// key, but ArrayList.Add always appends. If a name were registered twice, the table
            /// would keep one entry while the list would hold two.
            /// </summary>
            static SegmentNode()
            {
                Columns["NodeId"] = NodeId;
                OrderedColumns.Add(NodeId);
                Columns["NodeIdent"] = NodeIdent;
                OrderedColumns.Add(NodeIdent);
                Columns["ParentNodeId"] = ParentNodeId;
                OrderedColumns.Add(ParentNodeId);
                Columns["DatasourceNodeId"] = DatasourceNodeId;
                OrderedColumns.Add(DatasourceNodeId);
                Columns["NodeType"] = NodeType;
                OrderedColumns.Add(NodeType);
                Columns["SegmentXML"] = SegmentXML;
                OrderedColumns.Add(SegmentXML);
                Columns["Sort"] = Sort;
                OrderedColumns.Add(Sort);
                // The keys keep their leading underscores, so a lookup must use "_RelativeToID"
                // exactly. The default Hashtable compares string keys case-sensitively, so
                // "_RelativeToId" returns null.
                Columns["_RelativeToID"] = _RelativeToID;
                OrderedColumns.Add(_RelativeToID);
                Columns["_RelativeToPosition"] = _RelativeToPosition;
                OrderedColumns.Add(_RelativeToPosition);
            }

        }

        //Faster alternative due to not using Recursive CTE
        public class SegmentNode_SelfRef : ColumnDefinitionCollection
        {
            /// <summary>
            /// Declared before the column fields so that static initializers create it first. C#
            /// runs static field initializers in textual order before the static constructor body,
            /// so the collection exists by the time the constructor fills it.
            /// </summary>
            private static readonly Hashtable Columns = new Hashtable();
            /// <summary>
            /// Keeps registration order for callers that need columns positionally, because a
            /// Hashtable gives no ordering guarantee when enumerated.
            /// </summary>
            private static readonly ArrayList OrderedColumns = new ArrayList();
            /// <summary>
            /// NodeId and ParentNodeId are both Guid columns with the eighth constructor argument
            /// set to true. LevelsBelow below has that argument false.
            /// </summary>
            public static ColumnDefinition NodeId = new ColumnDefinition(TableDefinitions.SegmentNode_SelfRef, "NodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            public static ColumnDefinition ParentNodeId = new ColumnDefinition(TableDefinitions.SegmentNode_SelfRef, "ParentNodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            /// <summary>
            /// The only Integer column in this class, and the only one of the three with the eighth
            /// argument false.
            /// </summary>
            public static ColumnDefinition LevelsBelow = new ColumnDefinition(TableDefinitions.SegmentNode_SelfRef, "LevelsBelow", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// Hands out the shared static table for this class, separate from the SegmentNode
            /// table above even though both contain NodeId and ParentNodeId keys.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// Registers the three columns in declaration order, giving the list NodeId,
            /// ParentNodeId, LevelsBelow and a table with those three keys.
            /// </summary>
            static SegmentNode_SelfRef()
            {
                Columns["NodeId"] = NodeId;
                OrderedColumns.Add(NodeId);
                Columns["ParentNodeId"] = ParentNodeId;
                OrderedColumns.Add(ParentNodeId);
                Columns["LevelsBelow"] = LevelsBelow;
                OrderedColumns.Add(LevelsBelow);
            }

        }
        /// <summary>
        /// Column set for a permission table keyed by instance, type and user. Each row pairs those
        /// three integers with a single PermissionType value.
        /// </summary>
        public class DataProcessingUserPermission : ColumnDefinitionCollection
        {
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
            /// <summary>
            /// InstanceId, Type and UserId all pass true for the eighth argument. PermissionType is
            /// the only column here with it false.
            /// </summary>
            public static ColumnDefinition InstanceId = new ColumnDefinition(TableDefinitions.DataProcessingUserPermission, "InstanceId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            public static ColumnDefinition Type = new ColumnDefinition(TableDefinitions.DataProcessingUserPermission, "Type", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.DataProcessingUserPermission, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            /// <summary>
            /// PermissionType is VarChar with a fifth argument of 1. The two list-with-permission
            /// classes further down declare their PermissionType as Char with 0 there.
            /// </summary>
            public static ColumnDefinition PermissionType = new ColumnDefinition(TableDefinitions.DataProcessingUserPermission, "PermissionType", TortebexConstants.SqlParamType.VarChar, true, 1, 0, 0, false, false);
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            /// <summary>
            /// The order this returns comes from the static constructor, not from the field
            /// declarations above, and the two differ in this class.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// Registration order is InstanceId, UserId, Type, PermissionType, while the fields are
            /// declared as InstanceId, Type, UserId, PermissionType. Index 1 of the ordered list is
            /// therefore UserId, not Type, and anything built from the list follows that order.
            /// </summary>
            static DataProcessingUserPermission()
            {
                Columns["InstanceId"] = InstanceId;
                OrderedColumns.Add(InstanceId);
                // UserId is registered before Type. Moving these two pairs changes the positional
                // order of the ordered list without changing the keyed table.
                Columns["UserId"] = UserId;
                OrderedColumns.Add(UserId);
                Columns["Type"] = Type;
                OrderedColumns.Add(Type);
                Columns["PermissionType"] = PermissionType;
                OrderedColumns.Add(PermissionType);
            }
        }
        /// <summary>
        /// Column set for a permission table keyed by template and user. It has the same
        /// PermissionType shape as DataProcessingUserPermission but no Type column.
        /// </summary>
        public class TripleSTemplatesUserPermission : ColumnDefinitionCollection
        {
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
            /// <summary>
            /// TemplateId and UserId pass true for the eighth argument, and PermissionType passes
            /// false, the same split as the other permission table.
            /// </summary>
            public static ColumnDefinition TemplateId = new ColumnDefinition(TableDefinitions.TripleSTemplatesUserPermission, "TemplateId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.TripleSTemplatesUserPermission, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            public static ColumnDefinition PermissionType = new ColumnDefinition(TableDefinitions.TripleSTemplatesUserPermission, "PermissionType", TortebexConstants.SqlParamType.VarChar, true, 1, 0, 0, false, false);
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// Registers the three columns in declaration order, so the ordered list reads
            /// TemplateId, UserId, PermissionType.
            /// </summary>
            static TripleSTemplatesUserPermission()
            {
                Columns["TemplateId"] = TemplateId;
                OrderedColumns.Add(TemplateId);
                Columns["UserId"] = UserId;
                OrderedColumns.Add(UserId);
                Columns["PermissionType"] = PermissionType;
                OrderedColumns.Add(PermissionType);
            }
        }

        /// <summary>
        /// Describes 27 columns of a rule list that carries permission data. Several C# field names
        /// differ from the database names they wrap, and the keyed table always uses the database
        /// name. Look up columns by the quoted string, not by the field name.
        /// </summary>
        public class PanelRuleListWithPermission : ColumnDefinitionCollection
        {
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
            public static ColumnDefinition RuleId = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "RuleId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "PanelId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition RuleName = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "RuleName", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false, false);
            /// <summary>
            /// The field Target wraps the database column "TargetType", an Integer. The XML column
            /// actually named "Target" is held by TargetSettings.
            /// </summary>
            public static ColumnDefinition Target = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "TargetType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition Status = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "Status", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// From Created onward the fourth constructor argument is false, apart from Source
            /// further down. RuleId through Status pass true.
            /// </summary>
            public static ColumnDefinition Created = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "Created", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "CreatedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
            public static ColumnDefinition Modified = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "Modified", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition ModifiedBy = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "ModifiedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
            public static ColumnDefinition ConditionExpression = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "ConditionExpression", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            public static ColumnDefinition Variables = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "Variables", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false, false);
            public static ColumnDefinition Action = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "Action", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            public static ColumnDefinition Comment = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "Comment", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            public static ColumnDefinition IsAdHoc = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "IsAdHoc", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            public static ColumnDefinition SelectedCount = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "SelectedCount", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition QualifiedCount = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "QualifiedCount", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition UpdatedCount = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "UpdatedCount", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// CurrentRuleTaskId is the only Long column in this class. Every other numeric column
            /// here is Integer.
            /// </summary>
            public static ColumnDefinition CurrentRuleTaskId = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "CurrentRuleTaskId", TortebexConstants.SqlParamType.Long, false, 0, 0, 0, false, false);
            /// <summary>
            /// The field Source wraps "SourceType", an Integer that passes true for the fourth
            /// argument like the leading identifier columns.
            /// </summary>
            public static ColumnDefinition Source = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "SourceType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// TargetSettings wraps the XML column named "Target". This reuses the word that the
            /// field Target uses for a different column.
            /// </summary>
            public static ColumnDefinition TargetSettings = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "Target", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
            /// <summary>
            /// SourceSettings wraps the XML column named "Source", mirroring the TargetSettings and
            /// Target swap above.
            /// </summary>
            public static ColumnDefinition SourceSettings = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "Source", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
            public static ColumnDefinition LastExecuted = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "LastExecuted", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition LastExecutedBy = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "LastExecutedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
            public static ColumnDefinition FormattedVariables = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "FormattedVariables", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
            public static ColumnDefinition CompanyId = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "CompanyId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "UserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition PermissionType = new ColumnDefinition(TableDefinitions.PanelRuleListWithPermission, "PermissionType", TortebexConstants.SqlParamType.Char, false, 0, 0, 0, false, false);

            /// <summary>
            /// Returns the shared table keyed by database names, so Columns["Target"] yields the
            /// XML TargetSettings definition.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// Registers all 27 definitions, one key and one list entry each, in field declaration
            /// order. Each key matches the name string passed to that field's constructor, so the
            /// table and the definitions agree on names.
            /// </summary>
            static PanelRuleListWithPermission()
            {
                Columns["RuleId"] = RuleId;
                OrderedColumns.Add(RuleId);
                Columns["PanelId"] = PanelId;
                OrderedColumns.Add(PanelId);
                Columns["RuleName"] = RuleName;
                OrderedColumns.Add(RuleName);
                // The key is "TargetType" because it stores the field Target. Keying it "Target"
                // would make the later TargetSettings assignment overwrite this entry in the
                // table, while the list still held both.
                Columns["TargetType"] = Target;
                OrderedColumns.Add(Target);
                Columns["Status"] = Status;
                OrderedColumns.Add(Status);
                Columns["Created"] = Created;
                OrderedColumns.Add(Created);
                Columns["CreatedBy"] = CreatedBy;
                OrderedColumns.Add(CreatedBy);
                Columns["Modified"] = Modified;
                OrderedColumns.Add(Modified);
                Columns["ModifiedBy"] = ModifiedBy;
                OrderedColumns.Add(ModifiedBy);
                Columns["ConditionExpression"] = ConditionExpression;
                OrderedColumns.Add(ConditionExpression);
                Columns["Variables"] = Variables;
                OrderedColumns.Add(Variables);
                Columns["Action"] = Action;
                OrderedColumns.Add(Action);
                Columns["Comment"] = Comment;
                OrderedColumns.Add(Comment);
                Columns["IsAdHoc"] = IsAdHoc;
                OrderedColumns.Add(IsAdHoc);
                Columns["SelectedCount"] = SelectedCount;
                OrderedColumns.Add(SelectedCount);
                Columns["QualifiedCount"] = QualifiedCount;
                OrderedColumns.Add(QualifiedCount);
                Columns["UpdatedCount"] = UpdatedCount;
                OrderedColumns.Add(UpdatedCount);
                Columns["CurrentRuleTaskId"] = CurrentRuleTaskId;
                OrderedColumns.Add(CurrentRuleTaskId);
                // The same renaming applies here: Columns["SourceType"] is the Integer definition
                // and Columns["Source"] is the XML one.
                Columns["SourceType"] = Source;
                OrderedColumns.Add(Source);
                // Worked lookup: Columns["Target"] returns TargetSettings of type Xml, and
                // Columns["TargetType"] returns the field Target of type Integer.
                Columns["Target"] = TargetSettings;
                OrderedColumns.Add(TargetSettings);
                Columns["Source"] = SourceSettings;
                OrderedColumns.Add(SourceSettings);
                Columns["LastExecuted"] = LastExecuted;
                OrderedColumns.Add(LastExecuted);
                Columns["LastExecutedBy"] = LastExecutedBy;
                OrderedColumns.Add(LastExecutedBy);
                Columns["FormattedVariables"] = FormattedVariables;
                OrderedColumns.Add(FormattedVariables);
                Columns["CompanyId"] = CompanyId;
                OrderedColumns.Add(CompanyId);
                Columns["UserId"] = UserId;
                OrderedColumns.Add(UserId);
                Columns["PermissionType"] = PermissionType;
                OrderedColumns.Add(PermissionType);
            }
        }
        /// <summary>
        /// Describes 17 columns of a rule-set list with permission data. The trailing CompanyId,
        /// UserId and PermissionType columns have the same shape as in PanelRuleListWithPermission.
        /// </summary>
        public class RuleSetListWithPermission : ColumnDefinitionCollection
        {
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
            /// <summary>
            /// RuleSetId passes true for both the eighth and ninth arguments, while the other
            /// columns here pass false for both. Its database name is spelled "RulesetId" with a
            /// lowercase s.
            /// </summary>
            public static ColumnDefinition RuleSetId = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "RulesetId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "PanelId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// The database names use "Ruleset" with a lowercase s, while the C# fields use
            /// "RuleSet". The same split applies to RulesetTypeId and RulesetSteps.
            /// </summary>
            public static ColumnDefinition RuleSetName = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "RulesetName", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false, false);
            public static ColumnDefinition RuleSetTypeId = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "RulesetTypeId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// RulesetSteps is an Xml column and passes false for the fourth argument. The other
            /// Ruleset-prefixed columns pass true.
            /// </summary>
            public static ColumnDefinition RuleSetSteps = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "RulesetSteps", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
            public static ColumnDefinition StatusId = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "StatusId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition Comment = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "Comment", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            public static ColumnDefinition Created = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "Created", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "CreatedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
            public static ColumnDefinition Modified = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "Modified", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition ModifiedBy = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "ModifiedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
            public static ColumnDefinition LastExecuted = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "LastExecuted", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition LastExecutedBy = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "LastExecutedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
            public static ColumnDefinition DisableSampling = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "DisableSampling", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            public static ColumnDefinition CompanyId = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "CompanyId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "UserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition PermissionType = new ColumnDefinition(TableDefinitions.RuleSetListWithPermission, "PermissionType", TortebexConstants.SqlParamType.Char, false, 0, 0, 0, false, false);
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// Registers the 17 columns in declaration order under their database spellings.
            /// </summary>
            static RuleSetListWithPermission()
            {
                // The key is "RulesetId". Because Hashtable string keys compare case-sensitively
                // by default, Columns["RuleSetId"] returns null even though the field is named
                // RuleSetId.
                Columns["RulesetId"] = RuleSetId;
                OrderedColumns.Add(RuleSetId);
                Columns["PanelId"] = PanelId;
                OrderedColumns.Add(PanelId);
                Columns["RulesetName"] = RuleSetName;
                OrderedColumns.Add(RuleSetName);
                Columns["RulesetTypeId"] = RuleSetTypeId;
                OrderedColumns.Add(RuleSetTypeId);
                Columns["RulesetSteps"] = RuleSetSteps;
                OrderedColumns.Add(RuleSetSteps);
                Columns["StatusId"] = StatusId;
                OrderedColumns.Add(StatusId);
                Columns["Comment"] = Comment;
                OrderedColumns.Add(Comment);
                Columns["Created"] = Created;
                OrderedColumns.Add(Created);
                Columns["CreatedBy"] = CreatedBy;
                OrderedColumns.Add(CreatedBy);
                Columns["Modified"] = Modified;
                OrderedColumns.Add(Modified);
                Columns["ModifiedBy"] = ModifiedBy;
                OrderedColumns.Add(ModifiedBy);
                Columns["LastExecuted"] = LastExecuted;
                OrderedColumns.Add(LastExecuted);
                Columns["LastExecutedBy"] = LastExecutedBy;
                OrderedColumns.Add(LastExecutedBy);
                Columns["DisableSampling"] = DisableSampling;
                OrderedColumns.Add(DisableSampling);
                Columns["CompanyId"] = CompanyId;
                OrderedColumns.Add(CompanyId);
                Columns["UserId"] = UserId;
                OrderedColumns.Add(UserId);
                Columns["PermissionType"] = PermissionType;
                OrderedColumns.Add(PermissionType);
            }
        }
        /// <summary>
        /// Column set for a routing table of five columns. RoutingId is the only column that passes
        /// true for the fourth, eighth or ninth argument.
        /// </summary>
        public class Routing : ColumnDefinitionCollection
        {
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
            /// <summary>
            /// RoutingId and RuleSetListWithPermission.RuleSetId are the only definitions here with
            /// the ninth argument true.
            /// </summary>
            public static ColumnDefinition RoutingId = new ColumnDefinition(TableDefinitions.Routing, "RoutingId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            /// <summary>
            /// Type and Loopiter are VarChar with a fifth argument of 0, unlike the VarChar user
            /// columns in the rule lists, which pass 64.
            /// </summary>
            public static ColumnDefinition Type = new ColumnDefinition(TableDefinitions.Routing, "Type", TortebexConstants.SqlParamType.VarChar, false, 0, 0, 0, false, false);
            public static ColumnDefinition FormId = new ColumnDefinition(TableDefinitions.Routing, "FormId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// Flag_PerformDelete is stored as an Integer, not as a Bool column.
            /// </summary>
            public static ColumnDefinition Flag_PerformDelete = new ColumnDefinition(TableDefinitions.Routing, "Flag_PerformDelete", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition Loopiter = new ColumnDefinition(TableDefinitions.Routing, "Loopiter", TortebexConstants.SqlParamType.VarChar, false, 0, 0, 0, false, false);
            public override Hashtable GetColumns()
            {
                return Columns;
            }
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
            /// <summary>
            /// Registers the five columns in declaration order, so the ordered list reads
            /// RoutingId, Type, FormId, Flag_PerformDelete, Loopiter.
            /// </summary>
            static Routing()
            {
                Columns["RoutingId"] = RoutingId;
                OrderedColumns.Add(RoutingId);
                Columns["Type"] = Type;
                OrderedColumns.Add(Type);
                Columns["FormId"] = FormId;
                OrderedColumns.Add(FormId);
                Columns["Flag_PerformDelete"] = Flag_PerformDelete;
                OrderedColumns.Add(Flag_PerformDelete);
                Columns["Loopiter"] = Loopiter;
                OrderedColumns.Add(Loopiter);
            }
        }

        public partial class CapiPendingSynchronization : ColumnDefinitionCollection
        {
            /// <summary>
            /// Like the other classes, these collections start empty from their initializers.
            /// </summary>
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
            /// <summary>
            /// ProjectId, InterviewerId and Respid are Long, Companyid is Integer, and all five
            /// leading columns pass true for the fourth and eighth arguments.
            /// </summary>
            public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "ProjectId", TortebexConstants.SqlParamType.Long, true, 0, 0, 0, true, false);
            public static ColumnDefinition InterviewerId = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "InterviewerId", TortebexConstants.SqlParamType.Long, true, 0, 0, 0, true, false);
            /// <summary>
            /// Database names here keep their mixed casing, "Respid" and "Companyid", and any
            /// lookup by string must match that casing exactly.
            /// </summary>
            public static ColumnDefinition Respid = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "Respid", TortebexConstants.SqlParamType.Long, true, 0, 0, 0, true, false);
            public static ColumnDefinition Companyid = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "Companyid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            public static ColumnDefinition Status = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "Status", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            /// <summary>
            /// The two Datetime columns pass false for the fourth and eighth arguments, unlike the
            /// five columns above them.
            /// </summary>
            public static ColumnDefinition Synchronization_date = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "Synchronization_date", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition Revert_date = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "Revert_date", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
        }
        #endregion

  
    }
    
}
