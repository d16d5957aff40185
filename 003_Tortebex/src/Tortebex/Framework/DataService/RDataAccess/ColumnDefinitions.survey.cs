/*
 * Describes the columns of the survey, survey_lang and form tables as static ColumnDefinition
 * objects, each tied to its TableDefinitions entry, a SqlParamType and further constructor
 * settings. For survey and survey_lang, a static constructor builds every definition and then
 * registers each one twice. One copy goes into a Hashtable keyed by its exact column name string,
 * and one into an ArrayList that keeps insertion order. The GetColumns and GetOrderedColumns
 * overrides of ColumnDefinitionCollection return those two shared collections, so code holding
 * only the base type can look a column up by name or walk them all in a fixed order. The form
 * class only declares its storage and column fields here.
 */
namespace Tortebex.Framework.DataService.RDataAccess {
public
	partial struct ColumnDefinitions
	{
		public 
		partial class survey : ColumnDefinitionCollection
		{
			/// <summary>
			/// Runs once, before the first use of any static member of survey. The two collections
			/// are created first because the registration block below writes into them. Every
			/// definition is built before it is registered; registering a field before it was
			/// assigned would store null under that name.
			/// </summary>
			static survey()
			{
				Columns = new System.Collections.Hashtable();
				OrderedColumns = new System.Collections.ArrayList();
				// In this class the fifth argument is nonzero only for VarChar columns: 50 for
				// name and status, 255 for companyname, 100 for logofile, 1 for UseStateBag and
				// 256 for bitstream_indexes. The Text, Datetime, Integer and Bool columns all pass
				// 0.
				name = new ColumnDefinition(
					TableDefinitions.survey, 
					"name", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, 
					false, 
					50, 
					0, 
					0, 
					false, 
					false
				);
				descr = new ColumnDefinition(
					TableDefinitions.survey, 
					"descr", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.Text, 
					false, 
					0, 
					0, 
					0, 
					false, 
					false
				);
				companyname = new ColumnDefinition(
					TableDefinitions.survey, 
					"companyname", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, 
					false, 
					255, 
					0, 
					0, 
					false, 
					false
				);
				logofile = new ColumnDefinition(
					TableDefinitions.survey, 
					"logofile", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, 
					false, 
					100, 
					0, 
					0, 
					false, 
					false
				);
				status = new ColumnDefinition(
					TableDefinitions.survey, 
					"status", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, 
					false, 
					50, 
					0, 
					0, 
					false, 
					false
				);
				last_compile_dtm = new ColumnDefinition(
					TableDefinitions.survey, 
					"last_compile_dtm", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, 
					false, 
					0, 
					0, 
					0, 
					false, 
					false
				);
				barred = new ColumnDefinition(
					TableDefinitions.survey, 
					"barred", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, 
					false, 
					0, 
					0, 
					0, 
					false, 
					false
				);
				default_lang_id = new ColumnDefinition(
					TableDefinitions.survey, 
					"default_lang_id", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, 
					false, 
					0, 
					0, 
					0, 
					false, 
					false
				);
				QuestionnaireVersion = new ColumnDefinition(
					TableDefinitions.survey, 
					"QuestionnaireVersion", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, 
					false, 
					0, 
					0, 
					0, 
					false, 
					false
				);
				UseStateBag = new ColumnDefinition(
					TableDefinitions.survey, 
					"UseStateBag", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, 
					false, 
					1, 
					0, 
					0, 
					false, 
					false
				);
				bitstream_indexes = new ColumnDefinition(
					TableDefinitions.survey, 
					"bitstream_indexes", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, 
					false, 
					256, 
					0, 
					0, 
					false, 
					false
				);
				// The fourth argument is true only here and for enable_short_urls, the two Bool
				// columns of survey; every other survey column passes false.
				SurveyLinkExpiryEnabled = new ColumnDefinition(
					TableDefinitions.survey, 
					"SurveyLinkExpiryEnabled", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, 
					true, 
					0, 
					0, 
					0, 
					false, 
					false
				);
				enable_short_urls = new ColumnDefinition(
					TableDefinitions.survey, 
					"enable_short_urls", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, 
					true, 
					0, 
					0, 
					0, 
					false, 
					false
				);
				// The key is the same literal that was passed to the constructor, so lookups by
				// name and the definition's own name agree only while the two strings are kept
				// identical. Lookup in a default Hashtable is case-sensitive, so
				// "questionnaireversion" would not find QuestionnaireVersion. The indexer
				// overwrites an existing key while ArrayList.Add appends. If a fourteenth column
				// reused an existing name, Columns would still hold 13 entries but OrderedColumns
				// would hold 14.
				Columns[
					"name"
				] = name;
				// OrderedColumns follows the order of these Add calls, not the order the
				// definitions were built in. The two orders match now, but moving an Add changes
				// what GetOrderedColumns callers see.
				OrderedColumns.Add(name);
				Columns[
					"descr"
				] = descr;
				OrderedColumns.Add(descr);
				Columns[
					"companyname"
				] = companyname;
				OrderedColumns.Add(companyname);
				Columns[
					"logofile"
				] = logofile;
				OrderedColumns.Add(logofile);
				Columns[
					"status"
				] = status;
				OrderedColumns.Add(status);
				Columns[
					"last_compile_dtm"
				] = last_compile_dtm;
				OrderedColumns.Add(last_compile_dtm);
				Columns[
					"barred"
				] = barred;
				OrderedColumns.Add(barred);
				Columns[
					"default_lang_id"
				] = default_lang_id;
				OrderedColumns.Add(default_lang_id);
				Columns[
					"QuestionnaireVersion"
				] = QuestionnaireVersion;
				OrderedColumns.Add(QuestionnaireVersion);
				Columns[
					"UseStateBag"
				] = UseStateBag;
				OrderedColumns.Add(UseStateBag);
				Columns[
					"bitstream_indexes"
				] = bitstream_indexes;
				OrderedColumns.Add(bitstream_indexes);
				Columns[
					"SurveyLinkExpiryEnabled"
				] = SurveyLinkExpiryEnabled;
				OrderedColumns.Add(SurveyLinkExpiryEnabled);
				Columns[
					"enable_short_urls"
				] = enable_short_urls;
				OrderedColumns.Add(enable_short_urls);
			}
			
			
			/// <summary>
			/// Returns the shared static Hashtable itself, so a change made through this reference
			/// is seen by every later caller. Hashtable enumeration order is not defined, so
			/// callers that need a stable order should use GetOrderedColumns.
			/// </summary>
			public override System.Collections.Hashtable GetColumns()
			{
				return Columns;
			}
			
			
			/// <summary>
			/// Returns the same shared list each time, in registration order: name first and
			/// enable_short_urls thirteenth and last.
			/// </summary>
			public override System.Collections.ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		

