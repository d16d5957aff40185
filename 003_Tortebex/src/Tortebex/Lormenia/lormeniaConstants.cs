using System;
using System.Collections.Generic;
using System.ComponentModel;
using Tortebex.Framework;
using Tortebex.Framework.Collections;

namespace Tortebex.Lormenia
{
	/// <summary>
	/// Constant values used by Lormenia framework
	/// </summary>
	public class LormeniaConstants
	{
		/// <summary>
		/// An object permission code for managing an online coding site. 
		/// </summary>
		[WSIgnore]
		public const string ProjectAdministrate = "OBJECT_PROJECT_ADMINISTRATE";

		/// <summary>
		/// An object permission code for managing an online coding site. 
		/// </summary>
		[WSIgnore]
		public const string ObjectOnlineCodingAdministrate = "OBJECT_PROJECT_ONLINE_CODING_ADMINISTRATE";

		/// <summary>
		/// An object permission code for assigning/removing codes to open-ended variables.
		/// </summary>
		[WSIgnore]
		public const string ProjectCodeOpenText = "OBJECT_PROJECT_OPENTEXT_CODING_ACCESS";

		/// <summary>
		/// An object permission code for translating a project.
		/// </summary>
		[WSIgnore]
		public const string ProjectTranslate = "OBJECT_PROJECT_TRANSLATOR_ACCESS";

		/// <summary>
		/// An object permission code for exporting a schema. 
		/// </summary>
		[WSIgnore]
		public const string SchemaAdministrate = "OBJECT_SCHEMA_ADMINISTRATE";

		/// <summary>
		/// The role expresss.
		/// </summary>
		[WSIgnore]
		public const string RoleExpress = "Express User";

		/// <summary>
		/// The role translator.
		/// </summary>
		[WSIgnore]
		public const string RoleTranslator = "Translator User";

		/// <summary>
		/// The role normal.
		/// </summary>
		[WSIgnore]
		public const string RoleNormal = "Normal";
        		
        /// <summary>
        /// The role ProS.
        /// </summary>
        [WSIgnore]
		public const string RoleProS = "ProS";

		/// <summary>
		/// The role standard.
		/// </summary>
		[WSIgnore]
		public const string RoleStandard = "Standard";

		/// <summary>
		/// The role CATI supervisor
		/// </summary>
		[WSIgnore]
		public const string RoleCatiSupervisor = "CATI Supervisor";

		/// <summary>
		/// The role capi activation user.
		/// </summary>
		[WSIgnore]
		public const string RoleCapiActivationUser = "Capi Activation User";

		/// <summary>
		/// The role common features
		/// </summary>
		[WSIgnore]
		public const string RoleCommonFeatures = "Common Features";

		/// <summary>
		/// The question response id.
		/// </summary>
		public const string ResponseId = "responseid";

        /// <summary>
        /// Remote number of respondent's case
        /// </summary>
        public const string RespId = "respid";

		/// <summary>
		/// The interview status.
		/// </summary>
		public const string Status = "status";

		/// <summary>
		/// The interview start time.
		/// </summary>
		public const string StartTime = "interview_start";

		/// <summary>
		/// The interview end time. 
		/// </summary>
		public const string EndTime = "interview_end";

		/// <summary>
		/// The created date.
		/// </summary>
		public const string CreatedDate = "CreatedDate";

		/// <summary>
		/// The Last Page-hit.
		/// </summary>
		public const string LastTouched = "last_touched";

		/// <summary>
		/// The Fall-out question. First question on last page-hit.
		/// </summary>
		public const string FallOut = "first_question_on_last_page_displayed";

		/// <summary>
		/// The SourceId from different sources combined.
		/// </summary>
		public const string CombinedSourceId = "combined_sourceid";

        /// <summary>
        /// Internal Stop for Fall-Out
        /// </summary>
        public const string FallOutAnswer_InternalStop = "Internal_Stop";

        /// <summary>
        /// Internal Finish for Fall-Out
        /// </summary>
        public const string FallOutAnswer_InternalFinished = "Internal_Finished";

		/// <summary>
		/// The Interview complete status.
		/// </summary>
		public const string StatusComplete = "complete";

		/// <summary>
		/// The Interview incomplete status.
		/// </summary>
		public const string StatusIncomplete = "incomplete";

		/// <summary>
		/// The Interview notanswered status.
		/// </summary>
		public const string StatusNotAnswered = "notanswered";

		/// <summary>
		/// The Interview quotafull status.
		/// </summary>
		public const string StatusQuotaFull = "quotafull";

		/// <summary>
		/// The Interview error status.
		/// </summary>
		public const string StatusError = "error";

		/// <summary>
		/// The Interview screened status.
		/// </summary>
		public const string StatusScreened = "screened";

		/// <summary>
		/// The multi open form.
		/// </summary>
		public const string MultiOpenForm = "multiopen";

		/// <summary>
		/// The multiform numeric.
		/// </summary>
		public const string MultiNumericForm = "multinumeric";

		/// <summary>
		/// The multiform ordered.
		/// </summary>
		public const string MultiOrderedForm = "multiordered";

		/// <summary>
		/// The significance test export.
		/// </summary>
		public const string SignificanceTestExport = "export_sigtest";
        
        /// <summary>
        /// The prefix for panel variables in the project schema.
        /// </summary>
        [WSIgnore]
        public const string PanelColumnPrefix = "__panelvar__";
        
        /// <summary>
        /// A special hierarchy language constant used to designate a result of a calculate function to for use in a reset node.
        /// </summary>
        [WSIgnore]
        public const string HierarchyResetNode = "__resetnode__";

		/// <summary>
		/// A special marker used by query builder to indicate an empty expression.
		/// </summary>
		[WSIgnore]
		public const string ExpressionResetValue = "__emptyexpression__";

		/// <summary>
		/// The ITS project schema name.
		/// </summary>
		public const string Its = "its";

		/// <summary>
		/// A key for Query report actions parameter
		/// </summary>
		public const string LoadAnswersFromDataSource = "LoadAnswersFromDataSource";

		/// <summary>
		/// HTTP status code 461-470 can be used for operation-specific error codes
		/// </summary>
		public const System.Net.HttpStatusCode WebClientCustomError = (System.Net.HttpStatusCode)461;

		/// <summary>
		/// String to clarify Lormenia specific HTTP Status Code errors
		/// </summary>
		public const string LormeniaRestApiErrorReasonPhrase = "Lormenia REST API error";

		/// <summary>
		/// All languages value from the Lormenia project table source.
		/// </summary>
		public const int AllLanguagesId = int.MinValue;

		/// <summary>		
		/// A minimal number of pixels allocated for a Single choice question in the outline to keep a vertical reading direction. 
		/// A question shorter than the threshold will be made wider in size.
		/// </summary>
		[WSIgnore]
		public const int SingleInReportingFieldWidthThreshold = 150;		

		/// <summary>
		/// Number of columns in Instant Analytics project info export JSON.
		/// </summary>
		[WSIgnore]
		public const int InstantAnaliticsExportColumns = 15;

		#region Database type constants

		/// <summary>
		/// MS SQL DataBase constants
		/// </summary>
		public static readonly DateTime DatabaseDateMinValue = new DateTime(1753, 1, 1, 12, 0, 0); //database standard values to avoid bugs when converting from .NET to SQL syntax 

		/// <summary>
		/// DateTime cannot be a compile-time constant, so the bounds are static readonly fields set
		/// when the class is first used. The pair marks the range that .NET dates are clamped or
		/// checked against before they are written as SQL dates. The minimum keeps dates away from
		/// years before 1753, which the SQL Server datetime type cannot store.
		/// </summary>
		public static readonly DateTime DatabaseDateMaxValue = new DateTime(9999, 12, 31, 11, 59, 59); //database standard values to avoid bugs when converting from .NET to SQL syntax 

		/// <summary>
		/// 4000 is the largest declared length of an SQL Server nvarchar(n) column. Longer text
		/// needs a different column type. This is static readonly rather than const, so callers
		/// read it at run time instead of having the number compiled into them.
		/// </summary>
		public static readonly int DatabaseNVarCharMaxSize = 4000;

		#endregion Database type constants
		/// <summary>
		/// This is a plain static field, so it is read at run time. Any assignment to it changes
		/// the prefix for every user in the process.
		/// </summary>
		public static string DbDesignerTableLanguageColumnPrefix = "__l";
        
        #region Enums

		/// <summary>
        /// Enumeration of legal values fro Abort Pending Status Code in Project aclDBOperations table
        /// </summary>
		[WSIgnore]
		public enum AbortPendingStatusCode: int
		{
			/// <summary>
			/// Value for no abort pending (default)
			/// </summary>
			NoAbortPending = 0,

			/// <summary>
			/// Value for user requested abort
			/// </summary>
			UserAbort = 2,

			/// <summary>
			/// Value for system requested abort
			/// </summary>
			SystemAbort = 3,

			/// <summary>
			/// Value for explicitly stating that the operation should not be aborted. 
			/// </summary>
			DoNotAbort = 4
		} 

		/// <summary>
		/// Enumeration of some values for activity types.
		/// </summary>
		[WSIgnore]
		public enum ActivityType: int 
		{			
			/// <summary>
			/// No Activity 
			/// </summary>
			None						= 0, 

			/// <summary>
			/// End user starts an interview, CAWI
			/// </summary>
			InterviewComplete			= 1,
				
			/// <summary>
			/// Login Event
			/// </summary>
			LoginEvent					= 5,

			/// <summary>
			/// Login Failure
			/// </summary>
            FailedLogin                 = 58,

            /// <summary>
            /// Login account locked
            /// </summary>
            AccountLocked               = 59,

            /// <summary>
            /// New User has been created
            /// </summary>
            NewUser                     = 60,

            /// <summary>
            /// A user account has been updated
            /// </summary>
            UpdateUser                  = 61,

            /// <summary>
            /// A user account has been deleted
            /// </summary>
            DeleteUser                  = 62,

            /// <summary>
            /// A new company has been created
            /// </summary>
            NewCompany                  = 63,

            /// <summary>
            /// A company has been updated
            /// </summary>
            UpdateCompany               = 64,

            /// <summary>
            /// A company has been deleted
            /// </summary>
            DeleteCompany               = 65,

            /// <summary>
            /// A configuration setting has been updated
            /// </summary>
            ConfigSettingUpdated        = 66,

            /// <summary>
            /// The batch server configuration has been updated
            /// </summary>
            UpdateBatchServerConfig     = 67,

            /// <summary>
            /// A password has been changed
            /// </summary>
            ChangePassword              = 68,

            /// <summary>
            /// The current response has been deleted
            /// </summary>
            DeleteCurrentResponse       = 69,
 
            /// <summary>
			/// A new project has been created
			/// </summary>
			CreateProject				= 7,

			/// <summary>
			/// E-mail sent
			/// </summary>
			EmailSent					= 12,

