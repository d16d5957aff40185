/*
 * Describes the columns of several SQL tables as static ColumnDefinition objects, with one nested
 * ColumnDefinitionCollection subclass per table, and each definition bound to that table's
 * TableDefinitions entry. In each class that has a static constructor, the constructor registers
 * every definition twice. It goes into a Hashtable keyed by the column name for lookup, and into
 * an ArrayList whose order is the registration order. The GetColumns and GetOrderedColumns
 * overrides hand out those same static collections. Every instance of a class therefore shares one
 * set of definitions, filled once when the runtime first initializes that type. PanelistCredit
 * declares only its definitions and collections in this class body.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public class PresentationNode : ColumnDefinitionCollection
		{
			/// <summary>
			/// Column definitions accessible using field names as indexes
			/// </summary>
			private static Hashtable Columns = new Hashtable();

			/// <summary>
			/// Column definitions in a numerically ordered list
			/// </summary>
			private static ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// Column indicating the identifier of a node
			/// </summary>
			public static ColumnDefinition NodeId = new ColumnDefinition(TableDefinitions.PresentationNode, "NodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);

			/// <summary>
			/// Column indicating the identifier of a presentation
			/// </summary>
			public static ColumnDefinition PresentationId = new ColumnDefinition(TableDefinitions.PresentationNode, "PresentationId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);

			/// <summary>
			/// ReportNodeId is registered third. It sits at index 2 of OrderedColumns, between
			/// PresentationId at 1 and NodeName at 3.
			/// </summary>
			public static ColumnDefinition ReportNodeId = new ColumnDefinition(TableDefinitions.PresentationNode, "ReportNodeId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);

			/// <summary>
			/// Column indicating the name of a node
			/// </summary>
			public static ColumnDefinition NodeName = new ColumnDefinition(TableDefinitions.PresentationNode, "NodeName", TortebexConstants.SqlParamType.NVarChar, false, 150, 0, 0, false, false);

			/// <summary>
			/// Column indicating the type of a node
			/// </summary>
			public static ColumnDefinition NodeType = new ColumnDefinition(TableDefinitions.PresentationNode, "NodeType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

			/// <summary>
			/// Column containing serialized report state XML
			/// </summary>
			public static ColumnDefinition ReportStateXml = new ColumnDefinition(TableDefinitions.PresentationNode, "ReportStateXml", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);

			/// <summary>
			/// Column indicating the identifier of a parent node
			/// </summary>
			public static ColumnDefinition ParentNodeId = new ColumnDefinition(TableDefinitions.PresentationNode, "ParentNodeId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);

			/// <summary>
			/// Column indicating the sort position of a node
			/// </summary>
			public static ColumnDefinition Sort = new ColumnDefinition(TableDefinitions.PresentationNode, "Sort", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			/// <summary>
			/// These two underscore-prefixed columns are registered like every other column here,
			/// at indices 8 and 9 of OrderedColumns. Code that walks the ordered list treats them
			/// the same as the other twelve columns.
			/// </summary>
			public static ColumnDefinition _RelativeToID = new ColumnDefinition(TableDefinitions.PresentationNode, "_RelativeToID", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
			/// <summary>
			/// _RelativeToPosition is the only Char column in this class. It passes 1 in the fifth
			/// argument, the position where NodeName passes 150 and ExportLoop_parameterId passes
			/// 100.
			/// </summary>
			public static ColumnDefinition _RelativeToPosition = new ColumnDefinition(TableDefinitions.PresentationNode, "_RelativeToPosition", TortebexConstants.SqlParamType.Char, false, 1, 0, 0, false, false);

			/// <summary>
			/// Registered at index 10. Hashtable compares string keys case-sensitively, so
			/// Columns["exportloop_parameterid"] returns null; only the exact mixed-case name finds
			/// this definition.
			/// </summary>
			public static ColumnDefinition ExportLoop_parameterId = new ColumnDefinition(TableDefinitions.PresentationNode, "ExportLoop_parameterId", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);

			/// <summary>
			/// Column indicating if the node state is locked to defined values
			/// </summary>
			public static ColumnDefinition OverrideUserState = new ColumnDefinition(TableDefinitions.PresentationNode, "OverrideUserState", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);

			/// <summary>
			/// LastChanged is registered at index 12. That leaves OverrideStateSettings as the
			/// final entry, at index 13.
			/// </summary>
			public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.PresentationNode, "LastChanged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);

			/// <summary>
			/// Column containing serialized <i>override</i> state
			/// </summary>
			public static ColumnDefinition OverrideStateSettings = new ColumnDefinition(TableDefinitions.PresentationNode, "OverrideStateSettings", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);


			/// <summary>
			/// Runs once per type before its first use, and after all static field initializers
			/// have run in textual order, so both collections and all fourteen definitions already
			/// exist here. Each column needs both statements of its pair: the Hashtable assignment
			/// makes lookup by name work, and the Add fixes its position in the ordered list. A
			/// definition declared above but not registered here appears in neither collection.
			/// </summary>
			static PresentationNode()
			{

				// The string key repeats the name passed to the ColumnDefinition constructor, and
				// nothing ties the two together. Renaming a column means changing both, or lookups
				// by the new name return null. Indexer assignment silently replaces an existing
				// key, so registering a name twice would leave one Hashtable entry but two
				// ArrayList entries, and the two counts would disagree.
				Columns["NodeId"] = NodeId;
				// ArrayList.Add appends, so the order of OrderedColumns is exactly the order of
				// these calls. NodeId, added first, is index 0.
				OrderedColumns.Add(NodeId);

				Columns["PresentationId"] = PresentationId;
				OrderedColumns.Add(PresentationId);

				Columns["ReportNodeId"] = ReportNodeId;
				OrderedColumns.Add(ReportNodeId);

				Columns["NodeName"] = NodeName;
				OrderedColumns.Add(NodeName);

				Columns["NodeType"] = NodeType;
				OrderedColumns.Add(NodeType);

				Columns["ReportStateXml"] = ReportStateXml;
				OrderedColumns.Add(ReportStateXml);

				// ParentNodeId lands at index 6. Sort follows at 7, then the underscore-prefixed
				// columns at 8 and 9.
				Columns["ParentNodeId"] = ParentNodeId;
				OrderedColumns.Add(ParentNodeId);

				Columns["Sort"] = Sort;
				OrderedColumns.Add(Sort);

				Columns["_RelativeToID"] = _RelativeToID;
				OrderedColumns.Add(_RelativeToID);

				Columns["_RelativeToPosition"] = _RelativeToPosition;
				OrderedColumns.Add(_RelativeToPosition);

				Columns["ExportLoop_parameterId"] = ExportLoop_parameterId;
				OrderedColumns.Add(ExportLoop_parameterId);

				Columns["OverrideUserState"] = OverrideUserState;
				OrderedColumns.Add(OverrideUserState);

				Columns["LastChanged"] = LastChanged;
				OrderedColumns.Add(LastChanged);
				
				// This is the final registration. Provided no name above repeats, OrderedColumns
				// now holds 14 entries and Columns holds 14 keys.
				Columns["OverrideStateSettings"] = OverrideStateSettings;
				OrderedColumns.Add(OverrideStateSettings);
			
			}
			
			/// <summary>
			/// Return the table columns
			/// </summary>
			public override Hashtable GetColumns()
			{
				// Returns the static Hashtable itself rather than a copy. Any entry a caller adds
				// or removes through it changes lookups for every PresentationNode instance and
				// every later caller.
				return Columns;
			}

			/// <summary>
			/// Return the ordered table columns
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				// Returns the same list the static constructor filled. Inserting, removing or
				// sorting through the returned reference changes the column order for every user
				// of this class.
				return OrderedColumns;
			}
		}
		
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public class PresentationNode_SelfRef : ColumnDefinitionCollection
		{
			/// <summary>
			/// readonly stops the fields from being pointed at new collections, but the contents
			/// can still change through the references that GetColumns and GetOrderedColumns
			/// return.
			/// </summary>
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();
			
			/// <summary>
			/// NodeId and ParentNodeId both pass true as the eighth argument, where LevelsBelow
			/// passes false. These definitions bind to TableDefinitions.PresentationNode_SelfRef,
			/// so this NodeId is a different object from PresentationNode.NodeId even though the
			/// names match. Each class keeps its own collections, so the two are never mixed in one
			/// lookup.
			/// </summary>
			public static ColumnDefinition NodeId = new ColumnDefinition(TableDefinitions.PresentationNode_SelfRef,"NodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition ParentNodeId = new ColumnDefinition(TableDefinitions.PresentationNode_SelfRef,"ParentNodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition LevelsBelow = new ColumnDefinition(TableDefinitions.PresentationNode_SelfRef,"LevelsBelow", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false,false);

			/// <summary>
			/// Registers three columns: NodeId at index 0, ParentNodeId at 1 and LevelsBelow at 2.
			/// </summary>
			static PresentationNode_SelfRef()
			{

				Columns["NodeId"] = NodeId;
				OrderedColumns.Add(NodeId);

				Columns["ParentNodeId"] = ParentNodeId;
				OrderedColumns.Add(ParentNodeId);

				Columns["LevelsBelow"] = LevelsBelow;
				OrderedColumns.Add(LevelsBelow);

			}
			
			/// <summary>
			/// Hands every caller this class's one shared lookup table of three entries.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared three-entry list, in the order set by the static constructor.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public class GridViewCategory : ColumnDefinitionCollection
		{

			private static readonly Hashtable Columns = new Hashtable();
			
			private static readonly ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// Every definition in this class passes TableDefinitions.GridViewCategory. When a
			/// class is copied to describe another table, this first argument must change on every
			/// line, because nothing here checks that it matches the class doing the registration.
			/// </summary>
			public static ColumnDefinition CategoryId = new ColumnDefinition(TableDefinitions.GridViewCategory,"CategoryId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition CategoryName = new ColumnDefinition(TableDefinitions.GridViewCategory,"CategoryName", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false,false);
			public static ColumnDefinition CategoryType = new ColumnDefinition(TableDefinitions.GridViewCategory,"CategoryType", TortebexConstants.SqlParamType.Integer, true, 100, 0, 0, false,false);

			/// <summary>
			/// Registration order gives CategoryId index 0, CategoryName 1 and CategoryType 2.
			/// </summary>
			static GridViewCategory()
			{

				Columns["CategoryId"] = CategoryId;
				OrderedColumns.Add(CategoryId);

				Columns["CategoryName"] = CategoryName;
				OrderedColumns.Add(CategoryName);

				Columns["CategoryType"] = CategoryType;
				OrderedColumns.Add(CategoryType);
			}
			
			/// <summary>
			/// Same shared-instance behaviour as the other GetColumns overrides: callers receive
			/// the static table, not a copy.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the three-entry static list filled by the static constructor.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public class GridViewDefinition : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			
			private static readonly ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// Only ViewDefinitionId passes true as the eighth argument. In every class in this
			/// file, the columns passing true there are declared and registered before all the
			/// others.
			/// </summary>
			public static ColumnDefinition ViewDefinitionId = new ColumnDefinition(TableDefinitions.GridViewDefinition,"ViewDefinitionId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition ViewDefinitionName = new ColumnDefinition(TableDefinitions.GridViewDefinition,"ViewDefinitionName", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false,false);
			public static ColumnDefinition ViewDefinitionXml = new ColumnDefinition(TableDefinitions.GridViewDefinition,"ViewDefinitionXml", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false,false);
			/// <summary>
			/// This CategoryId has the same name as GridViewCategory.CategoryId, but it is a
			/// separate ColumnDefinition bound to TableDefinitions.GridViewDefinition and is
			/// registered only in this class's collections.
			/// </summary>
			public static ColumnDefinition CategoryId = new ColumnDefinition(TableDefinitions.GridViewDefinition,"CategoryId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);

			/// <summary>
			/// Registers four columns, with CategoryId last at index 3.
			/// </summary>
			static GridViewDefinition()
			{

				Columns["ViewDefinitionId"] = ViewDefinitionId;
				OrderedColumns.Add(ViewDefinitionId);

				Columns["ViewDefinitionName"] = ViewDefinitionName;
				OrderedColumns.Add(ViewDefinitionName);

				Columns["ViewDefinitionXml"] = ViewDefinitionXml;
				OrderedColumns.Add(ViewDefinitionXml);

				Columns["CategoryId"] = CategoryId;
				OrderedColumns.Add(CategoryId);

			}
			
			/// <summary>
			/// Returns the shared four-entry lookup table.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared four-entry ordered list.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public class ReportParamValueLang : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			
			private static readonly ArrayList OrderedColumns = new ArrayList();
			
			/// <summary>
			/// NodeId and LanguageId both pass true as the eighth argument and are registered
			/// first. ValueTitle, which passes false, comes last.
			/// </summary>
			public static ColumnDefinition NodeId = new ColumnDefinition(TableDefinitions.ReportParamValueLang,"NodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition LanguageId = new ColumnDefinition(TableDefinitions.ReportParamValueLang,"LanguageId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true,false);
			public static ColumnDefinition ValueTitle = new ColumnDefinition(TableDefinitions.ReportParamValueLang,"ValueTitle", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false,false);

			/// <summary>
			/// Registers NodeId at 0, LanguageId at 1 and ValueTitle at 2.
			/// </summary>
			static ReportParamValueLang()
			{

				Columns["NodeId"] = NodeId;
				OrderedColumns.Add(NodeId);

				Columns["LanguageId"] = LanguageId;
				OrderedColumns.Add(LanguageId);

				Columns["ValueTitle"] = ValueTitle;
				OrderedColumns.Add(ValueTitle);

			}
			
			/// <summary>
			/// Returns the static lookup table shared by all instances.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the static ordered list shared by all instances.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public class ReportParamVal_SelfRef : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			
			private static readonly ArrayList OrderedColumns = new ArrayList();
			
			/// <summary>
			/// These three definitions repeat the names, types and argument values of
			/// PresentationNode_SelfRef's columns, in the same order. They bind to
			/// TableDefinitions.ReportParamVal_SelfRef and live in this class's own static
			/// collections.
			/// </summary>
			public static ColumnDefinition NodeId = new ColumnDefinition(TableDefinitions.ReportParamVal_SelfRef,"NodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition ParentNodeId = new ColumnDefinition(TableDefinitions.ReportParamVal_SelfRef,"ParentNodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition LevelsBelow = new ColumnDefinition(TableDefinitions.ReportParamVal_SelfRef,"LevelsBelow", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

			/// <summary>
			/// Registers NodeId at index 0, ParentNodeId at 1 and LevelsBelow at 2, mirroring
			/// PresentationNode_SelfRef.
			/// </summary>
			static ReportParamVal_SelfRef()
			{

				Columns["NodeId"] = NodeId;
				OrderedColumns.Add(NodeId);

				Columns["ParentNodeId"] = ParentNodeId;
				OrderedColumns.Add(ParentNodeId);

				Columns["LevelsBelow"] = LevelsBelow;
				OrderedColumns.Add(LevelsBelow);

			}
			
			/// <summary>
			/// Returns the shared lookup table of three entries.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared three-entry list.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public class ReportParameterLang : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			
			private static readonly ArrayList OrderedColumns = new ArrayList();
			
			/// <summary>
			/// The layout follows ReportParamValueLang: a Guid column and LanguageId first, both
			/// passing true as the eighth argument, then an NVarChar title with 100 in the fifth
			/// argument.
			/// </summary>
			public static ColumnDefinition ParameterId = new ColumnDefinition(TableDefinitions.ReportParameterLang,"ParameterId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition LanguageId = new ColumnDefinition(TableDefinitions.ReportParameterLang,"LanguageId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true,false);
			public static ColumnDefinition ParameterTitle = new ColumnDefinition(TableDefinitions.ReportParameterLang,"ParameterTitle", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false,false);


			/// <summary>
			/// Registers ParameterId at 0, LanguageId at 1 and ParameterTitle at 2.
			/// </summary>
			static ReportParameterLang()
			{
				Columns["ParameterId"] = ParameterId;
				OrderedColumns.Add(ParameterId);

				Columns["LanguageId"] = LanguageId;
				OrderedColumns.Add(LanguageId);

				Columns["ParameterTitle"] = ParameterTitle;
				OrderedColumns.Add(ParameterTitle);
			}
			
			/// <summary>
			/// Returns the shared lookup table.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared ordered list.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public class project_titles : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			
			private static readonly ArrayList OrderedColumns = new ArrayList();
			
			/// <summary>
			/// Names in this class are lower case with underscores. Because keys match
			/// case-sensitively, Columns["project_id"] finds this definition while
			/// Columns["Project_Id"] returns null. Note that title_txt passes false as the fourth
			/// argument, where ValueTitle and ParameterTitle pass true.
			/// </summary>
			public static ColumnDefinition project_id = new ColumnDefinition(TableDefinitions.project_titles,"project_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition lang_num = new ColumnDefinition(TableDefinitions.project_titles,"lang_num", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition title_txt = new ColumnDefinition(TableDefinitions.project_titles,"title_txt", TortebexConstants.SqlParamType.NVarChar, false, 256, 0, 0, false,false);


			/// <summary>
			/// Registers project_id at 0, lang_num at 1 and title_txt at 2.
			/// </summary>
			static project_titles()
			{
				Columns["project_id"] = project_id;
				OrderedColumns.Add(project_id);

				Columns["lang_num"] = lang_num;
				OrderedColumns.Add(lang_num);

				Columns["title_txt"] = title_txt;
				OrderedColumns.Add(title_txt);
			}
			
			/// <summary>
			/// Returns the shared lookup table.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared ordered list.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public class ReportPanelistExportedUnits : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			
			private static readonly ArrayList OrderedColumns = new ArrayList();
			
			/// <summary>
			/// ReportId (Guid) and PanelistId (Integer) both pass true as the eighth argument and
			/// are registered first. ExportedUnits is the only column that passes false.
			/// </summary>
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportPanelistExportedUnits,"ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition PanelistId = new ColumnDefinition(TableDefinitions.ReportPanelistExportedUnits,"PanelistId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition ExportedUnits = new ColumnDefinition(TableDefinitions.ReportPanelistExportedUnits,"ExportedUnits", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false,false);

			/// <summary>
			/// Registers ReportId at 0, PanelistId at 1 and ExportedUnits at 2.
			/// </summary>
			static ReportPanelistExportedUnits()
			{

				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);

				Columns["PanelistId"] = PanelistId;
				OrderedColumns.Add(PanelistId);

				Columns["ExportedUnits"] = ExportedUnits;
				OrderedColumns.Add(ExportedUnits);

			}
			
			/// <summary>
			/// Returns the shared lookup table.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared ordered list.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public class ReportPanelistPermission : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			
			private static readonly ArrayList OrderedColumns = new ArrayList();
			
			/// <summary>
			/// This class defines eleven columns. ReportId and PanelistId, registered at indices 0
			/// and 1, are the only ones passing true as the eighth argument.
			/// </summary>
			public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportPanelistPermission,"ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition PanelistId = new ColumnDefinition(TableDefinitions.ReportPanelistPermission,"PanelistId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition PermissionType = new ColumnDefinition(TableDefinitions.ReportPanelistPermission,"PermissionType", TortebexConstants.SqlParamType.VarChar, false, 1, 0, 0, false,false);
			public static ColumnDefinition ExpiryDate = new ColumnDefinition(TableDefinitions.ReportPanelistPermission,"ExpiryDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false,false);
			public static ColumnDefinition PersReportLevelTableName = new ColumnDefinition(TableDefinitions.ReportPanelistPermission,"PersReportLevelTableName", TortebexConstants.SqlParamType.VarChar, false, 20, 0, 0, false,false);
			public static ColumnDefinition PersReportLevelRelationName = new ColumnDefinition(TableDefinitions.ReportPanelistPermission,"PersReportLevelRelationName", TortebexConstants.SqlParamType.VarChar, false, 30, 0, 0, false,false);
			public static ColumnDefinition PersReportCode = new ColumnDefinition(TableDefinitions.ReportPanelistPermission,"PersReportCode", TortebexConstants.SqlParamType.VarChar, false, 1024, 0, 0, false,false);
			/// <summary>
			/// This column is named ExportUnits, not ExportedUnits as in
			/// ReportPanelistExportedUnits. Looking up "ExportedUnits" in this class's Columns
			/// returns null.
			/// </summary>
			public static ColumnDefinition ExportUnits = new ColumnDefinition(TableDefinitions.ReportPanelistPermission,"ExportUnits", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false,false);
			public static ColumnDefinition Role = new ColumnDefinition(TableDefinitions.ReportPanelistPermission,"Role", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false,false);
			/// <summary>
			/// Filter and FilterTitle pass 0 in the fifth argument. The other character columns in
			/// this class pass 1, 20, 30, 1024 and 32 there.
			/// </summary>
			public static ColumnDefinition Filter = new ColumnDefinition(TableDefinitions.ReportPanelistPermission,"Filter", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false,false);
			public static ColumnDefinition FilterTitle = new ColumnDefinition(TableDefinitions.ReportPanelistPermission,"FilterTitle", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false,false);

			/// <summary>
			/// Registers all eleven columns in declaration order, from ReportId at index 0 to
			/// FilterTitle at index 10.
			/// </summary>
			static ReportPanelistPermission()
			{

				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);

				Columns["PanelistId"] = PanelistId;
				OrderedColumns.Add(PanelistId);

				Columns["PermissionType"] = PermissionType;
				OrderedColumns.Add(PermissionType);

				Columns["ExpiryDate"] = ExpiryDate;
				OrderedColumns.Add(ExpiryDate);

				Columns["PersReportLevelTableName"] = PersReportLevelTableName;
				OrderedColumns.Add(PersReportLevelTableName);

				Columns["PersReportLevelRelationName"] = PersReportLevelRelationName;
				OrderedColumns.Add(PersReportLevelRelationName);

				Columns["PersReportCode"] = PersReportCode;
				OrderedColumns.Add(PersReportCode);

				Columns["ExportUnits"] = ExportUnits;
				OrderedColumns.Add(ExportUnits);

				Columns["Role"] = Role;
				OrderedColumns.Add(Role);

				Columns["Filter"] = Filter;
				OrderedColumns.Add(Filter);

				Columns["FilterTitle"] = FilterTitle;
				OrderedColumns.Add(FilterTitle);

			}
			
			/// <summary>
			/// Returns the shared lookup table of eleven entries.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared eleven-entry list.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public class PanelPortalRuntime : ColumnDefinitionCollection
		{
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// The first four columns, ProjectId, PortalId, IsTest and SortOrder, pass true as the
			/// eighth argument. The remaining four pass false.
			/// </summary>
			public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.PanelPortalRuntime, "ProjectId", TortebexConstants.SqlParamType.VarChar, true, 50, 0, 0, true, false);
			public static ColumnDefinition PortalId = new ColumnDefinition(TableDefinitions.PanelPortalRuntime, "PortalId", TortebexConstants.SqlParamType.VarChar, true, 64, 0, 0, true, false);
			public static ColumnDefinition IsTest = new ColumnDefinition(TableDefinitions.PanelPortalRuntime, "IsTest", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, true, false);
			public static ColumnDefinition SortOrder = new ColumnDefinition(TableDefinitions.PanelPortalRuntime, "SortOrder", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			/// <summary>
			/// RuntimeBinary is an Image column and passes true as the fourth argument. Only
			/// IsDefault and PortalCode, the last two columns, pass false there.
			/// </summary>
			public static ColumnDefinition RuntimeBinary = new ColumnDefinition(TableDefinitions.PanelPortalRuntime, "RuntimeBinary", TortebexConstants.SqlParamType.Image, true, 0, 0, 0, false, false);
			public static ColumnDefinition LastPublished = new ColumnDefinition(TableDefinitions.PanelPortalRuntime, "LastPublished", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			public static ColumnDefinition IsDefault = new ColumnDefinition(TableDefinitions.PanelPortalRuntime, "IsDefault", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
			public static ColumnDefinition PortalCode = new ColumnDefinition(TableDefinitions.PanelPortalRuntime, "PortalCode", TortebexConstants.SqlParamType.NVarChar, false, 64, 0, 0, false, false);

			/// <summary>
			/// Registers eight columns, from ProjectId at index 0 to PortalCode at index 7.
			/// </summary>
			static PanelPortalRuntime()
			{

				Columns["ProjectId"] = ProjectId;
				OrderedColumns.Add(ProjectId);

				Columns["PortalId"] = PortalId;
				OrderedColumns.Add(PortalId);
				
				Columns["IsTest"] = IsTest;
				OrderedColumns.Add(IsTest);

				Columns["SortOrder"] = SortOrder;
				OrderedColumns.Add(SortOrder);

				Columns["RuntimeBinary"] = RuntimeBinary;
				OrderedColumns.Add(RuntimeBinary);

				Columns["LastPublished"] = LastPublished;
				OrderedColumns.Add(LastPublished);
				
				Columns["IsDefault"] = IsDefault;
				OrderedColumns.Add(IsDefault);
				
				Columns["PortalCode"] = PortalCode;
				OrderedColumns.Add(PortalCode);
			}
			
			/// <summary>
			/// Returns the shared lookup table of eight entries.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared eight-entry list.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public class PanelPortalPreview : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// PortalId passes the same type and fifth argument (VarChar, 64) as
			/// PanelPortalRuntime.PortalId. It is still a separate definition bound to
			/// TableDefinitions.PanelPortalPreview.
			/// </summary>
			public static ColumnDefinition PortalId = new ColumnDefinition(TableDefinitions.PanelPortalPreview, "PortalId", TortebexConstants.SqlParamType.VarChar, true, 64, 0, 0, true, false);
			public static ColumnDefinition SortOrder = new ColumnDefinition(TableDefinitions.PanelPortalPreview, "SortOrder", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition PreviewBinary = new ColumnDefinition(TableDefinitions.PanelPortalPreview, "PreviewBinary", TortebexConstants.SqlParamType.Image, true, 0, 0, 0, false, false);
			public static ColumnDefinition LastPublished = new ColumnDefinition(TableDefinitions.PanelPortalPreview, "LastPublished", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);

			/// <summary>
			/// Registers PortalId at 0, SortOrder at 1, PreviewBinary at 2 and LastPublished at 3.
			/// </summary>
			static PanelPortalPreview()
			{

				Columns["PortalId"] = PortalId;
				OrderedColumns.Add(PortalId);

				Columns["SortOrder"] = SortOrder;
				OrderedColumns.Add(SortOrder);

				Columns["PreviewBinary"] = PreviewBinary;
				OrderedColumns.Add(PreviewBinary);

				Columns["LastPublished"] = LastPublished;
				OrderedColumns.Add(LastPublished);
			}
			
			/// <summary>
			/// Returns the shared lookup table.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Returns the shared ordered list.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		
		
		/// <summary>
		/// Stores column definitions for records
		/// </summary>
		public partial class PanelistCredit : ColumnDefinitionCollection
		{
			/// <summary>
			/// These collections are filled only by explicit registration, as in the other classes'
			/// static constructors. Declaring a ColumnDefinition field does not add it to either
			/// collection.
			/// </summary>
			private static readonly Hashtable Columns = new Hashtable();
			
			private static readonly ArrayList OrderedColumns = new ArrayList();
			
			/// <summary>
			/// CreditId is the only column passing true as the eighth argument, and, as in every
			/// class here, it is declared first.
			/// </summary>
			public static ColumnDefinition CreditId = new ColumnDefinition(TableDefinitions.PanelistCredit, "CreditId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition PanelistId = new ColumnDefinition(TableDefinitions.PanelistCredit, "PanelistId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition SecondaryPanelistId = new ColumnDefinition(TableDefinitions.PanelistCredit, "SecondaryPanelistId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition PanelistTransactionId = new ColumnDefinition(TableDefinitions.PanelistCredit, "PanelistTransactionId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
			public static ColumnDefinition SectionId = new ColumnDefinition(TableDefinitions.PanelistCredit, "SectionId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
			public static ColumnDefinition SurveyId = new ColumnDefinition(TableDefinitions.PanelistCredit, "SurveyId", TortebexConstants.SqlParamType.NVarChar, false, 24, 0, 0, false, false);
			/// <summary>
			/// Credit is the only definition in this file with nonzero sixth and seventh arguments,
			/// 12 and 4. Every other definition passes 0 in both positions.
			/// </summary>
			public static ColumnDefinition Credit = new ColumnDefinition(TableDefinitions.PanelistCredit, "Credit", TortebexConstants.SqlParamType.Decimal, true, 0, 12, 4, false, false);
			public static ColumnDefinition Comment = new ColumnDefinition(TableDefinitions.PanelistCredit, "Comment", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false, false);
			public static ColumnDefinition Created = new ColumnDefinition(TableDefinitions.PanelistCredit, "Created", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			/// <summary>
			/// Pending is the last of the ten definitions declared in this class body, after
			/// Created. Their declaration order runs from CreditId to Pending.
			/// </summary>
			public static ColumnDefinition Pending = new ColumnDefinition(TableDefinitions.PanelistCredit, "Pending", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
		}
	}
}
