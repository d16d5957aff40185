/*
 * Describes the columns of several database tables as static ColumnDefinition objects, grouped
 * into nested ColumnDefinitionCollection subclasses of the partial ColumnDefinitions struct. Field
 * initializers build one definition per column from a table reference, a column name, a SQL
 * parameter type and positional flags and numbers. Static constructors then register each
 * definition twice: once in a name-keyed Hashtable for lookup, and once in an ArrayList that keeps
 * registration order. The overridden GetColumns and GetOrderedColumns return those two shared
 * static collections, which are filled once per type when it is first used.
 */
using System;
using System.Collections;

using Tortebex.Framework.Common;


#region
namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
        public partial class tasktype : ColumnDefinitionCollection
        {
            #region Constructor
            /// <summary>
            /// Runs once per AppDomain, before tasktype's static members are first touched or its
            /// first instance is created. It registers eight definitions, and the order of these
            /// lines fixes the order GetOrderedColumns reports: id comes first and runasuser last.
            /// </summary>
            static tasktype()
            {
                // Each line stores the definition under its Name in Columns and appends it to
                // OrderedColumns. If two definitions shared a Name, Columns would keep only the
                // later one while OrderedColumns would hold both, so the two collection counts
                // would no longer match.
                Columns[id.Name] = id; OrderedColumns.Add(id);
                Columns[flag_systemtask.Name] = flag_systemtask; OrderedColumns.Add(flag_systemtask);
                Columns[descr.Name] = descr; OrderedColumns.Add(descr);
                Columns[weight.Name] = weight; OrderedColumns.Add(weight);
                Columns[img.Name] = img; OrderedColumns.Add(img);
                Columns[max_instances.Name] = max_instances; OrderedColumns.Add(max_instances);
                Columns[isdotnettask.Name] = isdotnettask; OrderedColumns.Add(isdotnettask);
                Columns[runasuser.Name] = runasuser; OrderedColumns.Add(runasuser);
            }
            #endregion

            #region Accessor methods
            /// <summary>
            /// Returns the shared static Hashtable itself, not a copy, so any change a caller makes
            /// to it is visible to every later caller of this type.
            /// </summary>
            public override Hashtable GetColumns()
            { return Columns; }

            /// <summary>
            /// Returns the same static ArrayList the static constructor filled; index positions
            /// follow registration order, so index 0 is id.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            { return OrderedColumns; }
            #endregion
        }
        public partial class BitStreamVariant : ColumnDefinitionCollection
        {
            #region Private data
            /// <summary>
            /// Maps each column name string to its ColumnDefinition. Hashtable compares string keys
            /// case-sensitively by default, so looking up "variantid" would not find VariantId.
            /// </summary>
            private static readonly Hashtable Columns = new Hashtable();
            /// <summary>
            /// Holds the definitions in the order the static constructor appends them, which is the
            /// order callers receive from GetOrderedColumns.
            /// </summary>
            private static readonly ArrayList OrderedColumns = new ArrayList();
            #endregion

            #region SchemaInfo types
            /// <summary>
            /// Arguments are positional: owning table, column name, SQL parameter type, a flag, a
            /// number, two further numbers and two closing flags. VariantId is the only
            /// BitStreamVariant definition whose eighth argument is true.
            /// </summary>
            public static ColumnDefinition VariantId = new ColumnDefinition(TableDefinitions.BitStreamVariant, "VariantId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.BitStreamVariant, "ProjectId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// In this document, the fifth argument is non-zero only for VarChar and NVarChar
            /// columns, such as 128 here and 4000 for Description. It is 0 for every other type,
            /// including NText and Image.
            /// </summary>
            public static ColumnDefinition VariantIdent = new ColumnDefinition(TableDefinitions.BitStreamVariant, "VariantIdent", TortebexConstants.SqlParamType.VarChar, true, 128, 0, 0, false, false);
            public static ColumnDefinition Description = new ColumnDefinition(TableDefinitions.BitStreamVariant, "Description", TortebexConstants.SqlParamType.NVarChar, true, 4000, 0, 0, false, false);
            /// <summary>
            /// LastGenerated is the only BitStreamVariant definition that passes false as its
            /// fourth argument.
            /// </summary>
            public static ColumnDefinition LastGenerated = new ColumnDefinition(TableDefinitions.BitStreamVariant, "LastGenerated", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition VariantType = new ColumnDefinition(TableDefinitions.BitStreamVariant, "VariantType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

            #endregion

            #region Constructor
            /// <summary>
            /// Every static field initializer, including the six definitions above, runs in textual
            /// order before this body does, so each field is non-null here. Afterwards
            /// OrderedColumns holds six entries, from VariantId at index 0 to VariantType at index
            /// 5.
            /// </summary>
            static BitStreamVariant()
            {
                Columns[VariantId.Name] = VariantId; OrderedColumns.Add(VariantId);
                Columns[ProjectId.Name] = ProjectId; OrderedColumns.Add(ProjectId);
                Columns[VariantIdent.Name] = VariantIdent; OrderedColumns.Add(VariantIdent);
                Columns[Description.Name] = Description; OrderedColumns.Add(Description);
                Columns[LastGenerated.Name] = LastGenerated; OrderedColumns.Add(LastGenerated);
                Columns[VariantType.Name] = VariantType; OrderedColumns.Add(VariantType);
            }
            #endregion

            #region Accessor methods
            /// <summary>
            /// Hands out the static Hashtable built above; every instance of BitStreamVariant
            /// returns the same object.
            /// </summary>
            public override Hashtable GetColumns()
            { return Columns; }

            /// <summary>
            /// Hands out the static ArrayList built above, with its six entries in registration
            /// order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            { return OrderedColumns; }
            #endregion
        }
        public partial class UserValue : ColumnDefinitionCollection
        {
            #region Private data
            /// <summary>
            /// Unlike the matching fields in the other classes here, these two are not readonly, so
            /// code inside UserValue can assign new collection instances to them after the static
            /// constructor has filled them.
            /// </summary>
            private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();
            #endregion


            #region SchemaInfo types
            /// <summary>
            /// Id is the only UserValue definition that passes true for both closing flags. UserId
            /// and Key set the eighth argument but not the ninth.
            /// </summary>
            public static ColumnDefinition Id = new ColumnDefinition(TableDefinitions.UserValue, "Id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.UserValue, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            /// <summary>
            /// Key is a VarChar column with a fifth argument of 256, twice the 128 used by most
            /// string columns in this document.
            /// </summary>
            public static ColumnDefinition Key = new ColumnDefinition(TableDefinitions.UserValue, "Key", TortebexConstants.SqlParamType.VarChar, true, 256, 0, 0, true, false);
            /// <summary>
            /// Value uses NText with a fifth argument of 0, as does every NText column in this
            /// document.
            /// </summary>
            public static ColumnDefinition Value = new ColumnDefinition(TableDefinitions.UserValue, "Value", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
            /// <summary>
            /// This PanelId is VarChar with size 32, while the PanelId fields in DirtyPanelistJobs,
            /// PanelActivityLog and PanelRule are Integer. Each nested class owns its own field and
            /// Hashtable, so "PanelId" resolves per class.
            /// </summary>
            public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.UserValue, "PanelId", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);
            public static ColumnDefinition EnduserListId = new ColumnDefinition(TableDefinitions.UserValue, "EnduserListId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

            #endregion


            #region Constructor
            /// <summary>
            /// Each nested class has its own static constructor and collections, so initializing
            /// UserValue registers these six definitions without filling any other class's Columns
            /// or OrderedColumns.
            /// </summary>
            static UserValue()
            {
                Columns[Id.Name] = Id; OrderedColumns.Add(Id);
                Columns[UserId.Name] = UserId; OrderedColumns.Add(UserId);
                Columns[Key.Name] = Key; OrderedColumns.Add(Key);
                Columns[Value.Name] = Value; OrderedColumns.Add(Value);
                Columns[PanelId.Name] = PanelId; OrderedColumns.Add(PanelId);
                Columns[EnduserListId.Name] = EnduserListId; OrderedColumns.Add(EnduserListId);
            }
            #endregion


            #region Accessor methods
            /// <summary>
            /// Returns UserValue's shared static Hashtable, keyed by the six column names.
            /// </summary>
            public override Hashtable GetColumns()
            { return Columns; }

            /// <summary>
            /// Returns UserValue's shared static ArrayList, ordered from Id to EnduserListId.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            { return OrderedColumns; }
            #endregion
        }
        public partial class DirtyPanelistJobs : ColumnDefinitionCollection
        {
            #region Private data
            /// <summary>
            /// Keyed by column name, separate from the identically named fields of the sibling
            /// classes.
            /// </summary>
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
            #endregion


            #region SchemaInfo types
            /// <summary>
            /// In DirtyPanelistJobs, the first five definitions pass true as the eighth argument;
            /// only SurveyHistoryExclusionKey passes false.
            /// </summary>
            public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.DirtyPanelistJobs, "PanelId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            public static ColumnDefinition JobId = new ColumnDefinition(TableDefinitions.DirtyPanelistJobs, "JobId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            public static ColumnDefinition PanelistId = new ColumnDefinition(TableDefinitions.DirtyPanelistJobs, "PanelistId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            public static ColumnDefinition RunNumber = new ColumnDefinition(TableDefinitions.DirtyPanelistJobs, "RunNumber", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            /// <summary>
            /// This VariantIdent has the same name, type and size 128 as
            /// BitStreamVariant.VariantIdent, but passes false as the fourth argument where that
            /// one passes true.
            /// </summary>
            public static ColumnDefinition VariantIdent = new ColumnDefinition(TableDefinitions.DirtyPanelistJobs, "VariantIdent", TortebexConstants.SqlParamType.VarChar, false, 128, 0, 0, true, false);
            public static ColumnDefinition SurveyHistoryExclusionKey = new ColumnDefinition(TableDefinitions.DirtyPanelistJobs, "SurveyHistoryExclusionKey", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

            #endregion


            #region Constructor
            /// <summary>
            /// Registers the six definitions in declaration order, so OrderedColumns starts with
            /// PanelId, JobId, PanelistId and RunNumber.
            /// </summary>
            static DirtyPanelistJobs()
            {
                Columns[PanelId.Name] = PanelId; OrderedColumns.Add(PanelId);
                Columns[JobId.Name] = JobId; OrderedColumns.Add(JobId);
                Columns[PanelistId.Name] = PanelistId; OrderedColumns.Add(PanelistId);
                Columns[RunNumber.Name] = RunNumber; OrderedColumns.Add(RunNumber);
                Columns[VariantIdent.Name] = VariantIdent; OrderedColumns.Add(VariantIdent);
                Columns[SurveyHistoryExclusionKey.Name] = SurveyHistoryExclusionKey; OrderedColumns.Add(SurveyHistoryExclusionKey);
            }
            #endregion


            #region Accessor methods
            /// <summary>
            /// Returns the shared static Hashtable for DirtyPanelistJobs rather than a copy.
            /// </summary>
            public override Hashtable GetColumns()
            { return Columns; }

            /// <summary>
            /// Returns the shared static ArrayList for DirtyPanelistJobs in registration order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            { return OrderedColumns; }
            #endregion
        }
        public partial class ReportRuntimeComponent : ColumnDefinitionCollection
        {
            #region Private data
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
            #endregion


            #region SchemaInfo types
            /// <summary>
            /// RuntimeComponentId is the only ReportRuntimeComponent definition that passes true
            /// for both closing flags.
            /// </summary>
            public static ColumnDefinition RuntimeComponentId = new ColumnDefinition(TableDefinitions.ReportRuntimeComponent, "RuntimeComponentId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            /// <summary>
            /// ReportId, ContainerId and ComponentId all use the Guid type with a fifth argument of
            /// 0.
            /// </summary>
            public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportRuntimeComponent, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
            public static ColumnDefinition Increment = new ColumnDefinition(TableDefinitions.ReportRuntimeComponent, "Increment", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition ContainerId = new ColumnDefinition(TableDefinitions.ReportRuntimeComponent, "ContainerId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
            public static ColumnDefinition ComponentId = new ColumnDefinition(TableDefinitions.ReportRuntimeComponent, "ComponentId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
            /// <summary>
            /// ComponentBinary uses the Image type with a size of 0, and passes true as its fourth
            /// argument.
            /// </summary>
            public static ColumnDefinition ComponentBinary = new ColumnDefinition(TableDefinitions.ReportRuntimeComponent, "ComponentBinary", TortebexConstants.SqlParamType.Image, true, 0, 0, 0, false, false);

            #endregion


            #region Constructor
            /// <summary>
            /// After this runs, OrderedColumns holds six entries, with RuntimeComponentId at index
            /// 0 and ComponentBinary at index 5.
            /// </summary>
            static ReportRuntimeComponent()
            {
                Columns[RuntimeComponentId.Name] = RuntimeComponentId; OrderedColumns.Add(RuntimeComponentId);
                Columns[ReportId.Name] = ReportId; OrderedColumns.Add(ReportId);
                Columns[Increment.Name] = Increment; OrderedColumns.Add(Increment);
                Columns[ContainerId.Name] = ContainerId; OrderedColumns.Add(ContainerId);
                Columns[ComponentId.Name] = ComponentId; OrderedColumns.Add(ComponentId);
                Columns[ComponentBinary.Name] = ComponentBinary; OrderedColumns.Add(ComponentBinary);
            }
            #endregion


            #region Accessor methods
            /// <summary>
            /// Returns ReportRuntimeComponent's shared static Hashtable; changes made by a caller
            /// persist for all users of the type.
            /// </summary>
            public override Hashtable GetColumns()
            { return Columns; }

            /// <summary>
            /// Returns ReportRuntimeComponent's shared static ArrayList in registration order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            { return OrderedColumns; }
            #endregion
        }
        public partial class PanelActivityLog : ColumnDefinitionCollection
        {
            #region Private data
            /// <summary>
            /// Name-keyed lookup for the ten PanelActivityLog definitions, independent of the other
            /// classes' tables.
            /// </summary>
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
            #endregion


            #region SchemaInfo types
            /// <summary>
            /// LogId is the only PanelActivityLog definition that passes true for both closing
            /// flags.
            /// </summary>
            public static ColumnDefinition LogId = new ColumnDefinition(TableDefinitions.PanelActivityLog, "LogId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            /// <summary>
            /// Unlike PanelRule.PanelId, this Integer PanelId passes false as its fourth argument.
            /// </summary>
            public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.PanelActivityLog, "PanelId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// Username is VarChar with size 64, whereas the user-name columns in PanelRule use
            /// NVarChar with size 128.
            /// </summary>
            public static ColumnDefinition Username = new ColumnDefinition(TableDefinitions.PanelActivityLog, "Username", TortebexConstants.SqlParamType.VarChar, true, 64, 0, 0, false, false);
            public static ColumnDefinition ActivityTypeId = new ColumnDefinition(TableDefinitions.PanelActivityLog, "ActivityTypeId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition RulesetName = new ColumnDefinition(TableDefinitions.PanelActivityLog, "RulesetName", TortebexConstants.SqlParamType.NVarChar, false, 128, 0, 0, false, false);
            /// <summary>
            /// IsBatchExecution uses the Bool type and passes true as its fourth argument.
            /// </summary>
            public static ColumnDefinition IsBatchExecution = new ColumnDefinition(TableDefinitions.PanelActivityLog, "IsBatchExecution", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
            public static ColumnDefinition StartTime = new ColumnDefinition(TableDefinitions.PanelActivityLog, "StartTime", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            public static ColumnDefinition EndTime = new ColumnDefinition(TableDefinitions.PanelActivityLog, "EndTime", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            public static ColumnDefinition StatusId = new ColumnDefinition(TableDefinitions.PanelActivityLog, "StatusId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// Description here is NText with size 0 and a false fourth argument, unlike
            /// BitStreamVariant.Description, which is NVarChar with size 4000.
            /// </summary>
            public static ColumnDefinition Description = new ColumnDefinition(TableDefinitions.PanelActivityLog, "Description", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);

            #endregion


            #region Constructor
            /// <summary>
            /// Registers ten definitions. Because all ten names differ, Columns ends with ten keys
            /// and OrderedColumns with ten entries, from LogId at index 0 to Description at index
            /// 9.
            /// </summary>
            static PanelActivityLog()
            {
                Columns[LogId.Name] = LogId; OrderedColumns.Add(LogId);
                Columns[PanelId.Name] = PanelId; OrderedColumns.Add(PanelId);
                Columns[Username.Name] = Username; OrderedColumns.Add(Username);
                Columns[ActivityTypeId.Name] = ActivityTypeId; OrderedColumns.Add(ActivityTypeId);
                Columns[RulesetName.Name] = RulesetName; OrderedColumns.Add(RulesetName);
                Columns[IsBatchExecution.Name] = IsBatchExecution; OrderedColumns.Add(IsBatchExecution);
                Columns[StartTime.Name] = StartTime; OrderedColumns.Add(StartTime);
                Columns[EndTime.Name] = EndTime; OrderedColumns.Add(EndTime);
                Columns[StatusId.Name] = StatusId; OrderedColumns.Add(StatusId);
                Columns[Description.Name] = Description; OrderedColumns.Add(Description);
            }
            #endregion


            #region Accessor methods
            /// <summary>
            /// Returns PanelActivityLog's shared static Hashtable, the same object for every
            /// instance.
            /// </summary>
            public override Hashtable GetColumns()
            { return Columns; }

            /// <summary>
            /// Returns PanelActivityLog's shared static ArrayList in registration order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            { return OrderedColumns; }
            #endregion
        }
        public partial class PanelRule : ColumnDefinitionCollection
        {
            #region Private data
            /// <summary>
            /// PanelRule's own name-keyed Hashtable, separate from the collections of the sibling
            /// classes.
            /// </summary>
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
            #endregion


            #region SchemaInfo types
            /// <summary>
            /// RuleId is the only PanelRule definition that passes true for both closing flags;
            /// every other PanelRule definition passes false for both.
            /// </summary>
            public static ColumnDefinition RuleId = new ColumnDefinition(TableDefinitions.PanelRule, "RuleId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.PanelRule, "PanelId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// Name-like NVarChar columns in PanelRule pass a size of 128; RuleType is the only
            /// NVarChar column here that passes 256.
            /// </summary>
            public static ColumnDefinition RuleName = new ColumnDefinition(TableDefinitions.PanelRule, "RuleName", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false, false);
            public static ColumnDefinition Target = new ColumnDefinition(TableDefinitions.PanelRule, "Target", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false, false);
            public static ColumnDefinition Status = new ColumnDefinition(TableDefinitions.PanelRule, "Status", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// Created and Modified use Datetime and pass false as the fourth argument, while their
            /// companion CreatedBy and ModifiedBy columns pass true.
            /// </summary>
            public static ColumnDefinition Created = new ColumnDefinition(TableDefinitions.PanelRule, "Created", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.PanelRule, "CreatedBy", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false, false);
            public static ColumnDefinition OwnerUserName = new ColumnDefinition(TableDefinitions.PanelRule, "OwnerUserName", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false, false);
            public static ColumnDefinition Modified = new ColumnDefinition(TableDefinitions.PanelRule, "Modified", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition ModifiedBy = new ColumnDefinition(TableDefinitions.PanelRule, "ModifiedBy", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false, false);
            /// <summary>
            /// ConditionExpression, Variables and Action are NText with a size of 0 and a true
            /// fourth argument, whereas Comment passes false.
            /// </summary>
            public static ColumnDefinition ConditionExpression = new ColumnDefinition(TableDefinitions.PanelRule, "ConditionExpression", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
            public static ColumnDefinition Variables = new ColumnDefinition(TableDefinitions.PanelRule, "Variables", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
            public static ColumnDefinition Action = new ColumnDefinition(TableDefinitions.PanelRule, "Action", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
            public static ColumnDefinition Comment = new ColumnDefinition(TableDefinitions.PanelRule, "Comment", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            public static ColumnDefinition IsAdHoc = new ColumnDefinition(TableDefinitions.PanelRule, "IsAdHoc", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
            public static ColumnDefinition SelectedCount = new ColumnDefinition(TableDefinitions.PanelRule, "SelectedCount", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition QualifiedCount = new ColumnDefinition(TableDefinitions.PanelRule, "QualifiedCount", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition UpdatedCount = new ColumnDefinition(TableDefinitions.PanelRule, "UpdatedCount", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition CurrentRuleTaskId = new ColumnDefinition(TableDefinitions.PanelRule, "CurrentRuleTaskId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition Source = new ColumnDefinition(TableDefinitions.PanelRule, "Source", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false, false);
            public static ColumnDefinition TargetSettings = new ColumnDefinition(TableDefinitions.PanelRule, "TargetSettings", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
            public static ColumnDefinition SourceSettings = new ColumnDefinition(TableDefinitions.PanelRule, "SourceSettings", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
            /// <summary>
            /// LastExecuted and LastExecutedBy both pass false as the fourth argument, as do most
            /// definitions declared after RuleType.
            /// </summary>
            public static ColumnDefinition LastExecuted = new ColumnDefinition(TableDefinitions.PanelRule, "LastExecuted", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition LastExecutedBy = new ColumnDefinition(TableDefinitions.PanelRule, "LastExecutedBy", TortebexConstants.SqlParamType.NVarChar, false, 128, 0, 0, false, false);
            public static ColumnDefinition FormattedVariables = new ColumnDefinition(TableDefinitions.PanelRule, "FormattedVariables", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
            public static ColumnDefinition GlobalScript = new ColumnDefinition(TableDefinitions.PanelRule, "GlobalScript", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
            public static ColumnDefinition GlobalProperties = new ColumnDefinition(TableDefinitions.PanelRule, "GlobalProperties", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
            public static ColumnDefinition RuleType = new ColumnDefinition(TableDefinitions.PanelRule, "RuleType", TortebexConstants.SqlParamType.NVarChar, true, 256, 0, 0, false, false);
            public static ColumnDefinition PostScript = new ColumnDefinition(TableDefinitions.PanelRule, "PostScript", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            /// <summary>
            /// CompanyId is Integer with a false fourth argument, unlike PanelId and the count
            /// columns above it, which pass true.
            /// </summary>
            public static ColumnDefinition CompanyId = new ColumnDefinition(TableDefinitions.PanelRule, "CompanyId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition SourceAndTargetValidationSettings = new ColumnDefinition(TableDefinitions.PanelRule, "SourceAndTargetValidationSettings", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            public static ColumnDefinition LoopActions = new ColumnDefinition(TableDefinitions.PanelRule, "LoopActions", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            public static ColumnDefinition LoopIds = new ColumnDefinition(TableDefinitions.PanelRule, "LoopIds", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            public static ColumnDefinition DataCentralProjectXml = new ColumnDefinition(TableDefinitions.PanelRule, "DataCentralProjectXml", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            /// <summary>
            /// DataCentralBinary uses the Image type with a false fourth argument, unlike
            /// ReportRuntimeComponent.ComponentBinary, which passes true.
            /// </summary>
            public static ColumnDefinition DataCentralBinary = new ColumnDefinition(TableDefinitions.PanelRule, "DataCentralBinary", TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);
            /// <summary>
            /// IsTemporary is Bool with a false fourth argument, while IsAdHoc passes true.
            /// </summary>
            public static ColumnDefinition IsTemporary = new ColumnDefinition(TableDefinitions.PanelRule, "IsTemporary", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            public static ColumnDefinition DataCentralProjectId = new ColumnDefinition(TableDefinitions.PanelRule, "DataCentralProjectId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// DataCentralProjectLastUpdated is the last PanelRule definition, using Datetime with
            /// a size of 0 and all trailing flags false.
            /// </summary>
            public static ColumnDefinition DataCentralProjectLastUpdated = new ColumnDefinition(TableDefinitions.PanelRule, "DataCentralProjectLastUpdated", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
        }
        #endregion
    }
}

#endregion
