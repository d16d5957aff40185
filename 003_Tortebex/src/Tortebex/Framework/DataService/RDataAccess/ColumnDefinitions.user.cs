/*
 * Describes the user table's columns as public static ColumnDefinition fields. In the static
 * constructor, forty-six of them are registered into a Hashtable keyed by column name and into an
 * ArrayList, in the same order as the fields are declared. GetColumns and GetOrderedColumns return
 * those two static collections themselves, shared by every instance, so a caller that changes them
 * changes them for all. The static constructor runs once, after every field initializer, which
 * guarantees that each registered field already holds its ColumnDefinition.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{  
  public partial struct ColumnDefinitions
  {
    public class user : ColumnDefinitionCollection
    {
		/// <summary>
		/// Unlike Banner and resource, this field is not readonly, so an assignment anywhere in the
		/// class would swap the collection that GetColumns returns. Its string keys are compared
		/// case-sensitively by the default Hashtable comparer.
		/// </summary>
		private static Hashtable Columns = new Hashtable();
		/// <summary>
		/// Holds the same ColumnDefinition objects as Columns, in Add order. A repeated name would
		/// appear twice here but only once in Columns, because the Hashtable indexer overwrites an
		/// existing key rather than throwing.
		/// </summary>
		private static ArrayList OrderedColumns = new ArrayList();
		
		/// <summary>
		/// userid is the only column across all these catalogues whose ninth argument is true. It
		/// also passes true as its fourth and eighth arguments.
		/// </summary>
		public static ColumnDefinition userid = new ColumnDefinition(TableDefinitions.user, "userid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
		/// <summary>
		/// On the VarChar and NVarChar columns the first number ranges from 1 to 256; on the
		/// Integer, Datetime, Bool and Text columns it is 0.
		/// </summary>
		public static ColumnDefinition username = new ColumnDefinition(TableDefinitions.user, "username", TortebexConstants.SqlParamType.VarChar, false,64, 0, 0, false, false);
		public static ColumnDefinition password = new ColumnDefinition(TableDefinitions.user, "password", TortebexConstants.SqlParamType.VarChar, false,64, 0, 0, false, false);
		public static ColumnDefinition allowed = new ColumnDefinition(TableDefinitions.user, "allowed", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		public static ColumnDefinition date_created = new ColumnDefinition(TableDefinitions.user, "date_created", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
		public static ColumnDefinition date_expires = new ColumnDefinition(TableDefinitions.user, "date_expires", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
		/// <summary>
		/// Apart from userid, the fourth argument is true among the registered columns only for
		/// last_logon_dtm, invalid_logons_num and password_reset_flg.
		/// </summary>
		public static ColumnDefinition last_logon_dtm = new ColumnDefinition(TableDefinitions.user, "last_logon_dtm", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
		public static ColumnDefinition cryptic_txt = new ColumnDefinition(TableDefinitions.user, "cryptic_txt", TortebexConstants.SqlParamType.VarChar, false,20, 0, 0, false, false);
		public static ColumnDefinition invalid_logons_num = new ColumnDefinition(TableDefinitions.user, "invalid_logons_num", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
		public static ColumnDefinition created_by_nam = new ColumnDefinition(TableDefinitions.user, "created_by_nam", TortebexConstants.SqlParamType.VarChar, false,64, 0, 0, false, false);
		public static ColumnDefinition first_name_nam = new ColumnDefinition(TableDefinitions.user, "first_name_nam", TortebexConstants.SqlParamType.VarChar, false,64, 0, 0, false, false);
		public static ColumnDefinition last_name_nam = new ColumnDefinition(TableDefinitions.user, "last_name_nam", TortebexConstants.SqlParamType.VarChar, false,64, 0, 0, false, false);
		public static ColumnDefinition email_txt = new ColumnDefinition(TableDefinitions.user, "email_txt", TortebexConstants.SqlParamType.VarChar, false,256, 0, 0, false, false);
		public static ColumnDefinition user_level_num = new ColumnDefinition(TableDefinitions.user, "user_level_num", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		public static ColumnDefinition user_type_num = new ColumnDefinition(TableDefinitions.user, "user_type_num", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		public static ColumnDefinition company_id_num = new ColumnDefinition(TableDefinitions.user, "company_id_num", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		public static ColumnDefinition company_name_nam = new ColumnDefinition(TableDefinitions.user, "company_name_nam", TortebexConstants.SqlParamType.VarChar, false,64, 0, 0, false, false);
		public static ColumnDefinition language_num = new ColumnDefinition(TableDefinitions.user, "language_num", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		public static ColumnDefinition converted_dtm = new ColumnDefinition(TableDefinitions.user, "converted_dtm", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
		public static ColumnDefinition modified_dtm = new ColumnDefinition(TableDefinitions.user, "modified_dtm", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
		public static ColumnDefinition modified_by_nam = new ColumnDefinition(TableDefinitions.user, "modified_by_nam", TortebexConstants.SqlParamType.VarChar, false,64, 0, 0, false, false);
		/// <summary>
		/// Columns ending in _flg do not share a type. password_reset_flg is Integer;
		/// sendabortemail_flg, sendemailrecurringtaskexpires_flg and sendemailtasksuccess_flg are
		/// VarChar with a first number of 1; usessl_flg and usessl_temp_flg are Bool. Values bound
		/// to them must follow each column's SqlParamType rather than its suffix.
		/// </summary>
		public static ColumnDefinition password_reset_flg = new ColumnDefinition(TableDefinitions.user, "password_reset_flg", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
		public static ColumnDefinition cookie_cryptic_txt = new ColumnDefinition(TableDefinitions.user, "cookie_cryptic_txt", TortebexConstants.SqlParamType.VarChar, false,20, 0, 0, false, false);
		public static ColumnDefinition password_created_dtm = new ColumnDefinition(TableDefinitions.user, "password_created_dtm", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
		public static ColumnDefinition password_cryptic_txt = new ColumnDefinition(TableDefinitions.user, "password_cryptic_txt", TortebexConstants.SqlParamType.VarChar, false,256, 0, 0, false, false);
		public static ColumnDefinition password_salt_txt = new ColumnDefinition(TableDefinitions.user, "password_salt_txt", TortebexConstants.SqlParamType.VarChar, false,16, 0, 0, false, false);
		public static ColumnDefinition encryption_key_id = new ColumnDefinition(TableDefinitions.user, "encryption_key_id", TortebexConstants.SqlParamType.VarChar, false,48, 0, 0, false, false);
		public static ColumnDefinition encryption_key_userid_txt = new ColumnDefinition(TableDefinitions.user, "encryption_key_userid_txt", TortebexConstants.SqlParamType.VarChar, false,256, 0, 0, false, false);
		public static ColumnDefinition encryption_key_email_txt = new ColumnDefinition(TableDefinitions.user, "encryption_key_email_txt", TortebexConstants.SqlParamType.VarChar, false,256, 0, 0, false, false);
		/// <summary>
		/// encryption_key_value_txt is the only Text-typed column here and passes 0 as its first
		/// number. The other encryption_key_ columns are VarChar with 48, 256, 256 and 32.
		/// </summary>
		public static ColumnDefinition encryption_key_value_txt = new ColumnDefinition(TableDefinitions.user, "encryption_key_value_txt", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
		public static ColumnDefinition encryption_key_sub_keyring_txt = new ColumnDefinition(TableDefinitions.user, "encryption_key_sub_keyring_txt", TortebexConstants.SqlParamType.VarChar, false,32, 0, 0, false, false);
		public static ColumnDefinition sendabortemail_flg = new ColumnDefinition(TableDefinitions.user, "sendabortemail_flg", TortebexConstants.SqlParamType.VarChar, false,1, 0, 0, false, false);
		public static ColumnDefinition sendemailrecurringtaskexpires_flg = new ColumnDefinition(TableDefinitions.user, "sendemailrecurringtaskexpires_flg", TortebexConstants.SqlParamType.VarChar, false,1, 0, 0, false, false);
		public static ColumnDefinition sendemailtasksuccess_flg = new ColumnDefinition(TableDefinitions.user, "sendemailtasksuccess_flg", TortebexConstants.SqlParamType.VarChar, false,1, 0, 0, false, false);
		public static ColumnDefinition usessl_flg = new ColumnDefinition(TableDefinitions.user, "usessl_flg", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
		public static ColumnDefinition external_username = new ColumnDefinition(TableDefinitions.user, "external_username", TortebexConstants.SqlParamType.VarChar, false,64, 0, 0, false, false);
		public static ColumnDefinition usessl_temp_flg = new ColumnDefinition(TableDefinitions.user, "usessl_temp_flg", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
		public static ColumnDefinition activation_cryptic_txt = new ColumnDefinition(TableDefinitions.user, "activation_cryptic_txt", TortebexConstants.SqlParamType.VarChar, false,50, 0, 0, false, false);
		public static ColumnDefinition activation_user_status = new ColumnDefinition(TableDefinitions.user, "activation_user_status", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		public static ColumnDefinition skip_news_on_login = new ColumnDefinition(TableDefinitions.user, "skip_news_on_login", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
		public static ColumnDefinition subscribe_to_emailed_news_items = new ColumnDefinition(TableDefinitions.user, "subscribe_to_emailed_news_items", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
		public static ColumnDefinition twoFactorSecret = new ColumnDefinition(TableDefinitions.user, "TwofactorSecret", TortebexConstants.SqlParamType.NVarChar, false, 10, 0, 0, false, false);
		public static ColumnDefinition coding_screen_size = new ColumnDefinition(TableDefinitions.user, "coding_screen_size", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
		public static ColumnDefinition grid_font = new ColumnDefinition(TableDefinitions.user, "grid_font", TortebexConstants.SqlParamType.VarChar, false,128, 0, 0, false, false);
		public static ColumnDefinition use_non_unicode = new ColumnDefinition(TableDefinitions.user, "use_non_unicode", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
		public static ColumnDefinition disable_top_bar = new ColumnDefinition(TableDefinitions.user, "disable_top_bar", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);

		/// <summary>
        /// This property is not included in GetOrderedColumns and GetColumns
		/// </summary>
		public static ColumnDefinition FullName = new ColumnDefinition(TableDefinitions.user , "FullName", TortebexConstants.SqlParamType.VarChar, true, 130, 0, 0, false, false);

		/// <summary>
		/// The runtime runs this once per application domain, before the first access to a static
		/// member or the first instance is created, and only after every static field initializer
		/// above has run in textual order. That ordering is why the collections and all
		/// ColumnDefinition fields are already non-null when registered here.
		/// </summary>
		static user()
		{
			// Each pair stores the column under its name and appends it to the list, so while
			// every key stays distinct, Columns.Count and OrderedColumns.Count both end at 46.
			Columns["userid"] = userid;
			OrderedColumns.Add(userid);
			Columns["username"] = username;
			OrderedColumns.Add(username);
			Columns["password"] = password;
			OrderedColumns.Add(password);
			Columns["allowed"] = allowed;
			OrderedColumns.Add(allowed);
			Columns["date_created"] = date_created;
			OrderedColumns.Add(date_created);
			Columns["date_expires"] = date_expires;
			OrderedColumns.Add(date_expires);
			Columns["last_logon_dtm"] = last_logon_dtm;
			OrderedColumns.Add(last_logon_dtm);
			Columns["cryptic_txt"] = cryptic_txt;
			OrderedColumns.Add(cryptic_txt);
			Columns["invalid_logons_num"] = invalid_logons_num;
			OrderedColumns.Add(invalid_logons_num);
			Columns["created_by_nam"] = created_by_nam;
			OrderedColumns.Add(created_by_nam);
			Columns["first_name_nam"] = first_name_nam;
			OrderedColumns.Add(first_name_nam);
			Columns["last_name_nam"] = last_name_nam;
			OrderedColumns.Add(last_name_nam);
			Columns["email_txt"] = email_txt;
			OrderedColumns.Add(email_txt);
			Columns["user_level_num"] = user_level_num;
			OrderedColumns.Add(user_level_num);
			Columns["user_type_num"] = user_type_num;
			OrderedColumns.Add(user_type_num);
			Columns["company_id_num"] = company_id_num;
			OrderedColumns.Add(company_id_num);
			Columns["company_name_nam"] = company_name_nam;
			OrderedColumns.Add(company_name_nam);
			Columns["language_num"] = language_num;
			OrderedColumns.Add(language_num);
			Columns["converted_dtm"] = converted_dtm;
			OrderedColumns.Add(converted_dtm);
			Columns["modified_dtm"] = modified_dtm;
			OrderedColumns.Add(modified_dtm);
			Columns["modified_by_nam"] = modified_by_nam;
			OrderedColumns.Add(modified_by_nam);
			Columns["password_reset_flg"] = password_reset_flg;
			OrderedColumns.Add(password_reset_flg);
			Columns["cookie_cryptic_txt"] = cookie_cryptic_txt;
			OrderedColumns.Add(cookie_cryptic_txt);
			Columns["password_created_dtm"] = password_created_dtm;
			OrderedColumns.Add(password_created_dtm);
			Columns["password_cryptic_txt"] = password_cryptic_txt;
			OrderedColumns.Add(password_cryptic_txt);
			Columns["password_salt_txt"] = password_salt_txt;
			OrderedColumns.Add(password_salt_txt);
			Columns["encryption_key_id"] = encryption_key_id;
			OrderedColumns.Add(encryption_key_id);
			Columns["encryption_key_userid_txt"] = encryption_key_userid_txt;
			OrderedColumns.Add(encryption_key_userid_txt);
			Columns["encryption_key_email_txt"] = encryption_key_email_txt;
			OrderedColumns.Add(encryption_key_email_txt);
			Columns["encryption_key_value_txt"] = encryption_key_value_txt;
			OrderedColumns.Add(encryption_key_value_txt);
			Columns["encryption_key_sub_keyring_txt"] = encryption_key_sub_keyring_txt;
			OrderedColumns.Add(encryption_key_sub_keyring_txt);
			Columns["sendabortemail_flg"] = sendabortemail_flg;
			OrderedColumns.Add(sendabortemail_flg);
			Columns["sendemailrecurringtaskexpires_flg"] = sendemailrecurringtaskexpires_flg;
			OrderedColumns.Add(sendemailrecurringtaskexpires_flg);
			Columns["sendemailtasksuccess_flg"] = sendemailtasksuccess_flg;
			OrderedColumns.Add(sendemailtasksuccess_flg);
			Columns["usessl_flg"] = usessl_flg;
			OrderedColumns.Add(usessl_flg);
			Columns["external_username"] = external_username;
			OrderedColumns.Add(external_username);
			Columns["usessl_temp_flg"] = usessl_temp_flg;
			OrderedColumns.Add(usessl_temp_flg);
			Columns["activation_cryptic_txt"] = activation_cryptic_txt;
			OrderedColumns.Add(activation_cryptic_txt);
			Columns["activation_user_status"] = activation_user_status;
			OrderedColumns.Add(activation_user_status);
			Columns["skip_news_on_login"] = skip_news_on_login;
			OrderedColumns.Add(skip_news_on_login);
			Columns["subscribe_to_emailed_news_items"] = subscribe_to_emailed_news_items;
			OrderedColumns.Add(subscribe_to_emailed_news_items);
            // Lookups in GetColumns must use this key exactly as written, since the Hashtable
            // compares string keys case-sensitively. The ColumnDefinition keeps whatever name its
            // own constructor received.
            Columns["TwoFactorSecret"] = twoFactorSecret;
            OrderedColumns.Add(twoFactorSecret);
			Columns["coding_screen_size"] = coding_screen_size;
			OrderedColumns.Add(coding_screen_size);
			Columns["grid_font"] = grid_font;
			OrderedColumns.Add(grid_font);
			Columns["use_non_unicode"] = use_non_unicode;
			OrderedColumns.Add(use_non_unicode);
			// disable_top_bar is the last Add, so it ends the ordered list. A column appended
			// after it leaves every existing position unchanged, while one inserted earlier shifts
			// every later index.
			Columns["disable_top_bar"] = disable_top_bar;
			OrderedColumns.Add(disable_top_bar);
		}

		/// <summary>
		/// Returns the static Hashtable itself, not a copy, so entries a caller adds or removes
		/// remain for every later caller.
		/// </summary>
		public override Hashtable GetColumns() 
		{
			return Columns;
		}
		
		/// <summary>
		/// Returns the static ArrayList itself in registration order, with userid at index 0 and
		/// disable_top_bar at index 45. Changes a caller makes to it persist for all.
		/// </summary>
		public override ArrayList GetOrderedColumns() 
		{
			return OrderedColumns;
		}

    } //user
  } //ColumnDefinitions
} //namespace
