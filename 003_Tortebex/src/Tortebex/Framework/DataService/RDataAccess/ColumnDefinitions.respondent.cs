/*
 * Describes the columns of two tables as static ColumnDefinition objects, so other code can look a
 * column up by name or walk the columns in a fixed order. For respondent, a static constructor
 * builds one definition per column, each tied to TableDefinitions.respondent and carrying a
 * SqlParamType. It registers each definition in both a name-keyed Hashtable and an ArrayList.
 * GetColumns and GetOrderedColumns return those two shared collections. company declares one
 * public static ColumnDefinition field per column, next to its own private Columns and
 * OrderedColumns.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class respondent : ColumnDefinitionCollection
		{
			/// <summary>
			/// The runtime runs this once per application domain, before the first use of any
			/// static member or the first instance. Every respondent instance and every caller
			/// therefore sees the same definitions. An exception thrown here makes later uses of
			/// the type fail with a TypeInitializationException.
			/// </summary>
			static respondent()
			{
				// Both collections are built fresh before any definition is added. The Hashtable
				// serves lookup by name, and the ArrayList keeps the sequence in which the Add
				// calls below run.
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				// Every definition must exist before the registration block, or the Hashtable and
				// ArrayList would store null for a field not yet assigned. Of the 25 columns,
				// respid is the only one whose last two flags are true, and it and rowguid are the
				// only ones whose fourth argument is true. The number after that flag is positive
				// for the VarChar and NVarChar columns, such as 64 for sid and 255 for comment.
				// The exception is email, which has 0 like every numeric, date and Guid column.
				respid = new ColumnDefinition(TableDefinitions.respondent, "respid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
				sid = new ColumnDefinition(TableDefinitions.respondent, "sid", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
				last_handled = new ColumnDefinition(TableDefinitions.respondent, "last_handled", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
				callback = new ColumnDefinition(TableDefinitions.respondent, "callback", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
				interviewerid = new ColumnDefinition(TableDefinitions.respondent, "interviewerid", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
				tries = new ColumnDefinition(TableDefinitions.respondent, "tries", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
				never_again = new ColumnDefinition(TableDefinitions.respondent, "never_again", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
				in_use = new ColumnDefinition(TableDefinitions.respondent, "in_use", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
				not_in_quota = new ColumnDefinition(TableDefinitions.respondent, "not_in_quota", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
				iterationid = new ColumnDefinition(TableDefinitions.respondent, "iterationid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
				order = new ColumnDefinition(TableDefinitions.respondent, "order", TortebexConstants.SqlParamType.Float, false, 0, 0, 0, false, false);
				comment = new ColumnDefinition(TableDefinitions.respondent, "comment", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
				sample_category = new ColumnDefinition(TableDefinitions.respondent, "sample_category", TortebexConstants.SqlParamType.VarChar, false, 20, 0, 0, false, false);
				noOfEmailsSent = new ColumnDefinition(TableDefinitions.respondent, "noOfEmailsSent", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
				quotas_updated_flag = new ColumnDefinition(TableDefinitions.respondent, "quotas_updated_flag", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
				rowguid = new ColumnDefinition(TableDefinitions.respondent, "rowguid", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
				userid = new ColumnDefinition(TableDefinitions.respondent, "userid", TortebexConstants.SqlParamType.NVarChar, false, 64, 0, 0, false, false);
				LastUpdated = new ColumnDefinition(TableDefinitions.respondent, "LastUpdated", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
				CapiInterviewerId = new ColumnDefinition(TableDefinitions.respondent, "CapiInterviewerId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
				smtpstatus = new ColumnDefinition(TableDefinitions.respondent, "smtpstatus", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);
				smtpcode = new ColumnDefinition(TableDefinitions.respondent, "smtpcode", TortebexConstants.SqlParamType.VarChar, false, 12, 0, 0, false, false);
				smtpTaskId = new ColumnDefinition(TableDefinitions.respondent, "smtpTaskId", TortebexConstants.SqlParamType.VarChar, false, 12, 0, 0, false, false);
				smtpStatusDate = new ColumnDefinition(TableDefinitions.respondent, "smtpStatusDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
				email = new ColumnDefinition(TableDefinitions.respondent, "email", TortebexConstants.SqlParamType.VarChar, false, 0, 0, 0, false, false);
				FirstEmailedDate = new ColumnDefinition(TableDefinitions.respondent, "FirstEmailedDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);

				// Each key is the exact column string passed to its ColumnDefinition. A Hashtable
				// made with the default constructor compares strings case-sensitively, so
				// Columns["LastUpdated"] finds its definition while Columns["lastupdated"] returns
				// null. Assigning through the indexer replaces an earlier entry with the same key
				// instead of throwing, while OrderedColumns.Add keeps both. A repeated name would
				// therefore leave the two collections with different counts.
				Columns["respid"] = respid;
				// The position of each Add sets the order GetOrderedColumns reports: respid at
				// index 0, sid at index 1, through FirstEmailedDate at index 24. This matches the
				// order in which the definitions are created above, but only these calls fix it.
				OrderedColumns.Add(respid);
				Columns["sid"] = sid;
				OrderedColumns.Add(sid);
				Columns["last_handled"] = last_handled;
				OrderedColumns.Add(last_handled);
				Columns["callback"] = callback;
				OrderedColumns.Add(callback);
				Columns["interviewerid"] = interviewerid;
				OrderedColumns.Add(interviewerid);
				Columns["tries"] = tries;
				OrderedColumns.Add(tries);
				Columns["never_again"] = never_again;
				OrderedColumns.Add(never_again);
				Columns["in_use"] = in_use;
				OrderedColumns.Add(in_use);
				Columns["not_in_quota"] = not_in_quota;
				OrderedColumns.Add(not_in_quota);
				Columns["iterationid"] = iterationid;
				OrderedColumns.Add(iterationid);
				Columns["order"] = order;
				OrderedColumns.Add(order);
				Columns["comment"] = comment;
				OrderedColumns.Add(comment);
				Columns["sample_category"] = sample_category;
				OrderedColumns.Add(sample_category);
				Columns["noOfEmailsSent"] = noOfEmailsSent;
				OrderedColumns.Add(noOfEmailsSent);
				Columns["quotas_updated_flag"] = quotas_updated_flag;
				OrderedColumns.Add(quotas_updated_flag);
				Columns["rowguid"] = rowguid;
				OrderedColumns.Add(rowguid);
				Columns["userid"] = userid;
				OrderedColumns.Add(userid);
				Columns["LastUpdated"] = LastUpdated;
				OrderedColumns.Add(LastUpdated);
				Columns["CapiInterviewerId"] = CapiInterviewerId;
				OrderedColumns.Add(CapiInterviewerId);
				Columns["smtpstatus"] = smtpstatus;
				OrderedColumns.Add(smtpstatus);
				Columns["smtpcode"] = smtpcode;
				OrderedColumns.Add(smtpcode);
				Columns["smtpTaskId"] = smtpTaskId;
				OrderedColumns.Add(smtpTaskId);
				Columns["smtpStatusDate"] = smtpStatusDate;
				OrderedColumns.Add(smtpStatusDate);
				Columns["email"] = email;
				OrderedColumns.Add(email);
				Columns["FirstEmailedDate"] = FirstEmailedDate;
				OrderedColumns.Add(FirstEmailedDate);
			}

			/// <summary>
			/// Returns the static Hashtable itself, not a copy. All respondent instances share it,
			/// so any change a caller makes to it is seen by every later lookup.
			/// </summary>
			public override System.Collections.Hashtable GetColumns()
			{
				return Columns;
			}

			/// <summary>
			/// Shares the list the same way GetColumns shares the Hashtable. Iterating it yields
			/// the 25 definitions in the order they were added in the static constructor, which
			/// enumerating a Hashtable does not guarantee.
			/// </summary>
			public override System.Collections.ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		public partial class company : ColumnDefinitionCollection
		{
			/// <summary>
			/// These two collections are private to company and separate from respondent's, so each
			/// table class keeps its own name map and ordered list.
			/// </summary>
			private static Hashtable Columns;
			private static ArrayList OrderedColumns;
			/// <summary>
			/// There is one field per company column, named after the column. Each is public and
			/// static, so any code can read or reassign it, and a reassignment affects every user
			/// of company.
			/// </summary>
			public static ColumnDefinition companyid;
			public static ColumnDefinition Name;
			public static ColumnDefinition account_expired_txt;
			public static ColumnDefinition password_options_flg;
			public static ColumnDefinition password_expiry_days_num;
			public static ColumnDefinition password_validation_code_txt;
			public static ColumnDefinition reporting_view_licences_num;
			public static ColumnDefinition reporting_design_licences_num;
			public static ColumnDefinition always_author_https_flg;
			public static ColumnDefinition created_dtm;
			public static ColumnDefinition created_by_txt;
			public static ColumnDefinition modified_dtm;
			public static ColumnDefinition modified_by_txt;
			public static ColumnDefinition emailing_options_flg;
			public static ColumnDefinition mail_server_txt;
			public static ColumnDefinition mail_port_num;
			public static ColumnDefinition mail_user_txt;
			public static ColumnDefinition mail_password_txt;
			public static ColumnDefinition mail_bounceback_domain_txt;
			public static ColumnDefinition mail_bounceback_domain_flg;
			public static ColumnDefinition mail_override_bounceback_domain_flg;
			public static ColumnDefinition capi_console_licenses_num;
			public static ColumnDefinition DomainKeysActivated;
			public static ColumnDefinition DomainKeysOverrideCertificateId;
			public static ColumnDefinition DomainKeysCertificateId;
			public static ColumnDefinition DomainKeysSelector;
			public static ColumnDefinition DedicatedIPActivated;
			public static ColumnDefinition EmailDirectory;
			public static ColumnDefinition kiosk_licenses_num;
			public static ColumnDefinition dont_perform_delete_flg;
			public static ColumnDefinition QuestionLimit_20_flg;
			public static ColumnDefinition QuestionLimit_8_flg;
			public static ColumnDefinition QuestionLimit_4_flg;
			public static ColumnDefinition express_licences_num;
			public static ColumnDefinition default_user_expiry_date;
			public static ColumnDefinition company_notes;
			public static ColumnDefinition aes_key_txt;
			public static ColumnDefinition reusable_databases_flg;
			public static ColumnDefinition MaxSurveyVersions;
			public static ColumnDefinition MaxXmlSurveyVersions;
			public static ColumnDefinition override_survey_domain_url_flg;
			public static ColumnDefinition survey_domain_url_txt;
			public static ColumnDefinition HasFusionInstance;
			public static ColumnDefinition reporting_analyst_licences_num;
			public static ColumnDefinition ForceReportalReportExportTasks2BatchServers;
			public static ColumnDefinition reusable_databases_express_flg;
			public static ColumnDefinition CatiCompanyIdentifier;
			public static ColumnDefinition MaxConcurrentInterviewers;
			public static ColumnDefinition TemporarilyExtendLicense;
			public static ColumnDefinition CatiNoOfInterviewers;
			public static ColumnDefinition CatiExtensionPeriod;
			public static ColumnDefinition CatiLicenseStartDate;
			public static ColumnDefinition UnlimitedUsagePerLicense;
			public static ColumnDefinition TelephonyEnabled;
			public static ColumnDefinition PredictiveDiallingEnabled;
			public static ColumnDefinition EnforceOptimizedDataStorage;
			public static ColumnDefinition EnforceSharedDatabaseStorage;
			public static ColumnDefinition EnforceDatabaseEncryption;
			public static ColumnDefinition GoogleAnalyticsEnabled;
			public static ColumnDefinition GoogleAnalyticsAccountId;
			public static ColumnDefinition DontPerformCleaningOnMasking;
			public static ColumnDefinition override_survey_domain_url_validation_flg;
			public static ColumnDefinition override_survey_domain_short_url_flg;
			public static ColumnDefinition survey_domain_short_url_txt;
			public static ColumnDefinition DontShowSurveyNameInBrowserTitle;
			public static ColumnDefinition SpssExportIgnorePositions;
		}
	}
}