			/// <summary>
			/// Aggregated log tampering
			/// </summary>
			AggregatedLogTampering		= 17,

			/// <summary>
			/// Page Hit
			/// </summary>
			InterviewPageHits			= 18,

			/// <summary>
			/// Soft deletion of a project
			/// </summary>
			DeleteProjectSoft			= 22,

			/// <summary>
			/// Access to a project by a report or web service
			/// </summary>
			ProjectAccess				= 25,

			/// <summary>
			/// Duplication of a project
			/// </summary>
			DuplicateProject			= 33,

			/// <summary>
			/// Clearing responses for the project
			/// </summary>
			ClearResponses				= 34,

			/// <summary>
			/// Reporting exports when a user performs Analyze-Export on a report
			/// </summary>
			ReportalExport				= 35,

			/// <summary>
			/// Export of reportal reports in a non chargeable mode
			/// </summary>
			NonChargeableReportalExport	= 53,

			/// <summary>
			/// LDAP event
			/// </summary>
			LdapEvent					= 54,

			/// <summary>
			/// Respondent report exported in PDF format
			/// </summary>
			RespondentReportPdfExport	= 55,

			/// <summary>
			/// Cache settings changed by administrator
			/// </summary>
			CacheSettingsChanged		= 36,

			/// <summary>
			/// Open Report Generated
			/// </summary>
			OpenReportGenerated			= 37,

			/// <summary>
			/// Edit, delete or undelete in data cleaning
			/// </summary>
			DataCleaningUpdate			= 38,

			/// <summary>
			/// Index created for a project
			/// </summary>
			IndexCreated				= 39,

			/// <summary>
			/// Permenant deletion of data in data cleaning
			/// </summary>
			DataCleaningDelete			= 40,

			/// <summary>
			/// Tampering on user level
			/// </summary>
			UserLevelTampering			= 41,

			/// <summary>
			/// Interview quota full
			/// </summary>
			InterviewQuotaFull			= 42,

			/// <summary>
			/// Interview screened
			/// </summary>
			InterviewScreened			= 43,

			/// <summary>
			/// Interview unknown
			/// </summary>
			InterviewUnknown			= 44,

			/// <summary>
			/// End user starts an interview, CAPI
			/// </summary>
			InterviewCompleteCapi		= 46,

			/// <summary>
			/// Interview quota full, CAPI
			/// </summary>
			InterviewQuotaFullCapi		= 47,

			/// <summary>
			/// Interview screened, CAPI
			/// </summary>
			InterviewScreenedCapi		= 48,

			/// <summary>
			/// Interview unknown, CAPI
			/// </summary>
			InterviewUnknownCapi		= 49,

			/// <summary>
			/// A-side of an experiment interview  
			/// </summary>
			InterviewA					= 50,

			/// <summary>
			/// B-side of an experiment interview  
			/// </summary>
			InterviewB					= 51,

			/// <summary>
			/// C-side of an experiment interview  
			/// </summary>
			InterviewC					= 52,

			/// <summary>
			/// Panelist registration completed.
			/// </summary>
			PanelistRegistrationSurveyComplete = 57,
			
	
			/// <summary>
			/// General system SSO event
			/// </summary>
			GenericSso					= 70,

			/// <summary>
			/// Login event of a system administrator.
			/// </summary>
			LoginEventSysAdmin          = 56,

			/// <summary>
			/// System event, deleting rule
			/// </summary>
			DeleteRule					= 72,

			/// <summary>
			/// System event, deleting ruleset
			/// </summary>
			DeleteRuleSet				= 73,

			/// <summary>
			/// System event, deleting tripleS template
			/// </summary>
			DeleteTripleSTemplate		= 74,

			/// <summary>
			/// Interview complete, CATI
			/// </summary>
			InterviewCompleteCati		= 75,
			/// <summary>
			/// Interview quota full, CATI
			/// </summary>
			InterviewQuotaFullCati		= 76,

			/// <summary>
			/// Interview screened, CATI
			/// </summary>
			InterviewScreenedCati		= 77,

			/// <summary>
			/// Interview unknown, CATI
			/// </summary>
			InterviewUnknownCati		= 78,

			/// <summary>
			/// Interview poll CATI
			/// </summary>
			InterviewPoll				= 79,

			/// <summary>
			///	System event, data center operations
			/// </summary>
			DataCentralOperation		= 80,

			/// <summary>
			/// Interview complete, SampleOnly
			/// </summary>
			InterviewCompleteSampleOnly	= 81,

			/// <summary>
			/// Permenant deletion of project
			/// </summary>
			DeleteProjectPermanent		= 82,
			/// <summary>
			/// End user starts an interview, Self Completion
			/// </summary>
			InterviewCompleteSelfCompletion			= 112,
			/// <summary>
			/// Interview quota full, Self Completion
			/// </summary>
			InterviewQuotaFullSelfCompletion		= 113,
			/// <summary>
			/// Interview screened, Self Completion
			/// </summary>
			InterviewScreenedSelfCompletion		= 114,
			/// <summary>
			/// Interview unknown, Self Completion
			/// </summary>
			InterviewUnknownSelfCompletion		= 115,

			/// <summary>
			/// Respondents edit/delete in Project Info page
			/// </summary>
			RespondentsEditDelete		= 83,
			
			/// <summary>
			/// Creating Survey Layout (aka Question Wording Template)
			/// </summary>
			SurveyLayoutCreate			= 84,

			/// <summary>
			/// Duplicating Survey Layout (aka Question Wording Template)
			/// </summary>
			SurveyLayoutDuplicate		= 85,

			/// <summary>
			/// Deleting Survey Layout (aka Question Wording Template)
			/// </summary>
			SurveyLayoutDeleteSoft		= 86,

			/// <summary>
			/// Deleting Survey Layout (aka Question Wording Template)
			/// </summary>
			SurveyLayoutDeletePermanent	= 87,

			/// <summary>
			/// Duplicate logon onto a project.
			/// </summary>
			DuplicateLogin				= 88,

			/// <summary>
			/// Deleting a panelist.
			/// </summary>
			DeletePanelists				= 89,

			/// <summary>
			/// Deleting a panelist.
			/// </summary>
			PreDeletePanelists			= 90,

			/// <summary>
			/// Deleting data in data cleaning
			/// </summary>
			PreDataCleaningDelete		= 91,

			/// <summary>
			/// Respondents edit/delete in Project Info page
			/// </summary>
			PreRespondentsEditDelete	= 92,

			/// <summary>
			/// Editing Survey Layout (aka Question Wording Template)
			/// </summary>
			SurveyLayoutEdit			= 93,

			/// <summary>
			/// Notification of archiving sent to project owner.
			/// </summary>
			ArchivingNotificationSent	= 94,

			/// <summary>
			/// Archiving performed on a project.
			/// </summary>
			ArchivingPerformed			= 95,

			/// <summary>
			/// Deleting records as a result of running a rule.
			/// </summary>
			DeleteRecordsFromRule		= 96,

			/// <summary>
			/// Restoring of an archived project.
			/// </summary>
			RestoreProject				= 97,

			/// <summary>
			/// An external dataset was uploaded to Lormenia.
			/// </summary>
			ExternalDataUploaded		= 98,

			/// <summary>
			/// When a Hub has been dropped.
			/// </summary>
			DeleteHub					= 99,

			/// <summary>
			/// Changed confidential status of project removing detailed logging
			/// </summary>
			ChangeCompanyIsDataPrivate = 100,

            /// <summary>
            /// Information about how many entries have been processed by the Text Analytics module which have ALREADY been processed in the past.
            /// </summary>
            TextAnalyticsEntriesProcessed = 101,

			/// <summary>
			/// Information about how many entries have been processed by the Text Analytics module which HAVE NOT BEEN processed in the past.
			/// </summary>
			TextAnalyticsNewEntriesProcessed = 102,

			/// <summary>
			/// Mobile push messages have been processed by the Panel Portal
			/// </summary>
			PanelMobilePushMessagesProcessed = 103,

			/// <summary>
			/// Mobile device is registred for push messages
			/// </summary>
			MobileDeviceRegistrationForPanel = 104,

			/// <summary>
			/// Panel Setting is new or updated for a project
			/// </summary>
			PanelSettings 				= 107,

			/// <summary>
			/// New permission has been assigned
			/// </summary>
			AssignFeature 				= 108,

			/// <summary>
			/// Permissions has been revoked
			/// </summary>
			RevokeFeature 				= 109,

			/// <summary>
			/// New system permissions has been assigned
			/// </summary>
			AssignSystemFeature 		= 110,

			/// <summary>
			/// System permissions has been revoked
			/// </summary>
			RevokeSystemFeature 		= 111,

			/// <summary>
			/// General data privacy event fired when database deletion email notification is sent
			/// </summary>
			DatabaseDeletionNotificationSent    = 116,
						
			/// <summary>
			/// General data privacy event fired when database deletion is run
			/// </summary>
			DatabaseDeletionPerformed           = 117,

			/// <summary>
			/// General data privacy event fired at the end of database deletion to indicate if more respondents need to cleaned
			/// </summary>
			DatabaseDeletionCleaned             = 118,

			/// <summary>
			/// Data privacy event for individual respondent entry in database deletion
			/// </summary>
			DatabaseDeletionSpecified           = 119,

			/// <summary>
			/// General data privacy event fired when personal data cleaning is run
			/// </summary>
			PersonalDataCleaningPerformed       = 120,

			/// <summary>
			/// General event for Task disabling
			/// </summary>
			TaskDisabled						= 121,

			/// <summary>
			/// User Email changed
			/// </summary>
			EmailChanged						= 122,

            /// <summary>
            /// Data exported from survey engine, website or panel
            /// </summary>
            DataExportedFromSurvey				= 123,

			/// <summary>
			/// End user starts an interview at Mobile app (powered by Native SurveySDK)
			/// </summary>
			InterviewCompleteNativeSdk			= 126,

			/// <summary>
			/// Interview quota full, Mobile app (powered by Native SurveySDK)
			/// </summary>
			InterviewQuotaFullNativeSdk		= 127,
			
			/// <summary>
			/// Interview screened, Mobile app (powered by Native SurveySDK)
			/// </summary>
			InterviewScreenedNativeSdk		= 128,

			/// <summary>
			/// Interview unknown, Mobile app (powered by Native SurveySDK)
			/// </summary>
			InterviewUnknownNativeSdk		= 129,

			/// <summary>
			/// Interview completed by Digital feedback channel
			/// </summary>
			InterviewCompleteDigitalFeedback = 130,
			
			/// <summary>
			/// Two factor mode is enabled for a user account.
			/// </summary>
			TwoFactorEnabled = 131,
			
			/// <summary>
			/// Two factor mode is disabled for a user account.
			/// </summary>
			TwoFactorDisabled = 132,

			/// <summary>
			/// System event, deleting report
			/// </summary>
			DeleteReport = 133,

