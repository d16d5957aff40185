/*
 * Builds a shared catalogue of TableDefinition objects, each made from a DatabaseDefinitions
 * member and a name string. The static field initializers create those objects first, in
 * declaration order. The static constructor body then gives most of them a ColumnDefinitions
 * object of the matching nested type through their Columns member. Callers read the finished
 * instances through the static fields, and the first such read triggers this setup once. The
 * fields are public and not readonly, so they form process-wide state that any code can replace.
 */
namespace Tortebex.Framework.DataService.RDataAccess
{
	/// <summary>
	/// The struct has only static members and no instance data, so an instance carries nothing and
	/// all use goes through the type name. Because it declares an explicit static constructor, the
	/// runtime runs the setup exactly at the first access to a static member, not at an earlier
	/// point of its own choosing.
	/// </summary>
	public struct TableDefinitions
	{
		/// <summary>
		/// Runs once per application domain, and the runtime makes other threads wait until it
		/// finishes. C# runs every static field initializer of this struct before this body, so
		/// each field below already holds its constructed TableDefinition when its Columns is set
		/// here. If any constructor called from a field initializer or from this body throws, the
		/// runtime wraps the error in a TypeInitializationException. Every later access to
		/// TableDefinitions then fails for the rest of the application domain, so one failing
		/// ColumnDefinitions constructor disables the whole catalogue, not just one entry.
		/// </summary>
		static TableDefinitions()
		{
			// Each line pairs a field with the ColumnDefinitions nested type that has the same
			// identifier. The pairing follows the field name, not the name string given to
			// TableDefinition, and the two differ for several entries. These lines run in a
			// different order from the field declarations, but each writes a different field, so
			// no assignment overwrites another and their order does not change the result.
			TableDefinitions.AnalystTablePropChange.Columns        = new ColumnDefinitions.AnalystTablePropChange();
			TableDefinitions.AnalystTableFilter.Columns            = new ColumnDefinitions.AnalystTableFilter();
			TableDefinitions.AnalystView.Columns                   = new ColumnDefinitions.AnalystView();
			TableDefinitions.AnalystNode.Columns                   = new ColumnDefinitions.AnalystNode();
			// A _SelfRef entry gets its own ColumnDefinitions type, separate from its base entry.
			// For example, AnalystNode and AnalystNode_SelfRef each end up with a distinct Columns
			// object.
			TableDefinitions.AnalystNode_SelfRef.Columns           = new ColumnDefinitions.AnalystNode_SelfRef();
			TableDefinitions.AutomateSampleLog.Columns             = new ColumnDefinitions.AutomateSampleLog();
			// WysiwygComponentFilter is declared much further down, among the quota fields, yet it
			// is wired here. Placement in this body has no link to placement among the
			// declarations, so search by name when looking for an entry's pair.
			TableDefinitions.WysiwygComponentFilter.Columns        = new ColumnDefinitions.WysiwygComponentFilter();
			TableDefinitions.ReportLastAccessed.Columns            = new ColumnDefinitions.ReportLastAccessed();
			TableDefinitions.ReportMaxResponseId.Columns           = new ColumnDefinitions.ReportMaxResponseId();
			// Lowercase identifiers such as projects and recurrencepattern are used exactly as
			// written on both sides of the assignment. Renaming a field means changing this line
			// as well, and the convention throughout keeps the field and its ColumnDefinitions
			// type spelled the same.
			TableDefinitions.projects.Columns                      = new ColumnDefinitions.projects();
			TableDefinitions.DeletedProjects.Columns               = new ColumnDefinitions.DeletedProjects();
			TableDefinitions.recurrencepattern.Columns             = new ColumnDefinitions.recurrencepattern();
			// TableSchema, DbTable, DbTableExtension, DbTableLang, DbColumn and DbRelation all
			// target confirm in their initializers. They are wired here in the same way as every
			// other entry, with no special handling.
			TableDefinitions.TableSchema.Columns                   = new ColumnDefinitions.TableSchema();
			TableDefinitions.DbTable.Columns                       = new ColumnDefinitions.DbTable();
			TableDefinitions.DbTableExtension.Columns              = new ColumnDefinitions.DbTableExtension();
			TableDefinitions.DbTableLang.Columns                   = new ColumnDefinitions.DbTableLang();
			TableDefinitions.DbColumn.Columns                      = new ColumnDefinitions.DbColumn();
			TableDefinitions.DbRelation.Columns                    = new ColumnDefinitions.DbRelation();
			// Hierarchy and HierarchyRelation, like the ReportNode, FilterNode and DataSourceNode
			// pairs that follow, have field initializers that all pass confirm.
			TableDefinitions.Hierarchy.Columns                     = new ColumnDefinitions.Hierarchy();
			TableDefinitions.HierarchyRelation.Columns             = new ColumnDefinitions.HierarchyRelation();
			TableDefinitions.ReportNode.Columns                    = new ColumnDefinitions.ReportNode();
			TableDefinitions.ReportNode_SelfRef.Columns            = new ColumnDefinitions.ReportNode_SelfRef();
			TableDefinitions.WysiwygContainer.Columns              = new ColumnDefinitions.WysiwygContainer();
			TableDefinitions.WysiwygComponent.Columns              = new ColumnDefinitions.WysiwygComponent();
			TableDefinitions.FilterNode.Columns                    = new ColumnDefinitions.FilterNode();
			TableDefinitions.FilterNode_SelfRef.Columns            = new ColumnDefinitions.FilterNode_SelfRef();
			TableDefinitions.PageMaster.Columns                    = new ColumnDefinitions.PageMaster();
			TableDefinitions.AutoLayout.Columns                    = new ColumnDefinitions.AutoLayout();
			// Report and translation_routing both target confirm. The string each one hands to
			// TableDefinition is identical to its field name.
			TableDefinitions.Report.Columns                        = new ColumnDefinitions.Report();
			TableDefinitions.translation_routing.Columns           = new ColumnDefinitions.translation_routing();
			TableDefinitions.DataSource.Columns                    = new ColumnDefinitions.DataSource();
			TableDefinitions.DataSourceNode.Columns                = new ColumnDefinitions.DataSourceNode();
			TableDefinitions.DataSourceNode_SelfRef.Columns        = new ColumnDefinitions.DataSourceNode_SelfRef();
			TableDefinitions.DataSourceProject.Columns             = new ColumnDefinitions.DataSourceProject();
			TableDefinitions.DataSourceLastAccessed.Columns        = new ColumnDefinitions.DataSourceLastAccessed();
			TableDefinitions.DataSourceText.Columns                = new ColumnDefinitions.DataSourceText();
			// Categorization, CategorizationElement, CategorizationElement_SelfRef and
			// CategorizationLang are wired one after another, and all four target confirm in their
			// initializers.
			TableDefinitions.Categorization.Columns                = new ColumnDefinitions.Categorization();
			TableDefinitions.CategorizationElement.Columns         = new ColumnDefinitions.CategorizationElement();
			TableDefinitions.CategorizationElement_SelfRef.Columns = new ColumnDefinitions.CategorizationElement_SelfRef();
			TableDefinitions.CategorizationLang.Columns            = new ColumnDefinitions.CategorizationLang();
			TableDefinitions.DataSourceTextOverride.Columns        = new ColumnDefinitions.DataSourceTextOverride();
			TableDefinitions.DataSourceTextOverrideLang.Columns    = new ColumnDefinitions.DataSourceTextOverrideLang();
			// The q-prefixed entries are wired exactly like the others. Nothing in this body
			// treats them differently from ordinary entries.
			TableDefinitions.qDataSourceList.Columns               = new ColumnDefinitions.qDataSourceList();
			TableDefinitions.qReportList.Columns                   = new ColumnDefinitions.qReportList();
			TableDefinitions.qReportListBaseInProjectCode.Columns  = new ColumnDefinitions.qReportListBaseInProjectCode();
			TableDefinitions.qReportListEndUser.Columns            = new ColumnDefinitions.qReportListEndUser();
			TableDefinitions.ReportStyle.Columns                   = new ColumnDefinitions.ReportStyle();
			// The three permission entries here (ReportEnduserPermission, ReportUserPermission and
			// DataSourceUserPermission) all target confirm. DataProcessingUserPermission, wired
			// further down, targets PanelManagement instead.
			TableDefinitions.ReportEnduserPermission.Columns       = new ColumnDefinitions.ReportEnduserPermission();
			TableDefinitions.ReportUserPermission.Columns          = new ColumnDefinitions.ReportUserPermission();
			TableDefinitions.DataSourceUserPermission.Columns      = new ColumnDefinitions.DataSourceUserPermission();
			// The five enduser_ entries share confirm as their database member. Their
			// ColumnDefinitions types keep the underscores of the field names exactly.
			TableDefinitions.enduser_lists.Columns                 = new ColumnDefinitions.enduser_lists();
			TableDefinitions.enduser_users.Columns                 = new ColumnDefinitions.enduser_users();
			TableDefinitions.enduser_groups.Columns                = new ColumnDefinitions.enduser_groups();
			TableDefinitions.enduser_companies.Columns             = new ColumnDefinitions.enduser_companies();
			TableDefinitions.enduser_user_group_link.Columns       = new ColumnDefinitions.enduser_user_group_link();
			TableDefinitions.ReportEnduserList.Columns             = new ColumnDefinitions.ReportEnduserList();
			TableDefinitions.ColorPalette.Columns                  = new ColumnDefinitions.ColorPalette();
			TableDefinitions.WysiwygCompPropChange.Columns         = new ColumnDefinitions.WysiwygCompPropChange();
			TableDefinitions.PersonalizedPage.Columns              = new ColumnDefinitions.PersonalizedPage();
			// addon_customer is wired here, but addons is wired much later in this body. Both
			// target confirm, and the distance between the two lines has no effect.
			TableDefinitions.addon_customer.Columns                = new ColumnDefinitions.addon_customer();
			TableDefinitions.DataSourceAnswerColor.Columns         = new ColumnDefinitions.DataSourceAnswerColor();
			TableDefinitions.ReportNodeLang.Columns                = new ColumnDefinitions.ReportNodeLang();
			TableDefinitions.ReportLang.Columns                    = new ColumnDefinitions.ReportLang();
			TableDefinitions.ReportNodeFilter.Columns              = new ColumnDefinitions.ReportNodeFilter();
			// user targets authentication and resource targets resources, yet their Columns are
			// assigned exactly like the confirm entries. Which database an entry belongs to is set
			// only by the first argument in its field initializer, never in this constructor.
			TableDefinitions.user.Columns                          = new ColumnDefinitions.user();
			TableDefinitions.resource.Columns                      = new ColumnDefinitions.resource();
			TableDefinitions.Banner.Columns                        = new ColumnDefinitions.Banner();

			// sys_data and usr_data both target resources, the same as resource.
			TableDefinitions.sys_data.Columns                      = new ColumnDefinitions.sys_data();
			TableDefinitions.usr_data.Columns                      = new ColumnDefinitions.usr_data();

			// All four monitor entries point at confirmlog in their field initializers, together
			// with CommunityPortalMonitor, which is wired much later.
			TableDefinitions.ReportMonitor.Columns                = new ColumnDefinitions.ReportMonitor();
			TableDefinitions.ReportalMonitor.Columns              = new ColumnDefinitions.ReportalMonitor();
			TableDefinitions.WebServiceMonitor.Columns            = new ColumnDefinitions.WebServiceMonitor();
			TableDefinitions.BitStreamMonitor.Columns             = new ColumnDefinitions.BitStreamMonitor();

			// This group mostly targets survey. company, on the last line of the group, targets
			// confirmlog instead, so the grouping in this body says nothing about which database
			// an entry uses.
			TableDefinitions.survey.Columns                        = new ColumnDefinitions.survey();
			TableDefinitions.survey_lang.Columns                   = new ColumnDefinitions.survey_lang();
			TableDefinitions.form.Columns                          = new ColumnDefinitions.form();
			TableDefinitions.form_lang.Columns                     = new ColumnDefinitions.form_lang();
			TableDefinitions.field.Columns                         = new ColumnDefinitions.field();
			TableDefinitions.field_lang.Columns                    = new ColumnDefinitions.field_lang();
			TableDefinitions.lookup.Columns                        = new ColumnDefinitions.lookup();
			TableDefinitions.lookup_lang.Columns                   = new ColumnDefinitions.lookup_lang();
			TableDefinitions.loop_hierarchy.Columns                = new ColumnDefinitions.loop_hierarchy();
			TableDefinitions.responsetable_map.Columns             = new ColumnDefinitions.responsetable_map();
			TableDefinitions.response_control.Columns              = new ColumnDefinitions.response_control();
			TableDefinitions.MasterFieldLang.Columns               = new ColumnDefinitions.MasterFieldLang();
			TableDefinitions.MasterLookupLang.Columns              = new ColumnDefinitions.MasterLookupLang();
			TableDefinitions.respondent.Columns                    = new ColumnDefinitions.respondent();
			TableDefinitions.company.Columns                       = new ColumnDefinitions.company();

			// These are cache tables, defined in LormeniaCache.
			TableDefinitions.ReportCache.Columns                   = new ColumnDefinitions.ReportCache();
			TableDefinitions.ReportCacheImages.Columns             = new ColumnDefinitions.ReportCacheImages();

			// weightmodel targets survey, while the three Recoded entries on the following lines
			// target confirm.
			TableDefinitions.weightmodel.Columns                   = new ColumnDefinitions.weightmodel();
			TableDefinitions.RecodedVariable.Columns                   = new ColumnDefinitions.RecodedVariable();
			TableDefinitions.RecodedCategory.Columns                   = new ColumnDefinitions.RecodedCategory();
			TableDefinitions.RecodedCategoryLang.Columns                   = new ColumnDefinitions.RecodedCategoryLang();

			// template and progress_images are the only entries that target witemplates.
			TableDefinitions.template.Columns                      = new ColumnDefinitions.template();
			TableDefinitions.progress_images.Columns               = new ColumnDefinitions.progress_images();

			// activity, activitytype and aggregated_activities all target confirmlog.
			TableDefinitions.activity.Columns                      = new ColumnDefinitions.activity();
			TableDefinitions.activitytype.Columns                  = new ColumnDefinitions.activitytype();
			TableDefinitions.aggregated_activities.Columns         = new ColumnDefinitions.aggregated_activities();

			TableDefinitions.ReportEnduserExportedUnits.Columns    = new ColumnDefinitions.ReportEnduserExportedUnits();

			TableDefinitions.RespondentEmailLog.Columns            = new ColumnDefinitions.RespondentEmailLog();
			TableDefinitions.weightmodelform.Columns               = new ColumnDefinitions.weightmodelform();

			// The three task entries here target confirm. The later task entries
			// (taskinstancestatuscode, tasktype and tasklog) target confirm as well.
			TableDefinitions.taskdefinition.Columns                = new ColumnDefinitions.taskdefinition();
			TableDefinitions.taskdefinitionparam.Columns           = new ColumnDefinitions.taskdefinitionparam();
			TableDefinitions.taskinstance.Columns                  = new ColumnDefinitions.taskinstance();

			// Sample, SampleDef, SampleLog, SampleExpression and PanelistParticipation target
			// survey. BenchmarkProject, at the end of this group, targets confirm, and so does
			// ReportRuntime on the next line.
			TableDefinitions.Sample.Columns  = new ColumnDefinitions.Sample();
			TableDefinitions.SampleDef.Columns  = new ColumnDefinitions.SampleDef();   
			TableDefinitions.SampleLog.Columns  = new ColumnDefinitions.SampleLog();    
			TableDefinitions.SampleExpression.Columns  = new ColumnDefinitions.SampleExpression();
			TableDefinitions.PanelistParticipation.Columns  = new ColumnDefinitions.PanelistParticipation();
			TableDefinitions.BenchmarkProject.Columns  = new ColumnDefinitions.BenchmarkProject();

			TableDefinitions.ReportRuntime.Columns  = new ColumnDefinitions.ReportRuntime();
				// The deeper indentation here and elsewhere in this body has no effect.
				// quota_field and quotas are wired like any other entry and both target survey.
				TableDefinitions.quota_field.Columns  = new ColumnDefinitions.quota_field();
				TableDefinitions.quotas.Columns  = new ColumnDefinitions.quotas();

			// news and the Cfg entries that follow all target confirm. CfgValueType, wired a
			// little further down, targets confirm too.
			TableDefinitions.news.Columns                          = new ColumnDefinitions.news();
			TableDefinitions.CfgServer.Columns                     = new ColumnDefinitions.CfgServer();
			TableDefinitions.CfgRole.Columns                       = new ColumnDefinitions.CfgRole();
			TableDefinitions.CfgConfig.Columns                     = new ColumnDefinitions.CfgConfig();
			TableDefinitions.CfgServerConfig.Columns               = new ColumnDefinitions.CfgServerConfig();
			TableDefinitions.CfgServerRole.Columns                 = new ColumnDefinitions.CfgServerRole();
			TableDefinitions.CfgConfigRole.Columns                 = new ColumnDefinitions.CfgConfigRole();
			TableDefinitions.CfgInfo.Columns                       = new ColumnDefinitions.CfgInfo();
			TableDefinitions.CfgConfigAddon.Columns                = new ColumnDefinitions.CfgConfigAddon();
			TableDefinitions.CfgConfigSection.Columns              = new ColumnDefinitions.CfgConfigSection();
			TableDefinitions.ReportCustomText.Columns              = new ColumnDefinitions.ReportCustomText();

			TableDefinitions.addons.Columns                        = new ColumnDefinitions.addons();

			// qCompanyList targets confirmlog, as company does, rather than confirm like the other
			// q-prefixed entries.
			TableDefinitions.qCompanyList.Columns                  = new ColumnDefinitions.qCompanyList();

			TableDefinitions.CfgValueType.Columns = new ColumnDefinitions.CfgValueType();
			TableDefinitions.ReportParameter.Columns = new ColumnDefinitions.ReportParameter();
			TableDefinitions.ReportParameterValue.Columns = new ColumnDefinitions.ReportParameterValue();

			// The three Presentation entries target confirm, but the two GridView entries wired
			// alongside them target survey.
			TableDefinitions.Presentation.Columns	= new ColumnDefinitions.Presentation();
			TableDefinitions.PresentationNode.Columns	= new ColumnDefinitions.PresentationNode();
			TableDefinitions.PresentationNode_SelfRef.Columns	= new ColumnDefinitions.PresentationNode_SelfRef();
			TableDefinitions.GridViewCategory.Columns	= new ColumnDefinitions.GridViewCategory();
			TableDefinitions.GridViewDefinition.Columns	= new ColumnDefinitions.GridViewDefinition();

			// ReportParamValueLang, ReportParamVal_SelfRef and ReportParameterLang all target
			// confirm, the same as ReportParameter and ReportParameterValue above.
			TableDefinitions.ReportParamValueLang.Columns = new ColumnDefinitions.ReportParamValueLang();
			TableDefinitions.ReportParamVal_SelfRef.Columns = new ColumnDefinitions.ReportParamVal_SelfRef();
			TableDefinitions.ReportParameterLang.Columns = new ColumnDefinitions.ReportParameterLang();

			TableDefinitions.project_titles.Columns = new ColumnDefinitions.project_titles();

			TableDefinitions.ReportPanelistExportedUnits.Columns = new ColumnDefinitions.ReportPanelistExportedUnits();
			TableDefinitions.ReportPanelistPermission.Columns = new ColumnDefinitions.ReportPanelistPermission();

			// PanelPortalRuntime and PanelPortalPreview both target confirm.
			TableDefinitions.PanelPortalRuntime.Columns = new ColumnDefinitions.PanelPortalRuntime();
			TableDefinitions.PanelPortalPreview.Columns = new ColumnDefinitions.PanelPortalPreview();

			TableDefinitions.PanelistCredit.Columns  = new ColumnDefinitions.PanelistCredit();

			// ReportXml targets confirm, but PdfExportChart, wired on the next line, targets
			// LormeniaCache, even though it is not part of the cache-table group marked further
			// up.
			TableDefinitions.ReportXml.Columns       = new ColumnDefinitions.ReportXml();
			TableDefinitions.PdfExportChart.Columns  = new ColumnDefinitions.PdfExportChart();

			// The three ReportAcl entries all target confirm.
			TableDefinitions.ReportAclRole.Columns   = new ColumnDefinitions.ReportAclRole();
			TableDefinitions.ReportAclRoleObject.Columns = new ColumnDefinitions.ReportAclRoleObject();
			TableDefinitions.ReportAclElement.Columns = new ColumnDefinitions.ReportAclElement();

			TableDefinitions.Segment.Columns                       = new ColumnDefinitions.Segment();
			TableDefinitions.EasyReport.Columns                    = new ColumnDefinitions.EasyReport();

			TableDefinitions.Matrix.Columns                      = new ColumnDefinitions.Matrix();

			// JobRun, Job and Panel target PanelManagement. So does Matrix, wired just above them.
			TableDefinitions.JobRun.Columns                      = new ColumnDefinitions.JobRun();
			TableDefinitions.Job.Columns                         = new ColumnDefinitions.Job();
			TableDefinitions.Panel.Columns                       = new ColumnDefinitions.Panel();

			TableDefinitions.taskinstancestatuscode.Columns      = new ColumnDefinitions.taskinstancestatuscode();
			TableDefinitions.tasktype.Columns                    = new ColumnDefinitions.tasktype();
			TableDefinitions.tasklog.Columns                     = new ColumnDefinitions.tasklog();

			TableDefinitions.BitStreamVariant.Columns            = new ColumnDefinitions.BitStreamVariant();

			// UserValue targets authentication, as user and PasswordHistory do.
			TableDefinitions.UserValue.Columns                   = new ColumnDefinitions.UserValue();

			TableDefinitions.DirtyPanelistJobs.Columns           = new ColumnDefinitions.DirtyPanelistJobs();

			TableDefinitions.ReportRuntimeComponent.Columns      = new ColumnDefinitions.ReportRuntimeComponent();

			TableDefinitions.PanelActivityLog.Columns            = new ColumnDefinitions.PanelActivityLog();

			// In this group, the RuleSet, RuleSetType and RuleSetStatus fields hand
			// TableDefinition the strings "Ruleset", "RulesetType" and "RulesetStatus", which
			// differ from the field names in letter case. The ColumnDefinitions types follow the
			// field names.
			TableDefinitions.PanelRule.Columns                    = new ColumnDefinitions.PanelRule();
			TableDefinitions.PanelRuleTargetType.Columns                    = new ColumnDefinitions.PanelRuleTargetType();
			TableDefinitions.RuleSet.Columns                     = new ColumnDefinitions.RuleSet();
			TableDefinitions.RuleSetType.Columns 				= new ColumnDefinitions.RuleSetType();
			TableDefinitions.RuleSetStatus.Columns  				= new ColumnDefinitions.RuleSetStatus();
			TableDefinitions.PanelRuleSourceType.Columns  		= new ColumnDefinitions.PanelRuleSourceType();
			// JobList, JobRunList, ConcurrentSamplingJobList, ConcurrentSamplingList and
			// PostedJobList all target PanelManagement.
			TableDefinitions.JobList.Columns                     = new ColumnDefinitions.JobList();
			TableDefinitions.JobRunList.Columns                  = new ColumnDefinitions.JobRunList();
			TableDefinitions.ConcurrentSamplingJobList.Columns	= new ColumnDefinitions.ConcurrentSamplingJobList();
			TableDefinitions.ConcurrentSamplingList.Columns		= new ColumnDefinitions.ConcurrentSamplingList();
			TableDefinitions.PostedJobList.Columns	= new ColumnDefinitions.PostedJobList();

			TableDefinitions.VirtualPanelVariable.Columns        = new ColumnDefinitions.VirtualPanelVariable();

			TableDefinitions.SurveyRuleTemplate.Columns          = new ColumnDefinitions.SurveyRuleTemplate();

			TableDefinitions.ReportRuntimeScript.Columns         = new ColumnDefinitions.ReportRuntimeScript();
			TableDefinitions.ReportScript.Columns                = new ColumnDefinitions.ReportScript();
			TableDefinitions.ReportScriptAssembly.Columns        = new ColumnDefinitions.ReportScriptAssembly();

			// The PanelRuleList field is constructed with the string "viewPanelRuleList". Code
			// that builds the name from the field identifier would therefore get a different
			// string from the one this entry carries.
			TableDefinitions.PanelRuleList.Columns               = new ColumnDefinitions.PanelRuleList();

				// TesterTemplate and TesterTemplateEmailGroup target PanelManagement.
				// TesterTemplateVisibledField, wired later, does too, and its identifier is kept
				// exactly as spelled.
				TableDefinitions.TesterTemplate.Columns              = new ColumnDefinitions.TesterTemplate();
				TableDefinitions.TesterTemplateEmailGroup.Columns              = new ColumnDefinitions.TesterTemplateEmailGroup();

			TableDefinitions.ReportScriptDebug.Columns           = new ColumnDefinitions.ReportScriptDebug();

			TableDefinitions.DateRangeList.Columns               = new ColumnDefinitions.DateRangeList();

			// JobCategorization targets PanelManagement, while UserNewsItem and the two
			// ReportCompilation entries that follow target confirm.
			TableDefinitions.JobCategorization.Columns           = new ColumnDefinitions.JobCategorization();
			TableDefinitions.UserNewsItem.Columns				 = new ColumnDefinitions.UserNewsItem();
			TableDefinitions.ReportCompilation.Columns           = new ColumnDefinitions.ReportCompilation();
			TableDefinitions.ReportCompilationRecord.Columns     = new ColumnDefinitions.ReportCompilationRecord();

			// ReportalPageState targets LormeniaCache, like PdfExportChart, outside the group
			// marked as cache tables.
			TableDefinitions.ReportalPageState.Columns           = new ColumnDefinitions.ReportalPageState();

			TableDefinitions.ReportAlert.Columns                 = new ColumnDefinitions.ReportAlert();

			TableDefinitions.SingleView.Columns                  = new ColumnDefinitions.SingleView();

			TableDefinitions.ReportRuntimeError.Columns          = new ColumnDefinitions.ReportRuntimeError();
			
			TableDefinitions.TesterTemplateVisibledField.Columns	= new ColumnDefinitions.TesterTemplateVisibledField();

			TableDefinitions.qReportRuntimeError.Columns         = new ColumnDefinitions.qReportRuntimeError();

			// qTaskList, qRecurringTaskList and qTaskDefinition all target confirm.
			TableDefinitions.qTaskList.Columns                   = new ColumnDefinitions.qTaskList();
			TableDefinitions.qRecurringTaskList.Columns          = new ColumnDefinitions.qRecurringTaskList();
			TableDefinitions.qTaskDefinition.Columns             = new ColumnDefinitions.qTaskDefinition();

			// ConcurrentSampling and ConcurrentSamplingRun target PanelManagement.
			TableDefinitions.ConcurrentSampling.Columns	         = new ColumnDefinitions.ConcurrentSampling();
			TableDefinitions.ConcurrentSamplingRun.Columns	     = new ColumnDefinitions.ConcurrentSamplingRun();

			TableDefinitions.CommunityPortalMonitor.Columns	= new ColumnDefinitions.CommunityPortalMonitor();

				TableDefinitions.SegmentNode.Columns  		= new ColumnDefinitions.SegmentNode();
				TableDefinitions.SegmentNode_SelfRef.Columns  = new ColumnDefinitions.SegmentNode_SelfRef();

			// DataProcessingUserPermission targets PanelManagement, while
			// TripleSTemplatesUserPermission targets confirm, even though the two are wired
			// together.
			TableDefinitions.DataProcessingUserPermission.Columns	    = new ColumnDefinitions.DataProcessingUserPermission();
			TableDefinitions.TripleSTemplatesUserPermission.Columns     = new ColumnDefinitions.TripleSTemplatesUserPermission();

			// PanelRuleListWithPermission and RuleSetListWithPermission are constructed with the
			// strings "viewPanelRuleListWithPermission" and "viewRuleSetListWithPermission", each
			// with a prefix that the field name lacks.
			TableDefinitions.PanelRuleListWithPermission.Columns  = new ColumnDefinitions.PanelRuleListWithPermission();

				TableDefinitions.RuleSetListWithPermission.Columns		    = new ColumnDefinitions.RuleSetListWithPermission();

				// The Routing field carries the lowercase string "routing" and targets survey.
				TableDefinitions.Routing.Columns						    = new ColumnDefinitions.Routing();

				// CapiPendingSynchronization carries the string "capi_pending_syn", which looks
				// nothing like its field name. ViewCapiPendingSynchronization carries a string
				// equal to its own field name.
				TableDefinitions.CapiPendingSynchronization.Columns = new ColumnDefinitions.CapiPendingSynchronization();
				TableDefinitions.ViewCapiPendingSynchronization.Columns = new ColumnDefinitions.ViewCapiPendingSynchronization();

				TableDefinitions.PanelProjectLink.Columns = new ColumnDefinitions.PanelProjectLink();

				TableDefinitions.PasswordHistory.Columns = new ColumnDefinitions.PasswordHistory();

				TableDefinitions.ExternalSurveyLink.Columns = new ColumnDefinitions.ExternalSurveyLink();

				// FusionPendingSynchronization carries "capi_fusion_pending_syn" and targets
				// confirm. PowerPointPresentation is the only entry that targets FileStorage, and
				// OnlineCodingFilter targets survey.
				TableDefinitions.FusionPendingSynchronization.Columns = new ColumnDefinitions.FusionPendingSynchronization();
				TableDefinitions.PowerPointPresentation.Columns = new ColumnDefinitions.PowerPointPresentation();
				TableDefinitions.OnlineCodingFilter.Columns = new ColumnDefinitions.OnlineCodingFilter();

				// ReportalEventLog targets confirmlog.
				TableDefinitions.ReportalEventLog.Columns       = new ColumnDefinitions.ReportalEventLog();

				// The router group targets confirm, but RouterWithPermissions carries the string
				// "viewSurveyRoutersWithPermissions", which differs from its field name.
				TableDefinitions.Router.Columns                 = new ColumnDefinitions.Router();
				TableDefinitions.RouterQuestion.Columns         = new ColumnDefinitions.RouterQuestion();
				TableDefinitions.ProjectQuotaQuestion.Columns   = new ColumnDefinitions.ProjectQuotaQuestion();
				TableDefinitions.qRouterProjectList.Columns     = new ColumnDefinitions.qRouterProjectList();
				TableDefinitions.RouterCell.Columns             = new ColumnDefinitions.RouterCell();
				TableDefinitions.RouterWithPermissions.Columns  = new ColumnDefinitions.RouterWithPermissions();

				// ReportalDslUserPermission targets confirm, like the other Reportal entries wired
				// after it.
				TableDefinitions.ReportalDslUserPermission.Columns = new ColumnDefinitions.ReportalDslUserPermission();

				TableDefinitions.WysiwygContainerXML.Columns = new ColumnDefinitions.WysiwygContainerXML();
				TableDefinitions.ReportalFactorScore.Columns = new ColumnDefinitions.ReportalFactorScore();
				TableDefinitions.ReportalFactorScoreName.Columns = new ColumnDefinitions.ReportalFactorScoreName();
				TableDefinitions.ReportalClusterAssignment.Columns = new ColumnDefinitions.ReportalClusterAssignment();
				TableDefinitions.ReportalClusterAssignmentCategory.Columns = new ColumnDefinitions.ReportalClusterAssignmentCategory();

				// ReportCustomCss, ExtendedFilter, FiscalCalendar and the two favourite-report
				// entries on the following lines all target confirm.
				TableDefinitions.ReportCustomCss.Columns = new ColumnDefinitions.ReportCustomCss();
				TableDefinitions.ExtendedFilter.Columns = new ColumnDefinitions.ExtendedFilter();

				TableDefinitions.FiscalCalendar.Columns = new ColumnDefinitions.FiscalCalendar();

				TableDefinitions.FavoriteReport.Columns = new ColumnDefinitions.FavoriteReport();
				TableDefinitions.qFavoriteReportList.Columns = new ColumnDefinitions.qFavoriteReportList();
				// IndexingTaskPending targets LormeniaSearch, and it is the last entry this body
				// wires.
				TableDefinitions.IndexingTaskPending.Columns = new ColumnDefinitions.IndexingTaskPending();
		}

