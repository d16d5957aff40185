/*
 * Builds static, named column descriptions for several database tables, grouping them into nested
 * classes that derive from ColumnDefinitionCollection. Each class that has a static constructor
 * registers every one of its columns twice: once under its name in a Hashtable for lookup, and
 * once in an ArrayList that keeps the registration order. The two overridden accessors return
 * these static collections directly, so every instance of one class shares the same objects. C#
 * runs static field initializers in textual order just before the static constructor, so every
 * ColumnDefinition already exists when the constructor stores it.
 */
using Tortebex.Framework.Common;
using System.Collections;

namespace Tortebex.Framework.DataService.RDataAccess
{
  public partial struct ColumnDefinitions
  {
    /// <summary>
    /// Column set whose ColumnDefinition objects all pass TableDefinitions.qTaskList as their
    /// table. It declares 23 columns, and its static constructor registers all 23 in both
    /// collections. The instance accessors at the bottom read only static state, so creating
    /// several instances neither copies nor changes the registered columns.
    /// </summary>
    public class qTaskList : ColumnDefinitionCollection
    {
      /// <summary>
      /// Name-to-column map filled by the static constructor. Its keys are the column name strings,
      /// compared with the default string equality, so "HubId" and "hubid" are different keys and a
      /// lookup with the wrong case returns null. This field must stay declared before the
      /// constructor body uses it, although the static initializer order already ensures that.
      /// </summary>
      private static readonly Hashtable Columns = new Hashtable();
      /// <summary>
      /// Holds the same ColumnDefinition objects as Columns, in the order the static constructor
      /// adds them. That order is the sequence of Add calls, not the order of the field
      /// declarations above. Unlike the Hashtable, this list keeps duplicates if a column is added
      /// twice.
      /// </summary>
      private static readonly ArrayList OrderedColumns = new ArrayList();
      /// <summary>
      /// Of this class's columns, only this one passes true as the last constructor argument, and
      /// it is one of three that pass true as the fourth. The other two are server_time and
      /// abortpendingstatus. Copy the argument pattern from a sibling of the same kind when adding
      /// a column, because the shown code gives no names for these positions.
      /// </summary>
      public static ColumnDefinition taskinstanceid = new ColumnDefinition(TableDefinitions.qTaskList, "taskinstanceid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, true);
      public static ColumnDefinition taskdefinitionid = new ColumnDefinition(TableDefinitions.qTaskList, "taskdefinitionid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition schedule = new ColumnDefinition(TableDefinitions.qTaskList, "schedule", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
      public static ColumnDefinition starttime = new ColumnDefinition(TableDefinitions.qTaskList, "starttime", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
      public static ColumnDefinition endtime = new ColumnDefinition(TableDefinitions.qTaskList, "endtime", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
      public static ColumnDefinition last_alive = new ColumnDefinition(TableDefinitions.qTaskList, "last_alive", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
      /// <summary>
      /// The fifth argument is nonzero only on the VarChar columns in this class: 255 here and on
      /// the other text columns, and 50 on projectid. Every Integer, Long and Datetime column in
      /// this class passes 0.
      /// </summary>
      public static ColumnDefinition abort_msg = new ColumnDefinition(TableDefinitions.qTaskList, "abort_msg", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      /// <summary>
      /// Together with taskinstanceid and abortpendingstatus, this is one of only three qTaskList
      /// columns that pass true as the fourth argument. It is the only Datetime column of the five
      /// in this class that does so.
      /// </summary>
      public static ColumnDefinition server_time = new ColumnDefinition(TableDefinitions.qTaskList, "server_time", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
      public static ColumnDefinition tasktypeid = new ColumnDefinition(TableDefinitions.qTaskList, "tasktypeid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition taskname = new ColumnDefinition(TableDefinitions.qTaskList, "taskname", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      public static ColumnDefinition statusid = new ColumnDefinition(TableDefinitions.qTaskList, "statusid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition abortpendingstatus = new ColumnDefinition(TableDefinitions.qTaskList, "abortpendingstatus", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
      public static ColumnDefinition batchserverid = new ColumnDefinition(TableDefinitions.qTaskList, "batchserverid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition percentage_completed = new ColumnDefinition(TableDefinitions.qTaskList, "percentage_completed", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition usercomment = new ColumnDefinition(TableDefinitions.qTaskList, "usercomment", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      public static ColumnDefinition userid = new ColumnDefinition(TableDefinitions.qTaskList, "userid", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      public static ColumnDefinition CreatedByUserId = new ColumnDefinition(TableDefinitions.qTaskList, "CreatedByUserId", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      public static ColumnDefinition flag_active = new ColumnDefinition(TableDefinitions.qTaskList, "flag_active", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition companyid = new ColumnDefinition(TableDefinitions.qTaskList, "companyid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition ReportNumber = new ColumnDefinition(TableDefinitions.qTaskList, "ReportNumber", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      /// <summary>
      /// This is the only column in qTaskList typed SqlParamType.Long. Every other numeric column
      /// in the class uses Integer.
      /// </summary>
      public static ColumnDefinition HubId = new ColumnDefinition(TableDefinitions.qTaskList, "HubId", TortebexConstants.SqlParamType.Long, false, 0, 0, 0, false, false);
      public static ColumnDefinition HierarchyId = new ColumnDefinition(TableDefinitions.qTaskList, "HierarchyId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      /// <summary>
      /// This is the last field declared in the class, but the static constructor registers it
      /// before HubId and HierarchyId. GetOrderedColumns therefore lists projectid ahead of those
      /// two columns.
      /// </summary>
      public static ColumnDefinition projectid = new ColumnDefinition(TableDefinitions.qTaskList, "projectid", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);

      /// <summary>
      /// The runtime runs this constructor once, before the first instance is created or any static
      /// member is used. Each step pairs a Hashtable store with an ArrayList Add for the same
      /// column, so both collections hold the same objects. The constructor stores the objects that
      /// the public fields point to at that moment. Assigning a new ColumnDefinition to one of
      /// those non-readonly fields later would leave the old object in both collections.
      /// </summary>
      static qTaskList()
      {
        // The indexer assignment replaces any earlier entry with the same key, while Add always
        // appends. If a name is registered twice, Columns ends up with one entry but
        // OrderedColumns with two, and the two collections then disagree in count.
        qTaskList.Columns[(object) "taskinstanceid"] = (object) qTaskList.taskinstanceid;
        qTaskList.OrderedColumns.Add((object) qTaskList.taskinstanceid);
        qTaskList.Columns[(object) "taskdefinitionid"] = (object) qTaskList.taskdefinitionid;
        qTaskList.OrderedColumns.Add((object) qTaskList.taskdefinitionid);
        qTaskList.Columns[(object) "schedule"] = (object) qTaskList.schedule;
        qTaskList.OrderedColumns.Add((object) qTaskList.schedule);
        qTaskList.Columns[(object) "starttime"] = (object) qTaskList.starttime;
        qTaskList.OrderedColumns.Add((object) qTaskList.starttime);
        qTaskList.Columns[(object) "endtime"] = (object) qTaskList.endtime;
        qTaskList.OrderedColumns.Add((object) qTaskList.endtime);
        qTaskList.Columns[(object) "last_alive"] = (object) qTaskList.last_alive;
        qTaskList.OrderedColumns.Add((object) qTaskList.last_alive);
        qTaskList.Columns[(object) "abort_msg"] = (object) qTaskList.abort_msg;
        qTaskList.OrderedColumns.Add((object) qTaskList.abort_msg);
        qTaskList.Columns[(object) "server_time"] = (object) qTaskList.server_time;
        qTaskList.OrderedColumns.Add((object) qTaskList.server_time);
        qTaskList.Columns[(object) "tasktypeid"] = (object) qTaskList.tasktypeid;
        qTaskList.OrderedColumns.Add((object) qTaskList.tasktypeid);
        qTaskList.Columns[(object) "taskname"] = (object) qTaskList.taskname;
        qTaskList.OrderedColumns.Add((object) qTaskList.taskname);
        qTaskList.Columns[(object) "statusid"] = (object) qTaskList.statusid;
        qTaskList.OrderedColumns.Add((object) qTaskList.statusid);
        qTaskList.Columns[(object) "abortpendingstatus"] = (object) qTaskList.abortpendingstatus;
        qTaskList.OrderedColumns.Add((object) qTaskList.abortpendingstatus);
        qTaskList.Columns[(object) "batchserverid"] = (object) qTaskList.batchserverid;
        qTaskList.OrderedColumns.Add((object) qTaskList.batchserverid);
        qTaskList.Columns[(object) "percentage_completed"] = (object) qTaskList.percentage_completed;
        qTaskList.OrderedColumns.Add((object) qTaskList.percentage_completed);
        qTaskList.Columns[(object) "usercomment"] = (object) qTaskList.usercomment;
        qTaskList.OrderedColumns.Add((object) qTaskList.usercomment);
        qTaskList.Columns[(object) "userid"] = (object) qTaskList.userid;
        qTaskList.OrderedColumns.Add((object) qTaskList.userid);
        qTaskList.Columns[(object) "CreatedByUserId"] = (object) qTaskList.CreatedByUserId;
        qTaskList.OrderedColumns.Add((object) qTaskList.CreatedByUserId);
        qTaskList.Columns[(object) "flag_active"] = (object) qTaskList.flag_active;
        qTaskList.OrderedColumns.Add((object) qTaskList.flag_active);
        qTaskList.Columns[(object) "companyid"] = (object) qTaskList.companyid;
        qTaskList.OrderedColumns.Add((object) qTaskList.companyid);
        qTaskList.Columns[(object) "ReportNumber"] = (object) qTaskList.ReportNumber;
        qTaskList.OrderedColumns.Add((object) qTaskList.ReportNumber);
        // From this line on, the registration order differs from the declaration order. The last
        // three entries of OrderedColumns are projectid, HubId and HierarchyId, in that order.
        qTaskList.Columns[(object) "projectid"] = (object) qTaskList.projectid;
        qTaskList.OrderedColumns.Add((object) qTaskList.projectid);
        qTaskList.Columns[(object) "HubId"] = (object) qTaskList.HubId;
        qTaskList.OrderedColumns.Add((object) qTaskList.HubId);
        qTaskList.Columns[(object) "HierarchyId"] = (object) qTaskList.HierarchyId;
        qTaskList.OrderedColumns.Add((object) qTaskList.HierarchyId);
      }

      /// <summary>
      /// Returns the static Hashtable itself, not a copy. Any change a caller makes to it is seen
      /// by every other caller and every qTaskList instance for the rest of the process.
      /// </summary>
      public override Hashtable GetColumns()
      {
        return qTaskList.Columns;
      }

      /// <summary>
      /// Returns the shared static ArrayList, so callers iterate columns in the constructor's
      /// registration order. Changing the list changes that order for everyone.
      /// </summary>
      public override ArrayList GetOrderedColumns()
      {
        return qTaskList.OrderedColumns;
      }
    }

    /// <summary>
    /// Column set built on TableDefinitions.qTaskDefinition, with 14 columns. The static
    /// constructor registers all of them, ending with HubId even though HubId is declared before
    /// taskimage and taskname.
    /// </summary>
    public class qTaskDefinition : ColumnDefinitionCollection
    {
      private static readonly Hashtable Columns = new Hashtable();
      private static readonly ArrayList OrderedColumns = new ArrayList();
      /// <summary>
      /// This is the only column in the class that passes true as either the fourth or the last
      /// constructor argument. Every sibling column passes false in both positions.
      /// </summary>
      public static ColumnDefinition taskdefinitionid = new ColumnDefinition(TableDefinitions.qTaskDefinition, "taskdefinitionid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, true);
      public static ColumnDefinition tasktypeid = new ColumnDefinition(TableDefinitions.qTaskDefinition, "tasktypeid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition flag_systemtask = new ColumnDefinition(TableDefinitions.qTaskDefinition, "flag_systemtask", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition flag_active = new ColumnDefinition(TableDefinitions.qTaskDefinition, "flag_active", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      /// <summary>
      /// This column passes 1000 as the fifth argument, the largest value passed in that position
      /// anywhere in the nested classes. The other VarChar columns in this class use 255 or 50.
      /// </summary>
      public static ColumnDefinition cmdline = new ColumnDefinition(TableDefinitions.qTaskDefinition, "cmdline", TortebexConstants.SqlParamType.VarChar, false, 1000, 0, 0, false, false);
      public static ColumnDefinition userid = new ColumnDefinition(TableDefinitions.qTaskDefinition, "userid", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      public static ColumnDefinition CreatedByUserId = new ColumnDefinition(TableDefinitions.qTaskDefinition, "CreatedByUserId", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      public static ColumnDefinition companyid = new ColumnDefinition(TableDefinitions.qTaskDefinition, "companyid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition usercomment = new ColumnDefinition(TableDefinitions.qTaskDefinition, "usercomment", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      public static ColumnDefinition weight = new ColumnDefinition(TableDefinitions.qTaskDefinition, "weight", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition projectid = new ColumnDefinition(TableDefinitions.qTaskDefinition, "projectid", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
      public static ColumnDefinition ReportNumber = new ColumnDefinition(TableDefinitions.qTaskDefinition, "ReportNumber", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      /// <summary>
      /// This column passes TableDefinitions.qTaskDefinition as its table, like its siblings.
      /// </summary>
      public static ColumnDefinition HubId = new ColumnDefinition(TableDefinitions.qTaskDefinition, "HubId", TortebexConstants.SqlParamType.Long, false, 0, 0, 0, false, false);
      /// <summary>
      /// Declared after HubId, but the static constructor registers taskimage and taskname before
      /// HubId. Their positions in OrderedColumns therefore come one earlier than their declaration
      /// order suggests.
      /// </summary>
      public static ColumnDefinition taskimage = new ColumnDefinition(TableDefinitions.qTaskDefinition, "taskimage", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      public static ColumnDefinition taskname = new ColumnDefinition(TableDefinitions.qTaskDefinition, "taskname", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);

      /// <summary>
      /// Follows the same pattern as qTaskList: one Hashtable store and one ArrayList Add per
      /// column, run once on first use of the class. It uses its own private static fields, so
      /// nothing here touches the other classes' collections.
      /// </summary>
      static qTaskDefinition()
      {
        qTaskDefinition.Columns[(object) "taskdefinitionid"] = (object) qTaskDefinition.taskdefinitionid;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.taskdefinitionid);
        qTaskDefinition.Columns[(object) "tasktypeid"] = (object) qTaskDefinition.tasktypeid;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.tasktypeid);
        qTaskDefinition.Columns[(object) "flag_systemtask"] = (object) qTaskDefinition.flag_systemtask;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.flag_systemtask);
        qTaskDefinition.Columns[(object) "flag_active"] = (object) qTaskDefinition.flag_active;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.flag_active);
        qTaskDefinition.Columns[(object) "cmdline"] = (object) qTaskDefinition.cmdline;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.cmdline);
        qTaskDefinition.Columns[(object) "userid"] = (object) qTaskDefinition.userid;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.userid);
        qTaskDefinition.Columns[(object) "CreatedByUserId"] = (object) qTaskDefinition.CreatedByUserId;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.CreatedByUserId);
        qTaskDefinition.Columns[(object) "companyid"] = (object) qTaskDefinition.companyid;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.companyid);
        qTaskDefinition.Columns[(object) "usercomment"] = (object) qTaskDefinition.usercomment;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.usercomment);
        qTaskDefinition.Columns[(object) "weight"] = (object) qTaskDefinition.weight;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.weight);
        qTaskDefinition.Columns[(object) "projectid"] = (object) qTaskDefinition.projectid;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.projectid);
        qTaskDefinition.Columns[(object) "ReportNumber"] = (object) qTaskDefinition.ReportNumber;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.ReportNumber);
        qTaskDefinition.Columns[(object) "taskimage"] = (object) qTaskDefinition.taskimage;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.taskimage);
        qTaskDefinition.Columns[(object) "taskname"] = (object) qTaskDefinition.taskname;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.taskname);
        // HubId is added last, which makes it the final entry returned by GetOrderedColumns for
        // qTaskDefinition.
        qTaskDefinition.Columns[(object) "HubId"] = (object) qTaskDefinition.HubId;
        qTaskDefinition.OrderedColumns.Add((object) qTaskDefinition.HubId);
      }

      /// <summary>
      /// Returns qTaskDefinition's own shared Hashtable. It is separate from qTaskList's map
      /// because each nested class declares its own private static fields.
      /// </summary>
      public override Hashtable GetColumns()
      {
        return qTaskDefinition.Columns;
      }

      /// <summary>
      /// Returns qTaskDefinition's shared ArrayList in registration order, with HubId last.
      /// </summary>
      public override ArrayList GetOrderedColumns()
      {
        return qTaskDefinition.OrderedColumns;
      }
    }

    /// <summary>
    /// Column set on TableDefinitions.qRecurringTaskList with 16 columns. The static constructor
    /// registers all of them, but in a different order from their declarations.
    /// </summary>
    public class qRecurringTaskList : ColumnDefinitionCollection
    {
      private static readonly Hashtable Columns = new Hashtable();
      private static readonly ArrayList OrderedColumns = new ArrayList();
      /// <summary>
      /// This is the only column in the class with true in both the fourth and the last argument.
      /// tasktypeid below shares only the true in the fourth position.
      /// </summary>
      public static ColumnDefinition taskdefinitionid = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "taskdefinitionid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, true);
      /// <summary>
      /// Unlike tasktypeid in qTaskList and qTaskDefinition, this column passes true as the fourth
      /// argument. A definition with the same column name can therefore carry different settings in
      /// different classes.
      /// </summary>
      public static ColumnDefinition tasktypeid = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "tasktypeid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
      public static ColumnDefinition taskname = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "taskname", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      public static ColumnDefinition schedule = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "schedule", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
      public static ColumnDefinition status = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "status", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition usercomment = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "usercomment", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      public static ColumnDefinition userid = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "userid", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      public static ColumnDefinition CreatedByUserId = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "CreatedByUserId", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
      public static ColumnDefinition companyid = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "companyid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition ReportNumber = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "ReportNumber", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      /// <summary>
      /// This column passes TableDefinitions.qRecurringTaskList as its table, like its siblings.
      /// </summary>
      public static ColumnDefinition HubId = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "HubId", TortebexConstants.SqlParamType.Long, false, 0, 0, 0, false, false);
      public static ColumnDefinition HierarchyId = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "HierarchyId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition flag_active = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "flag_active", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      /// <summary>
      /// Declared after HubId and HierarchyId but registered before them, right after flag_active.
      /// It is the only flag column that appears in this class alone.
      /// </summary>
      public static ColumnDefinition flag_recurring = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "flag_recurring", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition projectid = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "projectid", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
      /// <summary>
      /// pattern is an Integer column with no counterpart in the other task classes. It is
      /// registered just before HubId.
      /// </summary>
      public static ColumnDefinition pattern = new ColumnDefinition(TableDefinitions.qRecurringTaskList, "pattern", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

      /// <summary>
      /// The registration sequence moves HubId and HierarchyId to the end. OrderedColumns therefore
      /// runs from flag_active through flag_recurring, projectid and pattern, and ends with HubId
      /// and HierarchyId.
      /// </summary>
      static qRecurringTaskList()
      {
        qRecurringTaskList.Columns[(object) "taskdefinitionid"] = (object) qRecurringTaskList.taskdefinitionid;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.taskdefinitionid);
        qRecurringTaskList.Columns[(object) "tasktypeid"] = (object) qRecurringTaskList.tasktypeid;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.tasktypeid);
        qRecurringTaskList.Columns[(object) "taskname"] = (object) qRecurringTaskList.taskname;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.taskname);
        qRecurringTaskList.Columns[(object) "schedule"] = (object) qRecurringTaskList.schedule;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.schedule);
        qRecurringTaskList.Columns[(object) "status"] = (object) qRecurringTaskList.status;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.status);
        qRecurringTaskList.Columns[(object) "usercomment"] = (object) qRecurringTaskList.usercomment;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.usercomment);
        qRecurringTaskList.Columns[(object) "userid"] = (object) qRecurringTaskList.userid;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.userid);
        qRecurringTaskList.Columns[(object) "CreatedByUserId"] = (object) qRecurringTaskList.CreatedByUserId;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.CreatedByUserId);
        qRecurringTaskList.Columns[(object) "companyid"] = (object) qRecurringTaskList.companyid;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.companyid);
        qRecurringTaskList.Columns[(object) "ReportNumber"] = (object) qRecurringTaskList.ReportNumber;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.ReportNumber);
        qRecurringTaskList.Columns[(object) "flag_active"] = (object) qRecurringTaskList.flag_active;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.flag_active);
        qRecurringTaskList.Columns[(object) "flag_recurring"] = (object) qRecurringTaskList.flag_recurring;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.flag_recurring);
        qRecurringTaskList.Columns[(object) "projectid"] = (object) qRecurringTaskList.projectid;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.projectid);
        qRecurringTaskList.Columns[(object) "pattern"] = (object) qRecurringTaskList.pattern;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.pattern);
        qRecurringTaskList.Columns[(object) "HubId"] = (object) qRecurringTaskList.HubId;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.HubId);
        qRecurringTaskList.Columns[(object) "HierarchyId"] = (object) qRecurringTaskList.HierarchyId;
        qRecurringTaskList.OrderedColumns.Add((object) qRecurringTaskList.HierarchyId);
      }

      /// <summary>
      /// Returns the shared static Hashtable for this class, not a copy.
      /// </summary>
      public override Hashtable GetColumns()
      {
        return qRecurringTaskList.Columns;
      }

      /// <summary>
      /// Returns the shared static ArrayList, whose order comes from the constructor rather than
      /// from the field declarations.
      /// </summary>
      public override ArrayList GetOrderedColumns()
      {
        return qRecurringTaskList.OrderedColumns;
      }
    }

    /// <summary>
    /// Column set on TableDefinitions.ConcurrentSampling with seven columns. Its static constructor
    /// registers them in declaration order, so OrderedColumns matches the field order.
    /// </summary>
    public class ConcurrentSampling : ColumnDefinitionCollection
    {
      private static readonly Hashtable Columns = new Hashtable();
      private static readonly ArrayList OrderedColumns = new ArrayList();
      /// <summary>
      /// This column passes true as the fourth, eighth and ninth arguments. It is the first column
      /// in the file to set the eighth argument, which every task-table column leaves false.
      /// </summary>
      public static ColumnDefinition ConcSamplingId = new ColumnDefinition(TableDefinitions.ConcurrentSampling, "ConcSamplingId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
      /// <summary>
      /// This is the only NVarChar column in the file, passing 128 as its fifth argument. It also
      /// passes true as the fourth argument, as does JobIds.
      /// </summary>
      public static ColumnDefinition ConcSamplingName = new ColumnDefinition(TableDefinitions.ConcurrentSampling, "ConcSamplingName", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false, false);
      /// <summary>
      /// JobIds is a VarChar column with 500 as its fifth argument, and it passes true as the
      /// fourth argument.
      /// </summary>
      public static ColumnDefinition JobIds = new ColumnDefinition(TableDefinitions.ConcurrentSampling, "JobIds", TortebexConstants.SqlParamType.VarChar, true, 500, 0, 0, false, false);
      public static ColumnDefinition Created = new ColumnDefinition(TableDefinitions.ConcurrentSampling, "Created", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
      public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.ConcurrentSampling, "CreatedBy", TortebexConstants.SqlParamType.VarChar, false, 100, 0, 0, false, false);
      /// <summary>
      /// Uses SqlParamType.Bool. ErrorFlag in CommunityPortalMonitor is the only other Bool column
      /// in the file.
      /// </summary>
      public static ColumnDefinition IsSingle = new ColumnDefinition(TableDefinitions.ConcurrentSampling, "IsSingle", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
      public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.ConcurrentSampling, "PanelId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

      /// <summary>
      /// Runs once on first use and pairs each Hashtable store with an ArrayList Add. Here the
      /// sequence follows the field declarations exactly.
      /// </summary>
      static ConcurrentSampling()
      {
        ConcurrentSampling.Columns[(object) "ConcSamplingId"] = (object) ConcurrentSampling.ConcSamplingId;
        ConcurrentSampling.OrderedColumns.Add((object) ConcurrentSampling.ConcSamplingId);
        ConcurrentSampling.Columns[(object) "ConcSamplingName"] = (object) ConcurrentSampling.ConcSamplingName;
        ConcurrentSampling.OrderedColumns.Add((object) ConcurrentSampling.ConcSamplingName);
        ConcurrentSampling.Columns[(object) "JobIds"] = (object) ConcurrentSampling.JobIds;
        ConcurrentSampling.OrderedColumns.Add((object) ConcurrentSampling.JobIds);
        ConcurrentSampling.Columns[(object) "Created"] = (object) ConcurrentSampling.Created;
        ConcurrentSampling.OrderedColumns.Add((object) ConcurrentSampling.Created);
        ConcurrentSampling.Columns[(object) "CreatedBy"] = (object) ConcurrentSampling.CreatedBy;
        ConcurrentSampling.OrderedColumns.Add((object) ConcurrentSampling.CreatedBy);
        ConcurrentSampling.Columns[(object) "IsSingle"] = (object) ConcurrentSampling.IsSingle;
        ConcurrentSampling.OrderedColumns.Add((object) ConcurrentSampling.IsSingle);
        ConcurrentSampling.Columns[(object) "PanelId"] = (object) ConcurrentSampling.PanelId;
        ConcurrentSampling.OrderedColumns.Add((object) ConcurrentSampling.PanelId);
      }

      /// <summary>
      /// Returns the shared static map of ConcurrentSampling's seven columns.
      /// </summary>
      public override Hashtable GetColumns()
      {
        return ConcurrentSampling.Columns;
      }

      /// <summary>
      /// Returns the shared static ordered list, which matches the field declaration order.
      /// </summary>
      public override ArrayList GetOrderedColumns()
      {
        return ConcurrentSampling.OrderedColumns;
      }
    }

    /// <summary>
    /// Holds three Integer columns, each passing true as the fourth and eighth arguments and false
    /// as the ninth. Its collections are separate from ConcurrentSampling's own, even though some
    /// column names are the same.
    /// </summary>
    public class ConcurrentSamplingRun : ColumnDefinitionCollection
    {
      private static readonly Hashtable Columns = new Hashtable();
      private static readonly ArrayList OrderedColumns = new ArrayList();
      /// <summary>
      /// Shares its column name with ConcurrentSampling.ConcSamplingId but is a different object
      /// with a false last argument. Lookups by name in the two classes therefore return objects
      /// with different settings.
      /// </summary>
      public static ColumnDefinition ConcSamplingId = new ColumnDefinition(TableDefinitions.ConcurrentSampling, "ConcSamplingId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
      public static ColumnDefinition JobId = new ColumnDefinition(TableDefinitions.ConcurrentSampling, "JobId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
      public static ColumnDefinition RunNumber = new ColumnDefinition(TableDefinitions.ConcurrentSampling, "RunNumber", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

      /// <summary>
      /// Registers the three columns in declaration order, so both collections end up holding the
      /// same three objects.
      /// </summary>
      static ConcurrentSamplingRun()
      {
        ConcurrentSamplingRun.Columns[(object) "ConcSamplingId"] = (object) ConcurrentSamplingRun.ConcSamplingId;
        ConcurrentSamplingRun.OrderedColumns.Add((object) ConcurrentSamplingRun.ConcSamplingId);
        ConcurrentSamplingRun.Columns[(object) "JobId"] = (object) ConcurrentSamplingRun.JobId;
        ConcurrentSamplingRun.OrderedColumns.Add((object) ConcurrentSamplingRun.JobId);
        ConcurrentSamplingRun.Columns[(object) "RunNumber"] = (object) ConcurrentSamplingRun.RunNumber;
        ConcurrentSamplingRun.OrderedColumns.Add((object) ConcurrentSamplingRun.RunNumber);
      }

      /// <summary>
      /// Returns the shared three-entry map for this class.
      /// </summary>
      public override Hashtable GetColumns()
      {
        return ConcurrentSamplingRun.Columns;
      }

      /// <summary>
      /// Returns the shared three-entry ordered list for this class.
      /// </summary>
      public override ArrayList GetOrderedColumns()
      {
        return ConcurrentSamplingRun.OrderedColumns;
      }
    }

    /// <summary>
    /// Column set on TableDefinitions.CommunityPortalMonitor with ten columns. The static
    /// constructor registers them in declaration order.
    /// </summary>
    public class CommunityPortalMonitor : ColumnDefinitionCollection
    {
      private static readonly Hashtable Columns = new Hashtable();
      private static readonly ArrayList OrderedColumns = new ArrayList();
      /// <summary>
      /// Id passes true as the fourth, eighth and ninth arguments, the same pattern as
      /// ConcSamplingId.
      /// </summary>
      public static ColumnDefinition Id = new ColumnDefinition(TableDefinitions.CommunityPortalMonitor, "Id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
      public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.CommunityPortalMonitor, "ProjectId", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
      /// <summary>
      /// This column and the two after it are Integer columns with 0 as the fifth argument, like
      /// every other Integer column in the file.
      /// </summary>
      public static ColumnDefinition CpuMillisTotal = new ColumnDefinition(TableDefinitions.CommunityPortalMonitor, "CpuMillisTotal", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition CpuMillisUserCode = new ColumnDefinition(TableDefinitions.CommunityPortalMonitor, "CpuMillisUserCode", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition RealMillisTotal = new ColumnDefinition(TableDefinitions.CommunityPortalMonitor, "RealMillisTotal", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      public static ColumnDefinition ErrorFlag = new ColumnDefinition(TableDefinitions.CommunityPortalMonitor, "ErrorFlag", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
      /// <summary>
      /// This NText column passes 0 as the fifth argument. That shows the nonzero fifth argument in
      /// this file appears only on VarChar and NVarChar columns, not on every text-like type.
      /// </summary>
      public static ColumnDefinition ErrorString = new ColumnDefinition(TableDefinitions.CommunityPortalMonitor, "ErrorString", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
      /// <summary>
      /// Performed is the only column other than Id in this class that passes true as the fourth
      /// argument.
      /// </summary>
      public static ColumnDefinition Performed = new ColumnDefinition(TableDefinitions.CommunityPortalMonitor, "Performed", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
      public static ColumnDefinition PageName = new ColumnDefinition(TableDefinitions.CommunityPortalMonitor, "PageName", TortebexConstants.SqlParamType.VarChar, false, 256, 0, 0, false, false);
      public static ColumnDefinition WebServer = new ColumnDefinition(TableDefinitions.CommunityPortalMonitor, "WebServer", TortebexConstants.SqlParamType.VarChar, false, 256, 0, 0, false, false);

      /// <summary>
      /// Registers the ten columns in declaration order, pairing each Hashtable store with an
      /// ArrayList Add.
      /// </summary>
      static CommunityPortalMonitor()
      {
        CommunityPortalMonitor.Columns[(object) "Id"] = (object) CommunityPortalMonitor.Id;
        CommunityPortalMonitor.OrderedColumns.Add((object) CommunityPortalMonitor.Id);
        CommunityPortalMonitor.Columns[(object) "ProjectId"] = (object) CommunityPortalMonitor.ProjectId;
        CommunityPortalMonitor.OrderedColumns.Add((object) CommunityPortalMonitor.ProjectId);
        CommunityPortalMonitor.Columns[(object) "CpuMillisTotal"] = (object) CommunityPortalMonitor.CpuMillisTotal;
        CommunityPortalMonitor.OrderedColumns.Add((object) CommunityPortalMonitor.CpuMillisTotal);
        CommunityPortalMonitor.Columns[(object) "CpuMillisUserCode"] = (object) CommunityPortalMonitor.CpuMillisUserCode;
        CommunityPortalMonitor.OrderedColumns.Add((object) CommunityPortalMonitor.CpuMillisUserCode);
        CommunityPortalMonitor.Columns[(object) "RealMillisTotal"] = (object) CommunityPortalMonitor.RealMillisTotal;
        CommunityPortalMonitor.OrderedColumns.Add((object) CommunityPortalMonitor.RealMillisTotal);
        CommunityPortalMonitor.Columns[(object) "ErrorFlag"] = (object) CommunityPortalMonitor.ErrorFlag;
        CommunityPortalMonitor.OrderedColumns.Add((object) CommunityPortalMonitor.ErrorFlag);
        CommunityPortalMonitor.Columns[(object) "ErrorString"] = (object) CommunityPortalMonitor.ErrorString;
        CommunityPortalMonitor.OrderedColumns.Add((object) CommunityPortalMonitor.ErrorString);
        CommunityPortalMonitor.Columns[(object) "Performed"] = (object) CommunityPortalMonitor.Performed;
        CommunityPortalMonitor.OrderedColumns.Add((object) CommunityPortalMonitor.Performed);
        CommunityPortalMonitor.Columns[(object) "PageName"] = (object) CommunityPortalMonitor.PageName;
        CommunityPortalMonitor.OrderedColumns.Add((object) CommunityPortalMonitor.PageName);
        CommunityPortalMonitor.Columns[(object) "WebServer"] = (object) CommunityPortalMonitor.WebServer;
        CommunityPortalMonitor.OrderedColumns.Add((object) CommunityPortalMonitor.WebServer);
      }

      /// <summary>
      /// Returns the shared static map for CommunityPortalMonitor, not a copy.
      /// </summary>
      public override Hashtable GetColumns()
      {
        return CommunityPortalMonitor.Columns;
      }

      /// <summary>
      /// Returns the shared static ordered list, which matches the field declaration order.
      /// </summary>
      public override ArrayList GetOrderedColumns()
      {
        return CommunityPortalMonitor.OrderedColumns;
      }
    }

    public partial class SegmentNode : ColumnDefinitionCollection
    {
      /// <summary>
      /// This private static map belongs to SegmentNode alone. It follows the same per-class
      /// pattern as its siblings and is separate from their maps.
      /// </summary>
      private static readonly Hashtable Columns = new Hashtable();
      /// <summary>
      /// This ordered list is SegmentNode's own, and its order is set by whatever code adds to it,
      /// not by these field declarations.
      /// </summary>
      private static readonly ArrayList OrderedColumns = new ArrayList();
      /// <summary>
      /// NodeId is a Guid column that passes true as the fourth and eighth arguments and false as
      /// the ninth. This is the same pattern as the ConcurrentSamplingRun columns.
      /// </summary>
      public static ColumnDefinition NodeId = new ColumnDefinition(TableDefinitions.SegmentNode, "NodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
      public static ColumnDefinition NodeIdent = new ColumnDefinition(TableDefinitions.SegmentNode, "NodeIdent", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
      /// <summary>
      /// ParentNodeId and DatasourceNodeId below use the same Guid type as NodeId but pass false as
      /// the fourth and eighth arguments.
      /// </summary>
      public static ColumnDefinition ParentNodeId = new ColumnDefinition(TableDefinitions.SegmentNode, "ParentNodeId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
      public static ColumnDefinition DatasourceNodeId = new ColumnDefinition(TableDefinitions.SegmentNode, "DatasourceNodeId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
      /// <summary>
      /// NodeType is the only column in SegmentNode besides NodeId that passes true as the fourth
      /// argument.
      /// </summary>
      public static ColumnDefinition NodeType = new ColumnDefinition(TableDefinitions.SegmentNode, "NodeType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
      /// <summary>
      /// SegmentXML is an NText column and, like ErrorString, passes 0 as the fifth argument.
      /// </summary>
      public static ColumnDefinition SegmentXML = new ColumnDefinition(TableDefinitions.SegmentNode, "SegmentXML", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
      public static ColumnDefinition Sort = new ColumnDefinition(TableDefinitions.SegmentNode, "Sort", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
      /// <summary>
      /// This Guid column and the Integer _RelativeToPosition after it keep their leading
      /// underscore in both the field name and the column name string. Any lookup by name must
      /// include that underscore.
      /// </summary>
      public static ColumnDefinition _RelativeToID = new ColumnDefinition(TableDefinitions.SegmentNode, "_RelativeToID", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
      public static ColumnDefinition _RelativeToPosition = new ColumnDefinition(TableDefinitions.SegmentNode, "_RelativeToPosition", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
    }
  }
}