			/// <summary>
			/// End  user start an interview, Pulse Survey
			/// </summary>
			InterviewCompletePulseSurvey = 134,

			/// <summary>
			/// End user starts an interview with Quotafull result, PulseSurvey
			/// </summary>
			InterviewQuotaFullPulseSurvey = 135,

			/// <summary>
			/// End user starts an interview with Screened result, PulseSurvey
			/// </summary>
			InterviewScreenedPulseSurvey = 136,

			/// <summary>
			/// End user starts an interview with Unknown result, PulseSurvey
			/// </summary>
			InterviewUnknownPulseSurvey = 137,

			// Members the survey engine and the app use in addition to the ones above.
			QuestionnaireAssessmentComplete = 138,
			QuestionnaireWeb360Complete = 139,
			QuestionnaireEducationComplete = 140,
			DashboardDeleted = 141

		}

		/// <summary>
		///  Enumeration of legal values for mwActivity's ApplicationCode
		/// </summary>
		[WSIgnore]
		public enum ActivityApplication: int
		{
			/// <summary>
			/// SSM
			/// </summary>
			Authoring = 1,

 			/// <summary>
			/// Survey Transit application
			/// </summary>
			SurveyEngine = 3,

			/// <summary>
			/// Reportal application
			/// </summary>
			Reportal = 4,

			/// <summary>
			/// Community Portal application
			/// </summary>
			CommunityPortal = 5,

			/// <summary>
			/// Data Processing application
			/// </summary>
			DataProcessing = 6,

            /// <summary>
            /// TextAnalytics application
            /// </summary>
            TextAnalytics = 7,

			/// <summary>
			/// Identity Provider
			/// </summary>
			IdentityProvider = 8,
			
			/// <summary>
			/// TaskService application
			/// </summary>
			TaskService = 9,

			// Members the survey engine and the app use in addition to the ones above.
			Lormenia = 10
		}

		/// <summary>
		/// Enum of all Lormenia addons.
		/// </summary>
		[WSIgnore]
		public enum Addon
		{
			/// <summary>
			/// No Addon - Base service.
			/// </summary>
			None = 0,

			/// <summary>
			/// Enable Addon SpellChecker.
			/// </summary>
			SpellChecker = 2,

			/// <summary>
			/// Enable Addon Panel Management.
			/// </summary>
			Panels = 3,

            /// <summary>
            /// Enable Addon Translation
            /// </summary>
            Translation = 5,

			/// <summary>
			/// Enable Addon FTP for File Transfer.
			/// </summary>
			FTPForFileTransfer = 7,

			/// <summary>
			/// Enable Addon PGP Addon for encrypting email messages.
			/// </summary>
			PGPEncryption = 8,

			/// <summary>
			/// Enable Addon Reportal for viewing report instances
			/// </summary>
			Reportal = 9,

			/// <summary>
			/// Enable Addon Random Data Generator. Generates random responses for any given project.
			/// </summary>
			RandomDataGenerator = 16,

			/// <summary>
			/// Enable Addon CAPI (Computer Aided Personal Interview).
			/// </summary>
			Capi = 20,

			/// <summary>
			/// Enable Addon FileLibrary.
			/// </summary>
			FileLibrary = 21,

			/// <summary>
			/// Enable Addon Transactions
			/// </summary>
			TransactionTypes = 22,

			/// <summary>
			/// Enable the Addon PDF Export.
			/// </summary>
			PdfExport = 23,

            /// <summary>
            /// Enable the Addon EmailDeliveryReport.
            /// </summary>
            EmailDeliveryReport = 26,
            
			/// <summary>
			/// Enable Addon Single Sign On
			/// </summary>
			SingleSignOn = 24,

			/// <summary>
			/// Enable Addon Dedicated IP
			/// </summary>
			DedicatedIP = 25,

			/// <summary>
			/// Enable Addon Community Panel.
			/// </summary>
			CommunityPanel = 27,

            /// <summary>
            /// Enable the Addon Domain Keys.
            /// </summary>
            DomainKeys = 28,

            /// <summary>
            /// Enable Addon Kiosk Addon for enabling surveys in kiosks
            /// </summary>
            Kiosk = 29,

			/// <summary>
			/// Enable Addon Fixed Sender Domain
			/// </summary>
			FixedSenderDomain = 31,

			/// <summary>
            /// Enable the Addon Questionnaire Reviewer.
            /// </summary>
            QuestionnaireReviewer = 33,

			/// <summary>
			/// Enable Addon Concurrent Sampling
			/// </summary>
			ConcurrentSampling = 34,

			/// <summary>
			/// Enable Addon CATI
			/// </summary>
			Cati = 37,

			/// <summary>
			/// Enable Addon Data Processing
			/// </summary>
			DataProcessing = 39,

			/// <summary>
			/// Enable Addon Sample Only
			/// </summary>
			SampleOnly = 40,

			/// <summary>
			/// Enable Addon Reportal Reports in Powerpoint Add-In
			/// </summary>
			ReportalPptAddIn = 41,

			/// <summary>
			/// Enable Non-predictive use of hooking up a project to a telephony provider.
			/// </summary>
			NonPredictiveTelephony = 42,

			/// <summary>
			/// Enable Predictive use of hooking up a project to a telephony provider.
			/// </summary>
			PredictiveTelephony = 43,

			/// <summary>
			/// Enable Database Encryption
			/// </summary>
			DatabaseEncryption = 44,

			/// <summary>
			/// Enable Optional Survey Router
			/// </summary>
			SurveyRouter = 45,

			/// <summary>
			/// Enable StandardPanel
			/// </summary>
			StandardPanel = 46,

			/// <summary>
			/// Enable Short URLs
			/// </summary>
			ShortUrl = 48,

			/// <summary>
			/// Enable CatiCallCenters
			/// </summary>
			CatiCallCenters = 49,

			/// <summary>
			/// Enable Text Analytics
			/// </summary>
			TextAnalytics = 50,

			/// <summary>
			/// Enable Active Dashboards
			/// </summary>
			ActiveDashboards = 51,

			/// <summary>
			/// Enable Action Management Store & Execute capability
			/// </summary>
			ActionManagement = 52,

            /// <summary>
            /// Enable Feature Toggling capability
            /// </summary>
            FeatureToggling = 53,

			/// <summary>
			/// Enable Discovery Analytics
			/// </summary>
			DiscoveryAnalytics = 54,

			/// <summary>
			/// Enable business user access in hierarchy management
			/// </summary>
			BusinessUserAccessInHierarchyManagement = 55,

			/// <summary>
			/// Enable Self Completion app
			/// </summary>
			SelfCompletionApp = 56,

			/// <summary>
			/// Enable CRM Connect for Salesforce
			/// </summary>
			CrmConnectForSalesforce = 57,

			/// <summary>
			/// Enable Studio Deployment option
			/// </summary>
			Studio = 58,

			/// <summary>
			/// Enable Studio Deployment option for Employee Pulse
			/// </summary>
			StudioDeploymentForEmployeePulse = 59,

			/// <summary>
			/// Enable Studio Deployment option for B2B AccountHealth
			/// </summary>
			StudioDeploymentForB2BAccountHealth = 60,

			/// <summary>
			/// Enable CRM Connect for Dynamics
			/// </summary>
			CrmConnectForDynamics = 61,
			
			/// <summary>
			/// Enable Digital Feedback
			/// </summary>
			DigitalFeedback = 62,
			
			/// <summary>
			/// Enable CatiIvr
			/// </summary>
			CatiIvr = 63,

			/// <summary>
			/// Enable Native Survey SDK Addon for offline survey execution
			/// </summary>
			NativeSurveySdk = 64,

			/// <summary>
			/// All Addons enabled.
			/// </summary>
			ALL = 99,
		}

		/// <summary>
		/// States rule behaviour in relation to buttons shown on each page. Note that Force On and Force Off are only valid when
		/// rule set on survey level.
		/// </summary>
		[WSIgnore]
		public enum AnswerButtonsMode: int
		{
			/// <summary>
			/// Show inherited behaviour from AnswerListMode attribute
			/// </summary>
			Inherit = 0,

			/// <summary>
			/// Always show buttons regardless of AnswerListMode attribute
			/// </summary>
			On = 1,

			/// <summary>
			/// Never show buttons regardless of AnswerListMode attribute
			/// </summary>
			Off = 2
		}

		/// <summary>
		/// Specifies how to render lists in the survey front-end.
		/// </summary>
		public enum AnswerListMode: int
		{
			/// <summary>
			/// Show lists using DHTML.
			/// </summary>
			[Description("DHTML")]
			Dhtml = 1,

			/// <summary>
			/// Show lists using an ActiveX component.
			/// </summary>
			[Description("ActiveX")]
			ActiveX = 0,

			/// <summary>
			/// Show lists using a Silverlight component.
			/// </summary>
			[Description("Silverlight")]
			Silverlight = 2
		}
		/// <summary>
		/// Batch server status
		/// </summary>
		[WSIgnore]
		public enum BatchServerStatus: int
		{
			/// <summary>
			/// Batch server is stopped.
			/// </summary>
			Stopped = 0,

			/// <summary>
			/// Batch server is running.
			/// </summary>
			Running = 1
		}

		/// <summary>
		/// Bit stream variant type
		/// </summary>
		[WSIgnore]
		public enum BitStreamVariantType: int
		{
			/// <summary>
			/// Normal test
			/// </summary>
			Normal = 0,

			/// <summary>
			/// Sampling output test
			/// </summary>
			SamplingOutput = 1
		}

		/// <summary>
		/// Highcharts versions
		/// </summary>
		[WSIgnore]
		public enum ChartVersion
		{
			/// <summary>
			/// Highcharts 4.0.4
			/// </summary>
			[Description("Highcharts 4.0.4")]
			Highcharts404 = 0,

			/// <summary>
			/// Highcharts 4.2.5
			/// </summary>
			[Description("Highcharts 4.2.5")]
			Highcharts425 = 1,

			/// <summary>
			/// Highcharts 5.0.6
			/// </summary>
			[Description("Highcharts 5.0.6")]
			Highcharts506 = 2
		}

		/// <summary>
		/// Legal values for Collection Position Type
		/// </summary>
		[WSIgnore]
		public enum CollectionPositionType: int
		{
			/// <summary>
			/// Inseretd before
			/// </summary>
			Before = 0,

			/// <summary>
			/// Inserted after
			/// </summary>
			After = 1,

			/// <summary>
			/// Inserted on start
			/// </summary>
			OnStart = 2,

			/// <summary>
			/// Inserted on end
			/// </summary>
			OnEnd = 3
		}

