/*
 * Holds column metadata for seven tables as classes nested in the ColumnDefinitions struct, each
 * deriving from ColumnDefinitionCollection. In each of the first six classes, a static constructor
 * creates one ColumnDefinition per column and ties it to the matching TableDefinitions entry. It
 * then stores each definition in a public static field, in a Hashtable keyed by column name, and
 * in an ArrayList that keeps the order of registration. Callers can use a field directly, look a
 * column up by name through GetColumns, or walk the columns in declared order through
 * GetOrderedColumns. The runtime runs each static constructor once, before the class's static
 * members are first used or an instance is created, so the overrides never see unfilled
 * collections. In tasktype, field initializers create the definitions and the two collections
 * instead of a constructor.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		/// <summary>
		/// Describes five columns of TableDefinitions.ConcurrentSamplingJobList. The column names
		/// and argument lists match PostedJobList exactly, but each definition is a separate object
		/// bound to a different table.
		/// </summary>
		public class ConcurrentSamplingJobList : ColumnDefinitionCollection
		{
			/// <summary>
			/// Maps each column name to its definition. The default Hashtable comparer treats
			/// string keys case-sensitively, so looking up "panelid" returns null rather than the
			/// PanelId entry.
			/// </summary>
			private static readonly Hashtable Columns;
			/// <summary>
			/// Hashtable enumeration order is unspecified, so this list keeps the columns in
			/// registration order for callers that need a fixed sequence.
			/// </summary>
			private static readonly ArrayList OrderedColumns;

			/// <summary>
			/// These public fields are not readonly. If one is reassigned later, Columns and
			/// OrderedColumns still hold the object created in the static constructor, and the two
			/// ways of reaching the column no longer agree.
			/// </summary>
			public static ColumnDefinition PanelId;
			public static ColumnDefinition JobId;
			public static ColumnDefinition JobIdent;
			public static ColumnDefinition Name;
			public static ColumnDefinition MailDate;

			/// <summary>
			/// Runs once per application domain before the first access to a static member or the
			/// first instance. The collections are created first because every registration below
			/// writes into them.
			/// </summary>
			static ConcurrentSamplingJobList()
			{
				// A static readonly field can only be assigned here or in its initializer, so
				// these two references stay fixed, although their contents can still be changed.
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				// Among the five definitions of this class, only JobId passes true as the eighth
				// argument. All five pass false as the fourth argument, and every other flag and
				// number is false or zero.
				PanelId = new ColumnDefinition(TableDefinitions.ConcurrentSamplingJobList, "PanelId",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				JobId = new ColumnDefinition(TableDefinitions.ConcurrentSamplingJobList, "JobId",TortebexConstants.SqlParamType.Integer,false,0,0,0,true,false);
				JobIdent = new ColumnDefinition(TableDefinitions.ConcurrentSamplingJobList, "JobIdent",TortebexConstants.SqlParamType.NVarChar,false,0,0,0,false,false);
				Name = new ColumnDefinition(TableDefinitions.ConcurrentSamplingJobList, "Name",TortebexConstants.SqlParamType.NVarChar,false,0,0,0,false,false);
				MailDate = new ColumnDefinition(TableDefinitions.ConcurrentSamplingJobList, "MailDate",TortebexConstants.SqlParamType.Datetime,false,0,0,0,false,false);

				// Each column is registered twice, by name in Columns and by position in
				// OrderedColumns. The Hashtable indexer overwrites an existing key, so registering
				// a duplicate name would keep one map entry but two list entries, and the two
				// counts would no longer match.
				Columns["PanelId"] = PanelId;
				OrderedColumns.Add(PanelId);
				Columns["JobId"] = JobId;
				OrderedColumns.Add(JobId);
				Columns["JobIdent"] = JobIdent;
				OrderedColumns.Add(JobIdent);
				Columns["Name"] = Name;
				OrderedColumns.Add(Name);
				Columns["MailDate"] = MailDate;
				OrderedColumns.Add(MailDate);
			}

            /// <summary>
            /// Returns the columns collection.
            /// </summary>
            public override Hashtable GetColumns()
            {
                // Hands back the shared static table itself. Any change a caller makes to it is
                // seen by every later caller of this class.
                return Columns;
            }

            /// <summary>
            /// Returns the columns in order they were defined.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                // Returns the shared list. For this class it yields PanelId, JobId, JobIdent,
                // Name, MailDate, in that order.
                return OrderedColumns;
            }
		}


		/// <summary>
		/// Describes eight columns of TableDefinitions.ConcurrentSamplingList. It follows the same
		/// build-and-register pattern, with lengths set on its text columns.
		/// </summary>
		public class ConcurrentSamplingList : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			/// <summary>
			/// As in the other classes, these fields can be reassigned. Doing so does not update
			/// the map or the ordered list.
			/// </summary>
			public static ColumnDefinition ConcSamplingId;
			public static ColumnDefinition ConcSamplingName;
			public static ColumnDefinition JobIds;
			public static ColumnDefinition JobIdents;
			public static ColumnDefinition Created;
			public static ColumnDefinition CreatedBy;
			public static ColumnDefinition IsSingle;
			public static ColumnDefinition PanelId;

			/// <summary>
			/// Creates the collections, then the eight definitions, then registers them. The
			/// registration order here sets the order that GetOrderedColumns returns.
			/// </summary>
			static ConcurrentSamplingList()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				// Within this class, ConcSamplingId is the only column that passes true for both
				// of the last two flags. The next three definitions pass the nonzero numbers 128,
				// 500 and 1000 as the fifth argument.
				ConcSamplingId = new ColumnDefinition(TableDefinitions.ConcurrentSamplingList, "ConcSamplingId",TortebexConstants.SqlParamType.Integer,true,0,0,0,true,true);
				ConcSamplingName = new ColumnDefinition(TableDefinitions.ConcurrentSamplingList, "ConcSamplingName",TortebexConstants.SqlParamType.NVarChar,true,128,0,0,false,false);
				JobIds = new ColumnDefinition(TableDefinitions.ConcurrentSamplingList, "JobIds",TortebexConstants.SqlParamType.VarChar,true,500,0,0,false,false);
				JobIdents = new ColumnDefinition(TableDefinitions.ConcurrentSamplingList, "JobIdents",TortebexConstants.SqlParamType.NVarChar,true,1000,0,0,false,false);
				Created = new ColumnDefinition(TableDefinitions.ConcurrentSamplingList, "Created",TortebexConstants.SqlParamType.Datetime,false,0,0,0,false,false);
				CreatedBy = new ColumnDefinition(TableDefinitions.ConcurrentSamplingList, "CreatedBy",TortebexConstants.SqlParamType.VarChar,false,100,0,0,false,false);
				IsSingle = new ColumnDefinition(TableDefinitions.ConcurrentSamplingList, "IsSingle",TortebexConstants.SqlParamType.Bool,false,0,0,0,false,false);
				PanelId = new ColumnDefinition(TableDefinitions.ConcurrentSamplingList, "PanelId",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);

				// Registration follows the order in which the fields are declared, so index 0 of
				// OrderedColumns is ConcSamplingId and index 7 is PanelId.
				Columns["ConcSamplingId"] = ConcSamplingId;
				OrderedColumns.Add(ConcSamplingId);
				Columns["ConcSamplingName"] = ConcSamplingName;
				OrderedColumns.Add(ConcSamplingName);
				Columns["JobIds"] = JobIds;
				OrderedColumns.Add(JobIds);
				Columns["JobIdents"] = JobIdents;
				OrderedColumns.Add(JobIdents);
				Columns["Created"] = Created;
				OrderedColumns.Add(Created);
				Columns["CreatedBy"] = CreatedBy;
				OrderedColumns.Add(CreatedBy);
				Columns["IsSingle"] = IsSingle;
				OrderedColumns.Add(IsSingle);
				// This PanelId is a different ColumnDefinition from the PanelId fields in the
				// other classes, because it is bound to TableDefinitions.ConcurrentSamplingList.
				Columns["PanelId"] = PanelId;
				OrderedColumns.Add(PanelId);
			}

            /// <summary>
            /// Returns the columns collection.
            /// </summary>
            public override Hashtable GetColumns()
            {
                // Returns the same Hashtable instance on every call and on every instance of this
                // class.
                return Columns;
            }

            /// <summary>
            /// Returns the columns in order they were defined.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                // Returns the shared eight-entry list in registration order.
                return OrderedColumns;
            }
		}


		/// <summary>
		/// Describes five columns of TableDefinitions.PostedJobList, with the same names and
		/// argument lists as ConcurrentSamplingJobList.
		/// </summary>
		public class PostedJobList : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			public static ColumnDefinition PanelId;
			public static ColumnDefinition JobId;
			public static ColumnDefinition JobIdent;
			public static ColumnDefinition Name;
			public static ColumnDefinition MailDate;

			/// <summary>
			/// Same sequence as the other constructors: create the collections, build the
			/// definitions, then register them by name and by position.
			/// </summary>
			static PostedJobList()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				PanelId = new ColumnDefinition(TableDefinitions.PostedJobList, "PanelId",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				// As in ConcurrentSamplingJobList, JobId is the only column in this class that
				// passes true as the eighth argument.
				JobId = new ColumnDefinition(TableDefinitions.PostedJobList, "JobId",TortebexConstants.SqlParamType.Integer,false,0,0,0,true,false);
				JobIdent = new ColumnDefinition(TableDefinitions.PostedJobList, "JobIdent",TortebexConstants.SqlParamType.NVarChar,false,0,0,0,false,false);
				Name = new ColumnDefinition(TableDefinitions.PostedJobList, "Name",TortebexConstants.SqlParamType.NVarChar,false,0,0,0,false,false);
				MailDate = new ColumnDefinition(TableDefinitions.PostedJobList, "MailDate",TortebexConstants.SqlParamType.Datetime,false,0,0,0,false,false);

				// The insertion order here, with PanelId first and MailDate last, is the order
				// GetOrderedColumns returns.
				Columns["PanelId"] = PanelId;
				OrderedColumns.Add(PanelId);
				Columns["JobId"] = JobId;
				OrderedColumns.Add(JobId);
				Columns["JobIdent"] = JobIdent;
				OrderedColumns.Add(JobIdent);
				Columns["Name"] = Name;
				OrderedColumns.Add(Name);
				Columns["MailDate"] = MailDate;
				OrderedColumns.Add(MailDate);
			}

            /// <summary>
            /// Returns the columns collection.
            /// </summary>
            public override Hashtable GetColumns()
            {
                // Returns the shared name-keyed table, so changes made by callers persist for the
                // life of the process.
                return Columns;
            }

            /// <summary>
            /// Returns the columns in order they were defined.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                // Returns the shared five-entry list in registration order.
                return OrderedColumns;
            }
		}


		/// <summary>
		/// Describes the 37 columns of TableDefinitions.Panel, the largest set in this file. Each
		/// column is declared as a field, built in the static constructor and registered in the
		/// same order.
		/// </summary>
		public class Panel : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			/// <summary>
			/// Field declaration order matches construction and registration order below. Adding a
			/// column means adding it in all three places, or the field, the name map and the
			/// ordered list will disagree.
			/// </summary>
			public static ColumnDefinition PanelId;
			public static ColumnDefinition ProjectCode;
			public static ColumnDefinition PanelIdent;
			public static ColumnDefinition PropertyDefinitionXml;
			public static ColumnDefinition CategoryDefinitionXml;
			public static ColumnDefinition DateEliminationPreDays;
			public static ColumnDefinition DateEliminationPostDays;
			public static ColumnDefinition CategoryEliminationPreDays;
			public static ColumnDefinition CategoryEliminationPostDays;
			public static ColumnDefinition LoggingEnabled;
			public static ColumnDefinition JobNumberPattern;
			public static ColumnDefinition TemplateDefinitionXml;
			public static ColumnDefinition SurveyHistoryIncludeMonths;
			public static ColumnDefinition IsNPDPanel;
			public static ColumnDefinition DefaultProjectFilterLength;
			public static ColumnDefinition ValidateBackgroundVariables;
			public static ColumnDefinition DisableSampling;
			public static ColumnDefinition OutputRuleId;
			public static ColumnDefinition PostingRuleId;
			public static ColumnDefinition DefaultSurveyRuleTemplate;
			public static ColumnDefinition DefaultOutputFieldTemplate;
			public static ColumnDefinition ProductionUponUpload;
			public static ColumnDefinition ExpectedReturnVariable;
			public static ColumnDefinition SamplingAlgorithm;
			public static ColumnDefinition PropertyEliminationPreDays;
			public static ColumnDefinition PropertyEliminationPostDays;
			public static ColumnDefinition DefaultDatasource;
			public static ColumnDefinition DimensionCollapsingType;
			public static ColumnDefinition SupportOverlappingSegments;
			public static ColumnDefinition DefaultProjectExclusion;
			public static ColumnDefinition CategoryRequired;
			public static ColumnDefinition ProjectLinkRequired;
			public static ColumnDefinition SkipCappingOfWeights;
			public static ColumnDefinition IndividualRestDaysVariable;
			public static ColumnDefinition DefaultCategorizationId;
			public static ColumnDefinition CatiSchedulingMode;
			public static ColumnDefinition SurveyHistoryExclusionKeyVariable;

			/// <summary>
			/// Builds all 37 definitions before any registration. A field read before its
			/// assignment would still be null, and adding null to the Hashtable would store a null
			/// value under that key.
			/// </summary>
			static Panel()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				// PanelId is the only column in Panel that passes true for both of the last two
				// flags, like ConcSamplingId in ConcurrentSamplingList. The rest pass false for
				// both.
				PanelId = new ColumnDefinition(TableDefinitions.Panel, "PanelId",TortebexConstants.SqlParamType.Integer,true,0,0,0,true,true);
				ProjectCode = new ColumnDefinition(TableDefinitions.Panel, "ProjectCode",TortebexConstants.SqlParamType.VarChar,true,50,0,0,false,false);
				// The fourth argument varies across this class. For example, ProjectCode passes
				// true and PanelIdent passes false, while both pass 50 as the fifth argument.
				PanelIdent = new ColumnDefinition(TableDefinitions.Panel, "PanelIdent",TortebexConstants.SqlParamType.NVarChar,false,50,0,0,false,false);
				// The three Xml-typed columns pass 0 as the fifth argument, as do the Integer,
				// Bool and Guid columns. Only VarChar and NVarChar columns pass a nonzero value
				// here.
				PropertyDefinitionXml = new ColumnDefinition(TableDefinitions.Panel, "PropertyDefinitionXml",TortebexConstants.SqlParamType.Xml,false,0,0,0,false,false);
				CategoryDefinitionXml = new ColumnDefinition(TableDefinitions.Panel, "CategoryDefinitionXml",TortebexConstants.SqlParamType.Xml,false,0,0,0,false,false);
				DateEliminationPreDays = new ColumnDefinition(TableDefinitions.Panel, "DateEliminationPreDays",TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
				DateEliminationPostDays = new ColumnDefinition(TableDefinitions.Panel, "DateEliminationPostDays",TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
				CategoryEliminationPreDays = new ColumnDefinition(TableDefinitions.Panel, "CategoryEliminationPreDays",TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
				CategoryEliminationPostDays = new ColumnDefinition(TableDefinitions.Panel, "CategoryEliminationPostDays",TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
				LoggingEnabled = new ColumnDefinition(TableDefinitions.Panel, "LoggingEnabled",TortebexConstants.SqlParamType.Bool,true,0,0,0,false,false);
				JobNumberPattern = new ColumnDefinition(TableDefinitions.Panel, "JobNumberPattern",TortebexConstants.SqlParamType.NVarChar,false,64,0,0,false,false);
				TemplateDefinitionXml = new ColumnDefinition(TableDefinitions.Panel, "TemplateDefinitionXml",TortebexConstants.SqlParamType.Xml,false,0,0,0,false,false);
				SurveyHistoryIncludeMonths = new ColumnDefinition(TableDefinitions.Panel, "SurveyHistoryIncludeMonths",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				IsNPDPanel = new ColumnDefinition(TableDefinitions.Panel, "IsNPDPanel",TortebexConstants.SqlParamType.Bool,false,0,0,0,false,false);
				DefaultProjectFilterLength = new ColumnDefinition(TableDefinitions.Panel, "DefaultProjectFilterLength",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				ValidateBackgroundVariables = new ColumnDefinition(TableDefinitions.Panel, "ValidateBackgroundVariables",TortebexConstants.SqlParamType.Bool,false,0,0,0,false,false);
				DisableSampling = new ColumnDefinition(TableDefinitions.Panel, "DisableSampling",TortebexConstants.SqlParamType.Bool,false,0,0,0,false,false);
				OutputRuleId = new ColumnDefinition(TableDefinitions.Panel, "OutputRuleId",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				PostingRuleId = new ColumnDefinition(TableDefinitions.Panel, "PostingRuleId",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				DefaultSurveyRuleTemplate = new ColumnDefinition(TableDefinitions.Panel, "DefaultSurveyRuleTemplate",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				// DefaultOutputFieldTemplate is the only Guid-typed column in this file.
				DefaultOutputFieldTemplate = new ColumnDefinition(TableDefinitions.Panel, "DefaultOutputFieldTemplate",TortebexConstants.SqlParamType.Guid,false,0,0,0,false,false);
				ProductionUponUpload = new ColumnDefinition(TableDefinitions.Panel, "ProductionUponUpload",TortebexConstants.SqlParamType.Bool,false,0,0,0,false,false);
				ExpectedReturnVariable = new ColumnDefinition(TableDefinitions.Panel, "ExpectedReturnVariable",TortebexConstants.SqlParamType.NVarChar,false,50,0,0,false,false);
				SamplingAlgorithm = new ColumnDefinition(TableDefinitions.Panel, "SamplingAlgorithm",TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
				PropertyEliminationPreDays = new ColumnDefinition(TableDefinitions.Panel, "PropertyEliminationPreDays",TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
				PropertyEliminationPostDays = new ColumnDefinition(TableDefinitions.Panel, "PropertyEliminationPostDays",TortebexConstants.SqlParamType.Integer,true,0,0,0,false,false);
				DefaultDatasource = new ColumnDefinition(TableDefinitions.Panel, "DefaultDatasource",TortebexConstants.SqlParamType.VarChar,false,60,0,0,false,false);
				DimensionCollapsingType = new ColumnDefinition(TableDefinitions.Panel, "DimensionCollapsingType",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				SupportOverlappingSegments = new ColumnDefinition(TableDefinitions.Panel, "SupportOverlappingSegments",TortebexConstants.SqlParamType.Bool,false,0,0,0,false,false);
				DefaultProjectExclusion = new ColumnDefinition(TableDefinitions.Panel, "DefaultProjectExclusion",TortebexConstants.SqlParamType.Bool,false,0,0,0,false,false);
				CategoryRequired = new ColumnDefinition(TableDefinitions.Panel, "CategoryRequired",TortebexConstants.SqlParamType.Bool,false,0,0,0,false,false);
				ProjectLinkRequired = new ColumnDefinition(TableDefinitions.Panel, "ProjectLinkRequired",TortebexConstants.SqlParamType.Bool,true,0,0,0,false,false);
				SkipCappingOfWeights = new ColumnDefinition(TableDefinitions.Panel, "SkipCappingOfWeights",TortebexConstants.SqlParamType.Bool,false,0,0,0,false,false);
				IndividualRestDaysVariable = new ColumnDefinition(TableDefinitions.Panel, "IndividualRestDaysVariable",TortebexConstants.SqlParamType.NVarChar,false,50,0,0,false,false);
				DefaultCategorizationId = new ColumnDefinition(TableDefinitions.Panel, "DefaultCategorizationId",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				CatiSchedulingMode = new ColumnDefinition(TableDefinitions.Panel, "CatiSchedulingMode",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				SurveyHistoryExclusionKeyVariable = new ColumnDefinition(TableDefinitions.Panel, "SurveyHistoryExclusionKeyVariable",TortebexConstants.SqlParamType.NVarChar,false,50,0,0,false,false);

				// Registration starts at PanelId and runs to SurveyHistoryExclusionKeyVariable.
				// GetOrderedColumns returns that sequence unchanged, with 37 entries.
				Columns["PanelId"] = PanelId;
				OrderedColumns.Add(PanelId);
				Columns["ProjectCode"] = ProjectCode;
				OrderedColumns.Add(ProjectCode);
				Columns["PanelIdent"] = PanelIdent;
				OrderedColumns.Add(PanelIdent);
				Columns["PropertyDefinitionXml"] = PropertyDefinitionXml;
				OrderedColumns.Add(PropertyDefinitionXml);
				Columns["CategoryDefinitionXml"] = CategoryDefinitionXml;
				OrderedColumns.Add(CategoryDefinitionXml);
				Columns["DateEliminationPreDays"] = DateEliminationPreDays;
				OrderedColumns.Add(DateEliminationPreDays);
				Columns["DateEliminationPostDays"] = DateEliminationPostDays;
				OrderedColumns.Add(DateEliminationPostDays);
				Columns["CategoryEliminationPreDays"] = CategoryEliminationPreDays;
				OrderedColumns.Add(CategoryEliminationPreDays);
				Columns["CategoryEliminationPostDays"] = CategoryEliminationPostDays;
				OrderedColumns.Add(CategoryEliminationPostDays);
				Columns["LoggingEnabled"] = LoggingEnabled;
				OrderedColumns.Add(LoggingEnabled);
				Columns["JobNumberPattern"] = JobNumberPattern;
				OrderedColumns.Add(JobNumberPattern);
				Columns["TemplateDefinitionXml"] = TemplateDefinitionXml;
				OrderedColumns.Add(TemplateDefinitionXml);
				Columns["SurveyHistoryIncludeMonths"] = SurveyHistoryIncludeMonths;
				OrderedColumns.Add(SurveyHistoryIncludeMonths);
				Columns["IsNPDPanel"] = IsNPDPanel;
				OrderedColumns.Add(IsNPDPanel);
				Columns["DefaultProjectFilterLength"] = DefaultProjectFilterLength;
				OrderedColumns.Add(DefaultProjectFilterLength);
				Columns["ValidateBackgroundVariables"] = ValidateBackgroundVariables;
				OrderedColumns.Add(ValidateBackgroundVariables);
				Columns["DisableSampling"] = DisableSampling;
				OrderedColumns.Add(DisableSampling);
				Columns["OutputRuleId"] = OutputRuleId;
				OrderedColumns.Add(OutputRuleId);
				Columns["PostingRuleId"] = PostingRuleId;
				OrderedColumns.Add(PostingRuleId);
				Columns["DefaultSurveyRuleTemplate"] = DefaultSurveyRuleTemplate;
				OrderedColumns.Add(DefaultSurveyRuleTemplate);
				Columns["DefaultOutputFieldTemplate"] = DefaultOutputFieldTemplate;
				OrderedColumns.Add(DefaultOutputFieldTemplate);
				Columns["ProductionUponUpload"] = ProductionUponUpload;
				OrderedColumns.Add(ProductionUponUpload);
				Columns["ExpectedReturnVariable"] = ExpectedReturnVariable;
				OrderedColumns.Add(ExpectedReturnVariable);
				Columns["SamplingAlgorithm"] = SamplingAlgorithm;
				OrderedColumns.Add(SamplingAlgorithm);
				Columns["PropertyEliminationPreDays"] = PropertyEliminationPreDays;
				OrderedColumns.Add(PropertyEliminationPreDays);
				Columns["PropertyEliminationPostDays"] = PropertyEliminationPostDays;
				OrderedColumns.Add(PropertyEliminationPostDays);
				Columns["DefaultDatasource"] = DefaultDatasource;
				OrderedColumns.Add(DefaultDatasource);
				Columns["DimensionCollapsingType"] = DimensionCollapsingType;
				OrderedColumns.Add(DimensionCollapsingType);
				Columns["SupportOverlappingSegments"] = SupportOverlappingSegments;
				OrderedColumns.Add(SupportOverlappingSegments);
				Columns["DefaultProjectExclusion"] = DefaultProjectExclusion;
				OrderedColumns.Add(DefaultProjectExclusion);
				Columns["CategoryRequired"] = CategoryRequired;
				OrderedColumns.Add(CategoryRequired);
				Columns["ProjectLinkRequired"] = ProjectLinkRequired;
				OrderedColumns.Add(ProjectLinkRequired);
				Columns["SkipCappingOfWeights"] = SkipCappingOfWeights;
				OrderedColumns.Add(SkipCappingOfWeights);
				Columns["IndividualRestDaysVariable"] = IndividualRestDaysVariable;
				OrderedColumns.Add(IndividualRestDaysVariable);
				Columns["DefaultCategorizationId"] = DefaultCategorizationId;
				OrderedColumns.Add(DefaultCategorizationId);
				Columns["CatiSchedulingMode"] = CatiSchedulingMode;
				OrderedColumns.Add(CatiSchedulingMode);
				// This is the last registration, so SurveyHistoryExclusionKeyVariable is at index
				// 36 of OrderedColumns.
				Columns["SurveyHistoryExclusionKeyVariable"] = SurveyHistoryExclusionKeyVariable;
				OrderedColumns.Add(SurveyHistoryExclusionKeyVariable);
			}

            /// <summary>
            /// Returns the columns collection.
            /// </summary>
            public override Hashtable GetColumns()
            {
                // Returns the shared map of all 37 Panel columns, keyed by the exact column name
                // strings used above.
                return Columns;
            }

            /// <summary>
            /// Returns the columns in order they were defined.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                // Returns the shared list in registration order, with PanelId at index 0.
                return OrderedColumns;
            }
		}


		/// <summary>
		/// Describes two columns of TableDefinitions.taskinstancestatuscode. The lowercase class
		/// and field names are used as they stand and match the column name strings exactly.
		/// </summary>
		public class taskinstancestatuscode : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			public static ColumnDefinition id;
			public static ColumnDefinition descr;

			/// <summary>
			/// Builds and registers id and then descr, so OrderedColumns holds them at indexes 0
			/// and 1.
			/// </summary>
			static taskinstancestatuscode()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				// id passes true for the fourth and eighth arguments and false for the ninth. That
				// differs from PanelId in Panel, which passes true for the ninth as well.
				id = new ColumnDefinition(TableDefinitions.taskinstancestatuscode, "id",TortebexConstants.SqlParamType.Integer,true,0,0,0,true,false);
				descr = new ColumnDefinition(TableDefinitions.taskinstancestatuscode, "descr",TortebexConstants.SqlParamType.VarChar,false,255,0,0,false,false);

				// The keys are the lowercase strings "id" and "descr". Because lookups are
				// case-sensitive, "Id" or "ID" would not find these entries.
				Columns["id"] = id;
				OrderedColumns.Add(id);
				Columns["descr"] = descr;
				OrderedColumns.Add(descr);
			}

            /// <summary>
            /// Returns the columns collection.
            /// </summary>
            public override Hashtable GetColumns()
            {
                // Returns the shared two-entry map.
                return Columns;
            }

            /// <summary>
            /// Returns the columns in order they were defined.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                // Returns the shared two-entry list in registration order.
                return OrderedColumns;
            }
		}


		/// <summary>
		/// Describes seven columns of TableDefinitions.tasklog, using the same pattern as the
		/// classes above.
		/// </summary>
		public class tasklog : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			public static ColumnDefinition id;
			public static ColumnDefinition logtype;
			public static ColumnDefinition taskdefinitionid;
			public static ColumnDefinition taskinstanceid;
			public static ColumnDefinition descr;
			public static ColumnDefinition timestamp;
			public static ColumnDefinition exception;

			/// <summary>
			/// Builds the seven definitions in field order, then registers each one in both
			/// collections.
			/// </summary>
			static tasklog()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				// As in taskinstancestatuscode, id passes true for the fourth and eighth arguments
				// and false for the ninth.
				id = new ColumnDefinition(TableDefinitions.tasklog, "id",TortebexConstants.SqlParamType.Integer,true,0,0,0,true,false);
				logtype = new ColumnDefinition(TableDefinitions.tasklog, "logtype",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				taskdefinitionid = new ColumnDefinition(TableDefinitions.tasklog, "taskdefinitionid",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				taskinstanceid = new ColumnDefinition(TableDefinitions.tasklog, "taskinstanceid",TortebexConstants.SqlParamType.Integer,false,0,0,0,false,false);
				descr = new ColumnDefinition(TableDefinitions.tasklog, "descr",TortebexConstants.SqlParamType.VarChar,false,255,0,0,false,false);
				timestamp = new ColumnDefinition(TableDefinitions.tasklog, "timestamp",TortebexConstants.SqlParamType.Datetime,false,0,0,0,false,false);
				// exception is the only NText-typed column in this file. It passes 0 as the fifth
				// argument, unlike the VarChar descr column, which passes 255.
				exception = new ColumnDefinition(TableDefinitions.tasklog, "exception",TortebexConstants.SqlParamType.NText,false,0,0,0,false,false);

				// Registration order is id, logtype, taskdefinitionid, taskinstanceid, descr,
				// timestamp, exception, and OrderedColumns keeps that order.
				Columns["id"] = id;
				OrderedColumns.Add(id);
				Columns["logtype"] = logtype;
				OrderedColumns.Add(logtype);
				Columns["taskdefinitionid"] = taskdefinitionid;
				OrderedColumns.Add(taskdefinitionid);
				Columns["taskinstanceid"] = taskinstanceid;
				OrderedColumns.Add(taskinstanceid);
				Columns["descr"] = descr;
				OrderedColumns.Add(descr);
				Columns["timestamp"] = timestamp;
				OrderedColumns.Add(timestamp);
				// This is the final registration, so exception is at index 6 of OrderedColumns.
				Columns["exception"] = exception;
				OrderedColumns.Add(exception);
			}

            /// <summary>
            /// Returns the columns collection.
            /// </summary>
            public override Hashtable GetColumns()
            {
                // Returns the shared seven-entry map.
                return Columns;
            }

            /// <summary>
            /// Returns the columns in order they were defined.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                // Returns the shared seven-entry list in registration order.
                return OrderedColumns;
            }
		}


		public partial class tasktype : ColumnDefinitionCollection
		{
			/// <summary>
			/// Unlike the classes above, tasktype creates its collections with field initializers,
			/// which C# runs in textual order during type initialization. These initializers create
			/// both collections empty and do not add the definitions below to them.
			/// </summary>
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// Static field initializers run before the static constructor that registers these.
			/// </summary>
			public static ColumnDefinition id = new ColumnDefinition(TableDefinitions.tasktype, "id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			/// <summary>
			/// Each definition is created as the initializers run in order, so id exists before
			/// flag_systemtask and so on down to runasuser. A field read earlier in that sequence
			/// would still be null.
			/// </summary>
			public static ColumnDefinition flag_systemtask = new ColumnDefinition(TableDefinitions.tasktype, "flag_systemtask", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition descr = new ColumnDefinition(TableDefinitions.tasktype, "descr", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
			public static ColumnDefinition weight = new ColumnDefinition(TableDefinitions.tasktype, "weight", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition img = new ColumnDefinition(TableDefinitions.tasktype, "img", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
			/// <summary>
			/// max_instances, like the other Integer columns in tasktype, passes 0 as the fifth
			/// argument, while the three VarChar columns (descr, img and runasuser) pass 255.
			/// </summary>
			public static ColumnDefinition max_instances = new ColumnDefinition(TableDefinitions.tasktype, "max_instances", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition isdotnettask = new ColumnDefinition(TableDefinitions.tasktype, "isdotnettask", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition runasuser = new ColumnDefinition(TableDefinitions.tasktype, "runasuser", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
		}
	}
}