		/// <summary>
		/// Unlike survey, this class declares its own storage and all ten column fields in one
		/// place. It fills them with the same two-step build-then-register pattern.
		/// </summary>
		public 
		class survey_lang : ColumnDefinitionCollection
		{
			/// <summary>
			/// readonly fixes only the reference after the static constructor. The contents stay
			/// changeable, since the getters below expose the live collections.
			/// </summary>
			private static readonly System.Collections.Hashtable Columns;
			private static readonly System.Collections.ArrayList OrderedColumns;
			/// <summary>
			/// These fields are public and writable. Assigning a new ColumnDefinition to one later
			/// would not update Columns or OrderedColumns, which keep the object registered by the
			/// static constructor.
			/// </summary>
			public static ColumnDefinition lang;
			
			public static ColumnDefinition introduction;
			
			public static ColumnDefinition completion;
			
			public static ColumnDefinition url_help_text;
			
			public static ColumnDefinition url_help_link;
			
			public static ColumnDefinition url_end_text;
			
			public static ColumnDefinition url_end_link;
			
			public static ColumnDefinition survey_closed_subject;
			
			public static ColumnDefinition survey_closed_body;
			
			public static ColumnDefinition title;
			
			
			static survey_lang()
			{
				Columns = new System.Collections.Hashtable();
				OrderedColumns = new System.Collections.ArrayList();
				// lang is the only survey_lang column whose fourth and eighth arguments are both
				// true; every other column here passes false for both.
				lang = new ColumnDefinition(
					TableDefinitions.survey_lang, 
					"lang", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, 
					true, 
					0, 
					0, 
					0, 
					true, 
					false
				);
				introduction = new ColumnDefinition(
					TableDefinitions.survey_lang, 
					"introduction", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.Text, 
					false, 
					0, 
					0, 
					0, 
					false, 
					false
				);
				completion = new ColumnDefinition(
					TableDefinitions.survey_lang, 
					"completion", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.Text, 
					false, 
					0, 
					0, 
					0, 
					false, 
					false
				);
				// The NVarChar columns pass 255 as the fifth argument. The two VarChar link
				// columns pass 2083, and the Text and NText columns pass 0.
				url_help_text = new ColumnDefinition(
					TableDefinitions.survey_lang, 
					"url_help_text", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, 
					false, 
					255, 
					0, 
					0, 
					false, 
					false
				);
				url_help_link = new ColumnDefinition(
					TableDefinitions.survey_lang, 
					"url_help_link", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, 
					false, 
					2083, 
					0, 
					0, 
					false, 
					false
				);
				url_end_text = new ColumnDefinition(
					TableDefinitions.survey_lang, 
					"url_end_text", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, 
					false, 
					255, 
					0, 
					0, 
					false, 
					false
				);
				url_end_link = new ColumnDefinition(
					TableDefinitions.survey_lang, 
					"url_end_link", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, 
					false, 
					2083, 
					0, 
					0, 
					false, 
					false
				);
				survey_closed_subject = new ColumnDefinition(
					TableDefinitions.survey_lang, 
					"survey_closed_subject", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, 
					false, 
					255, 
					0, 
					0, 
					false, 
					false
				);
				survey_closed_body = new ColumnDefinition(
					TableDefinitions.survey_lang, 
					"survey_closed_body", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.NText, 
					false, 
					0, 
					0, 
					0, 
					false, 
					false
				);
				title = new ColumnDefinition(
					TableDefinitions.survey_lang, 
					"title", 
					Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, 
					false, 
					255, 
					0, 
					0, 
					false, 
					false
				);
				// lang is registered first, so it heads the list returned by GetOrderedColumns;
				// title is the tenth and last entry.
				Columns[
					"lang"
				] = lang;
				OrderedColumns.Add(lang);
				Columns[
					"introduction"
				] = introduction;
				OrderedColumns.Add(introduction);
				Columns[
					"completion"
				] = completion;
				OrderedColumns.Add(completion);
				Columns[
					"url_help_text"
				] = url_help_text;
				OrderedColumns.Add(url_help_text);
				Columns[
					"url_help_link"
				] = url_help_link;
				OrderedColumns.Add(url_help_link);
				Columns[
					"url_end_text"
				] = url_end_text;
				OrderedColumns.Add(url_end_text);
				Columns[
					"url_end_link"
				] = url_end_link;
				OrderedColumns.Add(url_end_link);
				Columns[
					"survey_closed_subject"
				] = survey_closed_subject;
				OrderedColumns.Add(survey_closed_subject);
				Columns[
					"survey_closed_body"
				] = survey_closed_body;
				OrderedColumns.Add(survey_closed_body);
				Columns[
					"title"
				] = title;
				OrderedColumns.Add(title);
			}
			
			
			/// <summary>
			/// Same shared-reference behaviour as in survey, but over this class's own Hashtable of
			/// ten entries.
			/// </summary>
			public override System.Collections.Hashtable GetColumns()
			{
				return Columns;
			}
			
			
			/// <summary>
			/// Returns this class's ordered list, which is separate from the list in survey.
			/// </summary>
			public override System.Collections.ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}
		}
		