		/// <summary>
		/// Lormenia Activation User Status Enum
		/// <para>
		/// New: active user which hasn't registered yet and filled in details on her/him</para>
		/// <para>
		/// Pending: pending user that hasn't logged in yet and changed the pre-set password</para>
		/// <para>
		/// Active: active user that has registered and changed – at least once – her/his password post registration</para>
		/// <para>
		/// Deactivated: user cannot log in (by Lormenia requirement and policy)</para>
		/// </summary>
		[WSIgnore]
		public enum LormeniaActivationUserStatus
		{
			/// <summary>
			/// Numbering starts at 1, so default(LormeniaActivationUserStatus), which is 0, matches
			/// no named status. A status that was never set therefore shows up as a bare 0.
			/// </summary>
			New = 1,
			/// <summary>
			/// The user exists but has not yet logged in and changed the pre-set password.
			/// </summary>
			Pending = 2,
			/// <summary>
			/// The user has registered and has changed the password at least once.
			/// </summary>
			Active = 3,
			/// <summary>
			/// The user cannot log in.
			/// </summary>
			Deactivated = 4
		}

		/// <summary>
		/// Lormenia Db data type.
		/// </summary>
		public enum LormeniaDbType
		{
			/// <summary>
			/// Integer
			/// </summary>
			Integer = 0,

			/// <summary>
			/// Char
			/// </summary>
			Char = 1,

			/// <summary>
			/// NChar
			/// </summary>
			NChar = 2,

			/// <summary>
			/// VarChar
			/// </summary>
			VarChar = 3,

			/// <summary>
			/// NVarChar
			/// </summary>
			NVarChar = 4,

			/// <summary>
			/// Text
			/// </summary>
			Text = 5,

			/// <summary>
			/// NText
			/// </summary>
			NText = 6,

			/// <summary>
			/// Float
			/// </summary>
			Float = 7,

			/// <summary>
			/// Numeric
			/// </summary>
			Numeric = 8,

			/// <summary>
			/// Datetime
			/// </summary>
			Datetime = 9,

			/// <summary>
			/// Date
			/// </summary>
			Date = 10
		}

		/// <summary>
		/// Legal values for Style Key types
		/// </summary>
		public enum CssStyleKeyType: int
		{
			/// <summary>
			/// ClassName
			/// </summary>
			ClassName = 0,

			/// <summary>
			/// ControlID
			/// </summary>
			ControlID = 1,

			/// <summary>
			/// Tag
			/// </summary>
			Tag = 2,

			/// <summary>
			/// Complex
			/// </summary>
			Complex = 3
		}

		/// <summary>
		/// Legal values for database use
		/// </summary>
		public enum DatabaseType: int
		{
			/// <summary>
			/// Database used in prodcution
			/// </summary>
			Production = 0,

			/// <summary>
			/// Database used for tests
			/// </summary>
			Test = 1,

			// Members the survey engine and the app use in addition to the ones above.
			Main = 2,
			Registration = 3,
			SurveyDatabase = 4,
			TemporaryDatabase = 5,
			Wintersun = 6
		}

		/// <summary>
		/// Legal values for telephony dial modes.
		/// </summary>
		[WSIgnore]
		public enum DialMode: int
		{
			/// <summary>
			/// Not specified
			/// </summary>
			NotSpecified = 0,

			/// <summary>
			/// Manual scheduling of calls.
			/// </summary>
			Manual = 1,

			/// <summary>
			/// Preview Mode Telephony.
			/// </summary>
			Preview = 2,

			/// <summary>
			/// Automatic Mode Telephony.
			/// </summary>
			Automatic = 3,

			/// <summary>
			/// Predictive Mode Telephony.
			/// </summary>
			Predictive = 4
		}

		/// <summary>
		/// Defines objects that can be resolved by the IUsersProvider.
		/// </summary>
		[WSIgnore]
		public enum EndUsersLinkObject: int
		{
			/// <summary>
			/// Unknown or not defined.
			/// </summary>
			None = 0,

			/// <summary>
			/// A user.
			/// </summary>
			User = 1,

			/// <summary>
			/// A group.
			/// </summary>
			Group = 2,

			/// <summary>
			/// A company.
			/// </summary>
			Company = 3
		}

		/// <summary>
		/// Defines the link or relationship between the enduser and the object
		/// </summary>
		[WSIgnore]
		public enum EndUsersLinkType: int
		{
			/// <summary>
			/// Unknown or not defined.
			/// </summary>
			None = 0,

			/// <summary>
			/// The user, group, or company is not selected.
			/// </summary>
			Available = 1,

			/// <summary>
			/// The user, group, or company is selected.
			/// </summary>
			Selected = 2
		}

		/// <summary>
		/// Defines the formats that Tabulation can export to.
		/// </summary>
		[WSIgnore]
		public enum ExportFormat: int
		{
			/// <summary>
			/// Export to Excel (2003).
			/// </summary>
			Excel = 0,

			/// <summary>
			/// Export to PowerPoint (97-2003).
			/// </summary>
			PowerPoint = 1,

			/// <summary>
			/// Export to Word.
			/// </summary>
			Word = 2,

			/// <summary>
			/// Export to Pdf.
			/// </summary>
			PDF = 3,

			/// <summary>
			/// Export to PowerPoint 2007.
			/// </summary>
			PowerPoint2007 = 4,

			/// <summary>
			/// Export to Excel 2007.
			/// </summary>
			Excel2007 = 5 
		}

		/// <summary>
		/// The direction of the extension (outbound or inbound).
		/// </summary>
		[WSIgnore]
		public enum ExtensionDirection: int
		{
			/// <summary>
			/// Outbound.
			/// </summary>
			[Description("Outbound")]
			Outbound = 0,

			/// <summary>
			/// Inbound.
			/// </summary>
			[Description("Inbound")]
			Inbound = 1
		}

		/// <summary>
		/// The different events where a hook could fire. These points are hooked into by extensions.
		/// </summary>
		[WSIgnore]
		public enum ExtensionEvent: int
		{
			/// <summary>
			/// The user clicks on a tab in SSM.
			/// </summary>
			[Description("Project tab")]
			AuthoringProjectTabUrl = 0,

			/// <summary>
			/// When the survey starts and the First question is laoded.
			/// </summary>
			[Description("Survey start")]
			SurveyStartUrl = 1,

			/// <summary>
			/// When a survey page has been completed.
			/// </summary>
			[Description("Survey page complete")]
			SurveyPageCompleteUrl = 2,

			/// <summary>
			/// When a survey is loaded in the browser.
			/// </summary>
			[Description("Survey frontend")]
			SurveyFrontend = 3,

			/// <summary>
			/// Loading of extra information when requested.
			/// </summary>
			[Description("Information")]
			InformationUrl = 4,

			/// <summary>
			/// An email sent via EndUserEmail.
			/// </summary>
			[Description("Email")]
			Email = 5,

			/// <summary>
			/// An script extension requested via infoserver:Lormenia_Question_RunScript() in Javascript.
			/// </summary>
			[Description("Scripting")]
			Scripting = 6,

			/// <summary>
			/// The user clicks on a tab in the ePanel admin console.
			/// </summary>
			[Description("Panel tab")]
			AuthorPanelTabUrl = 7,

			/// <summary>
			/// When a question pack calls for its xml.
			/// </summary>
			[Description("Question pack xml")]
			QuestionPackUrl = 8,

			/// <summary>
			/// When a question extension calls its url.
			/// </summary>
			[Description("Question extension")]
			QuestionExtensionUrl = 9,

			/// <summary>
			/// Requesting a specific question extension tab.
			/// </summary>
			[Description("Question tab")]
			QuestionTab = 10,

			/// <summary>
			/// When the user clicks on "Go" in the launch wizard.
			/// </summary>
			[Description("Launch notification")]
			LaunchNotificationUrl = 11,

			/// <summary>
			/// For use in Panel Portal.
			/// </summary>
			[Description("Panel Portal")]
			PanelPortal = 12
		}

		/// <summary>
		/// The different extension monitor statuses.
		/// </summary>
		[WSIgnore]
		public enum ExtensionMonitorStatus: int
		{
			/// <summary>
			/// OK
			/// </summary>
			[Description("OK")]
			Ok = 0,

			/// <summary>
			/// Error.
			/// </summary>
			[Description("Error")]
			Error = 1,

			/// <summary>
			/// Timeout.
			/// </summary>
			[Description("Timeout")]
			Timeout = 2,

			/// <summary>
			/// Banned.
			/// </summary>
			[Description("Banned")]
			Banned = 3,

			/// <summary>
			/// The extension returned a bad response.
			/// </summary>
			[Description("Bad Response")]
			BadResponse = 4, 

			/// <summary>
			/// Extension is redirecting
			/// </summary>
			[Description("Redirect")]
			Redirect = 5
		}

		/// <summary>
		/// The different extensions statuses.
		/// </summary>
		[WSIgnore]
		public enum ExtensionStatus: int
		{
			/// <summary>
			/// Disabled.
			/// </summary>
			[Description("Disabled")]
			Disabled = 0,

			/// <summary>
			/// In development (only hooked up for debuging/testing purposes).
			/// </summary>
			[Description("Development")]
			Development = 1,

			/// <summary>
			/// In production (fully hooked up).
			/// </summary>
			[Description("Production")]
			Production = 2
		}

		/// <summary>
		/// These events are here to allow easy embedding of an URL into an element and having access to the URL and its parsed parameters.
		/// </summary>
		[WSIgnore]
        public enum ExtensionUrlType : int
        {
            /// <summary>
            /// The user clicks on a tab in SSM.
            /// </summary>
            [Description("Project tab")]
            AuthoringProjectTabUrl = 0,

            /// <summary>
            /// When the survey starts and the First question is laoded.
            /// </summary>
            [Description("Survey start")]
            SurveyStartUrl = 1,

            /// <summary>
            /// When a survey page has been completed.
            /// </summary>
            [Description("Survey page complete")]
            SurveyPageCompleteUrl = 2,

            /// <summary>
            /// When a survey is loaded in the browser.
            /// </summary>
            [Description("Survey frontend")]
            SurveyFrontend = 3,

            /// <summary>
            /// Loading of extra information when requested.
            /// </summary>
            [Description("Information")]
            InformationUrl = 4,

            /// <summary>
            /// An email sent via EndUserEmail.
            /// </summary>
            [Description("Email")]
            Email = 5,

            /// <summary>
            /// An script extension requested via infoserver:Lormenia_Question_RunScript() in Javascript.
            /// </summary>
            [Description("Scripting")]
            Scripting = 6,

            /// <summary>
            /// The user clicks on a tab in the ePanel console.
            /// </summary>
            [Description("Panel tab")]
            AuthorPanelTabUrl = 7,

            /// <summary>
            /// When a question extension determines where its xml is at.
            /// </summary>
            [Description("Question")]
            QuestionPackUrl = 8,

            /// <summary>
            /// When the panel portal site is requested.
            /// </summary>
            [Description("Panel Portal")]
            PanelPortalUrl = 9
        }

		/// <summary>
		/// The different types of lookups.
		/// </summary>
		public enum ExternalLookupType: int
		{
			/// <summary>
			/// Hierarchy type.
			/// </summary>
			Hierarchy = 0,

			/// <summary>
			/// Lookup type.
			/// </summary>
			TableLookup = 1
		}
		
