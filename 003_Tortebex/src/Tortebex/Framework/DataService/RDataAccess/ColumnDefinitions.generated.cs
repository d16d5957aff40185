using System;
using System.Collections;
using Tortebex.Framework.Common;
using DataTypes = Tortebex.Framework.Common.TortebexConstants.SqlParamType;

namespace Tortebex.Framework.DataService.RDataAccess
{
	/// <summary>
	/// Auto-generated Class
	/// </summary>
	public partial struct ColumnDefinitions
	{
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table ProjectQuotaQuestion
		/// </summary>
		public partial class ProjectQuotaQuestion : ColumnDefinitionCollection
		{
			#region Constructor
			/// <summary>
	    /// Static constructor. Populates all variables at startup.
	    /// </summary>
			static ProjectQuotaQuestion()
			{
				// Each column goes into both collections. The Hashtable gives lookup by name, and
				// the ArrayList keeps the column order. The key string must match the name given
				// to the ColumnDefinition, or a lookup by the table's own column name will miss.
				Columns["ProjectId"] = ProjectId;
				// The order of the Add calls is the order GetOrderedColumns reports, so keep it in
				// step with the table's column order.
				OrderedColumns.Add(ProjectId);
				Columns["ProjectQuestionId"] = ProjectQuestionId;
				OrderedColumns.Add(ProjectQuestionId);
				
				return;
			} //static ColumnDefinitions.ProjectQuotaQuestion
			#endregion

			#region GetColumns
			/// <summary>
			/// auto-generated function to return the columns in a collection
			/// </summary>
			/// <returns>Columns hashtable</returns>
			public override Hashtable GetColumns()
			{
				// This is the single static Hashtable shared by every instance and caller. A
				// change made through this reference is seen everywhere.
				return Columns;
			} //GetColumns

			/// <summary>
			/// auto-generated function to return the columns in a sorted collection
			/// </summary>
			/// <returns>OrderedColumns arraylist</returns>
			public override ArrayList GetOrderedColumns()
			{
				// This is the shared static list itself, not a copy, so callers must not add,
				// remove or reorder entries.
				return OrderedColumns;
			} //GetOrderedColumns
			#endregion
		} //class ColumnDefinitions.ProjectQuotaQuestion