		public 
		partial class form : ColumnDefinitionCollection
		{
			/// <summary>
			/// Storage for form, distinct from the Columns and OrderedColumns of survey and
			/// survey_lang because each is a separate static field of its own class.
			/// </summary>
			private static readonly System.Collections.Hashtable Columns;
			
			private static readonly System.Collections.ArrayList OrderedColumns;
			
			/// <summary>
			/// Like the fields in the other classes, these are public writable static references,
			/// and any one read before it is assigned is null.
			/// </summary>
			public static ColumnDefinition formid;
			
			public static ColumnDefinition type;
			
			public static ColumnDefinition poetid;
			
			public static ColumnDefinition formname;
			
			public static ColumnDefinition loopid;
			
			public static ColumnDefinition precodemask;
			
			public static ColumnDefinition scaleprecodemask;
			
			public static ColumnDefinition columnmask;
			
			public static ColumnDefinition validation_code;
			
			public static ColumnDefinition fieldwidth;
			
			public static ColumnDefinition rows;
			
			public static ColumnDefinition cols;
			
			public static ColumnDefinition listrows;
			
			public static ColumnDefinition listcols;
			
			public static ColumnDefinition precision;
			
			public static ColumnDefinition scale;
			
			public static ColumnDefinition lowerlimit;
			