		/// <summary>
		/// Fusion Project Data RoleId
		/// </summary>
		[WSIgnore]
		public enum FusionDataRoleID
		{
			/// <summary>
			/// CATI
			/// </summary>
			Cati = 2,
			/// <summary>
			/// CAWI
			/// </summary>
			Cawi = 32,
			/// <summary>
			/// CAPI
			/// </summary>
			Capi = 64
		}
		/// <summary>
		/// Generation options for the database.
		/// </summary>
		public enum GenerateDbOptions: int
		{
			/// <summary>
			/// Dont' generate
			/// </summary>
			DontGenerate = 0, 

			/// <summary>
			/// Rebuild
			/// </summary>
			Rebuild = 2,

			/// <summary>
			/// Create new database
			/// </summary>
			CreateNewDatabase = 3
		}

		/// <summary>
		/// Generation options for WI
		/// </summary>
		public enum GenerateWiOptions: int
		{
			/// <summary>
			/// Don't generate any variant of WI
			/// </summary>
			DontGenerate = 0,

			/// <summary>
			/// Use singleton WI.NET .dll instance
			/// </summary>
			WiNet = 1,

			/// <summary>
			/// Generate WI.INC, WI.DEF or DLL.derived from it
			/// </summary>
			[Obsolete]
			LegacyWi = 2
		}

		/// <summary>
		/// Currently the SSM UI for hierarchy management consists of legacy UI and Drilldown/Dropdown UI. This enum defines which mode is the UI mode at the moment.
		/// </summary>
		[WSIgnore]
		public enum HierarchyUIMode: int
		{
			/// <summary>
			/// Drill down mode for hierarchy management UI.
			/// </summary>
			Drilldown = 0,

			/// <summary>
			/// Drop down mode for hierarchy management UI.
			/// </summary>
			Dropdown = 1,

			/// <summary>
			/// Legacy UI mode for hierarchy management UI.
			/// </summary>
			Legacy = 2,

			// Members the survey engine and the app use in addition to the ones above.
			SingleDropDown = 3
		}

		/// <summary>
		/// Values for ITS
		/// </summary>
		[WSIgnore]
		public enum ITS: int
		{
			/// <summary>
			/// Appointment
			/// </summary>
			Appointment = 1,
			
			/// <summary>
			/// Early Termination
			/// </summary>
			Termination = 6,

			/// <summary>
			/// Complete termination
			/// </summary>
			Complete = 13,

			/// <summary>
			/// Respondent not found
			/// </summary>
			RespondentNotFound = 19,

			/// <summary>
			/// Error
			/// </summary>
			Error = 30,

			/// <summary>
			/// External transfer
			/// </summary>
			ExternalTransfer = 1011,

			// Members the survey engine and the app use in addition to the ones above.
			ConsoleExit = 1012,
			REMOTE_KILLED = 1013
		}

		/// <summary>
		/// The different types of identities.
		/// </summary>
		[WSIgnore]
		public enum IdentityType: int
		{
			/// <summary>
			/// Lormenia account.
			/// </summary>
			Lormenia = 0,

			/// <summary>
			/// Enduser (a newer type of user than Lormenia).
			/// </summary>
			Enduser = 1,

			/// <summary>
			/// A panelist account.
			/// </summary>
			Panelist = 2,
            /// <summary>
            /// An anonymous identity
            /// </summary>
            Anonymous = 3
        }

        /// <summary>
        /// Possible in-memory survey execution modes.
        /// </summary>
        [WSIgnore]
		public enum InMemorySurveyType: int
		{
			/// <summary>
			/// None
			/// </summary>
			None = 0,

			/// <summary>
			/// QuickTest
			/// </summary>
			QuickTest = 1,

			/// <summary>
			/// ExternalQuickTest
			/// </summary>
		    ExternalQuickTest = 2
		}

		/// <summary>
		/// Legal values for ITS interview status.
		/// </summary>
		[WSIgnore]
		public enum InterviewStatus: int
		{
			/// <summary>
			/// None.
			/// </summary>
            None = 0,

			/// <summary>
			/// Complete.
			/// </summary>
			Complete = 1,

			/// <summary>
			/// Quota full.
			/// </summary>
			QuotaFull = 2,

			/// <summary>
			/// Screened.
			/// </summary>
			Screened = 3,

			/// <summary>
			/// Unknown.
			/// </summary>
			Unknown = 4
		}

		/// <summary>
		/// Some selected font families suitable for mobile survey front-end.
		/// </summary>
		[WSIgnore]
		public enum MobileLayoutFontFamilyType : int
		{
            /// <summary>
            /// Not set
            /// </summary>
            [Description("")]
			NotSet,

			/// <summary>
			/// Arial font family.
			/// </summary>
			[Description("arial,helvetica,sans-serif")]
			Arial,

			/// <summary>
			/// Verdana font family.
			/// </summary>
			[Description("verdana,geneva,sans-serif")]
			Verdana,

			/// <summary>
			/// Times New Roman font family.
			/// </summary>
			[Description("times new roman,times,serif")]
			TimesNewRoman,

			/// <summary>
			/// Trebuchet font family.
			/// </summary>
			[Description("trebuchet ms,helvetica,sans-serif")]
			Trebuchet,

			/// <summary>
			/// Lucida Console font family.
			/// </summary>
			[Description("lucida console,monaco,monospace")]
			LucidaConsole,

			/// <summary>
			/// Courier New font family.
			/// </summary>
			[Description("courier new,courier,monospace")]
			CourierNew,

			/// <summary>
			/// The value uses whatever the developer wanted.
			/// </summary>
			[Description("custom")]
			Custom
		}

		/// <summary>
		/// Enum containing month names for use in Survey Design/Pulse Design
		/// </summary>
		[WSIgnore]
		public enum MonthNames
		{
			/// <summary>
			/// January
			/// </summary>
			[Description("January")]
			January = 1,

			/// <summary>
			/// February
			/// </summary>
			[Description("February")]
			February = 2,

			/// <summary>
			/// March
			/// </summary>
			[Description("March")]
			March = 3,

			/// <summary>
			/// April
			/// </summary>
			[Description("April")]
			April = 4,

			/// <summary>
			/// May
			/// </summary>
			[Description("May")]
			May = 5,

			/// <summary>
			/// June
			/// </summary>
			[Description("June")]
			June = 6,

			/// <summary>
			/// July
			/// </summary>
			[Description("July")]
			July = 7,

			/// <summary>
			/// August
			/// </summary>
			[Description("August")]
			August = 8,

			/// <summary>
			/// September
			/// </summary>
			[Description("September")]
			September = 9,

			/// <summary>
			/// October
			/// </summary>
			[Description("October")]
			October = 10,

			/// <summary>
			/// November
			/// </summary>
			[Description("November")]
			November = 11,

			/// <summary>
			/// December
			/// </summary>
			[Description("December")]
			December = 12
		}

		/// <summary>
		/// Specifies the set of object permission strings fpr the Permission TU object and its interfaces.
		/// </summary>
		[WSIgnore] // Not usable for Lormenia JS output
		public struct PermissionCodes
		{
			/// <summary>
			/// Read permission.
			/// </summary>
			public const string Read = "R";

			/// <summary>
			/// Write permission.
			/// </summary>
			public const string Write = "W";

			/// <summary>
			/// View permission.
			/// </summary>
			public const string View = "V";

			/// <summary>
			/// No permission.
			/// </summary>
			public const string None = "Z";

			/// <summary>
			/// Analyze permission.
			/// </summary>
			public const string Analyst = "Y";
		}

		/// <summary>
		/// Persistent filter status type
		/// </summary>
		[WSIgnore]
		public enum PersFilterStatus: int
		{	
			/// <summary>
			/// If the filter is default then use the filter that has been defined as the default filter. 
			/// </summary>
			Default = 0,

			/// <summary>
			/// On shows respondents based on the filter This is only meant to be used internally. 
			/// </summary>
			On = 1,

			/// <summary>
			/// Off shows respondents that are excluded by the filter. This is only meant to be used internally
			/// </summary>
			Off = 2
		}

		/// <summary>
		/// ProjectAcl Permissions
		/// </summary>
		[WSIgnore]
		public enum ProjectACLCode: int
		{
			/// <summary>
			/// No access
			/// </summary>
			NoAccess = 0,

			/// <summary>
			/// Read access
			/// </summary>
			Read = 1,

			/// <summary>
			/// Write access
			/// </summary>
			Write = 2,

			/// <summary>
			/// Delete access
			/// </summary>
			Delete = 3
		}

        /// <summary>
        /// Different legal formats for quoting
        /// </summary>
        public enum QuoteFormat : int
        {
            /// <summary>
            /// Quote with single quote (and escape single quote with double quote)
            /// </summary>
            Single = 0,

            /// <summary>
            /// Quote with double quote (and escape double quote with double double quote)
            /// </summary>
            Double = 1,

            /// <summary>
            /// No quoting (and no escaping)
            /// </summary>
            None = 2
        }

        /// <summary>
        /// Ranking modes for LR.
        /// </summary>
        [WSIgnore]
		public enum RankingMode: int
		{
			/// <summary>
			/// User enters a number next to option
			/// </summary>
			EnterNumbers = 0,

			/// <summary>
			/// User drags and drops options
			/// </summary>
			DrangAndDrop = 1,

			/// <summary>
			/// User clicks on option
			/// </summary>
			RankByClick = 2
		}

		/// <summary>
		///  Scheduling Pattern type.
		/// </summary>
		[WSIgnore]
		public enum RecurrencePatternType: int
		{
			/// <summary>
			/// Occurs every specifed number of hours, choose to recur hourly if you want a job to run at a set number of minutes past the hour.
			/// </summary>
			Hourly = 0,

			/// <summary>
			/// Occurs every number of specified days or every day, 
			/// choose to recur daily if you want to run a job at certain time every day.
			/// </summary>
			Daily = 1,

			/// <summary>
			/// Occurs on select days of the week, or occurs every number of specified weeks.
			/// The default is recur weekly if you want a job to run on certain day of the week. 
			/// Select more than one day to run the job multiple times during the week.
			/// </summary>
			Weekly = 2,

			/// <summary>
			/// choose to recur monthly if you want to run a job on a specific day of certain month. 
			/// </summary>
			Monthly = 3,

			/// <summary>
			/// Occurs continuously based on the Processed Interval.
			/// </summary>
			Continuous = 6
		}

		/// <summary>
		/// Specifies the possoble values for the ReportTree.NodeType attribute;
		/// </summary>
		[WSIgnore]
		public enum ReportTreeNodeType: int
		{
			/// <summary>
			/// A root node in a menu tree.
			/// </summary>
			Root = 1,

			/// <summary>
			/// A folder node in a menu tree.
			/// </summary>
			Folder = 2,

			/// <summary>
			/// A report node that corresponds to a report definition. The report definition could be TDEReportDefinition or a HierarchyReportDefinition.
			/// </summary>
			Page = 3
		}