		/// <summary>
		/// Each initializer hands TableDefinition a DatabaseDefinitions member and a string. That
		/// string is the only name TableDefinition receives, so where it differs from the field
		/// identifier, as with RuleSet and "Ruleset", the string is what the object carries. These
		/// initializers run in declaration order before the static constructor body.
		/// </summary>
		public static TableDefinition AnalystView = new TableDefinition(DatabaseDefinitions.confirm, "AnalystView");
		public static TableDefinition AnalystNode = new TableDefinition(DatabaseDefinitions.confirm, "AnalystNode");
		public static TableDefinition AnalystNode_SelfRef = new TableDefinition(DatabaseDefinitions.confirm, "AnalystNode_SelfRef");
		public static TableDefinition AnalystTableFilter = new TableDefinition(DatabaseDefinitions.confirm, "AnalystTableFilter");
		public static TableDefinition AnalystTablePropChange = new TableDefinition(DatabaseDefinitions.confirm, "AnalystTablePropChange");
		/// <summary>
		/// AutomateSampleLog targets PanelManagement, although it is declared among confirm
		/// entries. Check the first argument rather than relying on neighbouring lines.
		/// </summary>
		public static TableDefinition AutomateSampleLog = new TableDefinition(DatabaseDefinitions.PanelManagement, "AutomateSampleLog");
		public static TableDefinition ReportLastAccessed = new TableDefinition(DatabaseDefinitions.confirm, "ReportLastAccessed");
		public static TableDefinition ReportMaxResponseId = new TableDefinition(DatabaseDefinitions.confirm, "ReportMaxResponseId");
		/// <summary>
		/// Replacing one of these public fields later swaps the shared instance for every reader.
		/// The static constructor does not run again, so the replacement's Columns is whatever the
		/// new object already holds.
		/// </summary>
		public static TableDefinition projects = new TableDefinition(DatabaseDefinitions.confirm, "projects");
		public static TableDefinition DeletedProjects = new TableDefinition(DatabaseDefinitions.confirm, "DeletedProjects");
		public static TableDefinition recurrencepattern = new TableDefinition(DatabaseDefinitions.confirm, "recurrencepattern");
		public static TableDefinition TableSchema = new TableDefinition(DatabaseDefinitions.confirm, "TableSchema");
		public static TableDefinition DbTable = new TableDefinition(DatabaseDefinitions.confirm, "DbTable");
		public static TableDefinition DbTableExtension = new TableDefinition(DatabaseDefinitions.confirm, "DbTableExtension");
		public static TableDefinition DbTableLang = new TableDefinition(DatabaseDefinitions.confirm, "DbTableLang");
		public static TableDefinition DbColumn = new TableDefinition(DatabaseDefinitions.confirm, "DbColumn");
		public static TableDefinition DbRelation = new TableDefinition(DatabaseDefinitions.confirm, "DbRelation");
		public static TableDefinition Hierarchy = new TableDefinition(DatabaseDefinitions.confirm, "Hierarchy");
		public static TableDefinition HierarchyRelation = new TableDefinition(DatabaseDefinitions.confirm, "HierarchyRelation");
		/// <summary>
		/// ReportNode and ReportNode_SelfRef are separate objects with separate strings. A change
		/// to one leaves the other's definition as it is.
		/// </summary>
		public static TableDefinition ReportNode = new TableDefinition(DatabaseDefinitions.confirm, "ReportNode");
		public static TableDefinition ReportNode_SelfRef = new TableDefinition(DatabaseDefinitions.confirm, "ReportNode_SelfRef");
		public static TableDefinition WysiwygContainer = new TableDefinition(DatabaseDefinitions.confirm, "WysiwygContainer");
		public static TableDefinition WysiwygComponent = new TableDefinition(DatabaseDefinitions.confirm, "WysiwygComponent");
		public static TableDefinition FilterNode = new TableDefinition(DatabaseDefinitions.confirm, "FilterNode");
		public static TableDefinition FilterNode_SelfRef = new TableDefinition(DatabaseDefinitions.confirm, "FilterNode_SelfRef");
		public static TableDefinition PageMaster = new TableDefinition(DatabaseDefinitions.confirm, "PageMaster");
		public static TableDefinition AutoLayout = new TableDefinition(DatabaseDefinitions.confirm, "AutoLayout");
		public static TableDefinition Report = new TableDefinition(DatabaseDefinitions.confirm, "Report");
		public static TableDefinition translation_routing = new TableDefinition(DatabaseDefinitions.confirm, "translation_routing");
		public static TableDefinition DataSource = new TableDefinition(DatabaseDefinitions.confirm, "DataSource");
		public static TableDefinition DataSourceNode = new TableDefinition(DatabaseDefinitions.confirm, "DataSourceNode");
		public static TableDefinition DataSourceNode_SelfRef = new TableDefinition(DatabaseDefinitions.confirm, "DataSourceNode_SelfRef");
		public static TableDefinition DataSourceProject = new TableDefinition(DatabaseDefinitions.confirm, "DataSourceProject");
		public static TableDefinition DataSourceLastAccessed = new TableDefinition(DatabaseDefinitions.confirm, "DataSourceLastAccessed");
		public static TableDefinition DataSourceText = new TableDefinition(DatabaseDefinitions.confirm, "DataSourceText");
		public static TableDefinition Categorization = new TableDefinition(DatabaseDefinitions.confirm, "Categorization");
		public static TableDefinition CategorizationElement = new TableDefinition(DatabaseDefinitions.confirm, "CategorizationElement");
		public static TableDefinition CategorizationElement_SelfRef = new TableDefinition(DatabaseDefinitions.confirm, "CategorizationElement_SelfRef");
		public static TableDefinition CategorizationLang = new TableDefinition(DatabaseDefinitions.confirm, "CategorizationLang");
		public static TableDefinition DataSourceTextOverride = new TableDefinition(DatabaseDefinitions.confirm, "DataSourceTextOverride");
		public static TableDefinition DataSourceTextOverrideLang = new TableDefinition(DatabaseDefinitions.confirm, "DataSourceTextOverrideLang");
		/// <summary>
		/// The three q-prefixed report and data source entries below are constructed in the same
		/// way as ordinary entries, with strings equal to their field names.
		/// </summary>
		public static TableDefinition qDataSourceList = new TableDefinition(DatabaseDefinitions.confirm, "qDataSourceList");
		public static TableDefinition qReportList = new TableDefinition(DatabaseDefinitions.confirm, "qReportList");
		public static TableDefinition qReportListBaseInProjectCode = new TableDefinition(DatabaseDefinitions.confirm, "qReportListBaseInProjectCode");
		public static TableDefinition qReportListEndUser = new TableDefinition(DatabaseDefinitions.confirm, "qReportListEndUser");
		public static TableDefinition ReportStyle = new TableDefinition(DatabaseDefinitions.confirm, "ReportStyle");
		public static TableDefinition ReportEnduserPermission = new TableDefinition(DatabaseDefinitions.confirm, "ReportEnduserPermission");
		public static TableDefinition ReportUserPermission = new TableDefinition(DatabaseDefinitions.confirm, "ReportUserPermission");
		public static TableDefinition DataSourceUserPermission = new TableDefinition(DatabaseDefinitions.confirm, "DataSourceUserPermission");
		public static TableDefinition enduser_lists = new TableDefinition(DatabaseDefinitions.confirm, "enduser_lists");
		public static TableDefinition enduser_users = new TableDefinition(DatabaseDefinitions.confirm, "enduser_users");
		public static TableDefinition enduser_groups = new TableDefinition(DatabaseDefinitions.confirm, "enduser_groups");
		public static TableDefinition enduser_companies = new TableDefinition(DatabaseDefinitions.confirm, "enduser_companies");
		public static TableDefinition enduser_user_group_link = new TableDefinition(DatabaseDefinitions.confirm, "enduser_user_group_link");
		public static TableDefinition ReportEnduserList = new TableDefinition(DatabaseDefinitions.confirm, "ReportEnduserList");
		public static TableDefinition ColorPalette = new TableDefinition(DatabaseDefinitions.confirm, "ColorPalette");
		public static TableDefinition WysiwygCompPropChange = new TableDefinition(DatabaseDefinitions.confirm, "WysiwygCompPropChange");
		/// <summary>
		/// addons is declared here, next to addon_customer, while its Columns assignment sits far
		/// away in the static constructor. Both target confirm.
		/// </summary>
		public static TableDefinition addons = new TableDefinition(DatabaseDefinitions.confirm, "addons");
		public static TableDefinition addon_customer = new TableDefinition(DatabaseDefinitions.confirm, "addon_customer");
		public static TableDefinition DataSourceAnswerColor = new TableDefinition(DatabaseDefinitions.confirm, "DataSourceAnswerColor");
		public static TableDefinition ReportNodeLang = new TableDefinition(DatabaseDefinitions.confirm, "ReportNodeLang");
		public static TableDefinition ReportLang = new TableDefinition(DatabaseDefinitions.confirm, "ReportLang");
		public static TableDefinition ReportNodeFilter = new TableDefinition(DatabaseDefinitions.confirm, "ReportNodeFilter");
		public static TableDefinition Banner = new TableDefinition(DatabaseDefinitions.confirm, "Banner");

