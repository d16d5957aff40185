/*
 * Describes the columns of several database tables and one view as metadata objects. Each nested
 * collection class creates one ColumnDefinition per column, passing the table, the column name, a
 * SqlParamType, flags and a size. It registers each definition twice: in a Hashtable keyed by a
 * string, for lookup by name, and in an ArrayList whose order is set by the sequence of Add calls.
 * Most classes do this in a static constructor, so the work runs once, before the class is first
 * used. ProjectQuotaQuestion uses static field initializers instead. The GetColumns and
 * GetOrderedColumns overrides return these same static collections rather than copies.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
        public partial class CapiPendingSynchronization:ColumnDefinitionCollection
        {
            /// <summary>
            /// Runs once per AppDomain, before the first access to a static member of this class.
            /// The two collections are created first because every registration line below writes
            /// into them. ProjectId, InterviewerId and Respid pass true as both the fourth and the
            /// eighth argument; the other four columns pass false and stop at seven arguments.
            /// </summary>
            static CapiPendingSynchronization()
            {
                // Hashtable keys here are plain strings compared case-sensitively, so later
                // lookups must match the exact spelling used in the registration lines below.
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                //main columns definitions here
                ProjectId = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "projectid", TortebexConstants.SqlParamType.NVarChar, true, 0, 0, 0, true);
                InterviewerId = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "interviewerid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true);
                Respid = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "respid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true);
                // Across these classes, the fifth argument is nonzero only for VarChar and
                // NVarChar columns. Here it is 0 even for the NVarChar status column.
                Companyid = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "companyid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0);
                Status = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "status", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0);
                Synchronization_date = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "synchronization_date", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0);
                Revert_date = new ColumnDefinition(TableDefinitions.CapiPendingSynchronization, "revert_date", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0);
                //columns in some pre defined order               

                Columns["ProjectId"] = ProjectId; OrderedColumns.Add(ProjectId);
                // Keys follow the C# field names, not the database column names.
                // Columns["InterviewerId"] finds the definition for "interviewerid", while
                // Columns["interviewerid"] returns null, because a Hashtable returns null for a
                // missing key.
                Columns["InterviewerId"] = InterviewerId; OrderedColumns.Add(InterviewerId);
                Columns["Respid"] = Respid; OrderedColumns.Add(Respid);
                Columns["Companyid"] = Companyid; OrderedColumns.Add(Companyid);
                Columns["Status"] = Status; OrderedColumns.Add(Status);
                Columns["Synchronization_date"] = Synchronization_date; OrderedColumns.Add(Synchronization_date);
                // The sequence of Add calls is the sequence GetOrderedColumns returns: ProjectId
                // at index 0 through Revert_date at index 6. Moving a registration line changes
                // that order for every consumer of the list.
                Columns["Revert_date"] = Revert_date; OrderedColumns.Add(Revert_date);
            }
            /// <summary>
            /// Returns the live static Hashtable itself. Anything a caller adds or removes persists
            /// for all later callers of this class.
            /// </summary>
            public override System.Collections.Hashtable GetColumns() { return Columns; }
            public override System.Collections.ArrayList GetOrderedColumns() { return OrderedColumns; }
        }
        /// <summary>
        /// Keeps its own private static collections and column fields, separate from the other
        /// classes here. Registering a column in this class therefore never shows up in another
        /// class's tables.
        /// </summary>
        public class FusionPendingSynchronization : ColumnDefinitionCollection
         {
            /// <summary>
            /// readonly fixes the reference once the static constructor has assigned it. The
            /// Hashtable contents stay mutable through the instance that GetColumns hands out.
            /// </summary>
            private static readonly Hashtable Columns;
            private static readonly ArrayList OrderedColumns;

            /// <summary>
            /// Eight columns are declared here, and the static constructor assigns and registers
            /// each of them once.
            /// </summary>
            public static ColumnDefinition Id, EndUserListId, Companyid, Projectid, 
                TimeStamp, WSMethodName, Parameter, ErrorMessage;
            static FusionPendingSynchronization()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                //main columns definitions here
                Id = new ColumnDefinition(TableDefinitions.FusionPendingSynchronization, "id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true,true);
                // Only Id above passes a ninth argument of true. The other seven columns in this
                // class pass false as the fourth argument and stop at seven arguments.
                EndUserListId = new ColumnDefinition(TableDefinitions.FusionPendingSynchronization, "enduserlistid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0);
                Companyid = new ColumnDefinition(TableDefinitions.FusionPendingSynchronization, "companyid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0);
                Projectid = new ColumnDefinition(TableDefinitions.FusionPendingSynchronization, "projectid", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0);
                TimeStamp = new ColumnDefinition(TableDefinitions.FusionPendingSynchronization, "timestamp", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0);
                WSMethodName = new ColumnDefinition(TableDefinitions.FusionPendingSynchronization, "wsmethodname", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0);
                Parameter = new ColumnDefinition(TableDefinitions.FusionPendingSynchronization, "parameter", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0);
                // The database name is "errorMessage", but the key registered below is
                // "ErrorMessage". Code that looks up columns by database name cannot use these
                // keys directly.
                ErrorMessage = new ColumnDefinition(TableDefinitions.FusionPendingSynchronization, "errorMessage", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0);
                //columns in some pre defined order               
                Columns["Id"] = Id;OrderedColumns.Add(Id);
                // The Hashtable indexer replaces an existing entry instead of throwing. If two
                // lines here reused a key, Columns would keep only the later definition, but
                // OrderedColumns would hold both. Its Count would then be 8 while Columns.Count
                // would be 7.
                Columns["EndUserListId"] = EndUserListId; OrderedColumns.Add(EndUserListId);
                Columns["Companyid"] = Companyid; OrderedColumns.Add(Companyid);
                Columns["Projectid"] = Projectid; OrderedColumns.Add(Projectid); 
                Columns["TimeStamp"] = TimeStamp; OrderedColumns.Add(TimeStamp); 
                Columns["WSMethodName"] = WSMethodName; OrderedColumns.Add(WSMethodName); 
                Columns["Parameter"] = Parameter; OrderedColumns.Add(Parameter); 
                // ErrorMessage is the eighth and last entry, so it sits at index 7 of
                // GetOrderedColumns.
                Columns["ErrorMessage"] = ErrorMessage; OrderedColumns.Add(ErrorMessage); 
            }
            public override System.Collections.Hashtable GetColumns() { return Columns; }
            public override System.Collections.ArrayList GetOrderedColumns() { return OrderedColumns; }   
        }
        /// <summary>
        /// Mirrors CapiPendingSynchronization's columns and adds id, Respondent_RowGuid and
        /// InterviewerName, for nine definitions that all point at
        /// TableDefinitions.ViewCapiPendingSynchronization.
        /// </summary>
        public class ViewCapiPendingSynchronization : ColumnDefinitionCollection
        {
            private static readonly Hashtable Columns;
            private static readonly ArrayList OrderedColumns;

            /// <summary>
            /// The field id is lowercase, unlike the Id fields of the other classes, and the
            /// Hashtable key used for it below is lowercase too.
            /// </summary>
            public static ColumnDefinition id, ProjectId, InterviewerId, Respondent_RowGuid, Companyid, Status, Synchronization_date, Revert_date,InterviewerName;
            static ViewCapiPendingSynchronization()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                //main columns definitions here
                id = new ColumnDefinition(TableDefinitions.ViewCapiPendingSynchronization, "id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true,true);
                // ProjectId and InterviewerId pass true as the fourth argument but stop at seven
                // arguments. In CapiPendingSynchronization the same columns also pass an eighth
                // true.
                ProjectId = new ColumnDefinition(TableDefinitions.ViewCapiPendingSynchronization, "projectid", TortebexConstants.SqlParamType.NVarChar, true, 0, 0, 0);
                InterviewerId = new ColumnDefinition(TableDefinitions.ViewCapiPendingSynchronization, "interviewerid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0);
                // The only Guid column of this view. It takes the place of the Integer respid
                // column of CapiPendingSynchronization.
                Respondent_RowGuid = new ColumnDefinition(TableDefinitions.ViewCapiPendingSynchronization, "respondent_rowguid", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0);
                Companyid = new ColumnDefinition(TableDefinitions.ViewCapiPendingSynchronization, "companyid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0);
                Status = new ColumnDefinition(TableDefinitions.ViewCapiPendingSynchronization, "status", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0);
                Synchronization_date = new ColumnDefinition(TableDefinitions.ViewCapiPendingSynchronization, "synchronization_date", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0);
                Revert_date = new ColumnDefinition(TableDefinitions.ViewCapiPendingSynchronization, "revert_date", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0);
                // The database name "InterviewerName" is mixed case, unlike the all-lowercase
                // names used for the rest of this class.
                InterviewerName= new ColumnDefinition(TableDefinitions.ViewCapiPendingSynchronization, "InterviewerName", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0);
                //columns in some pre defined order               
                Columns["id"] = id; OrderedColumns.Add(id);
                // The entry above is keyed "id" in lowercase, so Columns["Id"] returns null for
                // this class, while FusionPendingSynchronization is keyed "Id".
                Columns["ProjectId"] = ProjectId; OrderedColumns.Add(ProjectId);
                Columns["InterviewerId"] = InterviewerId; OrderedColumns.Add(InterviewerId);
                Columns["Respondent_RowGuid"] = Respondent_RowGuid; OrderedColumns.Add(Respondent_RowGuid);
                Columns["Companyid"] = Companyid; OrderedColumns.Add(Companyid);
                Columns["Status"] = Status; OrderedColumns.Add(Status);
                Columns["Synchronization_date"] = Synchronization_date; OrderedColumns.Add(Synchronization_date);
                Columns["Revert_date"] = Revert_date; OrderedColumns.Add(Revert_date);
                // InterviewerName is registered ninth, so it ends up at index 8 of the ordered
                // list.
                Columns["InterviewerName"] = InterviewerName; OrderedColumns.Add(InterviewerName);
            }
            public override System.Collections.Hashtable GetColumns() { return Columns; }
            public override System.Collections.ArrayList GetOrderedColumns() { return OrderedColumns; }
        }
        /// <summary>
        /// Describes a two-column table. Both columns are VarChar of size 50 and pass true as the
        /// fourth and eighth arguments.
        /// </summary>
        public class PanelProjectLink : ColumnDefinitionCollection
        {
            /// <summary>
            /// These fields are not readonly, unlike those in the two classes above, so the
            /// references can be reassigned anywhere inside this class.
            /// </summary>
            private static Hashtable Columns;
            private static ArrayList OrderedColumns;

            public static ColumnDefinition PanelProjectCode, ProjectCode;
            static PanelProjectLink()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                //Main columns definitions here
                PanelProjectCode = new ColumnDefinition(TableDefinitions.PanelProjectLink, "PanelProjectCode", TortebexConstants.SqlParamType.VarChar, true, 50, 0, 0, true);
                // Defined with the same arguments as PanelProjectCode apart from the column name.
                ProjectCode = new ColumnDefinition(TableDefinitions.PanelProjectLink, "ProjectCode", TortebexConstants.SqlParamType.VarChar, true, 50, 0, 0, true);
                //Columns in some pre defined order
                Columns["PanelProjectCode"] = PanelProjectCode; OrderedColumns.Add(PanelProjectCode);
                // ProjectCode is registered after PanelProjectCode, giving the ordered list two
                // entries: PanelProjectCode at index 0 and ProjectCode at index 1.
                Columns["ProjectCode"] = ProjectCode; OrderedColumns.Add(ProjectCode);
            }
            public override Hashtable GetColumns()
            {
                // Callers get the static Hashtable instance, not a copy.
                return Columns;
            }

            public override System.Collections.ArrayList GetOrderedColumns()
            {
                // Callers get the static ArrayList instance, not a copy.
                return OrderedColumns;
            }
        }
        /// <summary>
        /// Describes four columns. userid, usertype and password_cryptic_txt pass true as the
        /// eighth argument; password_set_dtm passes only seven arguments.
        /// </summary>
        public class PasswordHistory : ColumnDefinitionCollection
        {
            private static Hashtable Columns;
            private static ArrayList OrderedColumns;
            public static ColumnDefinition userid, usertype, password_cryptic_txt, password_set_dtm;

            static PasswordHistory()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();

                //Main columns definitions here
                userid = new ColumnDefinition(TableDefinitions.PasswordHistory, "userid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true);
                usertype = new ColumnDefinition(TableDefinitions.PasswordHistory, "usertype", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true);
                // VarChar with size 256, the largest size among this class's columns; the other
                // three pass 0.
                password_cryptic_txt = new ColumnDefinition(TableDefinitions.PasswordHistory, "password_cryptic_txt", TortebexConstants.SqlParamType.VarChar, true, 256, 0, 0, true);
                // The fourth argument is true here as for the other three columns, but no eighth
                // argument is passed.
                password_set_dtm = new ColumnDefinition(TableDefinitions.PasswordHistory, "password_set_dtm", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0);

                //Columns in some pre defined order
                Columns["userid"] = userid; OrderedColumns.Add(userid);
                Columns["usertype"] = usertype; OrderedColumns.Add(usertype);
                Columns["password_cryptic_txt"] = password_cryptic_txt; OrderedColumns.Add(password_cryptic_txt);
                // Keys here match the lowercase field names exactly, so Columns["UserId"] returns
                // null while Columns["userid"] finds the definition.
                Columns["password_set_dtm"] = password_set_dtm; OrderedColumns.Add(password_set_dtm);                
            }

            public override Hashtable GetColumns()
            {
                return Columns;
            }

            public override ArrayList GetOrderedColumns()
            {
                // Returns the four definitions in registration order: userid, usertype,
                // password_cryptic_txt, password_set_dtm.
                return OrderedColumns;
            }
        }
        /// <summary>
        /// Four columns. Id is the only one with a ninth argument, and JobRunId is the only one
        /// passing false as the fourth argument.
        /// </summary>
        public class ExternalSurveyLink : ColumnDefinitionCollection
        {
            private static Hashtable Columns;
            private static ArrayList OrderedColumns;

            public static ColumnDefinition Id, JobId, JobRunId, SurveyLink;

            static ExternalSurveyLink()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();

                //main columns definitions here
                Id = new ColumnDefinition(TableDefinitions.ExternalSurveyLink, "Id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true,true);
                JobId = new ColumnDefinition(TableDefinitions.ExternalSurveyLink, "JobId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0);
                JobRunId = new ColumnDefinition(TableDefinitions.ExternalSurveyLink, "JobRunId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0);
                // Size 1024 is the largest fixed size in this class; Id, JobId and JobRunId pass
                // 0.
                SurveyLink = new ColumnDefinition(TableDefinitions.ExternalSurveyLink, "SurveyLink", TortebexConstants.SqlParamType.VarChar, true, 1024, 0, 0);
            
                //columns in some pre defined order               
                Columns["Id"] = Id; OrderedColumns.Add(Id);
                Columns["JobId"] = JobId; OrderedColumns.Add(JobId);
                Columns["JobRunId"] = JobRunId; OrderedColumns.Add(JobRunId);
                // SurveyLink is registered last, at index 3.
                Columns["SurveyLink"] = SurveyLink; OrderedColumns.Add(SurveyLink);
            }
            public override System.Collections.Hashtable GetColumns() { return Columns; }
            public override System.Collections.ArrayList GetOrderedColumns() { return OrderedColumns; }
        }
        /// <summary>
        /// All six columns pass true as the fourth argument. PresentationId is the only one with an
        /// eighth argument, which is also true.
        /// </summary>
        public class PowerPointPresentation : ColumnDefinitionCollection
        {
            private static Hashtable Columns;
            private static ArrayList OrderedColumns;

            public static ColumnDefinition ReportId, PresentationId, Data, Comment, Name, CreatedBy;

            static PowerPointPresentation()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();

                //main columns definitions here
                ReportId = new ColumnDefinition(TableDefinitions.PowerPointPresentation, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0);
                PresentationId = new ColumnDefinition(TableDefinitions.PowerPointPresentation, "PresentationId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true);
                // Image type with size 0. Among these classes, Image appears only here, for the
                // Data column.
                Data = new ColumnDefinition(TableDefinitions.PowerPointPresentation, "Data", TortebexConstants.SqlParamType.Image, true, 0, 0, 0);
                Comment = new ColumnDefinition(TableDefinitions.PowerPointPresentation, "Comment", TortebexConstants.SqlParamType.NVarChar, true, 1000, 0, 0);
                Name = new ColumnDefinition(TableDefinitions.PowerPointPresentation, "Name", TortebexConstants.SqlParamType.NVarChar, true, 256, 0, 0);
                // Comment, Name and CreatedBy differ only in name and size: 1000, 256 and 100.
                CreatedBy = new ColumnDefinition(TableDefinitions.PowerPointPresentation, "CreatedBy", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0);

                //columns in some pre defined order               
                Columns["ReportId"] = ReportId; OrderedColumns.Add(ReportId);
                Columns["PresentationId"] = PresentationId; OrderedColumns.Add(PresentationId);
                Columns["Data"] = Data; OrderedColumns.Add(Data);
                Columns["Comment"] = Comment; OrderedColumns.Add(Comment);
                Columns["Name"] = Name; OrderedColumns.Add(Name);
                Columns["CreatedBy"] = CreatedBy; OrderedColumns.Add(CreatedBy);
            }
            public override System.Collections.Hashtable GetColumns() { return Columns; }
            public override System.Collections.ArrayList GetOrderedColumns() { return OrderedColumns; }
        }
        /// <summary>
        /// Five columns. FilterId is the one with a ninth argument; Expression passes
        /// Int32.MaxValue as its size.
        /// </summary>
        public class OnlineCodingFilter : ColumnDefinitionCollection
        {
            private static Hashtable Columns;
            private static ArrayList OrderedColumns;

            public static ColumnDefinition FilterId, Name, Expression, Statuses, IsActive;

            static OnlineCodingFilter()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();

                //Main columns definitions here
                FilterId = new ColumnDefinition(TableDefinitions.OnlineCodingFilter, "filterId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true,true);
                Name = new ColumnDefinition(TableDefinitions.OnlineCodingFilter, "Name", TortebexConstants.SqlParamType.NVarChar, true, 50, 0, 0);
                // Int32.MaxValue is the size used here, the only such value among these classes.
                Expression = new ColumnDefinition(TableDefinitions.OnlineCodingFilter, "expression", TortebexConstants.SqlParamType.NVarChar, true, Int32.MaxValue, 0, 0);
                Statuses = new ColumnDefinition(TableDefinitions.OnlineCodingFilter, "statuses", TortebexConstants.SqlParamType.NVarChar, true, 250, 0, 0);
                // Bool type. Among these classes it appears only for IsActive.
                IsActive = new ColumnDefinition(TableDefinitions.OnlineCodingFilter, "isActive", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0);
                
                //columns in some pre defined order               
                Columns["filterId"] = FilterId; OrderedColumns.Add(FilterId);
                // The key here is lowercase "name" while the field and database column are "Name".
                // Columns["Name"] returns null and Columns["name"] returns this definition.
                Columns["name"] = Name; OrderedColumns.Add(Name);
                Columns["expression"] = Expression; OrderedColumns.Add(Expression);
                Columns["statuses"] = Statuses; OrderedColumns.Add(Statuses);
                // Keys in this class mix lowercase-first ("filterId", "isActive") and
                // all-lowercase forms, so callers must copy the exact strings used here.
                Columns["isActive"] = IsActive; OrderedColumns.Add(IsActive);
            }
            public override System.Collections.Hashtable GetColumns() { return Columns; }
            public override System.Collections.ArrayList GetOrderedColumns() { return OrderedColumns; }
        }
        /// <summary>
        /// Thirteen columns, the largest set here. Id is Long rather than Integer and is the only
        /// column with a ninth argument.
        /// </summary>
        public class ReportalEventLog:ColumnDefinitionCollection
        {
            private static Hashtable Columns;
            private static ArrayList OrderedColumns;
            public static ColumnDefinition Id, ServerId, ReportId, Action, ComponentType, ComponentSubType, ComponentName, ComponentId, LogString, UserName, UserId, UserType, TimeStamp;

            static ReportalEventLog()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();

                //main columns definitions here
                Id = new ColumnDefinition(TableDefinitions.ReportalEventLog, "Id", TortebexConstants.SqlParamType.Long, true, 0, 0, 0, true,true);
                // ServerId, ReportId and the four Component columns pass false as the fourth
                // argument. All other columns in this class pass true.
                ServerId = new ColumnDefinition(TableDefinitions.ReportalEventLog, "ServerId", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0);
                ReportId = new ColumnDefinition(TableDefinitions.ReportalEventLog, "ReportId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0);
                Action = new ColumnDefinition(TableDefinitions.ReportalEventLog, "Action", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0);
                ComponentType = new ColumnDefinition(TableDefinitions.ReportalEventLog, "ComponentType", TortebexConstants.SqlParamType.NVarChar, false, 150, 0, 0);
                ComponentSubType = new ColumnDefinition(TableDefinitions.ReportalEventLog, "ComponentSubType", TortebexConstants.SqlParamType.NVarChar, false, 150, 0, 0);
                ComponentName = new ColumnDefinition(TableDefinitions.ReportalEventLog, "ComponentName", TortebexConstants.SqlParamType.NVarChar, false, 150, 0, 0);
                ComponentId = new ColumnDefinition(TableDefinitions.ReportalEventLog, "ComponentId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0);
                // NText type with size 0, while the other text columns here pass sizes of 100 or
                // 150.
                LogString = new ColumnDefinition(TableDefinitions.ReportalEventLog, "LogString", TortebexConstants.SqlParamType.NText, true, 0, 0, 0);
                UserName = new ColumnDefinition(TableDefinitions.ReportalEventLog, "UserName", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0);
                UserId = new ColumnDefinition(TableDefinitions.ReportalEventLog, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0);
                UserType = new ColumnDefinition(TableDefinitions.ReportalEventLog, "UserType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0);
                // TimeStamp is a required-style Datetime here, passing true as the fourth
                // argument, unlike FusionPendingSynchronization's TimeStamp, which passes false.
                TimeStamp = new ColumnDefinition(TableDefinitions.ReportalEventLog, "TimeStamp", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0);
                
                //columns in some pre defined order               

                Columns["Id"] = Id; OrderedColumns.Add(Id);
                Columns["ServerId"] = ServerId; OrderedColumns.Add(ServerId);
                Columns["ReportId"] = ReportId; OrderedColumns.Add(ReportId);
                Columns["Action"] = Action; OrderedColumns.Add(Action);
                Columns["ComponentType"] = ComponentType; OrderedColumns.Add(ComponentType);
                Columns["ComponentSubType"] = ComponentSubType; OrderedColumns.Add(ComponentSubType);
                Columns["ComponentName"] = ComponentName; OrderedColumns.Add(ComponentName);
                Columns["ComponentId"] = ComponentId; OrderedColumns.Add(ComponentId);
                Columns["LogString"] = LogString; OrderedColumns.Add(LogString);
                Columns["UserName"] = UserName; OrderedColumns.Add(UserName);
                Columns["UserId"] = UserId; OrderedColumns.Add(UserId);
                Columns["UserType"] = UserType; OrderedColumns.Add(UserType);
                // The thirteenth registration, so TimeStamp is at index 12, and the ordered list
                // and the Hashtable each hold 13 entries.
                Columns["TimeStamp"] = TimeStamp; OrderedColumns.Add(TimeStamp);
            }

           
            public override System.Collections.Hashtable GetColumns() { return Columns; }
            public override System.Collections.ArrayList GetOrderedColumns() { return OrderedColumns; }
        }
        /// <summary>
        /// Six columns. RouterId is the one passing a ninth argument, and Description is the only
        /// one with false as the fourth argument.
        /// </summary>
        public class Router : ColumnDefinitionCollection
		{
			private static Hashtable Columns;
			private static ArrayList OrderedColumns;

			public static ColumnDefinition RouterId, CompanyId, Name, Description, CreationDate, CreatedBy;

			static Router()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				//main columns definitions here
				RouterId = new ColumnDefinition(TableDefinitions.Router, "RouterId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true,true);
				CompanyId = new ColumnDefinition(TableDefinitions.Router, "CompanyId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0);
				Name = new ColumnDefinition(TableDefinitions.Router, "Name", TortebexConstants.SqlParamType.NVarChar, true, 255, 0, 0);
				// Size 2048 for Description, against 255 for Name and CreatedBy.
				Description = new ColumnDefinition(TableDefinitions.Router, "Description", TortebexConstants.SqlParamType.NVarChar, false, 2048, 0, 0);
				CreationDate = new ColumnDefinition(TableDefinitions.Router, "CreationDate", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0);
				CreatedBy = new ColumnDefinition(TableDefinitions.Router, "CreatedBy", TortebexConstants.SqlParamType.NVarChar, true, 255, 0, 0);
				
				//columns in some pre defined order
				Columns["RouterId"] = RouterId; OrderedColumns.Add(RouterId);
				Columns["CompanyId"] = CompanyId; OrderedColumns.Add(CompanyId);
				Columns["Name"] = Name; OrderedColumns.Add(Name);
				Columns["Description"] = Description; OrderedColumns.Add(Description);
				Columns["CreationDate"] = CreationDate; OrderedColumns.Add(CreationDate);
				// Registration order matches the declaration order on the field list: RouterId
				// first, CreatedBy sixth.
				Columns["CreatedBy"] = CreatedBy; OrderedColumns.Add(CreatedBy);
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
        /// Three columns: RouterQuestionId, which has the ninth argument, plus RouterId and
        /// ProjectQuestionId, all passing true as the fourth argument.
        /// </summary>
        public class RouterQuestion : ColumnDefinitionCollection
        {
            private static Hashtable Columns;
            private static ArrayList OrderedColumns;

            public static ColumnDefinition RouterQuestionId, RouterId, ProjectQuestionId;

            static RouterQuestion()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();

                RouterQuestionId = new ColumnDefinition(TableDefinitions.RouterQuestion, "RouterQuestionId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true,true);
                RouterId = new ColumnDefinition(TableDefinitions.RouterQuestion, "RouterId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0);
                // VarChar of size 32, matching ProjectQuotaQuestion.ProjectQuestionId below.
                ProjectQuestionId = new ColumnDefinition(TableDefinitions.RouterQuestion, "ProjectQuestionId", TortebexConstants.SqlParamType.VarChar, true, 32, 0, 0);

                Columns["RouterQuestionId"] = RouterQuestionId; OrderedColumns.Add(RouterQuestionId);
                Columns["RouterId"] = RouterId; OrderedColumns.Add(RouterId);
                // ProjectQuestionId is the third and last entry, at index 2.
                Columns["ProjectQuestionId"] = ProjectQuestionId; OrderedColumns.Add(ProjectQuestionId);                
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
        public partial class ProjectQuotaQuestion : ColumnDefinitionCollection
        {
            /// <summary>
            /// Uses field initializers instead of a static constructor. They run in textual order
            /// when the type is initialized, so Columns and OrderedColumns are created before the
            /// column fields below.
            /// </summary>
            private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();

            /// <summary>
            /// Both definitions pass nine arguments, with true as the eighth and an explicit false
            /// as the ninth. Elsewhere in this document the ninth argument appears only as true.
            /// </summary>
            public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.ProjectQuotaQuestion, "ProjectId", TortebexConstants.SqlParamType.VarChar, true, 50, 0, 0, true, false),
                ProjectQuestionId = new ColumnDefinition(TableDefinitions.ProjectQuotaQuestion, "ProjectQuestionId", TortebexConstants.SqlParamType.VarChar, true, 32, 0, 0, true, false);
        }
    }
}