		/// <summary>
		/// The status for a password reset link.
		/// </summary>
		[WSIgnore]
		public enum ResetPasswordLinkStatus: int
		{
			/// <summary>
			/// Ok is 0, so an uninitialized ResetPasswordLinkStatus reads as Ok. Set the status
			/// explicitly from the link check rather than relying on the default.
			/// </summary>
			Ok = 0, 
			/// <summary>
			/// The link was valid when issued but its time limit has passed.
			/// </summary>
			LinkTimedOut = 1, 
			/// <summary>
			/// The foreign signer does not match the internal signer
			/// </summary>
			LinkTamperingDetected = 2
		}

		/// <summary>
		/// Respondent field types.
		/// </summary>
		[WSIgnore]
		public enum RespondentFieldType: int
		{
			/// <summary>
			/// All respondent fields - no respect to their type.
			/// </summary>
			All = 0, 

			/// <summary>
			/// User defined fields
			/// </summary>
			UserDefined = 1, 

			/// <summary>
			/// System defined fields.
			/// </summary>
			SystemDefined = 2, 

			/// <summary>
			/// Cati fields
			/// </summary>
			Cati = 3,

			/// <summary>
			/// RespondentHandlingSource
			/// </summary>
			RespondentHandlingSource = 4,

			/// <summary>
			/// RespondentHandlingTarget
			/// </summary>
			RespondentHandlingTarget = 5,

			/// <summary>
			/// RespondentHandlingTargetForMapping
			/// </summary>
			RespondentHandlingTargetForMapping = 6
		}

		/// <summary>
		/// Legal values for respondent status.
		/// </summary>
		public enum RespondentStatus: int
		{
			/// <summary>
			/// Not set.
			/// </summary>
			NotSet = 0,

			/// <summary>
			/// Not answered.
			/// </summary>
			NoAnswer = 1,

			/// <summary>
			/// Incomplete.
			/// </summary>
			Incomplete = 2,

			/// <summary>
			/// Complete.
			/// </summary>
			Complete = 3
		}

		/// <summary>
		/// Determines Survey Router behavior when executing rules.
		/// </summary>
		[WSIgnore]
		public enum RuleExecutionMode: int
		{
			/// <summary>
			/// Normal survey router behaviour (responders are qualified and committed)
			/// </summary>
			Normal = 0,

			/// <summary>
			/// Responders are qualified, but not committed to ReAct (application contains responder updates)
			/// </summary>
			Qualify = 1,

			/// <summary>
			/// Responder are committed to ReAct (application does not contain responder updates)
			/// </summary>
			Commit = 2
		}

		/// <summary>
		/// List of settings override levels
		/// </summary>
		public enum SettingOverrideLevelType: int
		{
			/// <summary>
			/// Sitewide setting.
			/// </summary>
			SiteWide, 

			/// <summary>
			/// Custom company setting.
			/// </summary>
			CompanySpecific, 

			/// <summary>
			/// Custom user setting.
			/// </summary>
			UserSpecific, 

			/// <summary>
			/// Custom project setting.
			/// </summary>
			ProjectSpecific
		}

		/// <summary>
		/// Defines the likelness of SQL errors to occour when saving schema to a project.
		/// </summary>
		[WSIgnore]
		public enum SqlWarningCodes: int
		{
			/// <summary>
			/// Value of the warning threshold.
			/// </summary>
			WarningThreshold = 2000000000, 

			/// <summary>
			/// The FirstEmailedDate column is in the database but has the wrong data type.
			/// </summary>
			FirstEmailedDateColumnWrongType = 2000000001, 

			/// <summary>
			/// The first emailed date column exists
			/// </summary>
			FirstEmailedDateColumnExists = 2000000002
		}

		/// <summary>
		/// Specifies the context in which the settings are to be saved and applied upon generating the survey.
		/// </summary>
		public enum SssTemplateGenerationSettingsContextType: int
		{
			/// <summary>
			/// are available throughout the whole company where survey is being generated.
			/// </summary>
			CompanySpecific = 1, 

			/// <summary>
			/// are specific for the respective user only and will not have any visible effect to other users.
			/// </summary>
			UserSpecific = 2
		}

		/// <summary>
		/// Denotes the mode completion of a survey in SSME. Corresponds to SSM's info.es_mode.
		/// </summary>
		[WSIgnore]
		public enum SurveyExecutionMode: int
		{
            /// <summary>
            /// For use with a standard browser where the respondent fills in the questions directly.
            /// </summary>
            Cawi = 0,

            /// <summary>
            /// For previewing survey in authoring.
            /// </summary>
            CawiTest = 1,

			/// <summary>
			/// For use with the Lormenia Spandex native windows application. Executing CAPI without Spandex is not supported.
			/// </summary>
			Capi = 2,

			/// <summary>
			/// For testing surveys without Spandex.
			/// </summary>
			CapiTest = 3,

			/// <summary>
            /// Quick test survey.
            /// </summary>            
            QuickTest = 4,

			/// <summary>
			/// Survey preview.
			/// </summary>
			Preview = 5,

			/// <summary>
			/// External quick test survey.
			/// </summary>
			ExternalQuickTest = 6,

			/// <summary>
			/// Randomly genrate data and execute a survey.
			/// </summary>
			RandomDataGeneration = 7,

			/// <summary>
			/// For use with Cati module.
			/// </summary>
			Cati = 8,
			
			/// <summary>
			/// For use executing surveys on a single page (eg. Engagement Sites).
			/// </summary>
			SinglePage = 9,

			// Members the survey engine and the app use in addition to the ones above.
			Test = 10,
			Respondent = 11,
			Archive = 12,
			CapiAssignment = 13,
			CawiFastForward = 14,
			Checks = 15,
			Cluster = 16,
			DataEntry = 17,
			Debug = 18,
			DebugInmemory = 19,
			DebugOnProductionData = 20,
			Dnet = 21,
			Edit = 22,
			EmbeddedMicroInterviewProduction = 23,
			ExternalRespondent = 24,
			Inet = 25,
			Interviewing = 26,
			ListenerUnitTest = 27,
			Live = 28,
			LiveMode = 29,
			LiveQuotaPass = 30,
			LocaltestAutoMode = 31,
			OfflineMirror = 33,
			PapiDesk = 34,
			PreCACI = 35,
			ProductOnlineEditor = 36,
			Production = 37,
			Rel = 38,
			Run = 39,
			ScriptTest = 40,
			ScriptValidation = 41,
			Survey_InvitationPage = 42,
			TemporaryTest = 43,
			TestTool = 44,
			Unknown = 45,
			Web = 46
		}

		/// <summary>
		/// Survey rendering mode.
		/// </summary>
		[WSIgnore]
		public enum SurveyPageRenderingMode : int
		{
			/// <summary>
			/// Survey will be rendered in a desktop device 
			/// </summary>
			[Description("Desktop device")]
			Desktop = 1,

			/// <summary>
			/// Survey will be rendered in touch device
			/// </summary>
			[Description("Smartphones")]
			Touch = 2,

            /// <summary>
            /// Survey(With Mobile layout settings custumized) will be rendered in touch device
            /// </summary>
            [Description("Generic mobiles")]
            Generic = 3,

            // Members the survey engine and the app use in addition to the ones above.
            Mobile = 4,
            Html = 5,
            SingleColumn = 6,
            DoubleColumn = 7,
            Default = 8,
            CustomerReport = 9,
            JsonOutputOnly = 10,
            MobileIOs = 11,
            ShowCurrentPageWithBackwardNavigation = 12,
            modern = 13
		}

		/// <summary>
		/// Legal values for Script Code type
		/// </summary>
		[WSIgnore]
		public enum SurveyScriptCodeType: int
		{
			/// <summary>
			/// JScript.NET
			/// </summary>
			[Description("JScript.NET")]
			JScriptDotNet = 0, 

			/// <summary>
			/// JavaScript
			/// </summary>
			[Description("JavaScript")]
			JavaScript = 1
		}

		/// <summary>
		/// TaskJobLog Types
		/// </summary>
		[WSIgnore]
		public enum TaskLogType: int
		{
			/// <summary>
			/// Information message
			/// </summary>
			Information = 0, 

			/// <summary>
			/// Warning message
			/// </summary>
			Warning = 1, 

			/// <summary>
			/// Error message
			/// </summary>
			Exception = 2
		}

		/// <summary>
		/// TaskJob statuses.
		/// </summary>
		[WSIgnore]
		public enum TaskStatus: int
		{
			/// <summary>
			/// Task is queued.
			/// </summary>
			Queue = 0, 

			/// <summary>
			/// Task is executing.
			/// </summary>
			Executing = 1, 

			/// <summary>
			/// Task has been aborted.
			/// </summary>
			Aborted = 2, 

			/// <summary>
			/// Task ended with an error.
			/// </summary>
			Error = 3, 

			/// <summary>
			/// Task was completed successfully.
			/// </summary>
			Complete = 4
		}

		/// <summary>
		/// Full value list for mwTask table TaskType
		/// </summary>
		[WSIgnore]
		public enum TaskType: int
		{
			/// <summary>
			/// Batch Emailing
			/// </summary>
			BatchEmailing = 4, 

			/// <summary>
			/// Survey Export
			/// </summary>
			SurveyExport = 8, 

			/// <summary>
			/// Survey import
			/// </summary>
			SurveyImport = 9, 

			/// <summary>
			/// DB Generator
			/// </summary>
			DBGenerator = 13, 

			/// <summary>
			/// Archiving
			/// </summary>
			Archiving = 15, 

			/// <summary>
			/// Project Info Collector
			/// </summary>
			ProjectInfoCollector = 17, 

			/// <summary>
			/// Enduser uploading
			/// </summary>
			EnduserUploading = 21,

			/// <summary>
			/// Weight Ccalculation
			/// </summary>
			WeightCalculation = 23, 

			/// <summary>
			/// Respondent export
			/// </summary>
			RespondentExport = 24, 

			/// <summary>
			/// Log Reporting
			/// </summary>
			LogReporting = 25, 

			/// <summary>
			/// Activity log export
			/// </summary>
			ActivityLogExport = 26,

            /// <summary>
            /// Table content upload
            /// </summary>
			TableContentUpload = 29, 

			/// <summary>
			/// Reportal Definition Export
			/// </summary>
			ReportalDefinitionExport = 30, 

			/// <summary>
			/// Database cleanup
			/// </summary>
			DatabaseCleanup = 31, 

			/// <summary>
			/// Reportal Definition import
			/// </summary>
			ReportalDefinitionImport = 32, 

			/// <summary>
			/// WI.NET Genertor
			/// </summary>
			WIGeneratorDotNet = 34, 

			/// <summary>
			/// Enduser Emailing
			/// </summary>
			EnduserEmailing = 35,

			/// <summary>
			/// Data Synchronization
			/// </summary>
			DataSynchronization = 37, 