		/// <summary>
		/// user targets authentication, and the next three entries target resources. These are the
		/// only uses of resources in this struct.
		/// </summary>
		public static TableDefinition user    = new TableDefinition(DatabaseDefinitions.authentication, "user");
		public static TableDefinition resource    = new TableDefinition(DatabaseDefinitions.resources, "resource");
		public static TableDefinition sys_data    = new TableDefinition(DatabaseDefinitions.resources, "sys_data");
		public static TableDefinition usr_data    = new TableDefinition(DatabaseDefinitions.resources, "usr_data");

		/// <summary>
		/// Most entries in this block target survey. company at its end targets confirmlog.
		/// </summary>
		public static TableDefinition survey  = new TableDefinition(DatabaseDefinitions.survey, "survey");
		public static TableDefinition survey_lang  = new TableDefinition(DatabaseDefinitions.survey, "survey_lang");
		public static TableDefinition form = new TableDefinition(DatabaseDefinitions.survey, "form");
		public static TableDefinition form_lang = new TableDefinition(DatabaseDefinitions.survey, "form_lang");
		public static TableDefinition field  = new TableDefinition(DatabaseDefinitions.survey, "field");
		public static TableDefinition field_lang  = new TableDefinition(DatabaseDefinitions.survey, "field_lang");
		public static TableDefinition lookup  = new TableDefinition(DatabaseDefinitions.survey, "lookup");
		public static TableDefinition lookup_lang  = new TableDefinition(DatabaseDefinitions.survey, "lookup_lang");
		public static TableDefinition loop_hierarchy  = new TableDefinition(DatabaseDefinitions.survey, "loop_hierarchy");
		public static TableDefinition responsetable_map  = new TableDefinition(DatabaseDefinitions.survey, "responsetable_map");
		public static TableDefinition response_control  = new TableDefinition(DatabaseDefinitions.survey, "response_control");
		public static TableDefinition MasterFieldLang  = new TableDefinition(DatabaseDefinitions.survey, "MasterFieldLang");
		public static TableDefinition MasterLookupLang  = new TableDefinition(DatabaseDefinitions.survey, "MasterLookupLang");
		public static TableDefinition respondent  = new TableDefinition(DatabaseDefinitions.survey, "respondent");
		public static TableDefinition company = new TableDefinition(DatabaseDefinitions.confirmlog, "company");

