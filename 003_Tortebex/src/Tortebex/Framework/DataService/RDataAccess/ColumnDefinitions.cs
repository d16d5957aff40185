/*
 * Describes the columns of several database tables as static ColumnDefinition objects, one nested
 * class per table, each deriving from ColumnDefinitionCollection. Each class with a static
 * constructor builds its definitions there. It passes the table from TableDefinitions, the column
 * name, a TortebexConstants.SqlParamType and further numeric and flag arguments. It then registers
 * each definition twice: by name in a Hashtable and by position in an ArrayList. The GetColumns
 * and GetOrderedColumns overrides return those two shared collections, so callers can look a
 * column up by name or walk the columns in registration order. All of this state is static, so
 * every instance of a class sees the same definitions, built once on first use of that class.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
    #pragma warning disable 1591

	public partial struct ColumnDefinitions
	{
        
		/// <summary>
		/// Four columns on TableDefinitions.AnalystTablePropChange, registered in declaration
		/// order. The other classes below follow the same pattern.
		/// </summary>
		public class AnalystTablePropChange : ColumnDefinitionCollection
		{
			/// <summary>
			/// Shared by every instance. GetColumns returns this exact Hashtable, keyed by column
			/// name, so a change any caller makes to it is seen by all later callers. The field
			/// initializer runs before the static constructor body, so the table already exists
			/// when the constructor fills it.
			/// </summary>
			private static Hashtable Columns = new Hashtable();
            /// <summary>
            /// Holds the same definitions as Columns, in the order the static constructor adds
            /// them. GetOrderedColumns returns this list itself, not a copy.
            /// </summary>
            private static ArrayList OrderedColumns = new ArrayList();
			
			/// <summary>
			/// Public and not readonly. Columns and OrderedColumns keep the instance the static
			/// constructor stored, so assigning this field afterwards would leave the two
			/// collections still holding the old definition.
			/// </summary>
			public static ColumnDefinition TableId;
			
			/// <summary>
			/// XPath is a VarChar column here; its value is stored as a plain string column and is
			/// not read or parsed by this code.
			/// </summary>
			public static ColumnDefinition XPath;
			
			public static ColumnDefinition NewValue;
			
			public static ColumnDefinition LastChanged;


		    /// <summary>
		    /// The runtime runs this once, before the first access to a static member of the class
		    /// or the first instance is created. If any ColumnDefinition constructor throws here,
		    /// every later use of the class fails with TypeInitializationException. Reading
		    /// TableDefinitions.AnalystTablePropChange also makes that type initialize first.
		    /// </summary>
		    static AnalystTablePropChange()
		    {
		        // The fifth argument is nonzero only for the two string columns in this class: 500
		        // for the VarChar XPath and 1000 for the NVarChar NewValue. The Guid and Datetime
		        // columns pass 0.
		        TableId = new ColumnDefinition(TableDefinitions.AnalystTablePropChange, "TableId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
		        XPath = new ColumnDefinition(TableDefinitions.AnalystTablePropChange, "XPath", TortebexConstants.SqlParamType.VarChar, true, 500, 0, 0, true, false);
		        NewValue = new ColumnDefinition(TableDefinitions.AnalystTablePropChange, "NewValue", TortebexConstants.SqlParamType.NVarChar, true, 1000, 0, 0, false, false);
		        // LastChanged is the only column in this class that passes false as the fourth
		        // argument.
		        LastChanged = new ColumnDefinition(TableDefinitions.AnalystTablePropChange, "LastChanged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);

		        // The key string must match the name passed to the constructor above, because
		        // Hashtable compares string keys case-sensitively by default.
		        // GetColumns()["TableId"] finds this definition, while ["tableid"] yields null.
		        // Assigning through the indexer replaces an existing entry rather than throwing,
		        // so a repeated name would leave one entry here but two in OrderedColumns.
		        Columns["TableId"] = TableId;
		        // Each Add appends, so the list follows the order of these calls: index 0 is
		        // TableId, 1 is XPath, 2 is NewValue and 3 is LastChanged. Reordering these lines
		        // changes what GetOrderedColumns yields, even if the field declarations stay where
		        // they are.
		        OrderedColumns.Add(TableId);
		        Columns["XPath"] = XPath;
		        OrderedColumns.Add(XPath);
		        Columns["NewValue"] = NewValue;
		        OrderedColumns.Add(NewValue);
		        Columns["LastChanged"] = LastChanged;
		        OrderedColumns.Add(LastChanged);
		    }

			/// <summary>
			/// Returns the shared static table rather than per-instance state, so all instances of
			/// this class give the same result.
			/// </summary>
			public override Hashtable GetColumns()
			{
                return Columns;
			}

            /// <summary>
            /// Yields the same four definitions as GetColumns, in registration order, with a count
            /// of 4.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }
        
		/// <summary>
		/// Three columns on TableDefinitions.AnalystTableFilter. Both Guid columns pass true in the
		/// fourth and eighth positions, while LastChanged passes false in both.
		/// </summary>
		public class AnalystTableFilter : ColumnDefinitionCollection
		{
			private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();
			
			public static ColumnDefinition TableId;
			
			public static ColumnDefinition FilterNodeId;
			
			public static ColumnDefinition LastChanged;


		    static AnalystTableFilter()
		    {
		        // TableId here is built with TableDefinitions.AnalystTableFilter, so it is a
		        // different object from AnalystTablePropChange.TableId despite the same name and
		        // type.
		        TableId = new ColumnDefinition(TableDefinitions.AnalystTableFilter, "TableId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
		        FilterNodeId = new ColumnDefinition(TableDefinitions.AnalystTableFilter, "FilterNodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
		        LastChanged = new ColumnDefinition(TableDefinitions.AnalystTableFilter, "LastChanged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);

		        // Registered in declaration order, so GetOrderedColumns gives TableId,
		        // FilterNodeId and LastChanged at indexes 0 to 2.
		        Columns["TableId"] = TableId;
		        OrderedColumns.Add(TableId);
		        Columns["FilterNodeId"] = FilterNodeId;
		        OrderedColumns.Add(FilterNodeId);
		        Columns["LastChanged"] = LastChanged;
		        OrderedColumns.Add(LastChanged);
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
		/// Four columns on TableDefinitions.AnalystView: two Guid ids and two Integer user columns.
		/// </summary>
		public class AnalystView : ColumnDefinitionCollection
		{
			private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();
			
			public static ColumnDefinition AnalystViewId;
			
			public static ColumnDefinition ReportId;
			
			public static ColumnDefinition UserId;
			
			public static ColumnDefinition EnduserId;


		    static AnalystView()
		    {
		        // Only AnalystViewId passes true as the eighth argument. ReportId is also a Guid
		        // but passes false there, and the two Integer columns pass false as the fourth
		        // argument.
		        AnalystViewId = new ColumnDefinition(TableDefinitions.AnalystView, "AnalystViewId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
		        ReportId = new ColumnDefinition(TableDefinitions.AnalystView, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
		        UserId = new ColumnDefinition(TableDefinitions.AnalystView, "UserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		        EnduserId = new ColumnDefinition(TableDefinitions.AnalystView, "EnduserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

		        // Four name and list pairs in declaration order: AnalystViewId at index 0,
		        // EnduserId at index 3.
		        Columns["AnalystViewId"] = AnalystViewId;
		        OrderedColumns.Add(AnalystViewId);
		        Columns["ReportId"] = ReportId;
		        OrderedColumns.Add(ReportId);
		        Columns["UserId"] = UserId;
		        OrderedColumns.Add(UserId);
		        Columns["EnduserId"] = EnduserId;
		        OrderedColumns.Add(EnduserId);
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
		/// Fifteen columns on TableDefinitions.AnalystNode, the largest class here apart from
		/// projects and recurrencepattern.
		/// </summary>
		public class AnalystNode : ColumnDefinitionCollection
		{
			private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();
			
			public static ColumnDefinition NodeId;
			
			public static ColumnDefinition ParentNodeId;
			
			public static ColumnDefinition NodeName;
			
			public static ColumnDefinition NodeType;
			
			public static ColumnDefinition Sort;
			
			/// <summary>
			/// The leading underscore is part of the column name. Both the constructor and the
			/// Hashtable key use "_RelativeToPosition", so a lookup by "RelativeToPosition" returns
			/// null.
			/// </summary>
			public static ColumnDefinition _RelativeToPosition;
			
			public static ColumnDefinition _RelativeToID;
			
			public static ColumnDefinition ZippedComponentXml;
			
			public static ColumnDefinition StyleId;
			
			public static ColumnDefinition LastChanged;
			
			public static ColumnDefinition UserId;
			
			public static ColumnDefinition EnduserId;
			
			public static ColumnDefinition ReportId;
			
			public static ColumnDefinition ConditionalFormattingXml;
			
			public static ColumnDefinition PanelistId;


		    static AnalystNode()
		    {
		        // NodeId is the only AnalystNode column that passes true as the eighth argument.
		        NodeId = new ColumnDefinition(TableDefinitions.AnalystNode, "NodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
		        ParentNodeId = new ColumnDefinition(TableDefinitions.AnalystNode, "ParentNodeId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
		        NodeName = new ColumnDefinition(TableDefinitions.AnalystNode, "NodeName", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);
		        NodeType = new ColumnDefinition(TableDefinitions.AnalystNode, "NodeType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
		        Sort = new ColumnDefinition(TableDefinitions.AnalystNode, "Sort", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		        // A Char type with 1 as the fifth argument; this is the only Char column in the
		        // file.
		        _RelativeToPosition = new ColumnDefinition(TableDefinitions.AnalystNode, "_RelativeToPosition", TortebexConstants.SqlParamType.Char, false, 1, 0, 0, false, false);
		        _RelativeToID = new ColumnDefinition(TableDefinitions.AnalystNode, "_RelativeToID", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
		        // ZippedComponentXml uses the Image type and ConditionalFormattingXml uses NText.
		        // Both pass 0 as the fifth argument, unlike the NVarChar NodeName, which passes
		        // 100.
		        ZippedComponentXml = new ColumnDefinition(TableDefinitions.AnalystNode, "ZippedComponentXml", TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);
		        StyleId = new ColumnDefinition(TableDefinitions.AnalystNode, "StyleId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
		        LastChanged = new ColumnDefinition(TableDefinitions.AnalystNode, "LastChanged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
		        UserId = new ColumnDefinition(TableDefinitions.AnalystNode, "UserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		        EnduserId = new ColumnDefinition(TableDefinitions.AnalystNode, "EnduserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		        // Apart from NodeId, ReportId is the only Guid column here that passes true as the
		        // fourth argument. ParentNodeId, _RelativeToID and StyleId pass false.
		        ReportId = new ColumnDefinition(TableDefinitions.AnalystNode, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
		        ConditionalFormattingXml = new ColumnDefinition(TableDefinitions.AnalystNode, "ConditionalFormattingXml", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
		        PanelistId = new ColumnDefinition(TableDefinitions.AnalystNode, "PanelistId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

		        // Fifteen pairs follow in declaration order. NodeId sits at index 0,
		        // GetOrderedColumns()[4] is Sort and [14] is PanelistId.
		        Columns["NodeId"] = NodeId;
		        OrderedColumns.Add(NodeId);
		        Columns["ParentNodeId"] = ParentNodeId;
		        OrderedColumns.Add(ParentNodeId);
		        Columns["NodeName"] = NodeName;
		        OrderedColumns.Add(NodeName);
		        Columns["NodeType"] = NodeType;
		        OrderedColumns.Add(NodeType);
		        Columns["Sort"] = Sort;
		        OrderedColumns.Add(Sort);
		        Columns["_RelativeToPosition"] = _RelativeToPosition;
		        OrderedColumns.Add(_RelativeToPosition);
		        Columns["_RelativeToID"] = _RelativeToID;
		        OrderedColumns.Add(_RelativeToID);
		        Columns["ZippedComponentXml"] = ZippedComponentXml;
		        OrderedColumns.Add(ZippedComponentXml);
		        Columns["StyleId"] = StyleId;
		        OrderedColumns.Add(StyleId);
		        Columns["LastChanged"] = LastChanged;
		        OrderedColumns.Add(LastChanged);
		        Columns["UserId"] = UserId;
		        OrderedColumns.Add(UserId);
		        Columns["EnduserId"] = EnduserId;
		        OrderedColumns.Add(EnduserId);
		        Columns["ReportId"] = ReportId;
		        OrderedColumns.Add(ReportId);
		        Columns["ConditionalFormattingXml"] = ConditionalFormattingXml;
		        OrderedColumns.Add(ConditionalFormattingXml);
		        Columns["PanelistId"] = PanelistId;
		        OrderedColumns.Add(PanelistId);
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
		/// Three columns on TableDefinitions.AnalystNode_SelfRef. NodeId and ParentNodeId are both
		/// Guid and pass true in the fourth and eighth positions. The Integer LevelsBelow passes
		/// true only in the fourth.
		/// </summary>
		public class AnalystNode_SelfRef : ColumnDefinitionCollection
		{
			private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();
			
			/// <summary>
			/// Distinct from AnalystNode.NodeId and AnalystNode.ParentNodeId: each definition here
			/// is built with TableDefinitions.AnalystNode_SelfRef, so the two classes never share
			/// ColumnDefinition objects.
			/// </summary>
			public static ColumnDefinition NodeId;
			
			public static ColumnDefinition ParentNodeId;
			
			public static ColumnDefinition LevelsBelow;


		    static AnalystNode_SelfRef()
		    {
		        NodeId = new ColumnDefinition(TableDefinitions.AnalystNode_SelfRef, "NodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
		        ParentNodeId = new ColumnDefinition(TableDefinitions.AnalystNode_SelfRef, "ParentNodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
		        LevelsBelow = new ColumnDefinition(TableDefinitions.AnalystNode_SelfRef, "LevelsBelow", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

		        // Registered in declaration order, so NodeId is index 0 and LevelsBelow index 2.
		        Columns["NodeId"] = NodeId;
		        OrderedColumns.Add(NodeId);
		        Columns["ParentNodeId"] = ParentNodeId;
		        OrderedColumns.Add(ParentNodeId);
		        Columns["LevelsBelow"] = LevelsBelow;
		        OrderedColumns.Add(LevelsBelow);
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
		/// Six columns on TableDefinitions.AutomateSampleLog, with an Integer LogId rather than the
		/// Guid ids of the Analyst classes.
		/// </summary>
		public class AutomateSampleLog : ColumnDefinitionCollection
		{
			/// <summary>
			/// Readonly here, unlike most classes in this file. The reference cannot be replaced
			/// after initialization, but the Hashtable contents can still change, which the static
			/// constructor relies on to fill it.
			/// </summary>
			private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
			
			public static ColumnDefinition LogId;
			
			public static ColumnDefinition PanelId;
			
			public static ColumnDefinition Name;
			
			public static ColumnDefinition Created;
			
			public static ColumnDefinition CreatedBy;
			
			public static ColumnDefinition AutomateLogXML;


		    static AutomateSampleLog()
		    {
		        // LogId is the only column in this class that passes true as the eighth argument.
		        // LogId and PanelId are the two that pass true as the fourth.
		        LogId = new ColumnDefinition(TableDefinitions.AutomateSampleLog, "LogId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
		        PanelId = new ColumnDefinition(TableDefinitions.AutomateSampleLog, "PanelId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
		        Name = new ColumnDefinition(TableDefinitions.AutomateSampleLog, "Name", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
		        Created = new ColumnDefinition(TableDefinitions.AutomateSampleLog, "Created", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
		        CreatedBy = new ColumnDefinition(TableDefinitions.AutomateSampleLog, "CreatedBy", TortebexConstants.SqlParamType.VarChar, false, 100, 0, 0, false, false);
		        // AutomateLogXML uses the Xml type with 0 as the fifth argument, while the two
		        // string columns, Name and CreatedBy, pass 100.
		        AutomateLogXML = new ColumnDefinition(TableDefinitions.AutomateSampleLog, "AutomateLogXML", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);

		        // Six pairs in declaration order, LogId at index 0 and AutomateLogXML at index 5.
		        Columns["LogId"] = LogId;
		        OrderedColumns.Add(LogId);
		        Columns["PanelId"] = PanelId;
		        OrderedColumns.Add(PanelId);
		        Columns["Name"] = Name;
		        OrderedColumns.Add(Name);
		        Columns["Created"] = Created;
		        OrderedColumns.Add(Created);
		        Columns["CreatedBy"] = CreatedBy;
		        OrderedColumns.Add(CreatedBy);
		        Columns["AutomateLogXML"] = AutomateLogXML;
		        OrderedColumns.Add(AutomateLogXML);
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
		/// Five columns on TableDefinitions.ReportLastAccessed, all passing true as the fourth
		/// argument.
		/// </summary>
		public class ReportLastAccessed : ColumnDefinitionCollection
		{
			private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();
			
			public static ColumnDefinition ReportId;
			
			public static ColumnDefinition UserId;
			
			public static ColumnDefinition AccessedDate;
			
			public static ColumnDefinition PanelId;
			
			public static ColumnDefinition EndUserListId;


		    static ReportLastAccessed()
		    {
		        // Four of the five columns pass true as the eighth argument; only AccessedDate
		        // passes false there.
		        ReportId = new ColumnDefinition(TableDefinitions.ReportLastAccessed, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
		        UserId = new ColumnDefinition(TableDefinitions.ReportLastAccessed, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
		        AccessedDate = new ColumnDefinition(TableDefinitions.ReportLastAccessed, "AccessedDate", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
		        // PanelId is a VarChar with 32 as the fifth argument here, while
		        // AutomateSampleLog.PanelId is an Integer. The same name has different types in
		        // different tables, so each class's field belongs only to its own table.
		        PanelId = new ColumnDefinition(TableDefinitions.ReportLastAccessed, "PanelId", TortebexConstants.SqlParamType.VarChar, true, 32, 0, 0, true, false);
		        EndUserListId = new ColumnDefinition(TableDefinitions.ReportLastAccessed, "EndUserListId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

		        // Registered in declaration order, from ReportId at index 0 to EndUserListId at
		        // index 4.
		        Columns["ReportId"] = ReportId;
		        OrderedColumns.Add(ReportId);
		        Columns["UserId"] = UserId;
		        OrderedColumns.Add(UserId);
		        Columns["AccessedDate"] = AccessedDate;
		        OrderedColumns.Add(AccessedDate);
		        Columns["PanelId"] = PanelId;
		        OrderedColumns.Add(PanelId);
		        Columns["EndUserListId"] = EndUserListId;
		        OrderedColumns.Add(EndUserListId);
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
		/// Three columns on TableDefinitions.ReportMaxResponseId, with readonly collections like
		/// AutomateSampleLog.
		/// </summary>
		public class ReportMaxResponseId : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
			
			public static ColumnDefinition ReportId;
			
			public static ColumnDefinition ProjectId;
			
			public static ColumnDefinition MaxResponseId;


		    static ReportMaxResponseId()
		    {
		        // ReportId and ProjectId pass true in the fourth and eighth positions.
		        // MaxResponseId passes false in both.
		        ReportId = new ColumnDefinition(TableDefinitions.ReportMaxResponseId, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
		        // ProjectId is a VarChar with 50 here, while projects.project_id is an Integer.
		        ProjectId = new ColumnDefinition(TableDefinitions.ReportMaxResponseId, "ProjectId", TortebexConstants.SqlParamType.VarChar, true, 50, 0, 0, true, false);
		        MaxResponseId = new ColumnDefinition(TableDefinitions.ReportMaxResponseId, "MaxResponseId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

		        // Registered in declaration order: ReportId, ProjectId, MaxResponseId.
		        Columns["ReportId"] = ReportId;
		        OrderedColumns.Add(ReportId);
		        Columns["ProjectId"] = ProjectId;
		        OrderedColumns.Add(ProjectId);
		        Columns["MaxResponseId"] = MaxResponseId;
		        OrderedColumns.Add(MaxResponseId);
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
		/// Eighteen columns on TableDefinitions.projects. Their lower-case, underscored names are
		/// used unchanged as constructor arguments and Hashtable keys, so lookups must use the same
		/// spelling.
		/// </summary>
		public class projects : ColumnDefinitionCollection
		{
			private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();
			
			/// <summary>
			/// Primary Key
			/// </summary>
			public static ColumnDefinition project_id;
			
			/// <summary>
			/// project_cde is a VarChar with 50 and passes true as the fourth argument, the same
			/// arguments project_cde_computed uses.
			/// </summary>
			public static ColumnDefinition project_cde;
			
			public static ColumnDefinition project_nam;
			
			public static ColumnDefinition company_id;
			
			public static ColumnDefinition user_id;
			
			public static ColumnDefinition server_id;
			
			public static ColumnDefinition survey_logic_mode;
			
			public static ColumnDefinition enterprise_panel_id;
			
			public static ColumnDefinition reusable_db_name;
			
			public static ColumnDefinition reusable_db_support;
			
			public static ColumnDefinition survey_status;
			
			public static ColumnDefinition override_survey_domain_url;
			
			public static ColumnDefinition survey_domain_url;
			
			/// <summary>
			/// IsExternalResp is the only Bool column in this class that passes false as the fourth
			/// argument.
			/// </summary>
			public static ColumnDefinition IsExternalResp;
			
			public static ColumnDefinition IsDatabaseEncrypted;
			
			public static ColumnDefinition project_cde_computed;
			
			public static ColumnDefinition VariantsNeedNewBitstreamVersion;
			
			public static ColumnDefinition IsTestDatabaseEncrypted;


		    static projects()
		    {
		        // project_id is the only column in this file whose last argument is true. It also
		        // passes true in the fourth and eighth positions, and is the only projects column
		        // to pass true in the eighth.
		        project_id = new ColumnDefinition(TableDefinitions.projects, "project_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
		        project_cde = new ColumnDefinition(TableDefinitions.projects, "project_cde", TortebexConstants.SqlParamType.VarChar, true, 50, 0, 0, false, false);
		        // project_nam is an NVarChar with 256, wider than the VarChar 50 of project_cde.
		        project_nam = new ColumnDefinition(TableDefinitions.projects, "project_nam", TortebexConstants.SqlParamType.NVarChar, false, 256, 0, 0, false, false);
		        company_id = new ColumnDefinition(TableDefinitions.projects, "company_id", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		        user_id = new ColumnDefinition(TableDefinitions.projects, "user_id", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		        server_id = new ColumnDefinition(TableDefinitions.projects, "server_id", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		        survey_logic_mode = new ColumnDefinition(TableDefinitions.projects, "survey_logic_mode", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		        enterprise_panel_id = new ColumnDefinition(TableDefinitions.projects, "enterprise_panel_id", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
		        reusable_db_name = new ColumnDefinition(TableDefinitions.projects, "reusable_db_name", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
		        // The Bool columns all pass 0 as the fifth argument. reusable_db_support,
		        // override_survey_domain_url, IsDatabaseEncrypted and IsTestDatabaseEncrypted pass
		        // true as the fourth argument; IsExternalResp passes false.
		        reusable_db_support = new ColumnDefinition(TableDefinitions.projects, "reusable_db_support", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
		        survey_status = new ColumnDefinition(TableDefinitions.projects, "survey_status", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		        override_survey_domain_url = new ColumnDefinition(TableDefinitions.projects, "override_survey_domain_url", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
		        survey_domain_url = new ColumnDefinition(TableDefinitions.projects, "survey_domain_url", TortebexConstants.SqlParamType.VarChar, true, 255, 0, 0, false, false);
		        IsExternalResp = new ColumnDefinition(TableDefinitions.projects, "IsExternalResp", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
		        IsDatabaseEncrypted = new ColumnDefinition(TableDefinitions.projects, "IsDatabaseEncrypted", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
		        project_cde_computed = new ColumnDefinition(TableDefinitions.projects, "project_cde_computed", TortebexConstants.SqlParamType.VarChar, true, 50, 0, 0, false, false);
		        // VariantsNeedNewBitstreamVersion is an NVarChar with 250, not a Bool, despite its
		        // name.
		        VariantsNeedNewBitstreamVersion = new ColumnDefinition(TableDefinitions.projects, "VariantsNeedNewBitstreamVersion", TortebexConstants.SqlParamType.NVarChar, false, 250, 0, 0, false, false);
		        IsTestDatabaseEncrypted = new ColumnDefinition(TableDefinitions.projects, "IsTestDatabaseEncrypted", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);

		        // Registration follows declaration order, so the list has 18 entries, with
		        // project_id at GetOrderedColumns()[0] and IsTestDatabaseEncrypted at [17].
		        Columns["project_id"] = project_id;
		        OrderedColumns.Add(project_id);
		        Columns["project_cde"] = project_cde;
		        OrderedColumns.Add(project_cde);
		        Columns["project_nam"] = project_nam;
		        OrderedColumns.Add(project_nam);
		        Columns["company_id"] = company_id;
		        OrderedColumns.Add(company_id);
		        Columns["user_id"] = user_id;
		        OrderedColumns.Add(user_id);
		        Columns["server_id"] = server_id;
		        OrderedColumns.Add(server_id);
		        Columns["survey_logic_mode"] = survey_logic_mode;
		        OrderedColumns.Add(survey_logic_mode);
		        Columns["enterprise_panel_id"] = enterprise_panel_id;
		        OrderedColumns.Add(enterprise_panel_id);
		        Columns["reusable_db_name"] = reusable_db_name;
		        OrderedColumns.Add(reusable_db_name);
		        Columns["reusable_db_support"] = reusable_db_support;
		        OrderedColumns.Add(reusable_db_support);
		        Columns["survey_status"] = survey_status;
		        OrderedColumns.Add(survey_status);
		        Columns["override_survey_domain_url"] = override_survey_domain_url;
		        OrderedColumns.Add(override_survey_domain_url);
		        Columns["survey_domain_url"] = survey_domain_url;
		        OrderedColumns.Add(survey_domain_url);
		        Columns["IsExternalResp"] = IsExternalResp;
		        OrderedColumns.Add(IsExternalResp);
		        Columns["IsDatabaseEncrypted"] = IsDatabaseEncrypted;
		        OrderedColumns.Add(IsDatabaseEncrypted);
		        Columns["project_cde_computed"] = project_cde_computed;
		        OrderedColumns.Add(project_cde_computed);
		        Columns["VariantsNeedNewBitstreamVersion"] = VariantsNeedNewBitstreamVersion;
		        OrderedColumns.Add(VariantsNeedNewBitstreamVersion);
		        Columns["IsTestDatabaseEncrypted"] = IsTestDatabaseEncrypted;
		        OrderedColumns.Add(IsTestDatabaseEncrypted);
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
		/// Four columns on TableDefinitions.DeletedProjects. Unlike every other class here that has
		/// a static constructor, none of its columns passes true in the eighth position.
		/// </summary>
		public class DeletedProjects : ColumnDefinitionCollection
		{
			private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();
			
			public static ColumnDefinition ProjectName;
			
			public static ColumnDefinition DeletedDate;
			
			public static ColumnDefinition ServerId;
			
			public static ColumnDefinition ProjectId;


		    static DeletedProjects()
		    {
		        // ProjectName is a VarChar with 256, while projects.project_nam is an NVarChar
		        // with the same 256.
		        ProjectName = new ColumnDefinition(TableDefinitions.DeletedProjects, "ProjectName", TortebexConstants.SqlParamType.VarChar, true, 256, 0, 0, false, false);
		        DeletedDate = new ColumnDefinition(TableDefinitions.DeletedProjects, "DeletedDate", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
		        ServerId = new ColumnDefinition(TableDefinitions.DeletedProjects, "ServerId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		        // ProjectId here is a VarChar with 50, matching ReportMaxResponseId.ProjectId
		        // rather than the Integer projects.project_id.
		        ProjectId = new ColumnDefinition(TableDefinitions.DeletedProjects, "ProjectId", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);

		        // Registered in declaration order, so ProjectName is index 0 and ProjectId index
		        // 3.
		        Columns["ProjectName"] = ProjectName;
		        OrderedColumns.Add(ProjectName);
		        Columns["DeletedDate"] = DeletedDate;
		        OrderedColumns.Add(DeletedDate);
		        Columns["ServerId"] = ServerId;
		        OrderedColumns.Add(ServerId);
		        Columns["ProjectId"] = ProjectId;
		        OrderedColumns.Add(ProjectId);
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
        
		public partial class recurrencepattern : ColumnDefinitionCollection
		{
			/// <summary>
			/// Static readonly with no initializer. These stay null until a static constructor of
			/// recurrencepattern assigns them, and only such a constructor can assign them.
			/// </summary>
			private static readonly Hashtable Columns;
            private static readonly ArrayList OrderedColumns;
			
			/// <summary>
			/// The 25 column fields below are declared without values here, so each reads as null
			/// until assigned.
			/// </summary>
			public static ColumnDefinition id;
			
			public static ColumnDefinition taskdefinitionid;
			
			public static ColumnDefinition flag_active;
			
			public static ColumnDefinition flag_recurring;
			
			public static ColumnDefinition pattern;
			
			public static ColumnDefinition interval_hour;
			
			public static ColumnDefinition interval_day;
			
			public static ColumnDefinition interval_week;
			
			public static ColumnDefinition interval_month;
			
			public static ColumnDefinition interval_month_day;
			
			public static ColumnDefinition interval_count;
			
			public static ColumnDefinition interval_percent;
			
			public static ColumnDefinition interval_second;
			
			/// <summary>
			/// weekly_0 through weekly_6 are seven separate fields rather than an array, so code
			/// that visits all of them must name each one or go through an ordered collection.
			/// </summary>
			public static ColumnDefinition weekly_0;
			
			public static ColumnDefinition weekly_1;
			
			public static ColumnDefinition weekly_2;
			
			public static ColumnDefinition weekly_3;
			
			public static ColumnDefinition weekly_4;
			
			public static ColumnDefinition weekly_5;
			
			public static ColumnDefinition weekly_6;
			
			/// <summary>
			/// startdate and enddate are declared as a pair, while endcode is declared before
			/// startcode.
			/// </summary>
			public static ColumnDefinition startdate;
			
			public static ColumnDefinition enddate;
			
			public static ColumnDefinition max_instances;
			
			public static ColumnDefinition endcode;
			
			public static ColumnDefinition startcode;
		}
	}

    #pragma warning restore 1591
}