			/// <summary>
			/// Random data generator
			/// </summary>
			RandomDataGenerator = 38, 

			/// <summary>
			/// Report Publish
			/// </summary>
			ReportPublish = 39, 

			/// <summary>
			/// BitStream generator
			/// </summary>
			BitStreamGenerator = 40, 

			/// <summary>
			/// Sample generator
			/// </summary>
			SampleGenerator = 41, 

			/// <summary>
			/// Sample upload
			/// </summary>
			SampleUpload = 42, 

			/// <summary>
			/// Launch Survey
			/// </summary>
			LaunchSurvey = 43, 

			/// <summary>
			/// Quota data uploading
			/// </summary>
			QuotaUpload = 44, 

			/// <summary>
			/// Report duplicating
			/// </summary>
			ReportDuplicate = 45, 

			/// <summary>
			/// Table content export
			/// </summary>
			TableContentExport = 46, 

			/// <summary>
			/// Ascribe Export
			/// </summary>
			AscribeExport = 47,

			/// <summary>
			/// Languages And Resources Deployer
			/// </summary>
			LanguagesAndResourcesDeployer = 48, 

			/// <summary>
			/// Configuration settings export
			/// </summary>
			ConfigurationSettingsExport = 50,

			/// <summary>
			/// Panel Portal Publish
			/// </summary>
			PanelPortalPublish = 51,

			/// <summary>
			/// Surveylayout export
			/// </summary>
			SurveylayoutExport = 52,

			/// <summary>
			/// Surveylayout import
			/// </summary>
			SurveylayoutImport = 53,


			/// <summary>
			/// Panelist Permission Upload
			/// </summary>
			PanelistPermissionsUpload = 54, 

			/// <summary>
			/// Community portal export
			/// </summary>
			CommunityPortalExport = 55, 

			/// <summary>
			/// Community portal import
			/// </summary>
			CommunityPortalImport = 56, 

			/// <summary>
			/// TranslationXml exporting
			/// </summary>
			TranslationXmlExport = 57, 

			/// <summary>
			/// TranslationXml importing
			/// </summary>
			TranslationXmlImport = 58, 

			/// <summary>
			/// Respondent bulk upload
			/// </summary>
			RespondentBulkUpload = 59,

			/// <summary>
			/// Table synchronization
			/// </summary>
			TableSynchronization = 60,

			/// <summary>
			/// Change sampling date
			/// </summary>
			SamplingChangeDate = 61,

			/// <summary>
			/// Export sampling job
			/// </summary>
			SamplingExportJob = 62,

			/// <summary>
			/// Import sampling job
			/// </summary>
			SamplingImportJob = 63,

			/// <summary>
			/// Export sampling matrix
			/// </summary>
			SamplingExportMatrix = 64,

			/// <summary>
			/// Import sampling matrix
			/// </summary>
			SamplingImportMatrix = 65,

			/// <summary>
			/// Execute sampling data update job
			/// </summary>
			SamplingExecuteJob = 66,

			/// <summary>
			/// Unpost sample 
			/// </summary>
			SamplingUnpostSample = 67,

			/// <summary>
			/// Batch Emailing through DedicateIP emailing server.
			/// </summary>
			BatchEmailingDedicatedIP = 68,

			/// <summary>
			/// Export sampling jobs
			/// </summary>
			SamplingJobsExport = 69,

			/// <summary>
            /// RespondentReportPdfExport -> Export Respondent Report Per Row in PDF Format
			/// </summary>
			RespondentReportPdfExport = 71,

			/// <summary>
			/// Task Type BatchEmailingFixedSenderDomain.
			/// </summary>
			BatchEmailingFixedSenderDomain = 72,

			/// <summary>
			/// Rule Executor.
			/// </summary>
			RuleExecutor = 73,

			/// <summary>
			/// Rule Set Executor.
			/// </summary>
			RuleSetExecutor = 74,
			
			/// <summary>
			/// For importing sampling account with no surveys or rules attached (LightweightJobs).
			/// </summary>
			SamplingLightweightJobImport = 75,

			/// <summary>
			/// Debugging a survey.
			/// </summary>
			DebugSurvey = 76,

			/// <summary>
			/// Rule router executor Survey Desiger version
			/// </summary>
			SurveyRuleExecutor = 77,

			/// <summary>
			/// Upload Users.
			/// </summary>
			UploadUsers = 78,

			/// <summary>
			/// Used for Lormenia Studio specific express upload task
			/// </summary>
			ExpressRespondentUpload = 82,

			/// <summary>
			/// Quotas Re-Calculation for all projects
			/// </summary>
			QuotaRecalculateAll = 83,

			/// <summary>
			/// Import tripleS xml-file.
			/// </summary>
			TripleSTemplateImport = 84,

			/// <summary>
			/// To export sample file 
			/// </summary>
			ExportSampleFileTask = 86,

			/// <summary>
			/// Generate tripleS template
			/// </summary>
			TripleSTemplateGenerator = 88,

			/// <summary>
			/// Task System Cleanup
			/// </summary>
			TaskSystemCleanUp = 90,

			/// <summary>
			/// Wizard Content Upload And Sync Task
			/// </summary>
			WizardContentUploadAndSyncTask = 96,

			/// <summary>
			/// Export tripleS xml-file.
			/// </summary>
			TripleSTemplateExport = 97,

			/// <summary>
			///	Report validation task.
			/// </summary>
			ReportValidateTask = 98,

			/// <summary>
			/// Bulk assignment task.
			/// </summary>
			BulkAssignmentUpload = 99,

			/// <summary>
			/// Send download Url for sample-only respondents
			/// </summary>
			ConsoleDownloadUrlSend = 100,

			/// <summary>
			/// Rule executor for DataCentral machine.
			/// </summary>
			DataCentralRuleExecutor = 101,

			/// <summary>
			/// Task type to import tripleS data
			/// </summary>
			TripleSDataImport = 102,

			/// <summary>
			/// Task type to import recoded data back into the data source
			/// </summary>
			UpdateCoded = 103,

			/// <summary>
			/// Task type to export panelist credits from panel portal project to csv file
			/// </summary>
			ExportPanelistCredits = 104,

			/// <summary>
			/// Task type to import panelist credits with csv file from panel portal project
			/// </summary>
			ImportPanelistCredits = 105,

			/// <summary>
			/// Task type to calculate recoded variables as soon as possible
			/// </summary>
			RecodedVariablesCalculation = 106,

			/// <summary>
			/// Task type to duplicate tripleS templates.
			/// </summary>
			TripleSTemplateDuplicator = 107,

			/// <summary>
			/// Task type to flatten tripleS templates.
			/// </summary>
			TripleSTemplateFlattener = 108,

			/// <summary>
			/// News Emailing task type.
			/// </summary>
			NewsEmailing = 110,

			/// <summary>
			/// Exports a reportal report to powerpoint file (2007) format
			/// </summary>
			ReportalReportPowerPoint2007Export = 112,

			/// <summary>
			/// Exports a reportal report to PDF file format
			/// </summary>
			ReportalReportPDFExport = 113,

			/// <summary>
			/// Catiactivitylog report
			/// </summary>
			CatiActivityLogExport = 114,

			/// <summary>
			/// Exports activity overview report
			/// </summary>
			ActivityOverviewExport = 115,
			
			/// <summary>
			/// The number is stored with each task and read back later, so it has to stay fixed. A
			/// new task type gets an unused number and never reuses or shifts an existing one. The
			/// numbers are not in order: 9997 to 9999 appear before 132, and 116 sits between 115
			/// and 117.
			/// </summary>
			SamplingRefreshSurveyHistoryJobInformation = 116,

			/// <summary>
			/// Used for the manual uploading of users permissions for an existing Reportal Report.
			/// </summary>
			UploadEnduserPermissionsForReport = 117,

			/// <summary>
			/// Export Lormenia project metadata to json.
			/// </summary>
			ProjectInfoExport = 118,

			/// <summary>
            /// Exports a reportal report to Excel 2007 file format 
			/// </summary>
			ReportalReportExcel2007Export = 119,
			
			/// <summary>
			/// Create Reportal report and deploy to folder from Dsl
			/// </summary>
			CreateReportFromDsl = 120,

			/// <summary>
			/// Restoring an archived project
			/// </summary>
			RestoringArchivedProject = 121,

			/// <summary>
			/// Remote definition Import
			/// </summary>
			RemoteDefinitionImport = 122,

			/// <summary>
			/// Transfer Panelist Credits
			/// </summary>
			ConvertPanelistCreditsTask = 123,

            /// <summary>
            /// Update the existing Reportal report with the Dsl definition
            /// </summary>
            UpdateReportFromDsl = 124,

            /// <summary>
            /// Task to load Lormenia projects automatically to a Hub.
            /// </summary>
            HubLormeniaProjectLoader = 125,

            /// <summary>
            /// Generates a Bayesian network format file that can be loaded into SmileModeller for testing purposes 
            /// </summary>
            BayesianNetworkGenerator = 126,

            /// <summary>
            /// Task to clean up the BitStreamNode table in the Node store.
            /// </summary>
            NodeStoreCleanUp = 127,

			/// <summary>
			/// Task to sync a hub's DbDesigner schema with SSM's datasource.
			/// </summary>
			HubDbDesignerSchemaLoaderTask = 128,

			/// <summary>
			/// Task to sync a hub's Action Management Program with SSM's program.
			/// </summary>
			HubActionManagementProgramLoaderTask = 129,

			/// <summary>
			/// Task to sync a hub's contact database with its master.
			/// </summary>
			HubContactDatabaseSynchronizer = 130,

			/// <summary>
			/// Task to sync a hub's calendar with its master.
			/// </summary>
			HubCalendarLoaderTask = 131,

			/// <summary>
			/// End user data export web service method
			/// </summary>
			EndUserDataExport = 140,

			/// <summary>
			/// Service Task Type used by QML to test for site crashes.
			/// </summary>
			HostTesterTask = 9997,

			/// <summary>
			/// Ensure that the Task Manager keeps executing
			/// </summary>
			LegacyTesterTask = 9998,

			/// <summary>
			/// Service Task Type used by QML to test for site crashes.
			/// </summary>
			DotNetTesterTask = 9999,

			/// <summary>
			/// Task to generate the TransactionUssage export data for the billing reports
			/// </summary>
			TransactionUsageExporterTask = 132,

			/// <summary>
			/// Task to recalculate all quotas
			/// </summary>
			RecalculateAllQuotasTask = 133,

			/// <summary>
			/// Task to clean up the DocumentStore cache directory.
			/// </summary>
			DocumentStoreCleanup = 134,

			/// <summary>
            /// Task type to index survey data
            /// </summary>
			TextAnalytics = 135,

			/// <summary>
			/// Task to clean up the DesignerLog.
			/// </summary>
			DesignerLogCleanup = 136,

			/// <summary>
			/// Task to clean up the SearchIndexHistory
			/// </summary>
			SearchIndexHistoryCleanup = 137,