		/// <summary>
		/// ReportCache, CacheValue and ReportCacheImages share LormeniaCache as their database
		/// member.
		/// </summary>
		public static TableDefinition ReportCache = new TableDefinition(DatabaseDefinitions.LormeniaCache, "ReportCache");
		public static TableDefinition CacheValue = new TableDefinition(DatabaseDefinitions.LormeniaCache, "CacheValue");
		public static TableDefinition ReportCacheImages = new TableDefinition(DatabaseDefinitions.LormeniaCache, "ReportCacheImages");

		/// <summary>
		/// The four monitor entries all target confirmlog.
		/// </summary>
		public static TableDefinition ReportMonitor = new TableDefinition(DatabaseDefinitions.confirmlog, "ReportMonitor");
		public static TableDefinition ReportalMonitor = new TableDefinition(DatabaseDefinitions.confirmlog, "ReportalMonitor");
		public static TableDefinition WebServiceMonitor = new TableDefinition(DatabaseDefinitions.confirmlog, "WebServiceMonitor");
		public static TableDefinition BitStreamMonitor = new TableDefinition(DatabaseDefinitions.confirmlog, "BitStreamMonitor");

		/// <summary>
		/// weightmodel targets survey, while RecodedVariable, RecodedCategory and
		/// RecodedCategoryLang target confirm.
		/// </summary>
		public static TableDefinition weightmodel = new TableDefinition(DatabaseDefinitions.survey, "weightmodel");
		public static TableDefinition RecodedVariable  = new TableDefinition(DatabaseDefinitions.confirm, "RecodedVariable");
		public static TableDefinition RecodedCategory  = new TableDefinition(DatabaseDefinitions.confirm, "RecodedCategory");
		public static TableDefinition RecodedCategoryLang  = new TableDefinition(DatabaseDefinitions.confirm, "RecodedCategoryLang");

