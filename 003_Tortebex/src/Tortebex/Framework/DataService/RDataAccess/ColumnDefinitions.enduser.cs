/*
 * Describes, for each of several database tables, a fixed set of column descriptors that
 * data-access code can reach either by column name or in registration order. Each nested class
 * derives from ColumnDefinitionCollection. Its static constructor builds one ColumnDefinition per
 * column, bound to the matching TableDefinitions entry, stores it in a public static field, and
 * registers it in a name-keyed Hashtable and an ArrayList. The runtime runs each static
 * constructor once, before any static member is used or any instance is created, so both
 * collections are filled before GetColumns or GetOrderedColumns can run. The overrides return
 * those shared static collections, so every instance of a class sees the same data.
 */
using Tortebex.Framework.Common;
using System.Collections;

namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{

		public partial class enduser_users : ColumnDefinitionCollection
		{
			/// <summary>
			/// Fills the class's static lookup and ordered list the first time the class is
			/// touched. Nineteen columns are registered, so GetOrderedColumns().Count is 19,
			/// user_id sits at index 0 and password_reset_flg at index 18.
			/// </summary>
			static enduser_users()
			{
				// Both collections are created before any column is registered. The Hashtable
				// gives lookup by the exact column-name string. The ArrayList keeps insertion
				// sequence, which a Hashtable does not preserve.
				Columns = new Hashtable();
				// The order of this list comes from the Add calls further down, not from the order
				// of the constructions below, so moving lines in the Add block changes what
				// GetOrderedColumns yields.
				OrderedColumns = new ArrayList();

				// Each definition binds to TableDefinitions.enduser_users and repeats the name
				// that is later used as its Hashtable key. In this table only user_id passes true
				// for both trailing flags; every other column passes false for both.
				user_id = new ColumnDefinition(TableDefinitions.enduser_users, "user_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
				company_id = new ColumnDefinition(TableDefinitions.enduser_users, "company_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
				// String columns pass a length as the fifth argument, for example 50 for user_cde
				// and 64 for passwd_txt. Integer and Datetime columns pass 0 there.
				user_cde = new ColumnDefinition(TableDefinitions.enduser_users, "user_cde", TortebexConstants.SqlParamType.NVarChar, true, 50, 0, 0, false, false);
				passwd_txt = new ColumnDefinition(TableDefinitions.enduser_users, "passwd_txt", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
				email_txt = new ColumnDefinition(TableDefinitions.enduser_users, "email_txt", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
				cname_nam = new ColumnDefinition(TableDefinitions.enduser_users, "cname_nam", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
				sname_nam = new ColumnDefinition(TableDefinitions.enduser_users, "sname_nam", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
				language_num = new ColumnDefinition(TableDefinitions.enduser_users, "language_num", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
				comment_txt = new ColumnDefinition(TableDefinitions.enduser_users, "comment_txt", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
				lastloggedon_dtm = new ColumnDefinition(TableDefinitions.enduser_users, "lastloggedon_dtm", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
				// datecreated_dtm passes true for the flag after the type, while lastloggedon_dtm
				// above passes false.
				datecreated_dtm = new ColumnDefinition(TableDefinitions.enduser_users, "datecreated_dtm", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
				list_id = new ColumnDefinition(TableDefinitions.enduser_users, "list_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

				// The security-key group follows the same pattern, and securitykey_cde carries the
				// largest length in this table, 255.
				securitykey_cde = new ColumnDefinition(TableDefinitions.enduser_users, "securitykey_cde", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
				securitykey_expire_dtm = new ColumnDefinition(TableDefinitions.enduser_users, "securitykey_expire_dtm", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
				invalid_logons_num = new ColumnDefinition(TableDefinitions.enduser_users, "invalid_logons_num", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

				// password_salt_txt passes a length of 16 and password_key_txt a length of 50.
				// password_reset_flg is declared with SqlParamType.Integer, although the Bool
				// member exists and is used for DataSourceAnswerColor.IsOther.
				password_salt_txt = new ColumnDefinition(TableDefinitions.enduser_users, "password_salt_txt", TortebexConstants.SqlParamType.VarChar, false, 16, 0, 0, false, false);
				password_key_txt = new ColumnDefinition(TableDefinitions.enduser_users, "password_key_txt", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
				password_created_dtm = new ColumnDefinition(TableDefinitions.enduser_users, "password_created_dtm", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                password_reset_flg = new ColumnDefinition(TableDefinitions.enduser_users, "password_reset_flg", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

				// Each column is stored in the Hashtable under its name and appended to the
				// ArrayList. The fields must already be assigned above, or null would be stored.
				// The Hashtable indexer overwrites an existing key silently, so a repeated name
				// would leave one entry in Columns but two in OrderedColumns. Keys use the default
				// case-sensitive string comparison, so Columns["User_Id"] returns null rather than
				// user_id.
				Columns["user_id"] = user_id;
				OrderedColumns.Add(user_id);
				Columns["company_id"] = company_id;
				OrderedColumns.Add(company_id);
				Columns["user_cde"] = user_cde;
				OrderedColumns.Add(user_cde);
				Columns["passwd_txt"] = passwd_txt;
				OrderedColumns.Add(passwd_txt);
				Columns["email_txt"] = email_txt;
				OrderedColumns.Add(email_txt);
				Columns["cname_nam"] = cname_nam;
				OrderedColumns.Add(cname_nam);
				Columns["sname_nam"] = sname_nam;
				OrderedColumns.Add(sname_nam);
				Columns["language_num"] = language_num;
				OrderedColumns.Add(language_num);
				Columns["comment_txt"] = comment_txt;
				OrderedColumns.Add(comment_txt);
				Columns["lastloggedon_dtm"] = lastloggedon_dtm;
				OrderedColumns.Add(lastloggedon_dtm);
				Columns["datecreated_dtm"] = datecreated_dtm;
				OrderedColumns.Add(datecreated_dtm);
				Columns["list_id"] = list_id;
				OrderedColumns.Add(list_id);

                // Registration order here matches construction order, so securitykey_cde lands at
                // index 12 and invalid_logons_num at index 14 of OrderedColumns.
                Columns["securitykey_cde"] = securitykey_cde;
                OrderedColumns.Add(securitykey_cde);
                Columns["securitykey_expire_dtm"] = securitykey_expire_dtm;
                OrderedColumns.Add(securitykey_expire_dtm);
                Columns["invalid_logons_num"] = invalid_logons_num;
                OrderedColumns.Add(invalid_logons_num);

				// The password columns are appended last and take indexes 15 through 18.
				Columns["password_salt_txt"] = password_salt_txt;
				OrderedColumns.Add(password_salt_txt);
				Columns["password_key_txt"] = password_key_txt;
				OrderedColumns.Add(password_key_txt);
				Columns["password_created_dtm"] = password_created_dtm;
				OrderedColumns.Add(password_created_dtm);
                Columns["password_reset_flg"] = password_reset_flg;
                OrderedColumns.Add(password_reset_flg);
			}
			/// <summary>
			/// Returns the class-wide static Hashtable itself, not a copy. An entry that any caller
			/// adds or removes is therefore seen through every instance.
			/// </summary>
			public override Hashtable GetColumns() { return Columns; }
			/// <summary>
			/// Returns the same static ArrayList to every caller. Its index order is the
			/// registration order set up in the static constructor.
			/// </summary>
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}

		/// <summary>
		/// Describes three columns. group_id is the only one that passes true for both trailing
		/// flags, the same pair that enduser_users.user_id uses.
		/// </summary>
		public class enduser_groups : ColumnDefinitionCollection
		{
			/// <summary>
			/// Being readonly, this field can only be assigned in the static constructor. Its
			/// contents can still change through the reference that GetColumns returns.
			/// </summary>
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			/// <summary>
			/// These public static fields let callers name a column directly, as
			/// ColumnDefinitions.enduser_groups.group_id, without a string lookup. Reading one
			/// triggers the static constructor first, so outside code sees them already assigned.
			/// </summary>
			public static ColumnDefinition group_id;
			public static ColumnDefinition group_nam;
			public static ColumnDefinition list_id;

			/// <summary>
			/// Builds the definitions first and registers them afterwards, because each
			/// registration line stores whatever the field holds at that moment.
			/// </summary>
			static enduser_groups()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				group_id = new ColumnDefinition(TableDefinitions.enduser_groups, "group_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
				// group_nam passes false for the flag after its type, while both integer columns
				// pass true, and only group_nam carries a length, 50.
				group_nam = new ColumnDefinition(TableDefinitions.enduser_groups, "group_nam", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
				list_id = new ColumnDefinition(TableDefinitions.enduser_groups, "list_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

				// Registration gives group_id index 0, group_nam index 1 and list_id index 2.
				Columns["group_id"] = group_id;
				OrderedColumns.Add(group_id);
				Columns["group_nam"] = group_nam;
				OrderedColumns.Add(group_nam);
				Columns["list_id"] = list_id;
				OrderedColumns.Add(list_id);
			}
			public override Hashtable GetColumns() { return Columns; }
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}


		/// <summary>
		/// Holds five columns. Two of them are Integer columns that carry password-expiry settings:
		/// password_expiry_days_num passes false after its type, and
		/// forced_password_change_when_expired_or_reset_flg passes true.
		/// </summary>
		public class enduser_companies : ColumnDefinitionCollection
		{
			/// <summary>
			/// Unlike most collections in this document, these two are not marked readonly. The
			/// static constructor still creates them before any column is added.
			/// </summary>
			private static Hashtable Columns;
			private static ArrayList OrderedColumns;

			public static ColumnDefinition company_id;
			public static ColumnDefinition company_nam;
			public static ColumnDefinition list_id;
			public static ColumnDefinition password_expiry_days_num;
            public static ColumnDefinition forced_password_change_when_expired_or_reset_flg;

			static enduser_companies()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				// company_id is the only column here that passes true for both trailing flags,
				// matching enduser_users.user_id and enduser_groups.group_id.
				company_id = new ColumnDefinition(TableDefinitions.enduser_companies, "company_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
				company_nam = new ColumnDefinition(TableDefinitions.enduser_companies, "company_nam", TortebexConstants.SqlParamType.NVarChar, true, 50, 0, 0, false, false);
				list_id = new ColumnDefinition(TableDefinitions.enduser_companies, "list_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
				password_expiry_days_num = new ColumnDefinition(TableDefinitions.enduser_companies, "password_expiry_days_num", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                forced_password_change_when_expired_or_reset_flg = new ColumnDefinition(TableDefinitions.enduser_companies, "forced_password_change_when_expired_or_reset_flg", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

				// The Add calls follow the construction order, so company_id is at index 0 and the
				// forced-change column is last, at index 4.
				Columns["company_id"] = company_id;
				OrderedColumns.Add(company_id);
				Columns["company_nam"] = company_nam;
				OrderedColumns.Add(company_nam);
				Columns["list_id"] = list_id;
				OrderedColumns.Add(list_id);
				Columns["password_expiry_days_num"] = password_expiry_days_num;
				OrderedColumns.Add(password_expiry_days_num);
                Columns["forced_password_change_when_expired_or_reset_flg"] = forced_password_change_when_expired_or_reset_flg;
                OrderedColumns.Add(forced_password_change_when_expired_or_reset_flg);
			}
			public override Hashtable GetColumns() { return Columns; }
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}

		/// <summary>
		/// Maps the link table between users and groups. Both columns pass true for the
		/// second-to-last flag and false for the last, so neither repeats the true, true pair used
		/// by enduser_users.user_id and enduser_groups.group_id.
		/// </summary>
		public class enduser_user_group_link : ColumnDefinitionCollection
		{
			private static Hashtable Columns;
			private static ArrayList OrderedColumns;

			public static ColumnDefinition user_id;
			public static ColumnDefinition group_id;

			static enduser_user_group_link()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				// These are distinct ColumnDefinition objects from enduser_users.user_id and
				// enduser_groups.group_id, because each is constructed here against
				// TableDefinitions.enduser_user_group_link.
				user_id = new ColumnDefinition(TableDefinitions.enduser_user_group_link, "user_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
				group_id = new ColumnDefinition(TableDefinitions.enduser_user_group_link, "group_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

				// Lookups must use the exact lowercase keys "user_id" and "group_id";
				// OrderedColumns holds user_id first.
				Columns["user_id"] = user_id;
				OrderedColumns.Add(user_id);
				Columns["group_id"] = group_id;
				OrderedColumns.Add(group_id);
			}
			public override Hashtable GetColumns() { return Columns; }
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}

		/// <summary>
		/// Pairs a Guid ReportId with an integer ListId, and both pass true for the second-to-last
		/// flag. These names are PascalCase, so Hashtable lookups must use "ReportId" and "ListId"
		/// exactly.
		/// </summary>
		public class ReportEnduserList : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			public static ColumnDefinition ReportId;
			public static ColumnDefinition ListId;

			static ReportEnduserList()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				// Guid columns pass 0 for the length, like the integer columns do.
				ReportId = new ColumnDefinition(TableDefinitions.ReportEnduserList, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
				ListId = new ColumnDefinition(TableDefinitions.ReportEnduserList, "ListId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["ListId"] = ListId;
				OrderedColumns.Add(ListId);
			}
			public override Hashtable GetColumns() { return Columns; }
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}

		/// <summary>
		/// Four columns. Only PaletteId passes true for the second-to-last flag, so ReportId is
		/// registered as an ordinary Guid column here.
		/// </summary>
		public class ColorPalette : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			public static ColumnDefinition PaletteId;
			public static ColumnDefinition PaletteName;
			public static ColumnDefinition ReportId;
			public static ColumnDefinition PaletteXml;

			static ColorPalette()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				PaletteId = new ColumnDefinition(TableDefinitions.ColorPalette, "PaletteId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
				// PaletteName passes a length of 100, while PaletteXml uses NText and passes 0.
				PaletteName = new ColumnDefinition(TableDefinitions.ColorPalette, "PaletteName", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);
				ReportId = new ColumnDefinition(TableDefinitions.ColorPalette, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
				PaletteXml = new ColumnDefinition(TableDefinitions.ColorPalette, "PaletteXml", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);

				// Registration order is PaletteId, PaletteName, ReportId, PaletteXml, at indexes 0
				// to 3.
				Columns["PaletteId"] = PaletteId;
				OrderedColumns.Add(PaletteId);
				Columns["PaletteName"] = PaletteName;
				OrderedColumns.Add(PaletteName);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["PaletteXml"] = PaletteXml;
				OrderedColumns.Add(PaletteXml);
			}
			public override Hashtable GetColumns() { return Columns; }
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}

		/// <summary>
		/// ComponentId and XPath both pass true for the second-to-last flag. LastChanged is the
		/// only column here that passes false after its type.
		/// </summary>
		public class WysiwygCompPropChange : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			public static ColumnDefinition ComponentId;
			public static ColumnDefinition XPath;
			public static ColumnDefinition NewValue;
			public static ColumnDefinition LastChanged;

			static WysiwygCompPropChange()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				ComponentId = new ColumnDefinition(TableDefinitions.WysiwygCompPropChange, "ComponentId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
				// XPath passes a length of 500 and NewValue a length of 1000, the largest lengths
				// in this document.
				XPath = new ColumnDefinition(TableDefinitions.WysiwygCompPropChange, "XPath", TortebexConstants.SqlParamType.VarChar, true, 500, 0, 0, true, false);
				NewValue = new ColumnDefinition(TableDefinitions.WysiwygCompPropChange, "NewValue", TortebexConstants.SqlParamType.NVarChar, true, 1000, 0, 0, false, false);
				LastChanged = new ColumnDefinition(TableDefinitions.WysiwygCompPropChange, "LastChanged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);

				// OrderedColumns ends with LastChanged at index 3.
				Columns["ComponentId"] = ComponentId;
				OrderedColumns.Add(ComponentId);
				Columns["XPath"] = XPath;
				OrderedColumns.Add(XPath);
				Columns["NewValue"] = NewValue;
				OrderedColumns.Add(NewValue);
				Columns["LastChanged"] = LastChanged;
				OrderedColumns.Add(LastChanged);
			}
			public override Hashtable GetColumns() { return Columns; }
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}

		/// <summary>
		/// Ten columns. PersonalizedId, Name, ReportId and PageId pass true for the second-to-last
		/// flag. EndUserListId is the only one that passes false after its type.
		/// </summary>
		public class PersonalizedPage : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			public static ColumnDefinition PersonalizedId;
			public static ColumnDefinition Name;
			public static ColumnDefinition Xml;
			public static ColumnDefinition IsPrivate;
			public static ColumnDefinition ReportId;
			public static ColumnDefinition EndUserListId;
			public static ColumnDefinition UserId;
			public static ColumnDefinition LastSaved;
			public static ColumnDefinition PageType;
			public static ColumnDefinition PageId;

			static PersonalizedPage()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				PersonalizedId = new ColumnDefinition(TableDefinitions.PersonalizedPage, "PersonalizedId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
				Name = new ColumnDefinition(TableDefinitions.PersonalizedPage, "Name", TortebexConstants.SqlParamType.NVarChar, true, 0, 0, 0, true, false);
				Xml = new ColumnDefinition(TableDefinitions.PersonalizedPage, "Xml", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
				// IsPrivate is declared as Integer, not Bool, and PageType is Integer as well.
				IsPrivate = new ColumnDefinition(TableDefinitions.PersonalizedPage, "IsPrivate", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
				ReportId = new ColumnDefinition(TableDefinitions.PersonalizedPage, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
				EndUserListId = new ColumnDefinition(TableDefinitions.PersonalizedPage, "EndUserListId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
				UserId = new ColumnDefinition(TableDefinitions.PersonalizedPage, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
				LastSaved = new ColumnDefinition(TableDefinitions.PersonalizedPage, "LastSaved", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
				PageType = new ColumnDefinition(TableDefinitions.PersonalizedPage, "PageType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
				PageId = new ColumnDefinition(TableDefinitions.PersonalizedPage, "PageId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);

				// Registration follows the construction order, which puts PersonalizedId at index
				// 0 and PageId last, at index 9 of OrderedColumns.
				Columns["PersonalizedId"] = PersonalizedId;
				OrderedColumns.Add(PersonalizedId);
				Columns["Name"] = Name;
				OrderedColumns.Add(Name);
				Columns["Xml"] = Xml;
				OrderedColumns.Add(Xml);
				Columns["IsPrivate"] = IsPrivate;
				OrderedColumns.Add(IsPrivate);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["EndUserListId"] = EndUserListId;
				OrderedColumns.Add(EndUserListId);
				Columns["UserId"] = UserId;
				OrderedColumns.Add(UserId);
				Columns["LastSaved"] = LastSaved;
				OrderedColumns.Add(LastSaved);
				Columns["PageType"] = PageType;
				OrderedColumns.Add(PageType);
				Columns["PageId"] = PageId;
				OrderedColumns.Add(PageId);
			}
			public override Hashtable GetColumns() { return Columns; }
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}

		/// <summary>
		/// Two integer columns, and both pass true for the second-to-last flag and false for the
		/// last.
		/// </summary>
		public class addon_customer : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			public static ColumnDefinition addon_id;
			public static ColumnDefinition addon_companyid;

			static addon_customer()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				addon_id = new ColumnDefinition(TableDefinitions.addon_customer, "addon_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
				addon_companyid = new ColumnDefinition(TableDefinitions.addon_customer, "addon_companyid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);

				// Keys are "addon_id" and "addon_companyid", registered in that order.
				Columns["addon_id"] = addon_id;
				OrderedColumns.Add(addon_id);
				Columns["addon_companyid"] = addon_companyid;
				OrderedColumns.Add(addon_companyid);
			}
			public override Hashtable GetColumns() { return Columns; }
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}

		/// <summary>
		/// Eight columns. Only AnswerColorId passes true for the second-to-last flag.
		/// </summary>
		public class DataSourceAnswerColor : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			public static ColumnDefinition AnswerColorId;
			public static ColumnDefinition DataSourceProjectId;
			public static ColumnDefinition Type;
			public static ColumnDefinition Precode;
			public static ColumnDefinition FormPoetId;
			public static ColumnDefinition FormId;
			public static ColumnDefinition IsOther;
			public static ColumnDefinition AnswerColor;

			static DataSourceAnswerColor()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				AnswerColorId = new ColumnDefinition(TableDefinitions.DataSourceAnswerColor, "AnswerColorId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
				DataSourceProjectId = new ColumnDefinition(TableDefinitions.DataSourceAnswerColor, "DataSourceProjectId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
				Type = new ColumnDefinition(TableDefinitions.DataSourceAnswerColor, "Type", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
				// Precode, FormPoetId and FormId are VarChar with length 255, and AnswerColor is
				// VarChar with length 20; all four pass false after their type.
				Precode = new ColumnDefinition(TableDefinitions.DataSourceAnswerColor, "Precode", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
				FormPoetId = new ColumnDefinition(TableDefinitions.DataSourceAnswerColor, "FormPoetId", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
				FormId = new ColumnDefinition(TableDefinitions.DataSourceAnswerColor, "FormId", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
				// IsOther is the only column in this document declared with SqlParamType.Bool.
				IsOther = new ColumnDefinition(TableDefinitions.DataSourceAnswerColor, "IsOther", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
				AnswerColor = new ColumnDefinition(TableDefinitions.DataSourceAnswerColor, "AnswerColor", TortebexConstants.SqlParamType.VarChar, false, 20, 0, 0, false, false);

				// Registration order runs from AnswerColorId at index 0 to AnswerColor at index 7.
				Columns["AnswerColorId"] = AnswerColorId;
				OrderedColumns.Add(AnswerColorId);
				Columns["DataSourceProjectId"] = DataSourceProjectId;
				OrderedColumns.Add(DataSourceProjectId);
				Columns["Type"] = Type;
				OrderedColumns.Add(Type);
				Columns["Precode"] = Precode;
				OrderedColumns.Add(Precode);
				Columns["FormPoetId"] = FormPoetId;
				OrderedColumns.Add(FormPoetId);
				Columns["FormId"] = FormId;
				OrderedColumns.Add(FormId);
				Columns["IsOther"] = IsOther;
				OrderedColumns.Add(IsOther);
				Columns["AnswerColor"] = AnswerColor;
				OrderedColumns.Add(AnswerColor);
			}
			public override Hashtable GetColumns() { return Columns; }
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}

		/// <summary>
		/// Three columns. The Guid NodeId and the integer LanguageId both pass true for the
		/// second-to-last flag, and Title is NVarChar with length 100.
		/// </summary>
		public class ReportNodeLang : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			public static ColumnDefinition NodeId;
			public static ColumnDefinition LanguageId;
			public static ColumnDefinition Title;

			static ReportNodeLang()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				NodeId = new ColumnDefinition(TableDefinitions.ReportNodeLang, "NodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
				LanguageId = new ColumnDefinition(TableDefinitions.ReportNodeLang, "LanguageId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
				Title = new ColumnDefinition(TableDefinitions.ReportNodeLang, "Title", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);

				// OrderedColumns holds NodeId, LanguageId, Title in that order.
				Columns["NodeId"] = NodeId;
				OrderedColumns.Add(NodeId);
				Columns["LanguageId"] = LanguageId;
				OrderedColumns.Add(LanguageId);
				Columns["Title"] = Title;
				OrderedColumns.Add(Title);
			}
			public override Hashtable GetColumns() { return Columns; }
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}

		/// <summary>
		/// Follows the same layout as ReportNodeLang, with ReportId in place of NodeId and
		/// ReportTitle, length 100, in place of Title.
		/// </summary>
		public class ReportLang : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			public static ColumnDefinition ReportId;
			public static ColumnDefinition LanguageId;
			public static ColumnDefinition ReportTitle;

			static ReportLang()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				ReportId = new ColumnDefinition(TableDefinitions.ReportLang, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
				LanguageId = new ColumnDefinition(TableDefinitions.ReportLang, "LanguageId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
				ReportTitle = new ColumnDefinition(TableDefinitions.ReportLang, "ReportTitle", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);

				// OrderedColumns holds ReportId, LanguageId, ReportTitle in that order.
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["LanguageId"] = LanguageId;
				OrderedColumns.Add(LanguageId);
				Columns["ReportTitle"] = ReportTitle;
				OrderedColumns.Add(ReportTitle);
			}
			public override Hashtable GetColumns() { return Columns; }
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}

		/// <summary>
		/// Two Guid columns, both passing true for the second-to-last flag, with no further
		/// columns.
		/// </summary>
		public class ReportNodeFilter : ColumnDefinitionCollection
		{
			private static readonly Hashtable Columns;
			private static readonly ArrayList OrderedColumns;

			public static ColumnDefinition ReportNodeId;
			public static ColumnDefinition FilterNodeId;

			static ReportNodeFilter()
			{
				Columns = new Hashtable();
				OrderedColumns = new ArrayList();

				ReportNodeId = new ColumnDefinition(TableDefinitions.ReportNodeFilter, "ReportNodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
				FilterNodeId = new ColumnDefinition(TableDefinitions.ReportNodeFilter, "FilterNodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);

				// ReportNodeId is registered first, at index 0, and FilterNodeId second.
				Columns["ReportNodeId"] = ReportNodeId;
				OrderedColumns.Add(ReportNodeId);
				Columns["FilterNodeId"] = FilterNodeId;
				OrderedColumns.Add(FilterNodeId);
			}
			/// <summary>
			/// Like every other GetColumns here, returns the shared static Hashtable rather than a
			/// copy.
			/// </summary>
			public override Hashtable GetColumns() { return Columns; }
			public override ArrayList GetOrderedColumns() { return OrderedColumns; }
		}
    }
}
