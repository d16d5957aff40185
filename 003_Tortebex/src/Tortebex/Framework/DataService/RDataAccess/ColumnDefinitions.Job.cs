/*
 * Builds fixed column metadata for five TableDefinitions entries (JobRun, Job, JobList,
 * SurveyRuleTemplate and JobRunList). Each is a nested class of the ColumnDefinitions struct and
 * derives from ColumnDefinitionCollection. Each class's static constructor creates one
 * ColumnDefinition per column and registers it twice: in a Hashtable keyed by column name for
 * lookup, and in an ArrayList whose order is the order of the Add calls. The overridden GetColumns
 * and GetOrderedColumns return those same static collections, so every instance of a class shares
 * one set of metadata and nothing is rebuilt per call. The runtime runs each static constructor
 * once, before the first static member access or instance creation, so callers need no explicit
 * setup step.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;
using Tortebex.Framework.DataService.RDataAccess;

namespace Tortebex.Framework.DataService.RDataAccess
{
    public partial struct ColumnDefinitions
    {
        public partial class JobRun : ColumnDefinitionCollection
        {
            /// <summary>
            /// Runs once, before JobRun is first used. It creates 34 definitions and then registers
            /// them in the same sequence, so GetOrderedColumns reports JobRunId first and
            /// TaskInstanceId last. If anything in here throws, every later access to JobRun raises
            /// TypeInitializationException for the rest of the application domain.
            /// </summary>
            static JobRun()
            {
                // Both collections must exist before any registration below. Indexing or adding
                // into a null Columns or OrderedColumns would throw NullReferenceException and
                // fail the whole type initialisation.
                ColumnDefinitions.JobRun.Columns = new Hashtable();
                ColumnDefinitions.JobRun.OrderedColumns = new ArrayList();
                // The argument order, used the same way on every line here, is: owning
                // TableDefinitions entry, column name, parameter type, a flag, a number that is
                // nonzero only on some string columns, two numbers that are 0 on every line in
                // this document, then two more flags. JobRunId is one of only two columns in the
                // document that pass true for both final flags; the other is
                // SurveyRuleTemplate.TemplateId.
                ColumnDefinitions.JobRun.JobRunId = new ColumnDefinition(TableDefinitions.JobRun, "JobRunId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
                ColumnDefinitions.JobRun.JobId = new ColumnDefinition(TableDefinitions.JobRun, "JobId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                // OutGoXml and JobXmlSnapshot are the only Xml-typed columns in JobRun, and they
                // differ in the fourth argument: true here, false for JobXmlSnapshot.
                ColumnDefinitions.JobRun.OutGoXml = new ColumnDefinition(TableDefinitions.JobRun, "OutGoXml", TortebexConstants.SqlParamType.Xml, true, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.Status = new ColumnDefinition(TableDefinitions.JobRun, "Status", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.Created = new ColumnDefinition(TableDefinitions.JobRun, "Created", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
                // The fifth argument is nonzero on every VarChar and NVarChar column in JobRun and
                // on no other type. CreatedBy and ModifiedBy pass 100, ProjectNumber and
                // SurveyOwnerEmail pass 50, ProjectName passes 256 and StatusDeclineComment passes
                // 512.
                ColumnDefinitions.JobRun.CreatedBy = new ColumnDefinition(TableDefinitions.JobRun, "CreatedBy", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);
                // Modified passes false as the fourth argument while Created and ModifiedBy pass
                // true. Neighbouring lines are not uniform, so check each argument rather than
                // copying a line when adding a column.
                ColumnDefinitions.JobRun.Modified = new ColumnDefinition(TableDefinitions.JobRun, "Modified", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.ModifiedBy = new ColumnDefinition(TableDefinitions.JobRun, "ModifiedBy", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);
                ColumnDefinitions.JobRun.RunNumber = new ColumnDefinition(TableDefinitions.JobRun, "RunNumber", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.PostedDate = new ColumnDefinition(TableDefinitions.JobRun, "PostedDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.UploadedDate = new ColumnDefinition(TableDefinitions.JobRun, "UploadedDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.MailDate = new ColumnDefinition(TableDefinitions.JobRun, "MailDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.Size = new ColumnDefinition(TableDefinitions.JobRun, "Size", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                // Among JobRun's Bool columns, DisregardDateElimination, IsPosted and
                // UpdateNonResponderPerformed pass true as the fourth argument. TestLinkAppended,
                // SampleUploaded and HasExternalSurveyLinks pass false.
                ColumnDefinitions.JobRun.DisregardDateElimination = new ColumnDefinition(TableDefinitions.JobRun, "DisregardDateElimination", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.IsPosted = new ColumnDefinition(TableDefinitions.JobRun, "IsPosted", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.JobXmlSnapshot = new ColumnDefinition(TableDefinitions.JobRun, "JobXmlSnapshot", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.ProjectNumber = new ColumnDefinition(TableDefinitions.JobRun, "ProjectNumber", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
                ColumnDefinitions.JobRun.UpdateCompletesRuleSetId = new ColumnDefinition(TableDefinitions.JobRun, "UpdateCompletesRuleSetId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                // UpdateNonResponderDate and CloseDate are Datetime here. SurveyRuleTemplate's
                // UpdateNonResponderDays and CloseDays, which sit beside the same rule-set id
                // names, are Integer.
                ColumnDefinitions.JobRun.UpdateNonResponderDate = new ColumnDefinition(TableDefinitions.JobRun, "UpdateNonResponderDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.UpdateNonResponderRuleSetId = new ColumnDefinition(TableDefinitions.JobRun, "UpdateNonResponderRuleSetId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.UpdateNonResponderPerformed = new ColumnDefinition(TableDefinitions.JobRun, "UpdateNonResponderPerformed", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.CloseDate = new ColumnDefinition(TableDefinitions.JobRun, "CloseDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.ClosingRuleSetId = new ColumnDefinition(TableDefinitions.JobRun, "ClosingRuleSetId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.TestLinkAppended = new ColumnDefinition(TableDefinitions.JobRun, "TestLinkAppended", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.ProjectName = new ColumnDefinition(TableDefinitions.JobRun, "ProjectName", TortebexConstants.SqlParamType.NVarChar, false, 256, 0, 0, false, false);
                ColumnDefinitions.JobRun.SampleUploaded = new ColumnDefinition(TableDefinitions.JobRun, "SampleUploaded", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.StatusDeclineComment = new ColumnDefinition(TableDefinitions.JobRun, "StatusDeclineComment", TortebexConstants.SqlParamType.NVarChar, false, 512, 0, 0, false, false);
                ColumnDefinitions.JobRun.SurveyOwnerEmail = new ColumnDefinition(TableDefinitions.JobRun, "SurveyOwnerEmail", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
                ColumnDefinitions.JobRun.ActualReturn = new ColumnDefinition(TableDefinitions.JobRun, "ActualReturn", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.ActualReturnLastUpdated = new ColumnDefinition(TableDefinitions.JobRun, "ActualReturnLastUpdated", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.AugmentOfJobRunId = new ColumnDefinition(TableDefinitions.JobRun, "AugmentOfJobRunId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.Version = new ColumnDefinition(TableDefinitions.JobRun, "Version", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.HasExternalSurveyLinks = new ColumnDefinition(TableDefinitions.JobRun, "HasExternalSurveyLinks", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRun.TaskInstanceId = new ColumnDefinition(TableDefinitions.JobRun, "TaskInstanceId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                // Each pair of lines registers one definition. The Hashtable key must match the
                // name string given to the constructor, or a lookup by name and the definition's
                // own name will disagree. The Hashtable indexer silently replaces an existing key,
                // so a repeated name would leave one entry in Columns but two in OrderedColumns.
                // The order of these Add calls, not the order the fields were created, fixes the
                // sequence GetOrderedColumns returns.
                ColumnDefinitions.JobRun.Columns["JobRunId"] = ColumnDefinitions.JobRun.JobRunId;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.JobRunId);
                ColumnDefinitions.JobRun.Columns["JobId"] = ColumnDefinitions.JobRun.JobId;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.JobId);
                ColumnDefinitions.JobRun.Columns["OutGoXml"] = ColumnDefinitions.JobRun.OutGoXml;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.OutGoXml);
                ColumnDefinitions.JobRun.Columns["Status"] = ColumnDefinitions.JobRun.Status;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.Status);
                ColumnDefinitions.JobRun.Columns["Created"] = ColumnDefinitions.JobRun.Created;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.Created);
                ColumnDefinitions.JobRun.Columns["CreatedBy"] = ColumnDefinitions.JobRun.CreatedBy;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.CreatedBy);
                ColumnDefinitions.JobRun.Columns["Modified"] = ColumnDefinitions.JobRun.Modified;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.Modified);
                ColumnDefinitions.JobRun.Columns["ModifiedBy"] = ColumnDefinitions.JobRun.ModifiedBy;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.ModifiedBy);
                ColumnDefinitions.JobRun.Columns["RunNumber"] = ColumnDefinitions.JobRun.RunNumber;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.RunNumber);
                ColumnDefinitions.JobRun.Columns["PostedDate"] = ColumnDefinitions.JobRun.PostedDate;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.PostedDate);
                ColumnDefinitions.JobRun.Columns["UploadedDate"] = ColumnDefinitions.JobRun.UploadedDate;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.UploadedDate);
                ColumnDefinitions.JobRun.Columns["MailDate"] = ColumnDefinitions.JobRun.MailDate;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.MailDate);
                ColumnDefinitions.JobRun.Columns["Size"] = ColumnDefinitions.JobRun.Size;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.Size);
                ColumnDefinitions.JobRun.Columns["DisregardDateElimination"] = ColumnDefinitions.JobRun.DisregardDateElimination;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.DisregardDateElimination);
                ColumnDefinitions.JobRun.Columns["IsPosted"] = ColumnDefinitions.JobRun.IsPosted;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.IsPosted);
                ColumnDefinitions.JobRun.Columns["JobXmlSnapshot"] = ColumnDefinitions.JobRun.JobXmlSnapshot;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.JobXmlSnapshot);
                ColumnDefinitions.JobRun.Columns["ProjectNumber"] = ColumnDefinitions.JobRun.ProjectNumber;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.ProjectNumber);
                ColumnDefinitions.JobRun.Columns["UpdateCompletesRuleSetId"] = ColumnDefinitions.JobRun.UpdateCompletesRuleSetId;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.UpdateCompletesRuleSetId);
                ColumnDefinitions.JobRun.Columns["UpdateNonResponderDate"] = ColumnDefinitions.JobRun.UpdateNonResponderDate;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.UpdateNonResponderDate);
                ColumnDefinitions.JobRun.Columns["UpdateNonResponderRuleSetId"] = ColumnDefinitions.JobRun.UpdateNonResponderRuleSetId;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.UpdateNonResponderRuleSetId);
                ColumnDefinitions.JobRun.Columns["UpdateNonResponderPerformed"] = ColumnDefinitions.JobRun.UpdateNonResponderPerformed;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.UpdateNonResponderPerformed);
                ColumnDefinitions.JobRun.Columns["CloseDate"] = ColumnDefinitions.JobRun.CloseDate;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.CloseDate);
                ColumnDefinitions.JobRun.Columns["ClosingRuleSetId"] = ColumnDefinitions.JobRun.ClosingRuleSetId;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.ClosingRuleSetId);
                ColumnDefinitions.JobRun.Columns["TestLinkAppended"] = ColumnDefinitions.JobRun.TestLinkAppended;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.TestLinkAppended);
                ColumnDefinitions.JobRun.Columns["ProjectName"] = ColumnDefinitions.JobRun.ProjectName;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.ProjectName);
                ColumnDefinitions.JobRun.Columns["SampleUploaded"] = ColumnDefinitions.JobRun.SampleUploaded;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.SampleUploaded);
                ColumnDefinitions.JobRun.Columns["StatusDeclineComment"] = ColumnDefinitions.JobRun.StatusDeclineComment;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.StatusDeclineComment);
                ColumnDefinitions.JobRun.Columns["SurveyOwnerEmail"] = ColumnDefinitions.JobRun.SurveyOwnerEmail;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.SurveyOwnerEmail);
                ColumnDefinitions.JobRun.Columns["ActualReturn"] = ColumnDefinitions.JobRun.ActualReturn;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.ActualReturn);
                ColumnDefinitions.JobRun.Columns["ActualReturnLastUpdated"] = ColumnDefinitions.JobRun.ActualReturnLastUpdated;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.ActualReturnLastUpdated);
                ColumnDefinitions.JobRun.Columns["AugmentOfJobRunId"] = ColumnDefinitions.JobRun.AugmentOfJobRunId;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.AugmentOfJobRunId);
                ColumnDefinitions.JobRun.Columns["Version"] = ColumnDefinitions.JobRun.Version;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.Version);
                ColumnDefinitions.JobRun.Columns["HasExternalSurveyLinks"] = ColumnDefinitions.JobRun.HasExternalSurveyLinks;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.HasExternalSurveyLinks);
                // TaskInstanceId is added last, at index 33. A column appended after it keeps
                // every existing index. One inserted earlier shifts the index of every later entry
                // for any caller that reads OrderedColumns by position.
                ColumnDefinitions.JobRun.Columns["TaskInstanceId"] = ColumnDefinitions.JobRun.TaskInstanceId;
                ColumnDefinitions.JobRun.OrderedColumns.Add(ColumnDefinitions.JobRun.TaskInstanceId);
            }

            /// <summary>
            /// Returns the shared static Hashtable itself, so a change a caller makes to it is seen
            /// by every JobRun instance and every later call. Lookups use the default Hashtable
            /// comparer, which is case-sensitive: "JobRunId" finds the definition, while "jobrunid"
            /// or a name not registered above returns null.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return ColumnDefinitions.JobRun.Columns;
            }

            /// <summary>
            /// Returns the shared ArrayList in registration order, from JobRunId at index 0 to
            /// TaskInstanceId at index 33. Use this instead of enumerating GetColumns when column
            /// order matters, because Hashtable enumeration order is unspecified and can differ
            /// from the order of insertion.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return ColumnDefinitions.JobRun.OrderedColumns;
            }
        }

        /// <summary>
        /// Column metadata for TableDefinitions.Job: ten columns, built with the same
        /// create-then-register pattern as JobRun, with its fields declared here in the class body.
        /// </summary>
        public class Job : ColumnDefinitionCollection
        {
            /// <summary>
            /// Name-keyed lookup table. readonly fixes only the reference, assigned once in the
            /// static constructor; the Hashtable's contents can still change through the object
            /// GetColumns hands out.
            /// </summary>
            private static readonly Hashtable Columns;
            /// <summary>
            /// Definitions in registration order, JobId at index 0 through IsLightWeightJob at
            /// index 9. The same shared-reference rule as Columns applies.
            /// </summary>
            private static readonly ArrayList OrderedColumns;
            /// <summary>
            /// These column fields are public and not readonly. The two collections keep the
            /// objects assigned in the static constructor, so assigning a new ColumnDefinition to a
            /// field later would change what the field returns without changing Columns or
            /// OrderedColumns.
            /// </summary>
            public static ColumnDefinition JobId;
            public static ColumnDefinition PanelId;
            public static ColumnDefinition JobIdent;
            public static ColumnDefinition Name;
            public static ColumnDefinition JobXml;
            public static ColumnDefinition Created;
            public static ColumnDefinition CreatedBy;
            public static ColumnDefinition Modified;
            public static ColumnDefinition ModifiedBy;
            public static ColumnDefinition IsLightWeightJob;

            /// <summary>
            /// Runs once, before the first use of Job. It fills the two collections in the same
            /// sequence the definitions are created, so a column added here needs both its
            /// construction line and its two registration lines, or it will be reachable through
            /// the field but absent from GetColumns and GetOrderedColumns.
            /// </summary>
            static Job()
            {
                ColumnDefinitions.Job.Columns = new Hashtable();
                ColumnDefinitions.Job.OrderedColumns = new ArrayList();
                // JobId passes true as the eighth argument, as the first column of every
                // collection in this document does. It passes false as the ninth, unlike
                // JobRun.JobRunId.
                ColumnDefinitions.Job.JobId = new ColumnDefinition(TableDefinitions.Job, "JobId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
                ColumnDefinitions.Job.PanelId = new ColumnDefinition(TableDefinitions.Job, "PanelId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                // JobIdent passes 50 and Name passes 256 as the fifth argument. JobList and
                // JobRunList declare the same two names with 0.
                ColumnDefinitions.Job.JobIdent = new ColumnDefinition(TableDefinitions.Job, "JobIdent", TortebexConstants.SqlParamType.NVarChar, true, 50, 0, 0, false, false);
                ColumnDefinitions.Job.Name = new ColumnDefinition(TableDefinitions.Job, "Name", TortebexConstants.SqlParamType.NVarChar, false, 256, 0, 0, false, false);
                // JobXml uses the Xml parameter type here but NVarChar in JobList. A definition
                // must therefore come from the collection of the table actually being accessed,
                // even when the column names match.
                ColumnDefinitions.Job.JobXml = new ColumnDefinition(TableDefinitions.Job, "JobXml", TortebexConstants.SqlParamType.Xml, true, 0, 0, 0, false, false);
                ColumnDefinitions.Job.Created = new ColumnDefinition(TableDefinitions.Job, "Created", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
                // CreatedBy and ModifiedBy are VarChar with 100 here, matching JobRun. JobList's
                // CreatedBy is NVarChar with 0.
                ColumnDefinitions.Job.CreatedBy = new ColumnDefinition(TableDefinitions.Job, "CreatedBy", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);
                ColumnDefinitions.Job.Modified = new ColumnDefinition(TableDefinitions.Job, "Modified", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                ColumnDefinitions.Job.ModifiedBy = new ColumnDefinition(TableDefinitions.Job, "ModifiedBy", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);
                ColumnDefinitions.Job.IsLightWeightJob = new ColumnDefinition(TableDefinitions.Job, "IsLightWeightJob", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
                // Registered in creation order, so GetOrderedColumns yields JobId, PanelId,
                // JobIdent, Name, JobXml, Created, CreatedBy, Modified, ModifiedBy,
                // IsLightWeightJob.
                ColumnDefinitions.Job.Columns["JobId"] = ColumnDefinitions.Job.JobId;
                ColumnDefinitions.Job.OrderedColumns.Add(ColumnDefinitions.Job.JobId);
                ColumnDefinitions.Job.Columns["PanelId"] = ColumnDefinitions.Job.PanelId;
                ColumnDefinitions.Job.OrderedColumns.Add(ColumnDefinitions.Job.PanelId);
                ColumnDefinitions.Job.Columns["JobIdent"] = ColumnDefinitions.Job.JobIdent;
                ColumnDefinitions.Job.OrderedColumns.Add(ColumnDefinitions.Job.JobIdent);
                ColumnDefinitions.Job.Columns["Name"] = ColumnDefinitions.Job.Name;
                ColumnDefinitions.Job.OrderedColumns.Add(ColumnDefinitions.Job.Name);
                ColumnDefinitions.Job.Columns["JobXml"] = ColumnDefinitions.Job.JobXml;
                ColumnDefinitions.Job.OrderedColumns.Add(ColumnDefinitions.Job.JobXml);
                ColumnDefinitions.Job.Columns["Created"] = ColumnDefinitions.Job.Created;
                ColumnDefinitions.Job.OrderedColumns.Add(ColumnDefinitions.Job.Created);
                ColumnDefinitions.Job.Columns["CreatedBy"] = ColumnDefinitions.Job.CreatedBy;
                ColumnDefinitions.Job.OrderedColumns.Add(ColumnDefinitions.Job.CreatedBy);
                ColumnDefinitions.Job.Columns["Modified"] = ColumnDefinitions.Job.Modified;
                ColumnDefinitions.Job.OrderedColumns.Add(ColumnDefinitions.Job.Modified);
                ColumnDefinitions.Job.Columns["ModifiedBy"] = ColumnDefinitions.Job.ModifiedBy;
                ColumnDefinitions.Job.OrderedColumns.Add(ColumnDefinitions.Job.ModifiedBy);
                // IsLightWeightJob is registered last, at index 9.
                ColumnDefinitions.Job.Columns["IsLightWeightJob"] = ColumnDefinitions.Job.IsLightWeightJob;
                ColumnDefinitions.Job.OrderedColumns.Add(ColumnDefinitions.Job.IsLightWeightJob);
            }

            /// <summary>
            /// Returns the shared static Hashtable, not a copy. Lookups are case-sensitive, and an
            /// unknown name returns null rather than throwing.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return ColumnDefinitions.Job.Columns;
            }

            /// <summary>
            /// Returns the shared ArrayList in the registration order above. Adding to or removing
            /// from it changes the result for every later caller.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return ColumnDefinitions.Job.OrderedColumns;
            }
        }

        /// <summary>
        /// Column metadata for TableDefinitions.JobList: 14 columns. It mixes names that also
        /// appear in Job (JobId, PanelId, JobIdent, Name, CreatedBy, JobXml, IsLightWeightJob) with
        /// names that also appear in JobRun (MailDate, Status, Size, IsPosted,
        /// DisregardDateElimination), plus LastExecutedBy and ProjectId. All are separate objects
        /// bound to JobList's own table definition.
        /// </summary>
        public class JobList : ColumnDefinitionCollection
        {
            /// <summary>
            /// Shared name-keyed lookup, with the same readonly-reference and case-sensitive lookup
            /// rules as Job.Columns.
            /// </summary>
            private static readonly Hashtable Columns;
            private static readonly ArrayList OrderedColumns;
            /// <summary>
            /// Public, non-readonly fields. Reassigning one after initialisation leaves the
            /// collections holding the original object.
            /// </summary>
            public static ColumnDefinition JobId;
            public static ColumnDefinition PanelId;
            public static ColumnDefinition JobIdent;
            public static ColumnDefinition Name;
            public static ColumnDefinition CreatedBy;
            public static ColumnDefinition JobXml;
            public static ColumnDefinition IsLightWeightJob;
            public static ColumnDefinition MailDate;
            public static ColumnDefinition Status;
            public static ColumnDefinition Size;
            public static ColumnDefinition IsPosted;
            public static ColumnDefinition DisregardDateElimination;
            public static ColumnDefinition LastExecutedBy;
            public static ColumnDefinition ProjectId;

            /// <summary>
            /// Runs once, before JobList is first used, and registers the 14 definitions in the
            /// order they are created.
            /// </summary>
            static JobList()
            {
                ColumnDefinitions.JobList.Columns = new Hashtable();
                ColumnDefinitions.JobList.OrderedColumns = new ArrayList();
                // Every string column in JobList passes 0 as the fifth argument. Job gives
                // JobIdent and Name 50 and 256.
                ColumnDefinitions.JobList.JobId = new ColumnDefinition(TableDefinitions.JobList, "JobId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
                ColumnDefinitions.JobList.PanelId = new ColumnDefinition(TableDefinitions.JobList, "PanelId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                ColumnDefinitions.JobList.JobIdent = new ColumnDefinition(TableDefinitions.JobList, "JobIdent", TortebexConstants.SqlParamType.NVarChar, true, 0, 0, 0, false, false);
                ColumnDefinitions.JobList.Name = new ColumnDefinition(TableDefinitions.JobList, "Name", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false, false);
                // CreatedBy is NVarChar here but VarChar in Job and JobRun.
                ColumnDefinitions.JobList.CreatedBy = new ColumnDefinition(TableDefinitions.JobList, "CreatedBy", TortebexConstants.SqlParamType.NVarChar, true, 0, 0, 0, false, false);
                // JobXml is NVarChar here, not Xml as in Job, and passes false as the fourth
                // argument where Job passes true.
                ColumnDefinitions.JobList.JobXml = new ColumnDefinition(TableDefinitions.JobList, "JobXml", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobList.IsLightWeightJob = new ColumnDefinition(TableDefinitions.JobList, "IsLightWeightJob", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
                ColumnDefinitions.JobList.MailDate = new ColumnDefinition(TableDefinitions.JobList, "MailDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobList.Status = new ColumnDefinition(TableDefinitions.JobList, "Status", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobList.Size = new ColumnDefinition(TableDefinitions.JobList, "Size", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                // IsPosted passes true as the fourth argument and DisregardDateElimination passes
                // false, whereas JobRun passes true for both.
                ColumnDefinitions.JobList.IsPosted = new ColumnDefinition(TableDefinitions.JobList, "IsPosted", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
                ColumnDefinitions.JobList.DisregardDateElimination = new ColumnDefinition(TableDefinitions.JobList, "DisregardDateElimination", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                // LastExecutedBy and ProjectId are NVarChar and appear in no other collection in
                // this document.
                ColumnDefinitions.JobList.LastExecutedBy = new ColumnDefinition(TableDefinitions.JobList, "LastExecutedBy", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobList.ProjectId = new ColumnDefinition(TableDefinitions.JobList, "ProjectId", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false, false);
                // Registration order gives JobId index 0, PanelId index 1 and ProjectId index 13.
                // The Hashtable key on each line matches the constructor's name string.
                ColumnDefinitions.JobList.Columns["JobId"] = ColumnDefinitions.JobList.JobId;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.JobId);
                ColumnDefinitions.JobList.Columns["PanelId"] = ColumnDefinitions.JobList.PanelId;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.PanelId);
                ColumnDefinitions.JobList.Columns["JobIdent"] = ColumnDefinitions.JobList.JobIdent;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.JobIdent);
                ColumnDefinitions.JobList.Columns["Name"] = ColumnDefinitions.JobList.Name;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.Name);
                ColumnDefinitions.JobList.Columns["CreatedBy"] = ColumnDefinitions.JobList.CreatedBy;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.CreatedBy);
                ColumnDefinitions.JobList.Columns["JobXml"] = ColumnDefinitions.JobList.JobXml;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.JobXml);
                ColumnDefinitions.JobList.Columns["IsLightWeightJob"] = ColumnDefinitions.JobList.IsLightWeightJob;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.IsLightWeightJob);
                ColumnDefinitions.JobList.Columns["MailDate"] = ColumnDefinitions.JobList.MailDate;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.MailDate);
                ColumnDefinitions.JobList.Columns["Status"] = ColumnDefinitions.JobList.Status;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.Status);
                ColumnDefinitions.JobList.Columns["Size"] = ColumnDefinitions.JobList.Size;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.Size);
                ColumnDefinitions.JobList.Columns["IsPosted"] = ColumnDefinitions.JobList.IsPosted;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.IsPosted);
                ColumnDefinitions.JobList.Columns["DisregardDateElimination"] = ColumnDefinitions.JobList.DisregardDateElimination;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.DisregardDateElimination);
                ColumnDefinitions.JobList.Columns["LastExecutedBy"] = ColumnDefinitions.JobList.LastExecutedBy;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.LastExecutedBy);
                ColumnDefinitions.JobList.Columns["ProjectId"] = ColumnDefinitions.JobList.ProjectId;
                ColumnDefinitions.JobList.OrderedColumns.Add(ColumnDefinitions.JobList.ProjectId);
            }

            /// <summary>
            /// Returns the shared static Hashtable for JobList. A lookup for a name that only
            /// JobRun or Job defines, such as "Created", returns null here.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return ColumnDefinitions.JobList.Columns;
            }

            /// <summary>
            /// Returns the shared ArrayList in JobList's own registration order, which differs from
            /// Job's from index 4 onward even where names overlap.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return ColumnDefinitions.JobList.OrderedColumns;
            }
        }

        /// <summary>
        /// Column metadata for TableDefinitions.SurveyRuleTemplate: seven columns. It shares two
        /// Integer column names with JobRun, UpdateCompletesRuleSetId and
        /// UpdateNonResponderRuleSetId. They are distinct definitions bound to this table.
        /// </summary>
        public class SurveyRuleTemplate : ColumnDefinitionCollection
        {
            /// <summary>
            /// Shared name-keyed lookup, filled once by the static constructor below.
            /// </summary>
            private static readonly Hashtable Columns;
            private static readonly ArrayList OrderedColumns;
            /// <summary>
            /// Public, non-readonly fields, each also held by Columns and OrderedColumns after
            /// initialisation.
            /// </summary>
            public static ColumnDefinition TemplateId;
            public static ColumnDefinition PanelId;
            public static ColumnDefinition Name;
            public static ColumnDefinition UpdateCompletesRuleSetId;
            public static ColumnDefinition UpdateNonResponderRuleSetId;
            public static ColumnDefinition UpdateNonResponderDays;
            public static ColumnDefinition CloseDays;

            /// <summary>
            /// Runs once, before SurveyRuleTemplate is first used, building and registering all
            /// seven definitions in one sequence.
            /// </summary>
            static SurveyRuleTemplate()
            {
                ColumnDefinitions.SurveyRuleTemplate.Columns = new Hashtable();
                ColumnDefinitions.SurveyRuleTemplate.OrderedColumns = new ArrayList();
                // TemplateId is the only column in this collection passing true as the fourth
                // argument. It also passes true for both final flags, the same pattern as
                // JobRun.JobRunId.
                ColumnDefinitions.SurveyRuleTemplate.TemplateId = new ColumnDefinition(TableDefinitions.SurveyRuleTemplate, "TemplateId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
                ColumnDefinitions.SurveyRuleTemplate.PanelId = new ColumnDefinition(TableDefinitions.SurveyRuleTemplate, "PanelId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                // Name is NVarChar with 0 as the fifth argument, unlike Job.Name, which passes
                // 256.
                ColumnDefinitions.SurveyRuleTemplate.Name = new ColumnDefinition(TableDefinitions.SurveyRuleTemplate, "Name", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false, false);
                ColumnDefinitions.SurveyRuleTemplate.UpdateCompletesRuleSetId = new ColumnDefinition(TableDefinitions.SurveyRuleTemplate, "UpdateCompletesRuleSetId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ColumnDefinitions.SurveyRuleTemplate.UpdateNonResponderRuleSetId = new ColumnDefinition(TableDefinitions.SurveyRuleTemplate, "UpdateNonResponderRuleSetId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                // UpdateNonResponderDays and CloseDays are Integer. JobRun's related columns
                // UpdateNonResponderDate and CloseDate are Datetime.
                ColumnDefinitions.SurveyRuleTemplate.UpdateNonResponderDays = new ColumnDefinition(TableDefinitions.SurveyRuleTemplate, "UpdateNonResponderDays", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ColumnDefinitions.SurveyRuleTemplate.CloseDays = new ColumnDefinition(TableDefinitions.SurveyRuleTemplate, "CloseDays", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                // Registration order: TemplateId at index 0 through CloseDays at index 6.
                ColumnDefinitions.SurveyRuleTemplate.Columns["TemplateId"] = ColumnDefinitions.SurveyRuleTemplate.TemplateId;
                ColumnDefinitions.SurveyRuleTemplate.OrderedColumns.Add(ColumnDefinitions.SurveyRuleTemplate.TemplateId);
                ColumnDefinitions.SurveyRuleTemplate.Columns["PanelId"] = ColumnDefinitions.SurveyRuleTemplate.PanelId;
                ColumnDefinitions.SurveyRuleTemplate.OrderedColumns.Add(ColumnDefinitions.SurveyRuleTemplate.PanelId);
                ColumnDefinitions.SurveyRuleTemplate.Columns["Name"] = ColumnDefinitions.SurveyRuleTemplate.Name;
                ColumnDefinitions.SurveyRuleTemplate.OrderedColumns.Add(ColumnDefinitions.SurveyRuleTemplate.Name);
                ColumnDefinitions.SurveyRuleTemplate.Columns["UpdateCompletesRuleSetId"] = ColumnDefinitions.SurveyRuleTemplate.UpdateCompletesRuleSetId;
                ColumnDefinitions.SurveyRuleTemplate.OrderedColumns.Add(ColumnDefinitions.SurveyRuleTemplate.UpdateCompletesRuleSetId);
                ColumnDefinitions.SurveyRuleTemplate.Columns["UpdateNonResponderRuleSetId"] = ColumnDefinitions.SurveyRuleTemplate.UpdateNonResponderRuleSetId;
                ColumnDefinitions.SurveyRuleTemplate.OrderedColumns.Add(ColumnDefinitions.SurveyRuleTemplate.UpdateNonResponderRuleSetId);
                ColumnDefinitions.SurveyRuleTemplate.Columns["UpdateNonResponderDays"] = ColumnDefinitions.SurveyRuleTemplate.UpdateNonResponderDays;
                ColumnDefinitions.SurveyRuleTemplate.OrderedColumns.Add(ColumnDefinitions.SurveyRuleTemplate.UpdateNonResponderDays);
                ColumnDefinitions.SurveyRuleTemplate.Columns["CloseDays"] = ColumnDefinitions.SurveyRuleTemplate.CloseDays;
                ColumnDefinitions.SurveyRuleTemplate.OrderedColumns.Add(ColumnDefinitions.SurveyRuleTemplate.CloseDays);
            }

            /// <summary>
            /// Returns the shared static Hashtable for SurveyRuleTemplate. Lookups are
            /// case-sensitive, and a missing name returns null.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return ColumnDefinitions.SurveyRuleTemplate.Columns;
            }

            /// <summary>
            /// Returns the shared ArrayList in the registration order above.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return ColumnDefinitions.SurveyRuleTemplate.OrderedColumns;
            }
        }

        /// <summary>
        /// Column metadata for TableDefinitions.JobRunList: 14 columns. Some names match JobRun and
        /// Job, but they are separate definitions with their own types and arguments, bound to this
        /// table.
        /// </summary>
        public class JobRunList : ColumnDefinitionCollection
        {
            /// <summary>
            /// Shared name-keyed lookup, filled once by the static constructor below.
            /// </summary>
            private static readonly Hashtable Columns;
            private static readonly ArrayList OrderedColumns;
            /// <summary>
            /// Public, non-readonly fields. The collections keep the instances assigned during
            /// static initialisation.
            /// </summary>
            public static ColumnDefinition JobRunId;
            public static ColumnDefinition RunNumber;
            public static ColumnDefinition JobIdent;
            public static ColumnDefinition Name;
            public static ColumnDefinition Status;
            public static ColumnDefinition ProjectNumber;
            public static ColumnDefinition MailDate;
            public static ColumnDefinition DaysBeforeClosing;
            public static ColumnDefinition SurveyOwner;
            public static ColumnDefinition CreatedBy;
            public static ColumnDefinition Size;
            public static ColumnDefinition TestLinkAppended;
            public static ColumnDefinition PanelId;
            public static ColumnDefinition ActualReturn;

            /// <summary>
            /// Runs once, before JobRunList is first used, registering definitions in creation
            /// order.
            /// </summary>
            static JobRunList()
            {
                ColumnDefinitions.JobRunList.Columns = new Hashtable();
                ColumnDefinitions.JobRunList.OrderedColumns = new ArrayList();
                // JobRunId, RunNumber, JobIdent and Status pass true as the fourth argument; every
                // other column here passes false. JobRunId passes true as the eighth argument but
                // false as the ninth, unlike JobRun.JobRunId.
                ColumnDefinitions.JobRunList.JobRunId = new ColumnDefinition(TableDefinitions.JobRunList, "JobRunId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
                ColumnDefinitions.JobRunList.RunNumber = new ColumnDefinition(TableDefinitions.JobRunList, "RunNumber", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                ColumnDefinitions.JobRunList.JobIdent = new ColumnDefinition(TableDefinitions.JobRunList, "JobIdent", TortebexConstants.SqlParamType.NVarChar, true, 0, 0, 0, false, false);
                ColumnDefinitions.JobRunList.Name = new ColumnDefinition(TableDefinitions.JobRunList, "Name", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRunList.Status = new ColumnDefinition(TableDefinitions.JobRunList, "Status", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
                // ProjectNumber is VarChar with 0 as the fifth argument, while JobRun's
                // ProjectNumber passes 50.
                ColumnDefinitions.JobRunList.ProjectNumber = new ColumnDefinition(TableDefinitions.JobRunList, "ProjectNumber", TortebexConstants.SqlParamType.VarChar, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRunList.MailDate = new ColumnDefinition(TableDefinitions.JobRunList, "MailDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                // DaysBeforeClosing and SurveyOwner appear in no other collection in this
                // document. SurveyOwner is a different key from JobRun's SurveyOwnerEmail.
                ColumnDefinitions.JobRunList.DaysBeforeClosing = new ColumnDefinition(TableDefinitions.JobRunList, "DaysBeforeClosing", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRunList.SurveyOwner = new ColumnDefinition(TableDefinitions.JobRunList, "SurveyOwner", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false, false);
                // CreatedBy is NVarChar here, as in JobList, but VarChar in JobRun and Job.
                ColumnDefinitions.JobRunList.CreatedBy = new ColumnDefinition(TableDefinitions.JobRunList, "CreatedBy", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRunList.Size = new ColumnDefinition(TableDefinitions.JobRunList, "Size", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRunList.TestLinkAppended = new ColumnDefinition(TableDefinitions.JobRunList, "TestLinkAppended", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                // PanelId ends up at index 12 here but at index 1 in Job and JobList. Code that
                // reads OrderedColumns by position must use each collection's own order.
                ColumnDefinitions.JobRunList.PanelId = new ColumnDefinition(TableDefinitions.JobRunList, "PanelId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                ColumnDefinitions.JobRunList.ActualReturn = new ColumnDefinition(TableDefinitions.JobRunList, "ActualReturn", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                // Registration order: JobRunId index 0, RunNumber 1, JobIdent 2, Name 3, Status 4,
                // ProjectNumber 5, MailDate 6, DaysBeforeClosing 7, SurveyOwner 8, CreatedBy 9,
                // Size 10, TestLinkAppended 11, PanelId 12, ActualReturn 13.
                ColumnDefinitions.JobRunList.Columns["JobRunId"] = ColumnDefinitions.JobRunList.JobRunId;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.JobRunId);
                ColumnDefinitions.JobRunList.Columns["RunNumber"] = ColumnDefinitions.JobRunList.RunNumber;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.RunNumber);
                ColumnDefinitions.JobRunList.Columns["JobIdent"] = ColumnDefinitions.JobRunList.JobIdent;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.JobIdent);
                ColumnDefinitions.JobRunList.Columns["Name"] = ColumnDefinitions.JobRunList.Name;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.Name);
                ColumnDefinitions.JobRunList.Columns["Status"] = ColumnDefinitions.JobRunList.Status;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.Status);
                ColumnDefinitions.JobRunList.Columns["ProjectNumber"] = ColumnDefinitions.JobRunList.ProjectNumber;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.ProjectNumber);
                ColumnDefinitions.JobRunList.Columns["MailDate"] = ColumnDefinitions.JobRunList.MailDate;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.MailDate);
                ColumnDefinitions.JobRunList.Columns["DaysBeforeClosing"] = ColumnDefinitions.JobRunList.DaysBeforeClosing;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.DaysBeforeClosing);
                ColumnDefinitions.JobRunList.Columns["SurveyOwner"] = ColumnDefinitions.JobRunList.SurveyOwner;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.SurveyOwner);
                ColumnDefinitions.JobRunList.Columns["CreatedBy"] = ColumnDefinitions.JobRunList.CreatedBy;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.CreatedBy);
                ColumnDefinitions.JobRunList.Columns["Size"] = ColumnDefinitions.JobRunList.Size;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.Size);
                ColumnDefinitions.JobRunList.Columns["TestLinkAppended"] = ColumnDefinitions.JobRunList.TestLinkAppended;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.TestLinkAppended);
                ColumnDefinitions.JobRunList.Columns["PanelId"] = ColumnDefinitions.JobRunList.PanelId;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.PanelId);
                // ActualReturn is registered last, at index 13. A new column appended after it
                // leaves the existing indexes unchanged.
                ColumnDefinitions.JobRunList.Columns["ActualReturn"] = ColumnDefinitions.JobRunList.ActualReturn;
                ColumnDefinitions.JobRunList.OrderedColumns.Add(ColumnDefinitions.JobRunList.ActualReturn);
            }

            /// <summary>
            /// Returns the shared static Hashtable for JobRunList. A name defined only in JobRun,
            /// such as "CloseDate", returns null here.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return ColumnDefinitions.JobRunList.Columns;
            }

            /// <summary>
            /// Returns the shared ArrayList in JobRunList's registration order. Changes made
            /// through it are visible to every later caller.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return ColumnDefinitions.JobRunList.OrderedColumns;
            }
        }
    }
}
