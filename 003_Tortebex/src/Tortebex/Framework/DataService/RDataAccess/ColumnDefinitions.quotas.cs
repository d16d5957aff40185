/*
 * Holds, for eleven column sets, the column metadata that the data-access layer can look up by
 * name or walk in a fixed order. Each nested class derives from ColumnDefinitionCollection and
 * keeps one static ColumnDefinition per column. Its static constructor puts every column into a
 * Hashtable keyed by the column name and, in the same sequence, into an ArrayList. The overridden
 * GetColumns and GetOrderedColumns return those two static collections. GetColumns is an instance
 * method, so creating the instance that calls it runs the static constructor first, and the
 * collections are always filled before either getter returns.
 */
using System;

namespace Tortebex.Framework.DataService.RDataAccess
{

	public partial struct ColumnDefinitions
	{
        public partial class SampleDef : ColumnDefinitionCollection 
        {
            /// <summary>
            /// This static constructor reads and writes Columns, OrderedColumns and the twenty
            /// column fields without an instance, so all of them must be static members of
            /// SampleDef, and their initializers have run before this body starts. The Hashtable
            /// indexer overwrites an existing key instead of throwing. A repeated name would
            /// therefore leave one entry in Columns but two in OrderedColumns.
            /// </summary>
            static SampleDef()
            {
                // A Hashtable with no comparer compares string keys case-sensitively. A lookup
                // must use this exact spelling, such as "SampleDefXmlVersion"; any other casing
                // finds nothing and returns null.
                Columns[@"SampleDefId"] = SampleDefId;
                Columns[@"SampleDefNumber"] = SampleDefNumber;
                Columns[@"SampleDefName"] = SampleDefName;
                Columns[@"CreatedDate"] = CreatedDate;
                Columns[@"CreatedBy"] = CreatedBy;
                Columns[@"UserId"] = UserId;
                Columns[@"LastUpdatedDate"] = LastUpdatedDate;
                Columns[@"SampleSize"] = SampleSize;
                Columns[@"EstimatedSampleSize"] = EstimatedSampleSize;
                Columns[@"TaskId"] = TaskId;
                Columns[@"NumberOfRuns"] = NumberOfRuns;
                Columns[@"Status"] = Status;
                Columns[@"LastRunDate"] = LastRunDate;
                Columns[@"SampleDefXml"] = SampleDefXml;
                Columns[@"SampleDefXmlVersion"] = SampleDefXmlVersion;
                Columns[@"IsLocked"] = IsLocked;
                Columns[@"LockExpireDate"] = LockExpireDate;
                Columns[@"LastSampleUploadDate"] = LastSampleUploadDate;
                Columns[@"NumberOfUploads"] = NumberOfUploads;
                Columns[@"Categories"] = Categories;
                // Hashtable enumeration order is unspecified, so this list is what gives callers a
                // stable column order. It receives the same twenty objects in the same sequence as
                // the keyed registrations above: SampleDefId at index 0, Categories at index 19.
                OrderedColumns.Add(SampleDefId);
                OrderedColumns.Add(SampleDefNumber);
                OrderedColumns.Add(SampleDefName);
                OrderedColumns.Add(CreatedDate);
                OrderedColumns.Add(CreatedBy);
                OrderedColumns.Add(UserId);
                OrderedColumns.Add(LastUpdatedDate);
                OrderedColumns.Add(SampleSize);
                OrderedColumns.Add(EstimatedSampleSize);
                OrderedColumns.Add(TaskId);
                OrderedColumns.Add(NumberOfRuns);
                OrderedColumns.Add(Status);
                OrderedColumns.Add(LastRunDate);
                OrderedColumns.Add(SampleDefXml);
                OrderedColumns.Add(SampleDefXmlVersion);
                OrderedColumns.Add(IsLocked);
                OrderedColumns.Add(LockExpireDate);
                OrderedColumns.Add(LastSampleUploadDate);
                OrderedColumns.Add(NumberOfUploads);
                OrderedColumns.Add(Categories);
            }
            /// <summary>
            /// Returns the static table itself, not a copy. An entry that any caller adds or
            /// removes is seen by every later caller and every SampleDef instance.
            /// </summary>
            public override System.Collections.Hashtable GetColumns()
            {
            return Columns;
            }
            /// <summary>
            /// The list is shared in the same way. Its order is whatever the static constructor
            /// built, and a caller that sorts or edits it changes it for everyone.
            /// </summary>
            public override System.Collections.ArrayList GetOrderedColumns()
            {
            return OrderedColumns;
            }
        }
        /// <summary>
        /// Describes seven columns bound to TableDefinitions.PanelistParticipation. The same layout
        /// repeats in every class below; only the table, the column fields and the registrations
        /// change.
        /// </summary>
        public class PanelistParticipation : ColumnDefinitionCollection 
        {
            /// <summary>
            /// Static and readonly: the field can't be pointed at another table after type
            /// initialization, but the Hashtable's entries can still be changed through it.
            /// </summary>
            private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
            /// <summary>
            /// Holds the same ColumnDefinition objects as Columns, in registration order, for
            /// callers that need positional access.
            /// </summary>
            private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
            /// <summary>
            /// Positional arguments: the owning table, the name, the parameter type, a flag, an
            /// integer that is 50 or 256 for the string columns here and 0 otherwise, two zeros,
            /// and two trailing flags. Both trailing flags are false for every column in this
            /// class.
            /// </summary>
            public static ColumnDefinition respid = new ColumnDefinition(TableDefinitions.PanelistParticipation,@"respid",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
            public static ColumnDefinition panelistid = new ColumnDefinition(TableDefinitions.PanelistParticipation,@"panelistid",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
            /// <summary>
            /// surveyid and surveyname differ in parameter type (VarChar versus NVarChar) and in
            /// the first flag (true versus false). The first flag is also false for status and for
            /// both interview times.
            /// </summary>
            public static ColumnDefinition surveyid = new ColumnDefinition(TableDefinitions.PanelistParticipation,@"surveyid",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,true,50,0,0,false,false);
            public static ColumnDefinition surveyname = new ColumnDefinition(TableDefinitions.PanelistParticipation,@"surveyname",Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar,false,256,0,0,false,false);
            public static ColumnDefinition status = new ColumnDefinition(TableDefinitions.PanelistParticipation,@"status",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,false,20,0,0,false,false);
            public static ColumnDefinition interview_start = new ColumnDefinition(TableDefinitions.PanelistParticipation,@"interview_start",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime,false,0,0,0,false,false);
            public static ColumnDefinition interview_end = new ColumnDefinition(TableDefinitions.PanelistParticipation,@"interview_end",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime,false,0,0,0,false,false);
            /// <summary>
            /// Static field initializers run in textual order before this body, so both collections
            /// exist and every ColumnDefinition is built by the time it is registered here. A
            /// column that is declared but not added in this body would be missing from both
            /// lookups.
            /// </summary>
            static PanelistParticipation()
            {
                Columns[@"respid"] = respid;
                Columns[@"panelistid"] = panelistid;
                Columns[@"surveyid"] = surveyid;
                Columns[@"surveyname"] = surveyname;
                Columns[@"status"] = status;
                Columns[@"interview_start"] = interview_start;
                Columns[@"interview_end"] = interview_end;
                // The order follows the declarations, so respid sits at index 0 and interview_end
                // at index 6.
                OrderedColumns.Add(respid);
                OrderedColumns.Add(panelistid);
                OrderedColumns.Add(surveyid);
                OrderedColumns.Add(surveyname);
                OrderedColumns.Add(status);
                OrderedColumns.Add(interview_start);
                OrderedColumns.Add(interview_end);
            }
            /// <summary>
            /// Gives back the static Hashtable itself. Its values are typed object, so a caller
            /// casts each one back to ColumnDefinition.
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
        /// <summary>
        /// Four columns. ProjectId and BenchmarkAlias are the only ones with true in the first
        /// trailing flag; BenchmarkProjectId and BenchmarkOrder have false there.
        /// </summary>
        public class BenchmarkProject : ColumnDefinitionCollection 
        {
            private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
            private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
            public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.BenchmarkProject,@"ProjectId",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,true,50,0,0,true,false);
            public static ColumnDefinition BenchmarkAlias = new ColumnDefinition(TableDefinitions.BenchmarkProject,@"BenchmarkAlias",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,true,50,0,0,true,false);
            public static ColumnDefinition BenchmarkProjectId = new ColumnDefinition(TableDefinitions.BenchmarkProject,@"BenchmarkProjectId",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,true,50,0,0,false,false);
            public static ColumnDefinition BenchmarkOrder = new ColumnDefinition(TableDefinitions.BenchmarkProject,@"BenchmarkOrder",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
            /// <summary>
            /// Every column here has true in the first flag. As elsewhere, the constructor keys
            /// each one by the same string it passed as the column name, so
            /// Columns["BenchmarkOrder"] returns the BenchmarkOrder field.
            /// </summary>
            static BenchmarkProject()
            {
                Columns[@"ProjectId"] = ProjectId;
                Columns[@"BenchmarkAlias"] = BenchmarkAlias;
                Columns[@"BenchmarkProjectId"] = BenchmarkProjectId;
                Columns[@"BenchmarkOrder"] = BenchmarkOrder;
                // ProjectId and BenchmarkAlias, the two columns that share the first trailing
                // flag, take indexes 0 and 1.
                OrderedColumns.Add(ProjectId);
                OrderedColumns.Add(BenchmarkAlias);
                OrderedColumns.Add(BenchmarkProjectId);
                OrderedColumns.Add(BenchmarkOrder);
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
        /// Uses the Guid, Image, Datetime and Integer parameter types. ReportId and SortOrder are
        /// the two columns with true in the first trailing flag.
        /// </summary>
        public class ReportRuntime : ColumnDefinitionCollection 
        {
            private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
            private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
            public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportRuntime,@"ReportId",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Guid,true,0,0,0,true,false);
            public static ColumnDefinition RuntimeBinary = new ColumnDefinition(TableDefinitions.ReportRuntime,@"RuntimeBinary",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Image,true,0,0,0,false,false);
            public static ColumnDefinition LastPublished = new ColumnDefinition(TableDefinitions.ReportRuntime,@"LastPublished",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime,true,0,0,0,false,false);
            public static ColumnDefinition SortOrder = new ColumnDefinition(TableDefinitions.ReportRuntime,@"SortOrder",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,true,false);
            /// <summary>
            /// Increment is the only column in this class whose first flag is false.
            /// </summary>
            public static ColumnDefinition Increment = new ColumnDefinition(TableDefinitions.ReportRuntime,@"Increment",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
            /// <summary>
            /// The registration order puts RuntimeBinary at index 1 and LastPublished at index 2.
            /// These fall between ReportId at 0 and SortOrder at 3, the two columns that share the
            /// first trailing flag.
            /// </summary>
            static ReportRuntime()
            {
                Columns[@"ReportId"] = ReportId;
                Columns[@"RuntimeBinary"] = RuntimeBinary;
                Columns[@"LastPublished"] = LastPublished;
                Columns[@"SortOrder"] = SortOrder;
                Columns[@"Increment"] = Increment;
                OrderedColumns.Add(ReportId);
                OrderedColumns.Add(RuntimeBinary);
                OrderedColumns.Add(LastPublished);
                OrderedColumns.Add(SortOrder);
                OrderedColumns.Add(Increment);
            }
            /// <summary>
            /// Shared static instance, as in the other classes: changes made by one caller persist
            /// for the life of the process.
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
        /// <summary>
        /// Both columns have true in the first trailing flag and false in the second. quotaid here
        /// is a separate ColumnDefinition object from quotas.quotaid and is bound to
        /// TableDefinitions.quota_field.
        /// </summary>
        public class quota_field : ColumnDefinitionCollection 
        {
            private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
            private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
            public static ColumnDefinition quotaid = new ColumnDefinition(TableDefinitions.quota_field,@"quotaid",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,true,false);
            public static ColumnDefinition fieldname = new ColumnDefinition(TableDefinitions.quota_field,@"fieldname",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,true,50,0,0,true,false);
            /// <summary>
            /// With two columns, OrderedColumns holds quotaid at index 0 and fieldname at index 1.
            /// </summary>
            static quota_field()
            {
                Columns[@"quotaid"] = quotaid;
                Columns[@"fieldname"] = fieldname;
                OrderedColumns.Add(quotaid);
                OrderedColumns.Add(fieldname);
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
        /// quotaid is the only column in this class with both trailing flags true. The two name
        /// columns are VarChar with 16 in the size position, and email has 128 there.
        /// </summary>
        public class quotas : ColumnDefinitionCollection 
        {
            private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
            private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
            public static ColumnDefinition quotaid = new ColumnDefinition(TableDefinitions.quotas,@"quotaid",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,true,true);
            public static ColumnDefinition quotaname = new ColumnDefinition(TableDefinitions.quotas,@"quotaname",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,true,16,0,0,false,false);
            public static ColumnDefinition tablename = new ColumnDefinition(TableDefinitions.quotas,@"tablename",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,true,16,0,0,false,false);
            /// <summary>
            /// email is the only column here whose first flag is false.
            /// </summary>
            public static ColumnDefinition email = new ColumnDefinition(TableDefinitions.quotas,@"email",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,false,128,0,0,false,false);
            public static ColumnDefinition iscati = new ColumnDefinition(TableDefinitions.quotas,@"iscati",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
            /// <summary>
            /// is_optimistic is declared with the Bool parameter type, while iscati uses Integer.
            /// </summary>
            public static ColumnDefinition is_optimistic = new ColumnDefinition(TableDefinitions.quotas,@"is_optimistic",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool,true,0,0,0,false,false);
            /// <summary>
            /// Six registrations, in declaration order, from quotaid at index 0 to is_optimistic at
            /// index 5.
            /// </summary>
            static quotas()
            {
                Columns[@"quotaid"] = quotaid;
                Columns[@"quotaname"] = quotaname;
                Columns[@"tablename"] = tablename;
                Columns[@"email"] = email;
                Columns[@"iscati"] = iscati;
                Columns[@"is_optimistic"] = is_optimistic;
                OrderedColumns.Add(quotaid);
                OrderedColumns.Add(quotaname);
                OrderedColumns.Add(tablename);
                OrderedColumns.Add(email);
                OrderedColumns.Add(iscati);
                OrderedColumns.Add(is_optimistic);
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
        /// response_id and quota_id share true in the first trailing flag. cell_id, the third
        /// Integer column, has false there.
        /// </summary>
        public class LiveQuotaCells : ColumnDefinitionCollection 
        {
            private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
            private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
            public static ColumnDefinition response_id = new ColumnDefinition(TableDefinitions.LiveQuotaCells,@"response_id",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,true,false);
            public static ColumnDefinition quota_id = new ColumnDefinition(TableDefinitions.LiveQuotaCells,@"quota_id",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,true,false);
            public static ColumnDefinition cell_id = new ColumnDefinition(TableDefinitions.LiveQuotaCells,@"cell_id",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
            /// <summary>
            /// The keys use the underscored names exactly as declared, so Columns["quota_id"] finds
            /// a column and Columns["quotaid"] does not.
            /// </summary>
            static LiveQuotaCells()
            {
                Columns[@"response_id"] = response_id;
                Columns[@"quota_id"] = quota_id;
                Columns[@"cell_id"] = cell_id;
                OrderedColumns.Add(response_id);
                OrderedColumns.Add(quota_id);
                OrderedColumns.Add(cell_id);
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
        /// Two Guid columns with true in the first trailing flag, plus LastChanged, a Datetime
        /// column whose first flag is false.
        /// </summary>
        public class WysiwygComponentFilter : ColumnDefinitionCollection 
        {
            /// <summary>
            /// Created empty by this initializer and filled only by the static constructor below.
            /// </summary>
            private static System.Collections.Hashtable Columns = new System.Collections.Hashtable();
            private static System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
            public static ColumnDefinition ComponentId = new ColumnDefinition(TableDefinitions.WysiwygComponentFilter,@"ComponentId",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Guid,true,0,0,0,true,false);
            public static ColumnDefinition FilterNodeId = new ColumnDefinition(TableDefinitions.WysiwygComponentFilter,@"FilterNodeId",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Guid,true,0,0,0,true,false);
            public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.WysiwygComponentFilter,@"LastChanged",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime,false,0,0,0,false,false);
            /// <summary>
            /// Registers ComponentId, FilterNodeId and LastChanged at indexes 0, 1 and 2.
            /// </summary>
            static WysiwygComponentFilter()
            {
                Columns[@"ComponentId"] = ComponentId;
                Columns[@"FilterNodeId"] = FilterNodeId;
                Columns[@"LastChanged"] = LastChanged;
                OrderedColumns.Add(ComponentId);
                OrderedColumns.Add(FilterNodeId);
                OrderedColumns.Add(LastChanged);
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
        /// Nineteen columns. id is the only one with both trailing flags true, as quotas.quotaid
        /// is, and as ServerId and RoleId are below.
        /// </summary>
        public class news : ColumnDefinitionCollection 
        {
            private static System.Collections.Hashtable Columns = new System.Collections.Hashtable();
            private static System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
            public static ColumnDefinition id = new ColumnDefinition(TableDefinitions.news,@"id",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,true,true);
            /// <summary>
            /// title, ingress, body, ingress_text and body_text use NText with 0 in the size
            /// position.
            /// </summary>
            public static ColumnDefinition title = new ColumnDefinition(TableDefinitions.news,@"title",Tortebex.Framework.Common.TortebexConstants.SqlParamType.NText,false,0,0,0,false,false);
            public static ColumnDefinition ingress = new ColumnDefinition(TableDefinitions.news,@"ingress",Tortebex.Framework.Common.TortebexConstants.SqlParamType.NText,false,0,0,0,false,false);
            public static ColumnDefinition body = new ColumnDefinition(TableDefinitions.news,@"body",Tortebex.Framework.Common.TortebexConstants.SqlParamType.NText,false,0,0,0,false,false);
            public static ColumnDefinition categoryid = new ColumnDefinition(TableDefinitions.news,@"categoryid",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
            public static ColumnDefinition active = new ColumnDefinition(TableDefinitions.news,@"active",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
            public static ColumnDefinition img = new ColumnDefinition(TableDefinitions.news,@"img",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,false,255,0,0,false,false);
            /// <summary>
            /// itemdate is the only Datetime column in this class whose first flag is true.
            /// type_news, type_IM, sticky and ReceiverType are the Integer columns that share that
            /// true flag.
            /// </summary>
            public static ColumnDefinition itemdate = new ColumnDefinition(TableDefinitions.news,@"itemdate",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime,true,0,0,0,false,false);
            public static ColumnDefinition loginmessage = new ColumnDefinition(TableDefinitions.news,@"loginmessage",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
            public static ColumnDefinition type_news = new ColumnDefinition(TableDefinitions.news,@"type_news",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
            public static ColumnDefinition type_IM = new ColumnDefinition(TableDefinitions.news,@"type_IM",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
            public static ColumnDefinition sticky = new ColumnDefinition(TableDefinitions.news,@"sticky",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
            public static ColumnDefinition IM_duration_minutes = new ColumnDefinition(TableDefinitions.news,@"IM_duration_minutes",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
            public static ColumnDefinition last_modified_by = new ColumnDefinition(TableDefinitions.news,@"last_modified_by",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,false,255,0,0,false,false);
            public static ColumnDefinition last_modified_date = new ColumnDefinition(TableDefinitions.news,@"last_modified_date",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime,false,255,0,0,false,false);
            public static ColumnDefinition last_email_sent = new ColumnDefinition(TableDefinitions.news,@"last_email_sent",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime,false,255,0,0,false,false);
            public static ColumnDefinition ReceiverType = new ColumnDefinition(TableDefinitions.news,@"ReceiverType",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
            public static ColumnDefinition ingress_text = new ColumnDefinition(TableDefinitions.news,@"ingress_text",Tortebex.Framework.Common.TortebexConstants.SqlParamType.NText,false,0,0,0,false,false);
            public static ColumnDefinition body_text = new ColumnDefinition(TableDefinitions.news,@"body_text",Tortebex.Framework.Common.TortebexConstants.SqlParamType.NText,false,0,0,0,false,false);
            /// <summary>
            /// Registers all nineteen fields under names identical to the field names. This
            /// includes mixed-case ones such as type_IM and IM_duration_minutes, which must be
            /// looked up with that exact casing.
            /// </summary>
            static news()
            {
                Columns[@"id"] = id;
                Columns[@"title"] = title;
                Columns[@"ingress"] = ingress;
                Columns[@"body"] = body;
                Columns[@"categoryid"] = categoryid;
                Columns[@"active"] = active;
                Columns[@"img"] = img;
                Columns[@"itemdate"] = itemdate;
                Columns[@"loginmessage"] = loginmessage;
                Columns[@"type_news"] = type_news;
                Columns[@"type_IM"] = type_IM;
                Columns[@"sticky"] = sticky;
                Columns[@"IM_duration_minutes"] = IM_duration_minutes;
                Columns[@"last_modified_by"] = last_modified_by;
                Columns[@"last_modified_date"] = last_modified_date;
                Columns[@"last_email_sent"] = last_email_sent;
                Columns[@"ReceiverType"] = ReceiverType;
                Columns[@"ingress_text"] = ingress_text;
                Columns[@"body_text"] = body_text;
                // Matching the field order, id lands at index 0, ReceiverType at 16, and
                // ingress_text and body_text at 17 and 18.
                OrderedColumns.Add(id);
                OrderedColumns.Add(title);
                OrderedColumns.Add(ingress);
                OrderedColumns.Add(body);
                OrderedColumns.Add(categoryid);
                OrderedColumns.Add(active);
                OrderedColumns.Add(img);
                OrderedColumns.Add(itemdate);
                OrderedColumns.Add(loginmessage);
                OrderedColumns.Add(type_news);
                OrderedColumns.Add(type_IM);
                OrderedColumns.Add(sticky);
                OrderedColumns.Add(IM_duration_minutes);
                OrderedColumns.Add(last_modified_by);
                OrderedColumns.Add(last_modified_date);
                OrderedColumns.Add(last_email_sent);
                OrderedColumns.Add(ReceiverType);
                OrderedColumns.Add(ingress_text);
                OrderedColumns.Add(body_text);
            }
            /// <summary>
            /// Returns the shared table of nineteen entries; the static constructor adds no others.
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
        /// <summary>
        /// A two-column set. ServerId has both trailing flags true, and ServerName is VarChar with
        /// 100 in the size position. CfgRole below has the same shape.
        /// </summary>
        public class CfgServer : ColumnDefinitionCollection 
        {
            private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
            private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
            public static ColumnDefinition ServerId = new ColumnDefinition(TableDefinitions.CfgServer,@"ServerId",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,true,true);
            public static ColumnDefinition ServerName = new ColumnDefinition(TableDefinitions.CfgServer,@"ServerName",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,true,100,0,0,false,false);
            /// <summary>
            /// ServerId takes index 0 and ServerName index 1, in both registration and declaration
            /// order.
            /// </summary>
            static CfgServer()
            {
                Columns[@"ServerId"] = ServerId;
                Columns[@"ServerName"] = ServerName;
                OrderedColumns.Add(ServerId);
                OrderedColumns.Add(ServerName);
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
        /// Same layout as CfgServer, bound to TableDefinitions.CfgRole with RoleId and RoleName.
        /// </summary>
        public class CfgRole : ColumnDefinitionCollection 
        {
            private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
            private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
            public static ColumnDefinition RoleId = new ColumnDefinition(TableDefinitions.CfgRole,@"RoleId",Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer,true,0,0,0,true,true);
            public static ColumnDefinition RoleName = new ColumnDefinition(TableDefinitions.CfgRole,@"RoleName",Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar,true,100,0,0,false,false);
            /// <summary>
            /// As in every class here, a column's keyed entry and its list entry are the same
            /// ColumnDefinition object. Reaching RoleName through Columns["RoleName"] or through
            /// index 1 of OrderedColumns yields that one instance.
            /// </summary>
            static CfgRole()
            {
                Columns[@"RoleId"] = RoleId;
                Columns[@"RoleName"] = RoleName;
                OrderedColumns.Add(RoleId);
                OrderedColumns.Add(RoleName);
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
    }
}