		/// <summary>
		/// template and progress_images both target witemplates.
		/// </summary>
		public static TableDefinition template = new TableDefinition(DatabaseDefinitions.witemplates, "template");
		public static TableDefinition progress_images = new TableDefinition(DatabaseDefinitions.witemplates, "progress_images");

		/// <summary>
		/// The three activity entries target confirmlog.
		/// </summary>
		public static TableDefinition activity = new TableDefinition(DatabaseDefinitions.confirmlog, "activity");
		public static TableDefinition activitytype = new TableDefinition(DatabaseDefinitions.confirmlog, "activitytype");
		public static TableDefinition aggregated_activities = new TableDefinition(DatabaseDefinitions.confirmlog, "aggregated_activities");

		public static TableDefinition ReportEnduserExportedUnits = new TableDefinition(DatabaseDefinitions.confirm, "ReportEnduserExportedUnits");

		/// <summary>
		/// RespondentEmailLog and weightmodelform target survey.
		/// </summary>
		public static TableDefinition RespondentEmailLog  = new TableDefinition(DatabaseDefinitions.survey, "RespondentEmailLog");
		public static TableDefinition weightmodelform  = new TableDefinition(DatabaseDefinitions.survey, "weightmodelform");

		/// <summary>
		/// taskdefinition, taskdefinitionparam and taskinstance target confirm.
		/// </summary>
		public static TableDefinition taskdefinition  = new TableDefinition(DatabaseDefinitions.confirm, "taskdefinition");
		public static TableDefinition taskdefinitionparam  = new TableDefinition(DatabaseDefinitions.confirm, "taskdefinitionparam");
		public static TableDefinition taskinstance  = new TableDefinition(DatabaseDefinitions.confirm, "taskinstance");