			/// <summary>
			/// Task to optimize SearchIndex
			/// </summary>
			SearchIndexOptimize = 138,

			/// <summary>
			/// Task to handle push messaging
			/// </summary>
			PushMessagingTask = 139,

			/// <summary>
			/// Customer sat task 
			/// </summary>
			CustomerSatSurveySynchronizer = 141,

			/// <summary>
			/// Task to deploy standard code wrappers.
			/// </summary>
			DeployStandardCodeWrappers = 142,

			/// <summary>
			/// Task to clean up hubs.
			/// </summary>
			HubCleanup = 143,

			/// <summary>
			/// Upload hierarchy task
			/// </summary>
			HierarchyUpload = 144,

			/// <summary>
			/// Enduser export task
			/// </summary>
			EnduserExport = 145,

			/// <summary>
			/// Task for generation of zip files that contain single page survey files that can be deployed into of external sites (EngagementSite).
			/// </summary>
			SinglePageSurveyGenerator = 146,

			/// <summary>
			/// Task for clean-up after generation of zip files that contain single page survey files that can be deployed into of external sites (EngagementSite).
			/// </summary>
			SinglePageSurveyCleanup = 147,

			/// <summary>
			/// Upload hierarchy permissions
			/// </summary>
			HierarchyPermissionImport = 148,
			
			/// <summary>
			/// Task to update the various dynamically updated scriptlibary Url functions used by the inheriting survey/pack
			/// </summary>
			UpdateLinkedScriptLibrary = 149,

			/// <summary>
			/// Task to sync with salesforce.
			/// </summary>
			SalesforceSync = 150,

			/// <summary>
			/// Upload hierarchy node assignments
			/// </summary>
			HierarchyNodeAssignmentImport = 151,

			/// <summary>
			/// Task to import hub entities.
			/// </summary>
			HubEntityImport = 152,

			/// <summary>
			/// Task for enduser permission export for reports
			/// </summary>
			ReportEndUserPermissionsExport = 153,

			/// <summary>
			/// Task for survey to contacts synchronizer
			/// </summary>
			HubSurveyToContactsSynchronization = 155,

			/// <summary>
			/// Task to clean up glob data and bitstream data from columnreferences and data tables
			/// </summary>
			ReportCleanup = 156,
			
			/// <summary>
			/// Task to sync panel portal project metadata to sampling tables in panel portal database 
			/// and distribute sampling invitations.
			/// </summary>
			ContactDatabaseSampling = 157,

			/// <summary>
			/// Crm Connector Import and Export
			/// </summary>
			CrmConnectorImportAndExport = 158,

			/// <summary>
			/// Task to create instant analytics report
			/// </summary>
			InstantAnalyticsCreateReport = 159,

			/// <summary>
			/// Task to Perform Personal data cleaning mechanism
			/// </summary>
			PersonalDataCleaning = 160,

			/// <summary>
			/// Task consuming hub vault data
			/// </summary>
			HubVaultDataConsumer = 161,

			/// <summary>
			/// Task producing hub vault data
			/// </summary>
			HubVaultDataProducer = 162,

			/// <summary>
			/// Task to Perform CmlStorage cleaning mechanism
			/// </summary>
			CmlStorageCleanup = 163,

			/// <summary>
			/// Task to refresh a report from its master
			/// </summary>
			RefreshReportFromMaster = 164,

			/// <summary>
			/// Task to clean up digital feedback data
			/// </summary>
			DigitalFeedbackCleanup = 165,

			/// <summary>
			/// Task to load surveys into a hub
			/// </summary>
			HubSurveyLoader = 166

		}

		/// <summary>
		/// Determines _how isolation will be created for executing of corresponding Task_ 
		/// </summary>
		[WSIgnore]
		public enum TaskTypeIsolationLevel: int
		{
			/// <summary>
			/// isolation based on creation of thread
			/// </summary>
			Thread = 0, 

			/// <summary>
			/// isolation based on creation of AppDomain
			/// </summary>
			AppDomain = 1, 

			/// <summary>
			/// isolation based on creation of separate Process
			/// </summary>
			Process = 2
		}

		/// <summary>
		/// Different types of tokens.
		/// </summary>
		[WSIgnore]
		public enum TokenType: int
		{
			/// <summary>
			/// Request token.
			/// </summary>
			RequestToken = 0, 
			
			/// <summary>
			/// Access token.
			/// </summary>
			AccessToken = 1
		}

		/// <summary>
		/// Specifies UI element status.
		/// </summary>
		[WSIgnore]
		public enum UIElementStatus
		{
			/// <summary>
			/// Not changed.
			/// </summary>
			Unchanged = 0, 

			/// <summary>
			/// Deleted element.
			/// </summary>
			Deleted = 1, 

			/// <summary>
			/// Modified element.
			/// </summary>
			Modified = 2, 

			/// <summary>
			/// Added element.
			/// </summary>
			Added = 3
		}

		/// <summary>
		/// Specific page uservalue settings names constant.
		/// </summary>
		[WSIgnore]
		public struct UserValueKeys
		{
			/// <summary>
			/// DataSource Explorer Filter.
			/// </summary>
			public const string DataSourceExplorerFilter = "DSExplorerFiltered";

			/// <summary>
			/// Go to last page hit from HitList 
			/// </summary>
			public const string HitListColumnsVisibility = "HitListColumnsVisibility";
		}

		/// <summary>
		/// Defines what view mode the page should be rendered in. 
		/// </summary>
		[WSIgnore]
		public enum ViewMode: int
		{
			/// <summary>
			/// Start public path of study service
			/// </summary>
			Public = 0, 

			/// <summary>
			/// Start protected part of study service
			/// </summary>
			Protected = 1
		}

		/// <summary>
		/// Defines legal values for web measurement units.
		/// </summary>
		public enum WebMeasurementUnitType: int
		{
			/// <summary>
			/// Pixels
			/// </summary>
			[Description("px")]
			Pixels = 0, 

			/// <summary>
			/// em (relative to current font size)
			/// </summary>
			[Description("em")]
			Em = 1, 

			/// <summary>
			/// percent
			/// </summary>
			[Description("%")]
			Percent = 2, 

			/// <summary>
			/// point
			/// </summary>
			[Description("pt")]
			Points = 3
		}
        #endregion
		/// <summary>
		/// Bits of a declarator's Specifiers; the same bits as the survey engine's DeclSpecifiers.
		/// DelkeyMask holds every bit that names the declarator's type.
		/// </summary>
		public struct DeclaratorSpecifiers
		{
			public const int Discrete = 1;
			public const int Checkbox = 2;
			public const int Memo = 4;
			public const int Numeric = 8;
			public const int Trans = 32;
			public const int Date = 512;
			public const int AutoIncrement = 8192;
			public const int Geolocation = 32768;
			public const int DelkeyMask = Discrete | Checkbox | Memo | Numeric | 16 | 64 | 128 | Date | 2048 | AutoIncrement
				| Geolocation | 131072 | 262144 | 524288 | 1048576 | 2097152;
		}

		/// <summary>
		/// Validation errors raised on a question. Each is one bit, so the errors of a question add
		/// up in its error flag; 64 stands for an error of no given type.
		/// </summary>
		public struct UserErrorType
		{
			public const int ValueRequired = 1;
			public const int Numeric = 2;
			public const int FieldRange = 4;
			public const int FieldSize = 8;
			public const int ExclusivityProblem = 16;
			public const int OtherSpecifyMissing = 32;
			public const int OtherSpecifiedWhenNotSelected = 128;
			public const int MultiSum = 256;
			public const int MultiItemsSelected = 512;
			public const int RankError = 1024;
			public const int DateError = 2048;
			public const int EmailOpenError = 4096;
			public const int NumberPrecisionError = 8192;
			public const int NumberScaleError = 16384;
			public const int MaxDiff = 32768;
			public const int PasswordValidationError = 65536;
			public const int XssSafeCheck = 131072;
		}

		#region Consts

        /// <summary>
        /// Survey parameters that should persist across survey requests.
        /// </summary>
        /// <remarks>
        /// Consumers should add to this set when a new persistent parameter is determined.
        /// - Consumed by SurveyParameterSet, SurveyParameterInfo
        /// 
        /// The parameters __returnurl, __expires, __initialRespondentValues, __initialResponseValues, 
        /// __initialResponseControlValues and __initialResponseId are also added to the protected set (see below).
        /// </remarks>
        [WSIgnore]
        public static Set<string> SurveyStateBagParameterSet
        {
            // Returns the same shared instance on every call. Membership ignores case under the
            // invariant culture, so "__Goto" matches "__goto". Duplicate spellings that differ
            // only in case count as one parameter.
            get
            {
                // The field is declared after this property. Static field initializers still run
                // before any static member of the class is first used, so this getter never
                // returns null.
                return surveyStateBagParameterSet;
            }
        } static readonly Set<string> surveyStateBagParameterSet =
            new Set<string>
            (
                StringComparer.InvariantCultureIgnoreCase,
                "r",
                "s",
                "__state",
                "__loop",
                "__loopoptimized",
                "__seqno",
                "__version",
                "__callblockstate",
                "__returnurl",
                "__expires",
                "__sampleonlystate",
                "__channel",
                "__acc",
                "__accoverride",
                "__goto",
                "__panelistid",
                "__skipstate",
                "__initialRespondentValues",
                "__initialResponseValues",
                "__initialResponseControlValues",
                "__rm",
                "__fdr",
                "__startcontext",
                "__initialResponseId",
                "__loginCredentials",
                "__requiredmethod",
                "__userparams",
                "__gotoCallBlock",
                "__navigationButtonStack",
                "__domainOverride"
            );

        /// <summary>
        /// Survey parameters that should be encoded and protected against tampering.
        /// </summary>
        /// <remarks>
        /// Consumers should add to this set when a new protected parameter is determined.
        /// - Consumed by SurveyTransitState, SurveyTransitSession
        /// </remarks>
        [WSIgnore]
        public static Set<string> ProtectedSurveyParameterSet
        {
            // Returns the same shared instance on every call. Lookups ignore case under the
            // invariant culture, so "__ReturnUrl" and "__returnurl" count as the same parameter.
            get
            {
                // This set is kept as a subset of SurveyStateBagParameterSet. Every name here,
                // from "__returnurl" to "__domainOverride", also appears in that set. A protected
                // parameter added here should also be added there so that it persists between
                // requests.
                return protectedSurveyParameterSet;
            }
        } static readonly Set<string> protectedSurveyParameterSet =
            new Set<string>
            (
                StringComparer.InvariantCultureIgnoreCase,
                "__returnurl",
                "__expires",
                "__initialRespondentValues",
                "__initialResponseValues",
                "__initialResponseControlValues",
                "__initialResponseId",
                "__loginCredentials",
                "__requiredmethod",
                "__userparams",
                "__domainOverride"
			);
		#endregion
    }
}
