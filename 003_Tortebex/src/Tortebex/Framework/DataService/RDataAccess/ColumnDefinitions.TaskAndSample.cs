/*
 * Declares, for each database table, a nested ColumnDefinitionCollection subclass whose public
 * static ColumnDefinition fields describe that table's columns, each built from a TableDefinitions
 * entry, a column name, a SqlParamType and further flags and integers. In each class the C#
 * runtime runs the static field initializers first, so every ColumnDefinition already exists when
 * the static constructor body runs. That constructor then stores each one in a Hashtable under its
 * exact name and appends it to an ArrayList in a fixed order. The GetColumns and GetOrderedColumns
 * overrides hand out those two shared collections, so a caller holding any
 * ColumnDefinitionCollection can look a column up by name or walk the columns in a stable order.
 * Both collections are filled once per class, on that class's first use.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
    /// <summary>
    /// This class is used to hold the collections of ColumnDefinition objects
    /// relating to the individual ColumnDefinitionCollection tables.
    /// </summary>
    public partial struct ColumnDefinitions
    {
        public partial class RespondentEmailLog : ColumnDefinitionCollection
        {
            /// <summary>
            /// Registers four columns. Each one goes into Columns under the literal key written
            /// here and is also appended to OrderedColumns, so both collections hold the same
            /// objects. The order of these statements sets each column's position: Id lands at
            /// index 0 and RespId at index 3.
            /// </summary>
            static RespondentEmailLog()
            {
                // Hashtable keys here are strings compared case-sensitively, so a lookup for "id"
                // or "ID" would not find this entry; callers must use the key exactly as written.
                Columns["Id"] = Id;
                OrderedColumns.Add(Id);
                Columns["TaskId"] = TaskId;
                OrderedColumns.Add(TaskId);
                Columns["TimeStamp"] = TimeStamp;
                OrderedColumns.Add(TimeStamp);
                Columns["RespId"] = RespId;
                OrderedColumns.Add(RespId);    
            }

            /// <summary>
            /// Returns the shared static Hashtable itself rather than a copy, so anything a caller
            /// adds or removes through the result changes what every later caller sees for this
            /// table.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the same ArrayList on every call. Its order is the order of the Add calls in
            /// the static constructor, which gives callers a stable column sequence; enumerating
            /// the Hashtable gives no defined order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }
        /// <summary>
        /// Column set for weightmodelform: three Integer columns, of which only weightfieldid
        /// passes true for both trailing flags.
        /// </summary>
        public class weightmodelform : ColumnDefinitionCollection
        {
            /// <summary>
            /// Name-keyed lookup shared by every instance of this class. readonly only fixes the
            /// reference; the contents are filled by the static constructor and can still be
            /// changed.
            /// </summary>
            static readonly Hashtable Columns = new Hashtable();
            /// <summary>
            /// Holds the same ColumnDefinition objects as Columns, kept in the order they were
            /// registered.
            /// </summary>
            static readonly ArrayList OrderedColumns = new ArrayList();

            /// <summary>
            /// Every constructor call in this file passes, after the type, one boolean, three
            /// integers and two booleans. The first integer is nonzero only for VarChar, NVarChar
            /// and Char columns; all three columns here pass zeros.
            /// </summary>
            public static ColumnDefinition weightfieldid = new ColumnDefinition(TableDefinitions.weightmodelform, "weightfieldid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition modelid = new ColumnDefinition(TableDefinitions.weightmodelform, "modelid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition formpoetid = new ColumnDefinition(TableDefinitions.weightmodelform, "formpoetid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            
             
            /// <summary>
            /// Runs once, before the first access to any static member or the first instance of
            /// this class. The field initializers above have already run by then, so weightfieldid,
            /// modelid and formpoetid are non-null when registered.
            /// </summary>
            static weightmodelform()
            {
                // Assigning through the indexer replaces an existing entry with the same key
                // instead of throwing, while ArrayList.Add always appends. Registering one name
                // twice would leave Columns with 3 entries but OrderedColumns with 4, and the two
                // would no longer match.
                Columns["weightfieldid"] = weightfieldid;
                OrderedColumns.Add(weightfieldid);
                Columns["modelid"] = modelid;
                OrderedColumns.Add(modelid);
                Columns["formpoetid"] = formpoetid;
                OrderedColumns.Add(formpoetid);    
            }

            /// <summary>
            /// Hands out the shared name lookup filled by the static constructor; the call itself
            /// builds nothing.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Yields weightfieldid, modelid, formpoetid in that order, at indices 0 to 2.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }
        /// <summary>
        /// Thirteen columns for taskdefinition. Only id passes true for the first boolean and for
        /// both trailing flags; every other column passes false for all three.
        /// </summary>
        public class taskdefinition : ColumnDefinitionCollection
        {
            /// <summary>
            /// Per-class static storage: this Columns is separate from the one in taskinstance,
            /// even though both tables have columns named id, tasktypeid, weight and flag_active.
            /// </summary>
            static readonly Hashtable Columns = new Hashtable();
            static readonly ArrayList OrderedColumns = new ArrayList();

            public static ColumnDefinition id = new ColumnDefinition(TableDefinitions.taskdefinition, "id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition tasktypeid = new ColumnDefinition(TableDefinitions.taskdefinition, "tasktypeid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition flag_systemtask = new ColumnDefinition(TableDefinitions.taskdefinition, "flag_systemtask", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition flag_active = new ColumnDefinition(TableDefinitions.taskdefinition, "flag_active", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// VarChar with 1000 as its first integer, the largest in this file; userid,
            /// CreatedByUserId and usercomment use 255, and projectid uses 50.
            /// </summary>
            public static ColumnDefinition cmdline = new ColumnDefinition(TableDefinitions.taskdefinition, "cmdline", TortebexConstants.SqlParamType.VarChar, false, 1000, 0, 0, false, false);
            public static ColumnDefinition userid = new ColumnDefinition(TableDefinitions.taskdefinition, "userid", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
            /// <summary>
            /// CreatedByUserId is the only mixed-case name in this table, and its Columns key keeps
            /// that exact casing; it is a different key from "userid".
            /// </summary>
            public static ColumnDefinition CreatedByUserId = new ColumnDefinition(TableDefinitions.taskdefinition, "CreatedByUserId", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
            public static ColumnDefinition companyid = new ColumnDefinition(TableDefinitions.taskdefinition, "companyid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition usercomment = new ColumnDefinition(TableDefinitions.taskdefinition, "usercomment", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
            public static ColumnDefinition weight = new ColumnDefinition(TableDefinitions.taskdefinition, "weight", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// projectid is VarChar here although most other id-named columns in this table are
            /// Integer, so values bound to it are strings.
            /// </summary>
            public static ColumnDefinition projectid = new ColumnDefinition(TableDefinitions.taskdefinition, "projectid", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
            public static ColumnDefinition staticreportid = new ColumnDefinition(TableDefinitions.taskdefinition, "staticreportid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition flag_converted = new ColumnDefinition(TableDefinitions.taskdefinition, "flag_converted", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            
             
            /// <summary>
            /// Registers all thirteen columns in declaration order, so GetOrderedColumns yields id
            /// at index 0 and flag_converted at index 12.
            /// </summary>
            static taskdefinition()
            {
                Columns["id"] = id;
                OrderedColumns.Add(id);
                Columns["tasktypeid"] = tasktypeid;
                OrderedColumns.Add(tasktypeid);
                Columns["flag_systemtask"] = flag_systemtask;
                OrderedColumns.Add(flag_systemtask);
                Columns["flag_active"] = flag_active;
                OrderedColumns.Add(flag_active);
                Columns["cmdline"] = cmdline;
                OrderedColumns.Add(cmdline);
                Columns["userid"] = userid;
                OrderedColumns.Add(userid);
                Columns["CreatedByUserId"] = CreatedByUserId;
                OrderedColumns.Add(CreatedByUserId);
                Columns["companyid"] = companyid;
                OrderedColumns.Add(companyid);
                Columns["usercomment"] = usercomment;
                OrderedColumns.Add(usercomment);
                Columns["weight"] = weight;
                OrderedColumns.Add(weight);
                Columns["projectid"] = projectid;
                OrderedColumns.Add(projectid);
                Columns["staticreportid"] = staticreportid;
                OrderedColumns.Add(staticreportid);
                Columns["flag_converted"] = flag_converted;
                OrderedColumns.Add(flag_converted);    
            }

            /// <summary>
            /// Same shared-reference behaviour as the other GetColumns overrides; keys are the
            /// thirteen literal names used below.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Index positions follow the Add sequence in the static constructor; inserting a new
            /// Add in the middle shifts every later index.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }
        /// <summary>
        /// Column set for taskdefinitionparam. Its taskdefinitionid has the same name as a column
        /// in taskinstance, but each is a distinct object bound to its own TableDefinitions entry.
        /// </summary>
        public class taskdefinitionparam : ColumnDefinitionCollection
        {
            static readonly Hashtable Columns = new Hashtable();
            static readonly ArrayList OrderedColumns = new ArrayList();

            public static ColumnDefinition id = new ColumnDefinition(TableDefinitions.taskdefinitionparam, "id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition taskdefinitionid = new ColumnDefinition(TableDefinitions.taskdefinitionparam, "taskdefinitionid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// VarChar with 50 as its first integer.
            /// </summary>
            public static ColumnDefinition paramname = new ColumnDefinition(TableDefinitions.taskdefinitionparam, "paramname", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
            /// <summary>
            /// NText with 0 as its first integer, like every NText column in this file.
            /// </summary>
            public static ColumnDefinition paramvalue = new ColumnDefinition(TableDefinitions.taskdefinitionparam, "paramvalue", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            
             
            /// <summary>
            /// Registers four columns: id at index 0, then taskdefinitionid, paramname and
            /// paramvalue at index 3.
            /// </summary>
            static taskdefinitionparam()
            {
                Columns["id"] = id;
                OrderedColumns.Add(id);
                Columns["taskdefinitionid"] = taskdefinitionid;
                OrderedColumns.Add(taskdefinitionid);
                Columns["paramname"] = paramname;
                OrderedColumns.Add(paramname);
                Columns["paramvalue"] = paramvalue;
                OrderedColumns.Add(paramvalue);    
            }

            /// <summary>
            /// Returns the four-entry static Hashtable filled above.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the four-entry static ArrayList filled above, in registration order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }
        /// <summary>
        /// Fourteen columns for taskinstance. Several names (flag_systemtask, tasktypeid, weight,
        /// flag_active, taskdefinitionid) also appear in other classes here, but each class keeps
        /// its own static Columns, so a lookup never crosses tables.
        /// </summary>
        public class taskinstance : ColumnDefinitionCollection
        {
            static readonly Hashtable Columns = new Hashtable();
            static readonly ArrayList OrderedColumns = new ArrayList();

            public static ColumnDefinition id = new ColumnDefinition(TableDefinitions.taskinstance, "id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            /// <summary>
            /// flag_systemtask is Char with 10 as its first integer here, while the column of the
            /// same name in taskdefinition is Integer; code that handles both must treat them as
            /// different types.
            /// </summary>
            public static ColumnDefinition flag_systemtask = new ColumnDefinition(TableDefinitions.taskinstance, "flag_systemtask", TortebexConstants.SqlParamType.Char, false, 10, 0, 0, false, false);
            public static ColumnDefinition status = new ColumnDefinition(TableDefinitions.taskinstance, "status", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition batchserverid = new ColumnDefinition(TableDefinitions.taskinstance, "batchserverid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition taskdefinitionid = new ColumnDefinition(TableDefinitions.taskinstance, "taskdefinitionid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// Starts a run of four Datetime columns, schedule through last_alive, each with all
            /// three integers zero.
            /// </summary>
            public static ColumnDefinition schedule = new ColumnDefinition(TableDefinitions.taskinstance, "schedule", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition starttime = new ColumnDefinition(TableDefinitions.taskinstance, "starttime", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition endtime = new ColumnDefinition(TableDefinitions.taskinstance, "endtime", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition last_alive = new ColumnDefinition(TableDefinitions.taskinstance, "last_alive", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition percentage_completed = new ColumnDefinition(TableDefinitions.taskinstance, "percentage_completed", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition ntpid = new ColumnDefinition(TableDefinitions.taskinstance, "ntpid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition weight = new ColumnDefinition(TableDefinitions.taskinstance, "weight", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition tasktypeid = new ColumnDefinition(TableDefinitions.taskinstance, "tasktypeid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition flag_active = new ColumnDefinition(TableDefinitions.taskinstance, "flag_active", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            
             
            /// <summary>
            /// The registration order differs from taskdefinition for the names the two share. Here
            /// tasktypeid sits at index 12 and flag_active at 13, after weight at 11, while in
            /// taskdefinition tasktypeid is at index 1, so code must not reuse positions across
            /// tables.
            /// </summary>
            static taskinstance()
            {
                Columns["id"] = id;
                OrderedColumns.Add(id);
                Columns["flag_systemtask"] = flag_systemtask;
                OrderedColumns.Add(flag_systemtask);
                Columns["status"] = status;
                OrderedColumns.Add(status);
                Columns["batchserverid"] = batchserverid;
                OrderedColumns.Add(batchserverid);
                Columns["taskdefinitionid"] = taskdefinitionid;
                OrderedColumns.Add(taskdefinitionid);
                Columns["schedule"] = schedule;
                OrderedColumns.Add(schedule);
                Columns["starttime"] = starttime;
                OrderedColumns.Add(starttime);
                Columns["endtime"] = endtime;
                OrderedColumns.Add(endtime);
                Columns["last_alive"] = last_alive;
                OrderedColumns.Add(last_alive);
                Columns["percentage_completed"] = percentage_completed;
                OrderedColumns.Add(percentage_completed);
                Columns["ntpid"] = ntpid;
                OrderedColumns.Add(ntpid);
                Columns["weight"] = weight;
                OrderedColumns.Add(weight);
                Columns["tasktypeid"] = tasktypeid;
                OrderedColumns.Add(tasktypeid);
                Columns["flag_active"] = flag_active;
                OrderedColumns.Add(flag_active);    
            }

            /// <summary>
            /// Returns the fourteen-entry name lookup for taskinstance.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the fourteen columns, with id first and flag_active last.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }
        /// <summary>
        /// Three columns for Sample, each passing true for the first boolean. SampleId is Integer
        /// with both trailing flags true, and the other two pass false for both.
        /// </summary>
        public class Sample : ColumnDefinitionCollection
        {
            static readonly Hashtable Columns = new Hashtable();
            static readonly ArrayList OrderedColumns = new ArrayList();

            public static ColumnDefinition SampleId = new ColumnDefinition(TableDefinitions.Sample, "SampleId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            /// <summary>
            /// Guid, the same type SampleDefId has in SampleExpression, SampleLog and SampleDef.
            /// </summary>
            public static ColumnDefinition SampleDefId = new ColumnDefinition(TableDefinitions.Sample, "SampleDefId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
            public static ColumnDefinition RespId = new ColumnDefinition(TableDefinitions.Sample, "RespId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
             
            /// <summary>
            /// Registers SampleId, SampleDefId and RespId at indices 0, 1 and 2.
            /// </summary>
            static Sample()
            {
                Columns["SampleId"] = SampleId;
                OrderedColumns.Add(SampleId);
                Columns["SampleDefId"] = SampleDefId;
                OrderedColumns.Add(SampleDefId);
                Columns["RespId"] = RespId;
                OrderedColumns.Add(RespId);    
            }

            /// <summary>
            /// Returns the three-entry static Hashtable for Sample.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the three-entry static ArrayList for Sample.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }
        /// <summary>
        /// Fourteen columns for SampleExpression. The two trailing flags fall on different columns
        /// here instead of both being set on one key column as in most other classes.
        /// </summary>
        public class SampleExpression : ColumnDefinitionCollection
        {
            static readonly Hashtable Columns = new Hashtable();
            static readonly ArrayList OrderedColumns = new ArrayList();

            /// <summary>
            /// ExpressionId is Guid and passes true then false for the trailing flags, while
            /// ExpressionNumber below is Integer and passes false then true.
            /// </summary>
            public static ColumnDefinition ExpressionId = new ColumnDefinition(TableDefinitions.SampleExpression, "ExpressionId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            public static ColumnDefinition SampleDefId = new ColumnDefinition(TableDefinitions.SampleExpression, "SampleDefId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
            public static ColumnDefinition ExpressionNumber = new ColumnDefinition(TableDefinitions.SampleExpression, "ExpressionNumber", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, true);
            /// <summary>
            /// NVarChar with 128 as its first integer, and the only column among its neighbours
            /// passing false for the first boolean.
            /// </summary>
            public static ColumnDefinition ExpressionName = new ColumnDefinition(TableDefinitions.SampleExpression, "ExpressionName", TortebexConstants.SqlParamType.NVarChar, false, 128, 0, 0, false, false);
            public static ColumnDefinition CreatedDate = new ColumnDefinition(TableDefinitions.SampleExpression, "CreatedDate", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.SampleExpression, "CreatedBy", TortebexConstants.SqlParamType.VarChar, true, 64, 0, 0, false, false);
            public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.SampleExpression, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition LastUpdatedDate = new ColumnDefinition(TableDefinitions.SampleExpression, "LastUpdatedDate", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            /// <summary>
            /// Count and Order are ColumnDefinition fields, not numbers. They are registered under
            /// the string keys "Count" and "Order", so Columns["Count"] returns this column.
            /// </summary>
            public static ColumnDefinition Count = new ColumnDefinition(TableDefinitions.SampleExpression, "Count", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition Order = new ColumnDefinition(TableDefinitions.SampleExpression, "Order", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// NText, so its first integer is 0; it passes true for the first boolean, unlike
            /// SampleDefXml in SampleDef.
            /// </summary>
            public static ColumnDefinition ExpressionXml = new ColumnDefinition(TableDefinitions.SampleExpression, "ExpressionXml", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
            public static ColumnDefinition ExpressionXmlVersion = new ColumnDefinition(TableDefinitions.SampleExpression, "ExpressionXmlVersion", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition CountType = new ColumnDefinition(TableDefinitions.SampleExpression, "CountType", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition EstimatedCount = new ColumnDefinition(TableDefinitions.SampleExpression, "EstimatedCount", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
             
            /// <summary>
            /// Registers the fourteen columns in declaration order, with ExpressionId at index 0,
            /// ExpressionNumber at 2 and EstimatedCount at 13.
            /// </summary>
            static SampleExpression()
            {
                Columns["ExpressionId"] = ExpressionId;
                OrderedColumns.Add(ExpressionId);
                Columns["SampleDefId"] = SampleDefId;
                OrderedColumns.Add(SampleDefId);
                Columns["ExpressionNumber"] = ExpressionNumber;
                OrderedColumns.Add(ExpressionNumber);
                Columns["ExpressionName"] = ExpressionName;
                OrderedColumns.Add(ExpressionName);
                Columns["CreatedDate"] = CreatedDate;
                OrderedColumns.Add(CreatedDate);
                Columns["CreatedBy"] = CreatedBy;
                OrderedColumns.Add(CreatedBy);
                Columns["UserId"] = UserId;
                OrderedColumns.Add(UserId);
                Columns["LastUpdatedDate"] = LastUpdatedDate;
                OrderedColumns.Add(LastUpdatedDate);
                Columns["Count"] = Count;
                OrderedColumns.Add(Count);
                Columns["Order"] = Order;
                OrderedColumns.Add(Order);
                Columns["ExpressionXml"] = ExpressionXml;
                OrderedColumns.Add(ExpressionXml);
                Columns["ExpressionXmlVersion"] = ExpressionXmlVersion;
                OrderedColumns.Add(ExpressionXmlVersion);
                Columns["CountType"] = CountType;
                OrderedColumns.Add(CountType);
                Columns["EstimatedCount"] = EstimatedCount;
                OrderedColumns.Add(EstimatedCount);    
            }

            /// <summary>
            /// Returns the fourteen-entry SampleExpression lookup.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the SampleExpression columns in registration order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }
        /// <summary>
        /// Ten columns for SampleLog. SampleLogId is set up like the Integer keys of other tables
        /// (true, zeros, true, true), and the other nine pass false for both trailing flags.
        /// </summary>
        public class SampleLog : ColumnDefinitionCollection
        {
            static readonly Hashtable Columns = new Hashtable();
            static readonly ArrayList OrderedColumns = new ArrayList();

            public static ColumnDefinition SampleLogId = new ColumnDefinition(TableDefinitions.SampleLog, "SampleLogId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition SampleDefId = new ColumnDefinition(TableDefinitions.SampleLog, "SampleDefId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
            public static ColumnDefinition CreatedDate = new ColumnDefinition(TableDefinitions.SampleLog, "CreatedDate", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            /// <summary>
            /// VarChar with 64 as its first integer, the same as CreatedBy in SampleExpression and
            /// SampleDef.
            /// </summary>
            public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.SampleLog, "CreatedBy", TortebexConstants.SqlParamType.VarChar, true, 64, 0, 0, false, false);
            public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.SampleLog, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition ProjectCode = new ColumnDefinition(TableDefinitions.SampleLog, "ProjectCode", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
            /// <summary>
            /// ProjectName is NVarChar with 255 as its first integer, while ProjectCode above is
            /// VarChar with 50.
            /// </summary>
            public static ColumnDefinition ProjectName = new ColumnDefinition(TableDefinitions.SampleLog, "ProjectName", TortebexConstants.SqlParamType.NVarChar, false, 255, 0, 0, false, false);
            public static ColumnDefinition SampleSize = new ColumnDefinition(TableDefinitions.SampleLog, "SampleSize", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition SampleUploadSize = new ColumnDefinition(TableDefinitions.SampleLog, "SampleUploadSize", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition TaskId = new ColumnDefinition(TableDefinitions.SampleLog, "TaskId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            
             
            /// <summary>
            /// Registers the ten columns in declaration order, with SampleLogId at index 0 and
            /// TaskId at index 9.
            /// </summary>
            static SampleLog()
            {
                Columns["SampleLogId"] = SampleLogId;
                OrderedColumns.Add(SampleLogId);
                Columns["SampleDefId"] = SampleDefId;
                OrderedColumns.Add(SampleDefId);
                Columns["CreatedDate"] = CreatedDate;
                OrderedColumns.Add(CreatedDate);
                Columns["CreatedBy"] = CreatedBy;
                OrderedColumns.Add(CreatedBy);
                Columns["UserId"] = UserId;
                OrderedColumns.Add(UserId);
                Columns["ProjectCode"] = ProjectCode;
                OrderedColumns.Add(ProjectCode);
                Columns["ProjectName"] = ProjectName;
                OrderedColumns.Add(ProjectName);
                Columns["SampleSize"] = SampleSize;
                OrderedColumns.Add(SampleSize);
                Columns["SampleUploadSize"] = SampleUploadSize;
                OrderedColumns.Add(SampleUploadSize);
                Columns["TaskId"] = TaskId;
                OrderedColumns.Add(TaskId);    
            }

            /// <summary>
            /// Returns the ten-entry SampleLog lookup.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the ten SampleLog columns in registration order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }
        public partial class SampleDef : ColumnDefinitionCollection
        {
            /// <summary>
            /// Name lookup and ordered list for SampleDef, each created empty when the class is
            /// initialized.
            /// </summary>
            static readonly Hashtable Columns = new Hashtable();
            static readonly ArrayList OrderedColumns = new ArrayList();

            /// <summary>
            /// SampleDefId is Guid and passes true then false for the trailing flags, and
            /// SampleDefNumber below is Integer and passes false then true. This is the same split
            /// as ExpressionId and ExpressionNumber in SampleExpression.
            /// </summary>
            public static ColumnDefinition SampleDefId = new ColumnDefinition(TableDefinitions.SampleDef, "SampleDefId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
            public static ColumnDefinition SampleDefNumber = new ColumnDefinition(TableDefinitions.SampleDef, "SampleDefNumber", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, true);
            public static ColumnDefinition SampleDefName = new ColumnDefinition(TableDefinitions.SampleDef, "SampleDefName", TortebexConstants.SqlParamType.NVarChar, false, 128, 0, 0, false, false);
            public static ColumnDefinition CreatedDate = new ColumnDefinition(TableDefinitions.SampleDef, "CreatedDate", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.SampleDef, "CreatedBy", TortebexConstants.SqlParamType.VarChar, true, 64, 0, 0, false, false);
            public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.SampleDef, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition LastUpdatedDate = new ColumnDefinition(TableDefinitions.SampleDef, "LastUpdatedDate", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
            public static ColumnDefinition SampleSize = new ColumnDefinition(TableDefinitions.SampleDef, "SampleSize", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition EstimatedSampleSize = new ColumnDefinition(TableDefinitions.SampleDef, "EstimatedSampleSize", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition TaskId = new ColumnDefinition(TableDefinitions.SampleDef, "TaskId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// NumberOfRuns and Status pass true for the first boolean; the Integer counters around
            /// them, such as SampleSize and NumberOfUploads, pass false.
            /// </summary>
            public static ColumnDefinition NumberOfRuns = new ColumnDefinition(TableDefinitions.SampleDef, "NumberOfRuns", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition Status = new ColumnDefinition(TableDefinitions.SampleDef, "Status", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition LastRunDate = new ColumnDefinition(TableDefinitions.SampleDef, "LastRunDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            /// <summary>
            /// NText with the first boolean false, unlike ExpressionXml in SampleExpression, which
            /// passes true.
            /// </summary>
            public static ColumnDefinition SampleDefXml = new ColumnDefinition(TableDefinitions.SampleDef, "SampleDefXml", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
            public static ColumnDefinition SampleDefXmlVersion = new ColumnDefinition(TableDefinitions.SampleDef, "SampleDefXmlVersion", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// IsLocked is Char with 1 as its first integer, the smallest nonzero value in this
            /// file, and passes true for the first boolean; LockExpireDate below passes false.
            /// </summary>
            public static ColumnDefinition IsLocked = new ColumnDefinition(TableDefinitions.SampleDef, "IsLocked", TortebexConstants.SqlParamType.Char, true, 1, 0, 0, false, false);
            public static ColumnDefinition LockExpireDate = new ColumnDefinition(TableDefinitions.SampleDef, "LockExpireDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition LastSampleUploadDate = new ColumnDefinition(TableDefinitions.SampleDef, "LastSampleUploadDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition NumberOfUploads = new ColumnDefinition(TableDefinitions.SampleDef, "NumberOfUploads", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            /// <summary>
            /// Last field of this class. As a plain static field it is initialized in textual
            /// order, after the fields above, when the class initializes.
            /// </summary>
            public static ColumnDefinition Categories = new ColumnDefinition(TableDefinitions.SampleDef, "Categories", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
        }
    }
}