		/// <summary>
		/// Sample through PanelistParticipation target survey, while BenchmarkProject and
		/// ReportRuntime target confirm.
		/// </summary>
		public static TableDefinition Sample = new TableDefinition(DatabaseDefinitions.survey, "Sample");
		public static TableDefinition SampleDef = new TableDefinition(DatabaseDefinitions.survey, "SampleDef");
		public static TableDefinition SampleLog = new TableDefinition(DatabaseDefinitions.survey, "SampleLog");
		public static TableDefinition SampleExpression = new TableDefinition(DatabaseDefinitions.survey, "SampleExpression");
		public static TableDefinition PanelistParticipation = new TableDefinition(DatabaseDefinitions.survey, "PanelistParticipation");
		public static TableDefinition BenchmarkProject = new TableDefinition(DatabaseDefinitions.confirm, "BenchmarkProject");
		public static TableDefinition ReportRuntime = new TableDefinition(DatabaseDefinitions.confirm, "ReportRuntime");

		/// <summary>
		/// quota_field and quotas target survey. WysiwygComponentFilter, declared next to them,
		/// targets confirm.
		/// </summary>
		public static TableDefinition quota_field = new TableDefinition(DatabaseDefinitions.survey, "quota_field");
		public static TableDefinition quotas = new TableDefinition(DatabaseDefinitions.survey, "quotas");
		public static TableDefinition WysiwygComponentFilter = new TableDefinition(DatabaseDefinitions.confirm, "WysiwygComponentFilter");

		public static TableDefinition news = new TableDefinition(DatabaseDefinitions.confirm, "news");

		/// <summary>
		/// All nine Cfg entries and ReportCustomText target confirm.
		/// </summary>
		public static TableDefinition CfgServer  = new TableDefinition(DatabaseDefinitions.confirm, "CfgServer");
		public static TableDefinition CfgRole = new TableDefinition(DatabaseDefinitions.confirm, "CfgRole");
		public static TableDefinition CfgConfig = new TableDefinition(DatabaseDefinitions.confirm, "CfgConfig");
		public static TableDefinition CfgServerConfig  = new TableDefinition(DatabaseDefinitions.confirm, "CfgServerConfig");
		public static TableDefinition CfgServerRole = new TableDefinition(DatabaseDefinitions.confirm, "CfgServerRole");
		public static TableDefinition CfgConfigRole = new TableDefinition(DatabaseDefinitions.confirm, "CfgConfigRole");
		public static TableDefinition CfgInfo = new TableDefinition(DatabaseDefinitions.confirm, "CfgInfo");
		public static TableDefinition CfgConfigAddon = new TableDefinition(DatabaseDefinitions.confirm, "CfgConfigAddon");
		public static TableDefinition CfgConfigSection = new TableDefinition(DatabaseDefinitions.confirm, "CfgConfigSection");
		public static TableDefinition ReportCustomText  = new TableDefinition(DatabaseDefinitions.confirm, "ReportCustomText");

		/// <summary>
		/// qCompanyList targets confirmlog.
		/// </summary>
		public static TableDefinition qCompanyList = new TableDefinition(DatabaseDefinitions.confirmlog, "qCompanyList");