			public static ColumnDefinition upperlimit;
			
			public static ColumnDefinition ext_lookup_id;
			
			public static ColumnDefinition ext_lookup_type;
			
			public static ColumnDefinition flag_dropdown;
			
			public static ColumnDefinition flag_randomize;
			
			public static ColumnDefinition flag_backgroundvar;
			
			public static ColumnDefinition flag_panelvar;
			
			public static ColumnDefinition flag_quotavar;
			
			public static ColumnDefinition flag_ordered;
			
			public static ColumnDefinition flag_hiddenvar;
			
			public static ColumnDefinition flag_notrequired;
			
			public static ColumnDefinition flag_open;
			
			public static ColumnDefinition flag_password;
			
			public static ColumnDefinition flag_numeric;
			
			public static ColumnDefinition flag_lowerinclusive;
			
			public static ColumnDefinition flag_upperinclusive;
			
			public static ColumnDefinition flag_autocheckother;
			
			public static ColumnDefinition flag_autosum;
			
			public static ColumnDefinition flag_rankedorder;
			
			public static ColumnDefinition flag_gridslider;
			
			public static ColumnDefinition flag_singleslider;
			
			public static ColumnDefinition answerimagemodus;
			
			public static ColumnDefinition answerimagedefault;
			
			public static ColumnDefinition answerimageselect;
			
			public static ColumnDefinition answerimageselected;
			
			public static ColumnDefinition answerimagewidth;
			
			public static ColumnDefinition answerimageheight;
			
			public static ColumnDefinition scrollcontrolmodus;
			
			public static ColumnDefinition scrollcontrolsize;
			
			/// <summary>
			/// The name barred also appears in survey, but this is a separate static field of form;
			/// the two refer to different objects.
			/// </summary>
			public static ColumnDefinition barred;
			
			public static ColumnDefinition open_coding_fieldname;
			
			public static ColumnDefinition open_coding_user;
			
			public static ColumnDefinition created;
			
			public static ColumnDefinition loopstate_tableid;
			
			public static ColumnDefinition flag_custom;
			
			public static ColumnDefinition parent3dgrid;
			
			public static ColumnDefinition benchmark_type;
			
			public static ColumnDefinition flag_disabled;
			
			public static ColumnDefinition flag_isdate;
			
			public static ColumnDefinition flag_isboolean;
			
			public static ColumnDefinition flag_isbitstreamvariable;
			
			public static ColumnDefinition answerlist_order;
			
			public static ColumnDefinition scale_order;
			
			public static ColumnDefinition slidebarcolor;
			
			public static ColumnDefinition startposition_num;
			
			public static ColumnDefinition has_weights;
			
			public static ColumnDefinition characteristic;
			
			public static ColumnDefinition question_category;
			
			public static ColumnDefinition hasloopreference;
			
			public static ColumnDefinition flag_recoding;
			
			public static ColumnDefinition recoding_expression;
			
			public static ColumnDefinition recoding_level;

			public static ColumnDefinition flag_panelvarVisible;

			public static ColumnDefinition flag_transpose;

			public static ColumnDefinition flag_excludefromreporting;

			public static ColumnDefinition flag_isimageupload;

			public static ColumnDefinition flag_issingleinreporting;
		}
		
	}
	
}