		#region qRouterProjectList
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table qRouterProjectList
		/// </summary>
			public class qRouterProjectList : ColumnDefinitionCollection
			{
			#region object variables
			/// <summary>
			/// Static field initializers run in textual order before the static constructor body,
			/// so both collections exist before the constructor fills them.
			/// </summary>
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
			/// <summary>
			/// Each definition passes this table's TableDefinitions entry first. A column copied
			/// from another class must have that argument changed too.
			/// </summary>
			public static ColumnDefinition RouterId = new ColumnDefinition(TableDefinitions.qRouterProjectList, "RouterId", DataTypes.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.qRouterProjectList, "ProjectId", DataTypes.VarChar, true, 50, 0, 0, true, false);
			public static ColumnDefinition ProjectName = new ColumnDefinition(TableDefinitions.qRouterProjectList, "ProjectName", DataTypes.NVarChar, true, 256, 0, 0, false, false);
			public static ColumnDefinition ProjectQuotaName = new ColumnDefinition(TableDefinitions.qRouterProjectList, "ProjectQuotaName", DataTypes.VarChar, false, 16, 0, 0, false, false);
			public static ColumnDefinition ProjectQuotaId = new ColumnDefinition(TableDefinitions.qRouterProjectList, "ProjectQuotaId", DataTypes.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition Priority = new ColumnDefinition(TableDefinitions.qRouterProjectList, "Priority", DataTypes.Byte, true, 0, 0, 0, false, false);
			public static ColumnDefinition State = new ColumnDefinition(TableDefinitions.qRouterProjectList, "State", DataTypes.Byte, true, 0, 0, 0, false, false);
			public static ColumnDefinition CreationDate = new ColumnDefinition(TableDefinitions.qRouterProjectList, "CreationDate", DataTypes.Datetime, true, 0, 0, 0, false, false);
			public static ColumnDefinition ModificationDate = new ColumnDefinition(TableDefinitions.qRouterProjectList, "ModificationDate", DataTypes.Datetime, false, 0, 0, 0, false, false);
			public static ColumnDefinition Cells = new ColumnDefinition(TableDefinitions.qRouterProjectList, "Cells", DataTypes.NVarChar, true, 256, 0, 0, false, false);
			#endregion
	    
			#region Constructor
			/// <summary>
	    /// Static constructor. Populates all variables at startup.
	    /// </summary>
				static qRouterProjectList()
				{
				// If a key were assigned twice, the Hashtable would keep only the last value while
				// the ArrayList would hold both. Each name must appear exactly once to keep the
				// two collections the same size.
				Columns["RouterId"] = RouterId;
				// Ten columns are added in declaration order, from RouterId through Cells. Index 0
				// of the ordered list is RouterId.
				OrderedColumns.Add(RouterId);
				Columns["ProjectId"] = ProjectId;
				OrderedColumns.Add(ProjectId);
				Columns["ProjectName"] = ProjectName;
				OrderedColumns.Add(ProjectName);
				Columns["ProjectQuotaName"] = ProjectQuotaName;
				OrderedColumns.Add(ProjectQuotaName);
				Columns["ProjectQuotaId"] = ProjectQuotaId;
				OrderedColumns.Add(ProjectQuotaId);
				Columns["Priority"] = Priority;
				OrderedColumns.Add(Priority);
				Columns["State"] = State;
				OrderedColumns.Add(State);
				Columns["CreationDate"] = CreationDate;
				OrderedColumns.Add(CreationDate);
				Columns["ModificationDate"] = ModificationDate;
				OrderedColumns.Add(ModificationDate);
				Columns["Cells"] = Cells;
				OrderedColumns.Add(Cells);
				
				return;
			} //static ColumnDefinitions.qRouterProjectList
			#endregion

			#region GetColumns
			/// <summary>
			/// auto-generated function to return the columns in a collection
			/// </summary>
			/// <returns>Columns hashtable</returns>
			public override Hashtable GetColumns()
			{
				// This returns the shared static table. The base type's callers get the same
				// instance on every call.
				return Columns;
			} //GetColumns

			/// <summary>
			/// auto-generated function to return the columns in a sorted collection
			/// </summary>
			/// <returns>OrderedColumns arraylist</returns>
			public override ArrayList GetOrderedColumns()
			{
				// This returns the shared static list, in the order set by the static constructor.
				return OrderedColumns;
			} //GetOrderedColumns
			#endregion
		} //class ColumnDefinitions.qRouterProjectList
		#endregion