		public static TableDefinition CfgValueType = new TableDefinition(DatabaseDefinitions.confirm, "CfgValueType");
		public static TableDefinition ReportParameter = new TableDefinition(DatabaseDefinitions.confirm, "ReportParameter");
		public static TableDefinition ReportParameterValue = new TableDefinition(DatabaseDefinitions.confirm, "ReportParameterValue");

		/// <summary>
		/// Presentation entries target confirm, while GridViewCategory and GridViewDefinition
		/// target survey.
		/// </summary>
		public static TableDefinition Presentation = new TableDefinition(DatabaseDefinitions.confirm, "Presentation");
		public static TableDefinition PresentationNode = new TableDefinition(DatabaseDefinitions.confirm, "PresentationNode");
		public static TableDefinition PresentationNode_SelfRef = new TableDefinition(DatabaseDefinitions.confirm, "PresentationNode_SelfRef");
		public static TableDefinition GridViewCategory = new TableDefinition(DatabaseDefinitions.survey, "GridViewCategory");
		public static TableDefinition GridViewDefinition = new TableDefinition(DatabaseDefinitions.survey, "GridViewDefinition");

		public static TableDefinition ReportParamValueLang = new TableDefinition(DatabaseDefinitions.confirm, "ReportParamValueLang");
		public static TableDefinition ReportParamVal_SelfRef = new TableDefinition(DatabaseDefinitions.confirm, "ReportParamVal_SelfRef");
		public static TableDefinition ReportParameterLang = new TableDefinition(DatabaseDefinitions.confirm, "ReportParameterLang");

		public static TableDefinition project_titles = new TableDefinition(DatabaseDefinitions.confirm, "project_titles");

		public static TableDefinition ReportPanelistExportedUnits = new TableDefinition(DatabaseDefinitions.confirm, "ReportPanelistExportedUnits");
		public static TableDefinition ReportPanelistPermission = new TableDefinition(DatabaseDefinitions.confirm, "ReportPanelistPermission");

		public static TableDefinition PanelPortalRuntime = new TableDefinition(DatabaseDefinitions.confirm, "PanelPortalRuntime");
		public static TableDefinition PanelPortalPreview = new TableDefinition(DatabaseDefinitions.confirm, "PanelPortalPreview");

		/// <summary>
		/// PanelistCredit targets survey, and ReportXml on the next line targets confirm.
		/// </summary>
		public static TableDefinition PanelistCredit  = new TableDefinition(DatabaseDefinitions.survey, "PanelistCredit");
		public static TableDefinition ReportXml = new TableDefinition(DatabaseDefinitions.confirm, "ReportXml");

		/// <summary>
		/// PdfExportChart targets LormeniaCache.
		/// </summary>
		public static TableDefinition PdfExportChart  = new TableDefinition(DatabaseDefinitions.LormeniaCache, "PdfExportChart");

		public static TableDefinition ReportAclRole = new TableDefinition(DatabaseDefinitions.confirm, "ReportAclRole");
		public static TableDefinition ReportAclRoleObject = new TableDefinition(DatabaseDefinitions.confirm, "ReportAclRoleObject");
		public static TableDefinition ReportAclElement = new TableDefinition(DatabaseDefinitions.confirm, "ReportAclElement");

		public static TableDefinition Segment = new TableDefinition(DatabaseDefinitions.confirm, "Segment");
		public static TableDefinition EasyReport = new TableDefinition(DatabaseDefinitions.confirm, "EasyReport");
		public static TableDefinition PersonalizedPage = new TableDefinition(DatabaseDefinitions.confirm, "PersonalizedPage");

		/// <summary>
		/// Matrix, JobRun, Job and Panel all target PanelManagement.
		/// </summary>
		public static TableDefinition Matrix = new TableDefinition(DatabaseDefinitions.PanelManagement, "Matrix");

		public static TableDefinition JobRun = new TableDefinition(DatabaseDefinitions.PanelManagement, "JobRun");
		public static TableDefinition Job = new TableDefinition(DatabaseDefinitions.PanelManagement, "Job");
		public static TableDefinition Panel = new TableDefinition(DatabaseDefinitions.PanelManagement, "Panel");

		/// <summary>
		/// taskinstancestatuscode, tasklog and tasktype target confirm. Their declaration order
		/// differs from their wiring order in the static constructor, with no effect.
		/// </summary>
		public static TableDefinition taskinstancestatuscode = new TableDefinition(DatabaseDefinitions.confirm, "taskinstancestatuscode");
		public static TableDefinition tasklog  = new TableDefinition(DatabaseDefinitions.confirm, "tasklog");
		public static TableDefinition tasktype = new TableDefinition(DatabaseDefinitions.confirm, "tasktype");

		public static TableDefinition BitStreamVariant = new TableDefinition(DatabaseDefinitions.confirm, "BitStreamVariant");

		/// <summary>
		/// UserValue targets authentication.
		/// </summary>
		public static TableDefinition UserValue  = new TableDefinition(DatabaseDefinitions.authentication, "UserValue");

		public static TableDefinition DirtyPanelistJobs = new TableDefinition(DatabaseDefinitions.PanelManagement, "DirtyPanelistJobs");

		public static TableDefinition ReportRuntimeComponent = new TableDefinition(DatabaseDefinitions.confirm, "ReportRuntimeComponent");

		public static TableDefinition PanelActivityLog = new TableDefinition(DatabaseDefinitions.PanelManagement, "PanelActivityLog");

		/// <summary>
		/// RuleSet, RuleSetType and RuleSetStatus pass strings whose letter case differs from the
		/// field identifiers; the other entries here pass strings equal to their field names.
		/// </summary>
		public static TableDefinition PanelRule = new TableDefinition(DatabaseDefinitions.PanelManagement, "PanelRule");
		public static TableDefinition PanelRuleTargetType = new TableDefinition(DatabaseDefinitions.PanelManagement, "PanelRuleTargetType");
		public static TableDefinition RuleSet = new TableDefinition(DatabaseDefinitions.PanelManagement, "Ruleset");
		public static TableDefinition RuleSetType = new TableDefinition(DatabaseDefinitions.PanelManagement, "RulesetType");
		public static TableDefinition RuleSetStatus = new TableDefinition(DatabaseDefinitions.PanelManagement, "RulesetStatus");
		public static TableDefinition PanelRuleSourceType = new TableDefinition(DatabaseDefinitions.PanelManagement, "PanelRuleSourceType");
		public static TableDefinition JobList = new TableDefinition(DatabaseDefinitions.PanelManagement, "JobList");
		public static TableDefinition JobRunList = new TableDefinition(DatabaseDefinitions.PanelManagement, "JobRunList");

		public static TableDefinition VirtualPanelVariable = new TableDefinition(DatabaseDefinitions.PanelManagement, "VirtualPanelVariable");

		public static TableDefinition SurveyRuleTemplate = new TableDefinition(DatabaseDefinitions.PanelManagement, "SurveyRuleTemplate");

		public static TableDefinition ReportRuntimeScript  = new TableDefinition(DatabaseDefinitions.confirm, "ReportRuntimeScript");
		public static TableDefinition ReportScript  = new TableDefinition(DatabaseDefinitions.confirm, "ReportScript");
		public static TableDefinition ReportScriptAssembly = new TableDefinition(DatabaseDefinitions.confirm, "ReportScriptAssembly");

		/// <summary>
		/// PanelRuleList passes "viewPanelRuleList", not its field name.
		/// </summary>
		public static TableDefinition PanelRuleList    = new TableDefinition(DatabaseDefinitions.PanelManagement, "viewPanelRuleList");

		public static TableDefinition TesterTemplate = new TableDefinition(DatabaseDefinitions.PanelManagement, "TesterTemplate");

		public static TableDefinition TesterTemplateEmailGroup    = new TableDefinition(DatabaseDefinitions.PanelManagement, "TesterTemplateEmailGroup");

		public static TableDefinition ReportScriptDebug = new TableDefinition(DatabaseDefinitions.confirm, "ReportScriptDebug");

		public static TableDefinition DateRangeList = new TableDefinition(DatabaseDefinitions.confirm, "DateRangeList");

		public static TableDefinition JobCategorization = new TableDefinition(DatabaseDefinitions.PanelManagement, "JobCategorization");
		public static TableDefinition UserNewsItem = new TableDefinition(DatabaseDefinitions.confirm, "UserNewsItem");
		public static TableDefinition ReportCompilation = new TableDefinition(DatabaseDefinitions.confirm, "ReportCompilation");
		public static TableDefinition ReportCompilationRecord = new TableDefinition(DatabaseDefinitions.confirm, "ReportCompilationRecord");

