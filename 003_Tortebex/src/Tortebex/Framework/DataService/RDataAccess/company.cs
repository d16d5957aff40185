/*
 * Declares, once per process, the column metadata for the company table. A static constructor
 * creates one ColumnDefinition per column and stores each in a static field. It then registers
 * every definition twice: in a Hashtable keyed by its column name for lookup, and in an ArrayList
 * that keeps the registration order. GetColumns and GetOrderedColumns hand callers those two
 * shared static collections, so all 66 definitions are in place before either method can return
 * anything. Every definition is built with TableDefinitions.company as its table, and instances
 * carry no state of their own, so every instance sees the same metadata.
 */
using System.Collections;
using System.Data.SqlClient;
using static Tortebex.Framework.Common.TortebexConstants;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		#region company Columns
		
public partial class company : ColumnDefinitionCollection
		{
			/// <summary>
			/// The runtime runs this constructor exactly once, before the first use of the type's
			/// static members or its first instance, and it does so under a lock. Concurrent first
			/// callers wait and then see the fully filled collections. If any constructor call in
			/// here throws, the type stays unusable for the rest of the process, and every later
			/// access raises TypeInitializationException.
			/// </summary>
			static company() //static constructor
			{
				// Both collections must exist before the registration block below. Creating them
				// here, ahead of every Add and indexer write, is what keeps those writes from
				// landing on null references.
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();
				// Arguments are positional: table, column name, parameter type, a flag, a length,
				// two further numbers (0 for every column in this table), and two more flags. The
				// name string must match the key used when the definition is registered below.
				// companyid is the only column in this table whose eighth argument is true, and
				// the last argument is false for every column.
				companyid = new ColumnDefinition(TableDefinitions.company, "companyid", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false); 
				// The fifth argument carries a size only for VarChar and NVarChar columns here,
				// for example 255 for Name, 1 for password_options_flg and 1000 for company_notes.
				// Integer, Bool, Datetime and NText columns all pass 0.
				Name = new ColumnDefinition(TableDefinitions.company, "Name", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false); 
				account_expired_txt = new ColumnDefinition(TableDefinitions.company, "account_expired_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, false, 255, 0, 0, false, false); 
				password_options_flg = new ColumnDefinition(TableDefinitions.company, "password_options_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 1, 0, 0, false, false); 
				password_expiry_days_num = new ColumnDefinition(TableDefinitions.company, "password_expiry_days_num", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				// NText takes 0 as its fifth argument, the same value as the fixed-size types, so
				// that 0 alone does not tell an unbounded text column from an Integer one.
				// mail_bounceback_domain_txt follows the same pattern.
				password_validation_code_txt = new ColumnDefinition(TableDefinitions.company, "password_validation_code_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false); 
				reporting_view_licences_num = new ColumnDefinition(TableDefinitions.company, "reporting_view_licences_num", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				reporting_design_licences_num = new ColumnDefinition(TableDefinitions.company, "reporting_design_licences_num", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				// The _flg suffix does not decide the type. This flag and
				// mail_bounceback_domain_flg are Integer, password_options_flg and
				// emailing_options_flg are one-character VarChar, and dont_perform_delete_flg and
				// several later flags are Bool. Code converting values must follow the third
				// argument, not the name.
				always_author_https_flg = new ColumnDefinition(TableDefinitions.company, "always_author_https_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				created_dtm = new ColumnDefinition(TableDefinitions.company, "created_dtm", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); 
				created_by_txt = new ColumnDefinition(TableDefinitions.company, "created_by_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false); 
				modified_dtm = new ColumnDefinition(TableDefinitions.company, "modified_dtm", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); 
				modified_by_txt = new ColumnDefinition(TableDefinitions.company, "modified_by_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false); 
				emailing_options_flg = new ColumnDefinition(TableDefinitions.company, "emailing_options_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 1, 0, 0, false, false); 
				mail_server_txt = new ColumnDefinition(TableDefinitions.company, "mail_server_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false); 
				mail_port_num = new ColumnDefinition(TableDefinitions.company, "mail_port_num", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				mail_user_txt = new ColumnDefinition(TableDefinitions.company, "mail_user_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false); 
				mail_password_txt = new ColumnDefinition(TableDefinitions.company, "mail_password_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false); 
				mail_bounceback_domain_txt = new ColumnDefinition(TableDefinitions.company, "mail_bounceback_domain_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false); 
				// From here on the fourth argument is true for a number of columns. In this table
				// it is true only for Integer and Bool columns (companyid included), and never for
				// a VarChar, NVarChar, NText or Datetime column.
				mail_bounceback_domain_flg = new ColumnDefinition(TableDefinitions.company, "mail_bounceback_domain_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); 
				mail_override_bounceback_domain_flg = new ColumnDefinition(TableDefinitions.company, "mail_override_bounceback_domain_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); 
				capi_console_licenses_num = new ColumnDefinition(TableDefinitions.company, "capi_console_licenses_num", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); 
				DomainKeysActivated = new ColumnDefinition(TableDefinitions.company, "DomainKeysActivated", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); 
				DomainKeysOverrideCertificateId = new ColumnDefinition(TableDefinitions.company, "DomainKeysOverrideCertificateId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); 
				// DomainKeysOverrideCertificateId above is Integer while this column is VarChar of
				// size 128, so the two similarly named columns do not share a parameter type.
				DomainKeysCertificateId = new ColumnDefinition(TableDefinitions.company, "DomainKeysCertificateId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 128, 0, 0, false, false); 
				DomainKeysSelector = new ColumnDefinition(TableDefinitions.company, "DomainKeysSelector", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false); 
				DedicatedIPActivated = new ColumnDefinition(TableDefinitions.company, "DedicatedIPActivated", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); 
				EmailDirectory = new ColumnDefinition(TableDefinitions.company, "EmailDirectory", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false); 
				kiosk_licenses_num = new ColumnDefinition(TableDefinitions.company, "kiosk_licenses_num", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); 
				// First Bool column in construction order. The three QuestionLimit flags that
				// follow are independent Bool columns, each with its own definition and key.
				dont_perform_delete_flg = new ColumnDefinition(TableDefinitions.company, "dont_perform_delete_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); 
				QuestionLimit_20_flg = new ColumnDefinition(TableDefinitions.company, "QuestionLimit_20_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); 
				QuestionLimit_8_flg = new ColumnDefinition(TableDefinitions.company, "QuestionLimit_8_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); 
				QuestionLimit_4_flg = new ColumnDefinition(TableDefinitions.company, "QuestionLimit_4_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); 
				express_licences_num = new ColumnDefinition(TableDefinitions.company, "express_licences_num", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				default_user_expiry_date = new ColumnDefinition(TableDefinitions.company, "default_user_expiry_date", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); 
				company_notes = new ColumnDefinition(TableDefinitions.company, "company_notes", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 1000, 0, 0, false, false); 
				aes_key_txt = new ColumnDefinition(TableDefinitions.company, "aes_key_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 96, 0, 0, false, false); 
				reusable_databases_flg = new ColumnDefinition(TableDefinitions.company, "reusable_databases_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); 
				MaxSurveyVersions = new ColumnDefinition(TableDefinitions.company, "MaxSurveyVersions", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				MaxXmlSurveyVersions = new ColumnDefinition(TableDefinitions.company, "MaxXmlSurveyVersions", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				override_survey_domain_url_flg = new ColumnDefinition(TableDefinitions.company, "override_survey_domain_url_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); 
				survey_domain_url_txt = new ColumnDefinition(TableDefinitions.company, "survey_domain_url_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false); 
				HasFusionInstance = new ColumnDefinition(TableDefinitions.company, "HasFusionInstance", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); 
				reporting_analyst_licences_num = new ColumnDefinition(TableDefinitions.company, "reporting_analyst_licences_num", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				ForceReportalReportExportTasks2BatchServers = new ColumnDefinition(TableDefinitions.company, "ForceReportalReportExportTasks2BatchServers", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 1024, 0, 0, false, false); 
				reusable_databases_express_flg = new ColumnDefinition(TableDefinitions.company, "reusable_databases_express_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); 
				CatiCompanyIdentifier = new ColumnDefinition(TableDefinitions.company, "CatiCompanyIdentifier", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false); 
				MaxConcurrentInterviewers = new ColumnDefinition(TableDefinitions.company, "MaxConcurrentInterviewers", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				TemporarilyExtendLicense = new ColumnDefinition(TableDefinitions.company, "TemporarilyExtendLicense", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); 
				CatiNoOfInterviewers = new ColumnDefinition(TableDefinitions.company, "CatiNoOfInterviewers", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				CatiExtensionPeriod = new ColumnDefinition(TableDefinitions.company, "CatiExtensionPeriod", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); 
				CatiLicenseStartDate = new ColumnDefinition(TableDefinitions.company, "CatiLicenseStartDate", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); 
				UnlimitedUsagePerLicense = new ColumnDefinition(TableDefinitions.company, "UnlimitedUsagePerLicense", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); 
				TelephonyEnabled = new ColumnDefinition(TableDefinitions.company, "TelephonyEnabled", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); 
				PredictiveDiallingEnabled = new ColumnDefinition(TableDefinitions.company, "PredictiveDiallingEnabled", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); 
				EnforceOptimizedDataStorage = new ColumnDefinition(TableDefinitions.company, "EnforceOptimizedDataStorage", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); 
				EnforceSharedDatabaseStorage = new ColumnDefinition(TableDefinitions.company, "EnforceSharedDatabaseStorage", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); 
				EnforceDatabaseEncryption = new ColumnDefinition(TableDefinitions.company, "EnforceDatabaseEncryption", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); 
				GoogleAnalyticsEnabled = new ColumnDefinition(TableDefinitions.company, "GoogleAnalyticsEnabled", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); 
				GoogleAnalyticsAccountId = new ColumnDefinition(TableDefinitions.company, "GoogleAnalyticsAccountId", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false); 
				DontPerformCleaningOnMasking = new ColumnDefinition(TableDefinitions.company, "DontPerformCleaningOnMasking", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); 
				override_survey_domain_url_validation_flg = new ColumnDefinition(TableDefinitions.company, "override_survey_domain_url_validation_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); 
				override_survey_domain_short_url_flg = new ColumnDefinition(TableDefinitions.company, "override_survey_domain_short_url_flg", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); 
				survey_domain_short_url_txt = new ColumnDefinition(TableDefinitions.company, "survey_domain_short_url_txt", Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false); 
				DontShowSurveyNameInBrowserTitle = new ColumnDefinition(TableDefinitions.company, "DontShowSurveyNameInBrowserTitle", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); 
				// Last definition. A new column needs a static field of its own, a construction
				// line here and a matching pair of registration lines below. Without that pair it
				// is never returned by GetColumns or GetOrderedColumns.
				SpssExportIgnorePositions = new ColumnDefinition(TableDefinitions.company, "SpssExportIgnorePositions", Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); 
				
				// Each definition is stored under the same string passed as its name, so
				// Columns["mail_port_num"] returns the mail_port_num definition. The Hashtable
				// uses its default comparer, which is case-sensitive, so Columns["Mail_Port_Num"]
				// returns null rather than throwing. Writing through the indexer replaces an
				// earlier entry with the same key instead of throwing. A duplicated name would
				// therefore leave one Hashtable entry but two ArrayList entries.
				Columns[("companyid")] = companyid;
				// OrderedColumns keeps the order of these Add calls, not the order of field
				// declarations. Here it mirrors the construction order above, so index 0 is
				// companyid and index 1 is Name.
				OrderedColumns.Add(companyid);
				Columns[("Name")] = Name;
				OrderedColumns.Add(Name);
				Columns[("account_expired_txt")] = account_expired_txt;
				OrderedColumns.Add(account_expired_txt);
				Columns[("password_options_flg")] = password_options_flg;
				OrderedColumns.Add(password_options_flg);
				Columns[("password_expiry_days_num")] = password_expiry_days_num;
				OrderedColumns.Add(password_expiry_days_num);
				Columns[("password_validation_code_txt")] = password_validation_code_txt;
				OrderedColumns.Add(password_validation_code_txt);
				Columns[("reporting_view_licences_num")] = reporting_view_licences_num;
				OrderedColumns.Add(reporting_view_licences_num);
				Columns[("reporting_design_licences_num")] = reporting_design_licences_num;
				OrderedColumns.Add(reporting_design_licences_num);
				Columns[("always_author_https_flg")] = always_author_https_flg;
				OrderedColumns.Add(always_author_https_flg);
				Columns[("created_dtm")] = created_dtm;
				OrderedColumns.Add(created_dtm);
				Columns[("created_by_txt")] = created_by_txt;
				OrderedColumns.Add(created_by_txt);
				Columns[("modified_dtm")] = modified_dtm;
				OrderedColumns.Add(modified_dtm);
				Columns[("modified_by_txt")] = modified_by_txt;
				OrderedColumns.Add(modified_by_txt);
				Columns[("emailing_options_flg")] = emailing_options_flg;
				OrderedColumns.Add(emailing_options_flg);
				Columns[("mail_server_txt")] = mail_server_txt;
				OrderedColumns.Add(mail_server_txt);
				Columns[("mail_port_num")] = mail_port_num;
				OrderedColumns.Add(mail_port_num);
				Columns[("mail_user_txt")] = mail_user_txt;
				OrderedColumns.Add(mail_user_txt);
				Columns[("mail_password_txt")] = mail_password_txt;
				OrderedColumns.Add(mail_password_txt);
				Columns[("mail_bounceback_domain_txt")] = mail_bounceback_domain_txt;
				OrderedColumns.Add(mail_bounceback_domain_txt);
				Columns[("mail_bounceback_domain_flg")] = mail_bounceback_domain_flg;
				OrderedColumns.Add(mail_bounceback_domain_flg);
				Columns[("mail_override_bounceback_domain_flg")] = mail_override_bounceback_domain_flg;
				OrderedColumns.Add(mail_override_bounceback_domain_flg);
				Columns[("capi_console_licenses_num")] = capi_console_licenses_num;
				OrderedColumns.Add(capi_console_licenses_num);
				Columns[("DomainKeysActivated")] = DomainKeysActivated;
				OrderedColumns.Add(DomainKeysActivated);
				Columns[("DomainKeysOverrideCertificateId")] = DomainKeysOverrideCertificateId;
				OrderedColumns.Add(DomainKeysOverrideCertificateId);
				Columns[("DomainKeysCertificateId")] = DomainKeysCertificateId;
				OrderedColumns.Add(DomainKeysCertificateId);
				Columns[("DomainKeysSelector")] = DomainKeysSelector;
				OrderedColumns.Add(DomainKeysSelector);
				Columns[("DedicatedIPActivated")] = DedicatedIPActivated;
				OrderedColumns.Add(DedicatedIPActivated);
				Columns[("EmailDirectory")] = EmailDirectory;
				OrderedColumns.Add(EmailDirectory);
				Columns[("kiosk_licenses_num")] = kiosk_licenses_num;
				OrderedColumns.Add(kiosk_licenses_num);
				// Registration follows the construction order above one for one, so a column
				// inserted above should get its pair at the matching spot here to keep
				// GetOrderedColumns aligned with the construction list.
				Columns[("dont_perform_delete_flg")] = dont_perform_delete_flg;
				OrderedColumns.Add(dont_perform_delete_flg);
				Columns[("QuestionLimit_20_flg")] = QuestionLimit_20_flg;
				OrderedColumns.Add(QuestionLimit_20_flg);
				Columns[("QuestionLimit_8_flg")] = QuestionLimit_8_flg;
				OrderedColumns.Add(QuestionLimit_8_flg);
				Columns[("QuestionLimit_4_flg")] = QuestionLimit_4_flg;
				OrderedColumns.Add(QuestionLimit_4_flg);
				Columns[("express_licences_num")] = express_licences_num;
				OrderedColumns.Add(express_licences_num);
				Columns[("default_user_expiry_date")] = default_user_expiry_date;
				OrderedColumns.Add(default_user_expiry_date);
				Columns[("company_notes")] = company_notes;
				OrderedColumns.Add(company_notes);
				Columns[("aes_key_txt")] = aes_key_txt;
				OrderedColumns.Add(aes_key_txt);
				Columns[("reusable_databases_flg")] = reusable_databases_flg;
				OrderedColumns.Add(reusable_databases_flg);
				Columns[("MaxSurveyVersions")] = MaxSurveyVersions;
				OrderedColumns.Add(MaxSurveyVersions);
				Columns[("MaxXmlSurveyVersions")] = MaxXmlSurveyVersions;
				OrderedColumns.Add(MaxXmlSurveyVersions);
				Columns[("override_survey_domain_url_flg")] = override_survey_domain_url_flg;
				OrderedColumns.Add(override_survey_domain_url_flg);
				Columns[("survey_domain_url_txt")] = survey_domain_url_txt;
				OrderedColumns.Add(survey_domain_url_txt);
				Columns[("HasFusionInstance")] = HasFusionInstance;
				OrderedColumns.Add(HasFusionInstance);
				Columns[("reporting_analyst_licences_num")] = reporting_analyst_licences_num;
				OrderedColumns.Add(reporting_analyst_licences_num);
				Columns[("ForceReportalReportExportTasks2BatchServers")] = ForceReportalReportExportTasks2BatchServers;
				OrderedColumns.Add(ForceReportalReportExportTasks2BatchServers);
				Columns[("reusable_databases_express_flg")] = reusable_databases_express_flg;
				OrderedColumns.Add(reusable_databases_express_flg);
				Columns[("CatiCompanyIdentifier")] = CatiCompanyIdentifier;
				OrderedColumns.Add(CatiCompanyIdentifier);
				Columns[("MaxConcurrentInterviewers")] = MaxConcurrentInterviewers;
				OrderedColumns.Add(MaxConcurrentInterviewers);
				Columns[("TemporarilyExtendLicense")] = TemporarilyExtendLicense;
				OrderedColumns.Add(TemporarilyExtendLicense);
				Columns[("CatiNoOfInterviewers")] = CatiNoOfInterviewers;
				OrderedColumns.Add(CatiNoOfInterviewers);
				Columns[("CatiExtensionPeriod")] = CatiExtensionPeriod;
				OrderedColumns.Add(CatiExtensionPeriod);
				Columns[("CatiLicenseStartDate")] = CatiLicenseStartDate;
				OrderedColumns.Add(CatiLicenseStartDate);
				Columns[("UnlimitedUsagePerLicense")] = UnlimitedUsagePerLicense;
				OrderedColumns.Add(UnlimitedUsagePerLicense);
				Columns[("TelephonyEnabled")] = TelephonyEnabled;
				OrderedColumns.Add(TelephonyEnabled);
				Columns[("PredictiveDiallingEnabled")] = PredictiveDiallingEnabled;
				OrderedColumns.Add(PredictiveDiallingEnabled);
				Columns[("EnforceOptimizedDataStorage")] = EnforceOptimizedDataStorage;
				OrderedColumns.Add(EnforceOptimizedDataStorage);
				Columns[("EnforceSharedDatabaseStorage")] = EnforceSharedDatabaseStorage;
				OrderedColumns.Add(EnforceSharedDatabaseStorage);
				Columns[("EnforceDatabaseEncryption")] = EnforceDatabaseEncryption;
				OrderedColumns.Add(EnforceDatabaseEncryption);
				Columns[("GoogleAnalyticsEnabled")] = GoogleAnalyticsEnabled;
				OrderedColumns.Add(GoogleAnalyticsEnabled);
				Columns[("GoogleAnalyticsAccountId")] = GoogleAnalyticsAccountId;
				OrderedColumns.Add(GoogleAnalyticsAccountId);
				Columns[("DontPerformCleaningOnMasking")] = DontPerformCleaningOnMasking;
				OrderedColumns.Add(DontPerformCleaningOnMasking);
				Columns[("override_survey_domain_url_validation_flg")] = override_survey_domain_url_validation_flg;
				OrderedColumns.Add(override_survey_domain_url_validation_flg);
				Columns[("override_survey_domain_short_url_flg")] = override_survey_domain_short_url_flg;
				OrderedColumns.Add(override_survey_domain_short_url_flg);
				Columns[("survey_domain_short_url_txt")] = survey_domain_short_url_txt;
				OrderedColumns.Add(survey_domain_short_url_txt);
				Columns[("DontShowSurveyNameInBrowserTitle")] = DontShowSurveyNameInBrowserTitle;
				OrderedColumns.Add(DontShowSurveyNameInBrowserTitle);
				// Final pair. Every name in this table is distinct, so the Hashtable and the
				// ArrayList each end with 66 entries, one per constructed definition.
				Columns[("SpssExportIgnorePositions")] = SpssExportIgnorePositions;
				OrderedColumns.Add(SpssExportIgnorePositions);
			}
			
			/// <summary>
			/// Returns the single static Hashtable itself, not a copy. A caller that adds or
			/// removes entries changes the lookup for every other user of this type. Hashtable
			/// supports many concurrent readers with at most one writer.
			/// </summary>
			public override Hashtable GetColumns()
			{
				return Columns;
			}
			
			
			/// <summary>
			/// Returns the shared ArrayList, whose order is registration order. Enumerating the
			/// Hashtable from GetColumns gives no defined order, so positional work has to use this
			/// list. ArrayList is not synchronized, and changes made through the returned reference
			/// are visible to every caller.
			/// </summary>
			public override ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
			
		}
		#endregion
	}
}