		#region RouterCell
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table RouterCell
		/// </summary>
			public class RouterCell : ColumnDefinitionCollection
			{
			#region object variables
			/// <summary>
			/// These must be declared above the ColumnDefinition fields and the static constructor
			/// that use them.
			/// </summary>
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
			/// <summary>
			/// The table definition passed here ties the column to RouterCell. It must stay the
			/// RouterCell entry.
			/// </summary>
			public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.RouterCell, "ProjectId", DataTypes.VarChar, true, 50, 0, 0, true, false);
			public static ColumnDefinition RouterQuestionId = new ColumnDefinition(TableDefinitions.RouterCell, "RouterQuestionId", DataTypes.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition Precode = new ColumnDefinition(TableDefinitions.RouterCell, "Precode", DataTypes.NVarChar, true, 255, 0, 0, false, false);
			public static ColumnDefinition QuotaCellId = new ColumnDefinition(TableDefinitions.RouterCell, "QuotaCellId", DataTypes.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition IsOpened = new ColumnDefinition(TableDefinitions.RouterCell, "IsOpened", DataTypes.Bool, true, 0, 0, 0, false, false);
			#endregion
	    
			#region Constructor
			/// <summary>
	    /// Static constructor. Populates all variables at startup.
	    /// </summary>
				static RouterCell()
				{
				// The name keys must match the strings passed to the ColumnDefinition constructors
				// above, since lookups go by that string.
				Columns["ProjectId"] = ProjectId;
				// This is the ordered position for RouterCell: ProjectId, RouterQuestionId,
				// Precode, QuotaCellId, IsOpened.
				OrderedColumns.Add(ProjectId);
				Columns["RouterQuestionId"] = RouterQuestionId;
				OrderedColumns.Add(RouterQuestionId);
				Columns["Precode"] = Precode;
				OrderedColumns.Add(Precode);
				Columns["QuotaCellId"] = QuotaCellId;
				OrderedColumns.Add(QuotaCellId);
				Columns["IsOpened"] = IsOpened;
				OrderedColumns.Add(IsOpened);
				
				return;
			} //static ColumnDefinitions.RouterCell
			#endregion

			#region GetColumns
			/// <summary>
			/// auto-generated function to return the columns in a collection
			/// </summary>
			/// <returns>Columns hashtable</returns>
			public override Hashtable GetColumns()
			{
				return Columns;
			} //GetColumns

			/// <summary>
			/// auto-generated function to return the columns in a sorted collection
			/// </summary>
			/// <returns>OrderedColumns arraylist</returns>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			} //GetOrderedColumns
			#endregion
		} //class ColumnDefinitions.RouterCell
		#endregion

		#region RouterUserPermissions
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table RouterUserPermissions
		/// </summary>
			public class RouterUserPermissions : ColumnDefinitionCollection
			{
			#region object variables
			/// <summary>
			/// These are per-class static storage. Each nested class declares its own pair, so
			/// columns of one table never land in another's collections.
			/// </summary>
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition RouterId = new ColumnDefinition(TableDefinitions.RouterUserPermissions, "RouterId", DataTypes.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition CompanyId = new ColumnDefinition(TableDefinitions.RouterUserPermissions, "CompanyId", DataTypes.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.RouterUserPermissions, "UserId", DataTypes.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition PermissionType = new ColumnDefinition(TableDefinitions.RouterUserPermissions, "PermissionType", DataTypes.Integer, true, 0, 0, 0, true, false);
			#endregion
	    
			#region Constructor
			/// <summary>
	    /// Static constructor. Populates all variables at startup.
	    /// </summary>
				static RouterUserPermissions()
				{
				// The key and the Add must be kept together for every column. Adding only one
				// leaves the hashtable and the ordered list out of step.
				Columns["RouterId"] = RouterId;
				// The ordered list becomes RouterId, CompanyId, UserId, PermissionType, so index 3
				// is PermissionType.
				OrderedColumns.Add(RouterId);
				Columns["CompanyId"] = CompanyId;
				OrderedColumns.Add(CompanyId);
				Columns["UserId"] = UserId;
				OrderedColumns.Add(UserId);
				Columns["PermissionType"] = PermissionType;
				OrderedColumns.Add(PermissionType);
				
				return;
			} //static ColumnDefinitions.RouterUserPermissions
			#endregion

			#region GetColumns
			/// <summary>
			/// auto-generated function to return the columns in a collection
			/// </summary>
			/// <returns>Columns hashtable</returns>
			public override Hashtable GetColumns()
			{
				return Columns;
			} //GetColumns

			/// <summary>
			/// auto-generated function to return the columns in a sorted collection
			/// </summary>
			/// <returns>OrderedColumns arraylist</returns>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			} //GetOrderedColumns
			#endregion
		} //class ColumnDefinitions.RouterUserPermissions
		#endregion

		#region RouterWithPermissions
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table RouterWithPermissions
		/// </summary>
			public class RouterWithPermissions : ColumnDefinitionCollection
			{
			#region object variables
			/// <summary>
			/// These are filled once, by the static constructor below, before any static member of
			/// this class is first used.
			/// </summary>
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition RouterId = new ColumnDefinition(TableDefinitions.RouterWithPermissions, "RouterId", DataTypes.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition CompanyId = new ColumnDefinition(TableDefinitions.RouterWithPermissions, "CompanyId", DataTypes.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition CompanyName = new ColumnDefinition(TableDefinitions.RouterWithPermissions, "CompanyName", DataTypes.NVarChar, true, 255, 0, 0, false, false);
			public static ColumnDefinition Name = new ColumnDefinition(TableDefinitions.RouterWithPermissions, "Name", DataTypes.NVarChar, true, 255, 0, 0, false, false);
			public static ColumnDefinition Description = new ColumnDefinition(TableDefinitions.RouterWithPermissions, "Description", DataTypes.NVarChar, false, 2048, 0, 0, false, false);
			public static ColumnDefinition CreationDate = new ColumnDefinition(TableDefinitions.RouterWithPermissions, "CreationDate", DataTypes.Datetime, true, 0, 0, 0, false, false);
			public static ColumnDefinition Creator = new ColumnDefinition(TableDefinitions.RouterWithPermissions, "Creator", DataTypes.NVarChar, true, 255, 0, 0, false, false);
			public static ColumnDefinition UserIdWithPermission = new ColumnDefinition(TableDefinitions.RouterWithPermissions, "UserIdWithPermission", DataTypes.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition PermissionType = new ColumnDefinition(TableDefinitions.RouterWithPermissions, "PermissionType", DataTypes.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition Projects = new ColumnDefinition(TableDefinitions.RouterWithPermissions, "Projects", DataTypes.NVarChar, true, 255, 0, 0, false, false);
			#endregion
	    
			#region Constructor
			/// <summary>
	    /// Static constructor. Populates all variables at startup.
	    /// </summary>
				static RouterWithPermissions()
				{
				// Ten columns go in, in declaration order. Inserting a new column in the middle
				// shifts the position of every later column in GetOrderedColumns.
				Columns["RouterId"] = RouterId;
				// The Add order here, not the field order, decides the ordered list. The two
				// happen to match in this class.
				OrderedColumns.Add(RouterId);
				Columns["CompanyId"] = CompanyId;
				OrderedColumns.Add(CompanyId);
				Columns["CompanyName"] = CompanyName;
				OrderedColumns.Add(CompanyName);
				Columns["Name"] = Name;
				OrderedColumns.Add(Name);
				Columns["Description"] = Description;
				OrderedColumns.Add(Description);
				Columns["CreationDate"] = CreationDate;
				OrderedColumns.Add(CreationDate);
				Columns["Creator"] = Creator;
				OrderedColumns.Add(Creator);
				Columns["UserIdWithPermission"] = UserIdWithPermission;
				OrderedColumns.Add(UserIdWithPermission);
				Columns["PermissionType"] = PermissionType;
				OrderedColumns.Add(PermissionType);
				Columns["Projects"] = Projects;
				OrderedColumns.Add(Projects);
				
				return;
			} //static ColumnDefinitions.RouterWithPermissions
			#endregion

			#region GetColumns
			/// <summary>
			/// auto-generated function to return the columns in a collection
			/// </summary>
			/// <returns>Columns hashtable</returns>
			public override Hashtable GetColumns()
			{
				return Columns;
			} //GetColumns

			/// <summary>
			/// auto-generated function to return the columns in a sorted collection
			/// </summary>
			/// <returns>OrderedColumns arraylist</returns>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			} //GetOrderedColumns
			#endregion
		} //class ColumnDefinitions.RouterWithPermissions
		#endregion

		#region ReportalDslUserPermission
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table ReportalDslUserPermission
		/// </summary>
			public class ReportalDslUserPermission : ColumnDefinitionCollection
			{
			#region object variables
			/// <summary>
			/// This is separate static storage for ReportalDslUserPermission.
			/// </summary>
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
			public static ColumnDefinition ReportalDslId = new ColumnDefinition(TableDefinitions.ReportalDslUserPermission, "ReportalDslId", DataTypes.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.ReportalDslUserPermission, "UserId", DataTypes.Integer, true, 0, 0, 0, true, false);
			/// <summary>
			/// PermissionType in this table is declared as VarChar with 1 as its length argument,
			/// unlike the Integer PermissionType used by the router permission tables.
			/// </summary>
			public static ColumnDefinition PermissionType = new ColumnDefinition(TableDefinitions.ReportalDslUserPermission, "PermissionType", DataTypes.VarChar, true, 1, 0, 0, false, false);
			#endregion
	    
			#region Constructor
			/// <summary>
	    /// Static constructor. Populates all variables at startup.
	    /// </summary>
				static ReportalDslUserPermission()
				{
				// Three columns are added: ReportalDslId, UserId, PermissionType.
				Columns["ReportalDslId"] = ReportalDslId;
				OrderedColumns.Add(ReportalDslId);
				Columns["UserId"] = UserId;
				OrderedColumns.Add(UserId);
				Columns["PermissionType"] = PermissionType;
				OrderedColumns.Add(PermissionType);
				
				return;
			} //static ColumnDefinitions.ReportalDslUserPermission
			#endregion

			#region GetColumns
			/// <summary>
			/// auto-generated function to return the columns in a collection
			/// </summary>
			/// <returns>Columns hashtable</returns>
			public override Hashtable GetColumns()
			{
				return Columns;
			} //GetColumns

			/// <summary>
			/// auto-generated function to return the columns in a sorted collection
			/// </summary>
			/// <returns>OrderedColumns arraylist</returns>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			} //GetOrderedColumns
			#endregion
		} //class ColumnDefinitions.ReportalDslUserPermission
		#endregion

		#region WysiwygContainerXML
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table WysiwygContainerXML
		/// </summary>
			public class WysiwygContainerXML : ColumnDefinitionCollection
			{
			#region object variables
			/// <summary>
			/// The collections are created before the fields below are initialized and before the
			/// constructor runs.
			/// </summary>
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
			/// <summary>
			/// ContainerId is declared with the Guid type, so its values are Guids rather than
			/// integers.
			/// </summary>
			public static ColumnDefinition ContainerId = new ColumnDefinition(TableDefinitions.WysiwygContainerXML, "ContainerId", DataTypes.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition Xml = new ColumnDefinition(TableDefinitions.WysiwygContainerXML, "Xml", DataTypes.NText, true, 0, 0, 0, false, false);
			public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.WysiwygContainerXML, "LastChanged", DataTypes.Datetime, false, 0, 0, 0, false, false);
			#endregion
	    
			#region Constructor
			/// <summary>
	    /// Static constructor. Populates all variables at startup.
	    /// </summary>
				static WysiwygContainerXML()
				{
				// Keys and order must match the field names. The ordered list here is ContainerId,
				// Xml, LastChanged.
				Columns["ContainerId"] = ContainerId;
				OrderedColumns.Add(ContainerId);
				Columns["Xml"] = Xml;
				OrderedColumns.Add(Xml);
				Columns["LastChanged"] = LastChanged;
				OrderedColumns.Add(LastChanged);
				
				return;
			} //static ColumnDefinitions.WysiwygContainerXML
			#endregion

			#region GetColumns
			/// <summary>
			/// auto-generated function to return the columns in a collection
			/// </summary>
			/// <returns>Columns hashtable</returns>
			public override Hashtable GetColumns()
			{
				return Columns;
			} //GetColumns

			/// <summary>
			/// auto-generated function to return the columns in a sorted collection
			/// </summary>
			/// <returns>OrderedColumns arraylist</returns>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			} //GetOrderedColumns
			#endregion
		} //class ColumnDefinitions.WysiwygContainerXML
		#endregion

		#region ReportalFactorScore
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table ReportalFactorScore
		/// </summary>
			public class ReportalFactorScore : ColumnDefinitionCollection
			{
			#region object variables
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
			/// <summary>
			/// The last argument is true here and false for every other column shown except
			/// ReportalClusterAssignmentId. Keep that argument as it is when regenerating or
			/// copying this column.
			/// </summary>
			public static ColumnDefinition ReportalFactorScoreId = new ColumnDefinition(TableDefinitions.ReportalFactorScore, "ReportalFactorScoreId", DataTypes.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportalFactorScore, "ReportId", DataTypes.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.ReportalFactorScore, "ProjectId", DataTypes.VarChar, true, 50, 0, 0, false, false);
			public static ColumnDefinition FactorAnalysisGuid = new ColumnDefinition(TableDefinitions.ReportalFactorScore, "FactorAnalysisGuid", DataTypes.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition CalculationNumber = new ColumnDefinition(TableDefinitions.ReportalFactorScore, "CalculationNumber", DataTypes.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition CalculateRotatedScores = new ColumnDefinition(TableDefinitions.ReportalFactorScore, "CalculateRotatedScores", DataTypes.Bool, true, 0, 0, 0, false, false);
			public static ColumnDefinition DeletedTimestamp = new ColumnDefinition(TableDefinitions.ReportalFactorScore, "DeletedTimestamp", DataTypes.Datetime, false, 0, 0, 0, false, false);
			#endregion
	    
			#region Constructor
			/// <summary>
	    /// Static constructor. Populates all variables at startup.
	    /// </summary>
				static ReportalFactorScore()
				{
				// Seven columns are added, ReportalFactorScoreId first and DeletedTimestamp last.
				Columns["ReportalFactorScoreId"] = ReportalFactorScoreId;
				OrderedColumns.Add(ReportalFactorScoreId);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["ProjectId"] = ProjectId;
				OrderedColumns.Add(ProjectId);
				Columns["FactorAnalysisGuid"] = FactorAnalysisGuid;
				OrderedColumns.Add(FactorAnalysisGuid);
				Columns["CalculationNumber"] = CalculationNumber;
				OrderedColumns.Add(CalculationNumber);
				Columns["CalculateRotatedScores"] = CalculateRotatedScores;
				OrderedColumns.Add(CalculateRotatedScores);
				Columns["DeletedTimestamp"] = DeletedTimestamp;
				OrderedColumns.Add(DeletedTimestamp);
				
				return;
			} //static ColumnDefinitions.ReportalFactorScore
			#endregion

			#region GetColumns
			/// <summary>
			/// auto-generated function to return the columns in a collection
			/// </summary>
			/// <returns>Columns hashtable</returns>
			public override Hashtable GetColumns()
			{
				return Columns;
			} //GetColumns

			/// <summary>
			/// auto-generated function to return the columns in a sorted collection
			/// </summary>
			/// <returns>OrderedColumns arraylist</returns>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			} //GetOrderedColumns
			#endregion
		} //class ColumnDefinitions.ReportalFactorScore
		#endregion

		#region ReportalFactorScoreName
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table ReportalFactorScoreName
		/// </summary>
			public class ReportalFactorScoreName : ColumnDefinitionCollection
			{
			#region object variables
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
			/// <summary>
			/// This table pairs ReportalFactorScoreId with FactorNumber. Both are declared with the
			/// same flag pattern, unlike FactorScoreName.
			/// </summary>
			public static ColumnDefinition ReportalFactorScoreId = new ColumnDefinition(TableDefinitions.ReportalFactorScoreName, "ReportalFactorScoreId", DataTypes.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition FactorNumber = new ColumnDefinition(TableDefinitions.ReportalFactorScoreName, "FactorNumber", DataTypes.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition FactorScoreName = new ColumnDefinition(TableDefinitions.ReportalFactorScoreName, "FactorScoreName", DataTypes.VarChar, true, 250, 0, 0, false, false);
			#endregion
	    
			#region Constructor
			/// <summary>
	    /// Static constructor. Populates all variables at startup.
	    /// </summary>
				static ReportalFactorScoreName()
				{
				// The order is ReportalFactorScoreId, FactorNumber, FactorScoreName.
				Columns["ReportalFactorScoreId"] = ReportalFactorScoreId;
				OrderedColumns.Add(ReportalFactorScoreId);
				Columns["FactorNumber"] = FactorNumber;
				OrderedColumns.Add(FactorNumber);
				Columns["FactorScoreName"] = FactorScoreName;
				OrderedColumns.Add(FactorScoreName);
				
				return;
			} //static ColumnDefinitions.ReportalFactorScoreName
			#endregion

			#region GetColumns
			/// <summary>
			/// auto-generated function to return the columns in a collection
			/// </summary>
			/// <returns>Columns hashtable</returns>
			public override Hashtable GetColumns()
			{
				return Columns;
			} //GetColumns

			/// <summary>
			/// auto-generated function to return the columns in a sorted collection
			/// </summary>
			/// <returns>OrderedColumns arraylist</returns>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			} //GetOrderedColumns
			#endregion
		} //class ColumnDefinitions.ReportalFactorScoreName
		#endregion

		#region ReportalClusterAssignment
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table ReportalClusterAssignment
		/// </summary>
			public class ReportalClusterAssignment : ColumnDefinitionCollection
			{
			#region object variables
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
			/// <summary>
			/// This column has the same trailing-argument pattern as ReportalFactorScoreId in
			/// ReportalFactorScore.
			/// </summary>
			public static ColumnDefinition ReportalClusterAssignmentId = new ColumnDefinition(TableDefinitions.ReportalClusterAssignment, "ReportalClusterAssignmentId", DataTypes.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportalClusterAssignment, "ReportId", DataTypes.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.ReportalClusterAssignment, "ProjectId", DataTypes.VarChar, true, 50, 0, 0, false, false);
			public static ColumnDefinition ClusterAnalysisGuid = new ColumnDefinition(TableDefinitions.ReportalClusterAssignment, "ClusterAnalysisGuid", DataTypes.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition CalculationNumber = new ColumnDefinition(TableDefinitions.ReportalClusterAssignment, "CalculationNumber", DataTypes.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition VariableName = new ColumnDefinition(TableDefinitions.ReportalClusterAssignment, "VariableName", DataTypes.VarChar, true, 50, 0, 0, false, false);
			public static ColumnDefinition DeletedTimestamp = new ColumnDefinition(TableDefinitions.ReportalClusterAssignment, "DeletedTimestamp", DataTypes.Datetime, false, 0, 0, 0, false, false);
			#endregion
	    
			#region Constructor
			/// <summary>
	    /// Static constructor. Populates all variables at startup.
	    /// </summary>
				static ReportalClusterAssignment()
				{
				// Seven columns are added in declaration order. VariableName sits at index 5.
				Columns["ReportalClusterAssignmentId"] = ReportalClusterAssignmentId;
				OrderedColumns.Add(ReportalClusterAssignmentId);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["ProjectId"] = ProjectId;
				OrderedColumns.Add(ProjectId);
				Columns["ClusterAnalysisGuid"] = ClusterAnalysisGuid;
				OrderedColumns.Add(ClusterAnalysisGuid);
				Columns["CalculationNumber"] = CalculationNumber;
				OrderedColumns.Add(CalculationNumber);
				Columns["VariableName"] = VariableName;
				OrderedColumns.Add(VariableName);
				Columns["DeletedTimestamp"] = DeletedTimestamp;
				OrderedColumns.Add(DeletedTimestamp);
				
				return;
			} //static ColumnDefinitions.ReportalClusterAssignment
			#endregion

			#region GetColumns
			/// <summary>
			/// auto-generated function to return the columns in a collection
			/// </summary>
			/// <returns>Columns hashtable</returns>
			public override Hashtable GetColumns()
			{
				return Columns;
			} //GetColumns

			/// <summary>
			/// auto-generated function to return the columns in a sorted collection
			/// </summary>
			/// <returns>OrderedColumns arraylist</returns>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			} //GetOrderedColumns
			#endregion
		} //class ColumnDefinitions.ReportalClusterAssignment
		#endregion

		#region ReportalClusterAssignmentCategory
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table ReportalClusterAssignmentCategory
		/// </summary>
			public class ReportalClusterAssignmentCategory : ColumnDefinitionCollection
			{
			#region object variables
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
			/// <summary>
			/// This uses the same column name as
			/// ReportalClusterAssignment.ReportalClusterAssignmentId but a separate definition
			/// object, bound to this table.
			/// </summary>
			public static ColumnDefinition ReportalClusterAssignmentId = new ColumnDefinition(TableDefinitions.ReportalClusterAssignmentCategory, "ReportalClusterAssignmentId", DataTypes.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition ClusterNumber = new ColumnDefinition(TableDefinitions.ReportalClusterAssignmentCategory, "ClusterNumber", DataTypes.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition CategoryName = new ColumnDefinition(TableDefinitions.ReportalClusterAssignmentCategory, "CategoryName", DataTypes.VarChar, true, 250, 0, 0, false, false);
			#endregion
	    
			#region Constructor
			/// <summary>
	    /// Static constructor. Populates all variables at startup.
	    /// </summary>
				static ReportalClusterAssignmentCategory()
				{
				// The order is ReportalClusterAssignmentId, ClusterNumber, CategoryName.
				Columns["ReportalClusterAssignmentId"] = ReportalClusterAssignmentId;
				OrderedColumns.Add(ReportalClusterAssignmentId);
				Columns["ClusterNumber"] = ClusterNumber;
				OrderedColumns.Add(ClusterNumber);
				Columns["CategoryName"] = CategoryName;
				OrderedColumns.Add(CategoryName);
				
				return;
			} //static ColumnDefinitions.ReportalClusterAssignmentCategory
			#endregion

			#region GetColumns
			/// <summary>
			/// auto-generated function to return the columns in a collection
			/// </summary>
			/// <returns>Columns hashtable</returns>
			public override Hashtable GetColumns()
			{
				return Columns;
			} //GetColumns

			/// <summary>
			/// auto-generated function to return the columns in a sorted collection
			/// </summary>
			/// <returns>OrderedColumns arraylist</returns>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			} //GetOrderedColumns
			#endregion
		} //class ColumnDefinitions.ReportalClusterAssignmentCategory
		#endregion

		#region ReportCustomCss
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table ReportCustomCss
		/// </summary>
			public class ReportCustomCss : ColumnDefinitionCollection
			{
			#region object variables
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
			/// <summary>
			/// ReportId is the only identifier column in this table.
			/// </summary>
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportCustomCss, "ReportId", DataTypes.Guid, true, 0, 0, 0, false, false);
			/// <summary>
			/// The length argument is -1 here, as it is for ExtendedFilter.FilterXml. Keep it when
			/// copying the column.
			/// </summary>
			public static ColumnDefinition CustomCss = new ColumnDefinition(TableDefinitions.ReportCustomCss, "CustomCss", DataTypes.NVarChar, true, -1, 0, 0, false, false);
			#endregion
	    
			#region Constructor
			/// <summary>
	    /// Static constructor. Populates all variables at startup.
	    /// </summary>
				static ReportCustomCss()
				{
				// Two columns are added: ReportId first, then CustomCss.
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["CustomCss"] = CustomCss;
				OrderedColumns.Add(CustomCss);
				
				return;
			} //static ColumnDefinitions.ReportCustomCss
			#endregion

			#region GetColumns
			/// <summary>
			/// auto-generated function to return the columns in a collection
			/// </summary>
			/// <returns>Columns hashtable</returns>
			public override Hashtable GetColumns()
			{
				return Columns;
			} //GetColumns

			/// <summary>
			/// auto-generated function to return the columns in a sorted collection
			/// </summary>
			/// <returns>OrderedColumns arraylist</returns>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			} //GetOrderedColumns
			#endregion
		} //class ColumnDefinitions.ReportCustomCss
		#endregion

		#region ExtendedFilter
			/// <summary>
		/// Auto-generated Class to store column definitions for the db table ExtendedFilter
		/// </summary>
			public partial class ExtendedFilter : ColumnDefinitionCollection
			{
			#region object variables
			/// <summary>
			/// These are separate static collections for ExtendedFilter. They are declared before
			/// the column fields below.
			/// </summary>
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();
			/// <summary>
			/// FilterId is a Guid, and the report it belongs to is held in ReportId, also a Guid.
			/// </summary>
			public static ColumnDefinition FilterId = new ColumnDefinition(TableDefinitions.ExtendedFilter, "FilterId", DataTypes.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ExtendedFilter, "ReportId", DataTypes.Guid, true, 0, 0, 0, false, false);
			/// <summary>
			/// This column uses the same -1 length argument as ReportCustomCss.CustomCss.
			/// </summary>
			public static ColumnDefinition FilterXml = new ColumnDefinition(TableDefinitions.ExtendedFilter, "FilterXml", DataTypes.NVarChar, true, -1, 0, 0, false, false);
			public static ColumnDefinition UserId = new ColumnDefinition(TableDefinitions.ExtendedFilter, "UserId", DataTypes.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition PortalId = new ColumnDefinition(TableDefinitions.ExtendedFilter, "PortalId", DataTypes.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition IsPublic = new ColumnDefinition(TableDefinitions.ExtendedFilter, "IsPublic", DataTypes.Bool, false, 0, 0, 0, false, false);
			public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.ExtendedFilter, "LastChanged", DataTypes.Datetime, false, 0, 0, 0, false, false);
			#endregion
		} //class ColumnDefinitions.ExtendedFilter
		#endregion
	} //struct ColumnDefinitions
} //namespace Tortebex.Framework.DataService.RDataAccess