		/// <summary>
		/// ReportalPageState targets LormeniaCache.
		/// </summary>
		public static TableDefinition ReportalPageState = new TableDefinition(DatabaseDefinitions.LormeniaCache, "ReportalPageState");

		public static TableDefinition ReportAlert = new TableDefinition(DatabaseDefinitions.confirm, "ReportAlert");

		public static TableDefinition SingleView = new TableDefinition(DatabaseDefinitions.confirm, "SingleView");

		/// <summary>
		/// The two ConcurrentSampling list entries and PostedJobList target PanelManagement.
		/// </summary>
		public static TableDefinition ConcurrentSamplingJobList   = new TableDefinition(DatabaseDefinitions.PanelManagement, "ConcurrentSamplingJobList");

		public static TableDefinition ConcurrentSamplingList   = new TableDefinition(DatabaseDefinitions.PanelManagement, "ConcurrentSamplingList");

		public static TableDefinition PostedJobList = new TableDefinition(DatabaseDefinitions.PanelManagement, "PostedJobList");

		public static TableDefinition ReportRuntimeError = new TableDefinition(DatabaseDefinitions.confirm, "ReportRuntimeError");

		public static TableDefinition TesterTemplateVisibledField  = new TableDefinition(DatabaseDefinitions.PanelManagement, "TesterTemplateVisibledField");

		public static TableDefinition qReportRuntimeError = new TableDefinition(DatabaseDefinitions.confirm, "qReportRuntimeError");

		public static TableDefinition qTaskList = new TableDefinition(DatabaseDefinitions.confirm, "qTaskList");
		public static TableDefinition qRecurringTaskList = new TableDefinition(DatabaseDefinitions.confirm, "qRecurringTaskList");
		public static TableDefinition qTaskDefinition = new TableDefinition(DatabaseDefinitions.confirm, "qTaskDefinition");

		public static TableDefinition ConcurrentSampling = new TableDefinition(DatabaseDefinitions.PanelManagement, "ConcurrentSampling");
		public static TableDefinition ConcurrentSamplingRun  = new TableDefinition(DatabaseDefinitions.PanelManagement, "ConcurrentSamplingRun");

		public static TableDefinition CommunityPortalMonitor = new TableDefinition(DatabaseDefinitions.confirmlog, "CommunityPortalMonitor");

		public static TableDefinition SegmentNode   = new TableDefinition(DatabaseDefinitions.confirm, "SegmentNode");
		public static TableDefinition SegmentNode_SelfRef = new TableDefinition(DatabaseDefinitions.confirm, "SegmentNode_SelfRef");
		public static TableDefinition DataProcessingUserPermission = new TableDefinition(DatabaseDefinitions.PanelManagement, "DataProcessingUserPermission");
		public static TableDefinition TripleSTemplatesUserPermission = new TableDefinition(DatabaseDefinitions.confirm, "TripleSTemplatesUserPermission");

		/// <summary>
		/// The two WithPermission list entries pass "view"-prefixed strings that differ from their
		/// field names.
		/// </summary>
		public static TableDefinition PanelRuleListWithPermission = new TableDefinition(DatabaseDefinitions.PanelManagement, "viewPanelRuleListWithPermission");

		public static TableDefinition RuleSetListWithPermission = new TableDefinition(DatabaseDefinitions.PanelManagement, "viewRuleSetListWithPermission");

		/// <summary>
		/// Routing passes the lowercase string "routing".
		/// </summary>
		public static TableDefinition Routing = new TableDefinition(DatabaseDefinitions.survey, "routing");

		/// <summary>
		/// CapiPendingSynchronization passes "capi_pending_syn", while
		/// ViewCapiPendingSynchronization passes its own field name.
		/// </summary>
		public static TableDefinition CapiPendingSynchronization = new TableDefinition(DatabaseDefinitions.confirm, "capi_pending_syn");
		public static TableDefinition ViewCapiPendingSynchronization = new TableDefinition(DatabaseDefinitions.confirm, "ViewCapiPendingSynchronization");

		public static TableDefinition PanelProjectLink = new TableDefinition(DatabaseDefinitions.confirm, "PanelProjectLink");

		/// <summary>
		/// PasswordHistory targets authentication.
		/// </summary>
		public static TableDefinition PasswordHistory = new TableDefinition(DatabaseDefinitions.authentication, "PasswordHistory");

		public static TableDefinition ExternalSurveyLink = new TableDefinition(DatabaseDefinitions.survey, "ExternalSurveyLink");

		/// <summary>
		/// FusionPendingSynchronization passes "capi_fusion_pending_syn", and
		/// PowerPointPresentation targets FileStorage.
		/// </summary>
		public static TableDefinition FusionPendingSynchronization = new TableDefinition(DatabaseDefinitions.confirm, "capi_fusion_pending_syn");
		public static TableDefinition PowerPointPresentation = new TableDefinition(DatabaseDefinitions.FileStorage, "PowerPointPresentation");
		public static TableDefinition LiveQuotaCells = new TableDefinition(DatabaseDefinitions.survey, "LiveQuotaCells");
		public static TableDefinition OnlineCodingFilter = new TableDefinition(DatabaseDefinitions.survey, "OnlineCodingFilter");
		public static TableDefinition ReportalEventLog = new TableDefinition(DatabaseDefinitions.confirmlog, "ReportalEventLog");

		/// <summary>
		/// The router entries target confirm. RouterWithPermissions passes
		/// "viewSurveyRoutersWithPermissions".
		/// </summary>
		public static TableDefinition Router             = new TableDefinition(DatabaseDefinitions.confirm, "Router");
		public static TableDefinition RouterQuestion     = new TableDefinition(DatabaseDefinitions.confirm, "RouterQuestion");
		public static TableDefinition ProjectQuotaQuestion = new TableDefinition(DatabaseDefinitions.confirm, "ProjectQuotaQuestion");
		public static TableDefinition qRouterProjectList = new TableDefinition(DatabaseDefinitions.confirm, "qRouterProjectList");
		public static TableDefinition RouterCell         = new TableDefinition(DatabaseDefinitions.confirm, "RouterCell");
		public static TableDefinition RouterUserPermissions  = new TableDefinition(DatabaseDefinitions.confirm, "RouterUserPermissions");
		public static TableDefinition RouterWithPermissions = new TableDefinition(DatabaseDefinitions.confirm, "viewSurveyRoutersWithPermissions");

		public static TableDefinition ReportalDslUserPermission = new TableDefinition(DatabaseDefinitions.confirm, "ReportalDslUserPermission");

		/// <summary>
		/// WysiwygContainerXML and the four ReportalFactor and ReportalCluster entries target
		/// confirm.
		/// </summary>
		public static TableDefinition WysiwygContainerXML  = new TableDefinition(DatabaseDefinitions.confirm, "WysiwygContainerXML");
		public static TableDefinition ReportalFactorScore = new TableDefinition(DatabaseDefinitions.confirm, "ReportalFactorScore");
		public static TableDefinition ReportalFactorScoreName = new TableDefinition(DatabaseDefinitions.confirm, "ReportalFactorScoreName");
		public static TableDefinition ReportalClusterAssignment = new TableDefinition(DatabaseDefinitions.confirm, "ReportalClusterAssignment");
		public static TableDefinition ReportalClusterAssignmentCategory = new TableDefinition(DatabaseDefinitions.confirm, "ReportalClusterAssignmentCategory");

		public static TableDefinition ReportCustomCss = new TableDefinition(DatabaseDefinitions.confirm, "ReportCustomCss");
		public static TableDefinition ExtendedFilter = new TableDefinition(DatabaseDefinitions.confirm, "ExtendedFilter");

		public static TableDefinition FiscalCalendar = new TableDefinition(DatabaseDefinitions.confirm, "FiscalCalendar");

		/// <summary>
		/// FavoriteReport and qFavoriteReportList target confirm, and their strings equal their
		/// field names.
		/// </summary>
		public static TableDefinition FavoriteReport = new TableDefinition(DatabaseDefinitions.confirm, "FavoriteReport");
		public static TableDefinition qFavoriteReportList = new TableDefinition(DatabaseDefinitions.confirm, "qFavoriteReportList");
		/// <summary>
		/// This is the only entry in the LormeniaSearch database.
		/// </summary>
		public static TableDefinition IndexingTaskPending = new TableDefinition(DatabaseDefinitions.LormeniaSearch, "IndexingTaskPending");
	}
}
