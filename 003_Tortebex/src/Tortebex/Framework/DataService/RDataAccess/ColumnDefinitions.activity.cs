/*
 * Describes the columns of several database tables as static metadata. Each nested class derived
 * from ColumnDefinitionCollection holds one ColumnDefinition per column, built from a
 * TableDefinitions entry, the column name, a TortebexConstants.SqlParamType and a fixed run of
 * numeric and flag arguments. Where a class has a static constructor, that constructor registers
 * every column twice: into Columns, keyed by column name, and into OrderedColumns, in declaration
 * order. GetColumns and GetOrderedColumns then return those same static collections. The runtime
 * runs each static constructor once, before the class's first static member access or instance
 * creation, so both lookups are filled before any caller reaches them.
 */
using System;
using System.CodeDom.Compiler;
using Tortebex.Framework.Common;
using System.Collections;
using Tortebex.Framework.DataService;

#pragma warning disable // Disable all warnings
namespace Tortebex.Framework.DataService.RDataAccess
{
	public partial struct ColumnDefinitions
	{
		public partial class template : ColumnDefinitionCollection
		{
			/// <summary>
			/// Unlike the other classes, template creates everything in this constructor: first the
			/// two collections, then all 41 column objects, then the registrations. An exception
			/// anywhere in here surfaces as TypeInitializationException and leaves template
			/// unusable for the rest of the AppDomain.
			/// </summary>
			static template() {
				// These two assignments must stay ahead of the registration block. The Hashtable
				// indexer and ArrayList.Add would throw NullReferenceException if the collections
				// were still null.
				Columns = new System.Collections.Hashtable();
				OrderedColumns = new System.Collections.ArrayList();
				// ID is the only template column whose last two flags are both true. ID, company
				// and name are the only ones that pass true as the fourth argument.
				ID = new ColumnDefinition
					(TableDefinitions.template, "ID", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
				company = new ColumnDefinition
					(TableDefinitions.template, "company", TortebexConstants.SqlParamType.NVarChar, true, 50, 0, 0, false, false);
				name = new ColumnDefinition
					(TableDefinitions.template, "name", TortebexConstants.SqlParamType.NVarChar, true, 50, 0, 0, false, false);
				// The fifth argument carries the size for NVarChar columns. descr is the only
				// template column with 100, and bodyattrs and htmlattributes are the only ones
				// with 255; the rest use 50.
				descr = new ColumnDefinition
					(TableDefinitions.template, "descr", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
				bodyattrs = new ColumnDefinition
					(TableDefinitions.template, "bodyattrs", TortebexConstants.SqlParamType.NVarChar, false, 255, 0, 0, false, false);
				errorattrs = new ColumnDefinition
					(TableDefinitions.template, "errorattrs", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
				gridcolor = new ColumnDefinition
					(TableDefinitions.template, "gridcolor", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
				vlabelattrs = new ColumnDefinition
					(TableDefinitions.template, "vlabelattrs", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
				hlabelattrs = new ColumnDefinition
					(TableDefinitions.template, "hlabelattrs", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
				// From here on, NText columns pass 0 in all three numeric arguments, unlike the
				// NVarChar columns above, which carry 50, 100 or 255.
				pageheader = new ColumnDefinition
					(TableDefinitions.template, "pageheader", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				pagefooter = new ColumnDefinition
					(TableDefinitions.template, "pagefooter", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				iformheader = new ColumnDefinition
					(TableDefinitions.template, "iformheader", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				iformbody = new ColumnDefinition
					(TableDefinitions.template, "iformbody", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				iformfooter = new ColumnDefinition
					(TableDefinitions.template, "iformfooter", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				dformheader = new ColumnDefinition
					(TableDefinitions.template, "dformheader", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				dformbody = new ColumnDefinition
					(TableDefinitions.template, "dformbody", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				dformfooter = new ColumnDefinition
					(TableDefinitions.template, "dformfooter", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				progressattrs = new ColumnDefinition
					(TableDefinitions.template, "progressattrs", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
				progressbgcolor = new ColumnDefinition
					(TableDefinitions.template, "progressbgcolor", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
				progressimage = new ColumnDefinition
					(TableDefinitions.template, "progressimage", TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false);
				reportheader = new ColumnDefinition
					(TableDefinitions.template, "reportheader", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				reportfooter = new ColumnDefinition
					(TableDefinitions.template, "reportfooter", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				// reportlightcolor, reportdarkcolor, reportleftwidth and the three pvmenu color
				// columns are the only VarChar columns in template, and each passes 16 as the
				// fifth argument.
				reportlightcolor = new ColumnDefinition
					(TableDefinitions.template, "reportlightcolor", TortebexConstants.SqlParamType.VarChar, false, 16, 0, 0, false, false);
				reportdarkcolor = new ColumnDefinition
					(TableDefinitions.template, "reportdarkcolor", TortebexConstants.SqlParamType.VarChar, false, 16, 0, 0, false, false);
				reportleftwidth = new ColumnDefinition
					(TableDefinitions.template, "reportleftwidth", TortebexConstants.SqlParamType.VarChar, false, 16, 0, 0, false, false);
				pvmenuheader = new ColumnDefinition
					(TableDefinitions.template, "pvmenuheader", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				pvmenufooter = new ColumnDefinition
					(TableDefinitions.template, "pvmenufooter", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				pvmenulightcolor = new ColumnDefinition
					(TableDefinitions.template, "pvmenulightcolor", TortebexConstants.SqlParamType.VarChar, false, 16, 0, 0, false, false);
				pvmenudarkcolor = new ColumnDefinition
					(TableDefinitions.template, "pvmenudarkcolor", TortebexConstants.SqlParamType.VarChar, false, 16, 0, 0, false, false);
				pvmenubgcolor = new ColumnDefinition
					(TableDefinitions.template, "pvmenubgcolor", TortebexConstants.SqlParamType.VarChar, false, 16, 0, 0, false, false);
				title = new ColumnDefinition
					(TableDefinitions.template, "title", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				prehtml = new ColumnDefinition
					(TableDefinitions.template, "prehtml", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				htmlattributes = new ColumnDefinition
					(TableDefinitions.template, "htmlattributes", TortebexConstants.SqlParamType.NVarChar, false, 255, 0, 0, false, false);
				pbarblock = new ColumnDefinition
					(TableDefinitions.template, "pbarblock", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				gerrorblock = new ColumnDefinition
					(TableDefinitions.template, "gerrorblock", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				pageheader2 = new ColumnDefinition
					(TableDefinitions.template, "pageheader2", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				loginheader = new ColumnDefinition
					(TableDefinitions.template, "loginheader", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				loginfooter = new ColumnDefinition
					(TableDefinitions.template, "loginfooter", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				lpformheader = new ColumnDefinition
					(TableDefinitions.template, "lpformheader", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				lpformbody = new ColumnDefinition
					(TableDefinitions.template, "lpformbody", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				lpformfooter = new ColumnDefinition
					(TableDefinitions.template, "lpformfooter", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				// Each key must equal the name string given to that column's constructor, or
				// lookups by the column's own name miss. Hashtable compares string keys
				// case-sensitively by default, so Columns["ID"] returns the definition while
				// Columns["id"] returns null. The Add order fixes positions in OrderedColumns: ID
				// is at index 0 and lpformfooter at index 40, giving 41 entries.
				Columns["ID"] = ID;
				OrderedColumns.Add(ID);
				Columns["company"] = company;
				OrderedColumns.Add(company);
				Columns["name"] = name;
				OrderedColumns.Add(name);
				Columns["descr"] = descr;
				OrderedColumns.Add(descr);
				Columns["bodyattrs"] = bodyattrs;
				OrderedColumns.Add(bodyattrs);
				Columns["errorattrs"] = errorattrs;
				OrderedColumns.Add(errorattrs);
				Columns["gridcolor"] = gridcolor;
				OrderedColumns.Add(gridcolor);
				Columns["vlabelattrs"] = vlabelattrs;
				OrderedColumns.Add(vlabelattrs);
				Columns["hlabelattrs"] = hlabelattrs;
				OrderedColumns.Add(hlabelattrs);
				// A repeated key would be silently overwritten by the indexer, while Add would
				// still append. Registering "title" twice, for example, would leave 41 keys in
				// Columns but 42 items in OrderedColumns, and the two collections would no longer
				// match.
				Columns["pageheader"] = pageheader;
				OrderedColumns.Add(pageheader);
				Columns["pagefooter"] = pagefooter;
				OrderedColumns.Add(pagefooter);
				Columns["iformheader"] = iformheader;
				OrderedColumns.Add(iformheader);
				Columns["iformbody"] = iformbody;
				OrderedColumns.Add(iformbody);
				Columns["iformfooter"] = iformfooter;
				OrderedColumns.Add(iformfooter);
				Columns["dformheader"] = dformheader;
				OrderedColumns.Add(dformheader);
				Columns["dformbody"] = dformbody;
				OrderedColumns.Add(dformbody);
				Columns["dformfooter"] = dformfooter;
				OrderedColumns.Add(dformfooter);
				Columns["progressattrs"] = progressattrs;
				OrderedColumns.Add(progressattrs);
				Columns["progressbgcolor"] = progressbgcolor;
				OrderedColumns.Add(progressbgcolor);
				Columns["progressimage"] = progressimage;
				OrderedColumns.Add(progressimage);
				Columns["reportheader"] = reportheader;
				OrderedColumns.Add(reportheader);
				Columns["reportfooter"] = reportfooter;
				OrderedColumns.Add(reportfooter);
				Columns["reportlightcolor"] = reportlightcolor;
				OrderedColumns.Add(reportlightcolor);
				Columns["reportdarkcolor"] = reportdarkcolor;
				OrderedColumns.Add(reportdarkcolor);
				Columns["reportleftwidth"] = reportleftwidth;
				OrderedColumns.Add(reportleftwidth);
				Columns["pvmenuheader"] = pvmenuheader;
				OrderedColumns.Add(pvmenuheader);
				Columns["pvmenufooter"] = pvmenufooter;
				OrderedColumns.Add(pvmenufooter);
				Columns["pvmenulightcolor"] = pvmenulightcolor;
				OrderedColumns.Add(pvmenulightcolor);
				Columns["pvmenudarkcolor"] = pvmenudarkcolor;
				OrderedColumns.Add(pvmenudarkcolor);
				Columns["pvmenubgcolor"] = pvmenubgcolor;
				OrderedColumns.Add(pvmenubgcolor);
				Columns["title"] = title;
				OrderedColumns.Add(title);
				Columns["prehtml"] = prehtml;
				OrderedColumns.Add(prehtml);
				Columns["htmlattributes"] = htmlattributes;
				OrderedColumns.Add(htmlattributes);
				Columns["pbarblock"] = pbarblock;
				OrderedColumns.Add(pbarblock);
				Columns["gerrorblock"] = gerrorblock;
				OrderedColumns.Add(gerrorblock);
				Columns["pageheader2"] = pageheader2;
				OrderedColumns.Add(pageheader2);
				Columns["loginheader"] = loginheader;
				OrderedColumns.Add(loginheader);
				Columns["loginfooter"] = loginfooter;
				OrderedColumns.Add(loginfooter);
				Columns["lpformheader"] = lpformheader;
				OrderedColumns.Add(lpformheader);
				Columns["lpformbody"] = lpformbody;
				OrderedColumns.Add(lpformbody);
				Columns["lpformfooter"] = lpformfooter;
				OrderedColumns.Add(lpformfooter);
			}
			
			/// <summary>
			/// Returns the static Hashtable itself, not a copy. Every template instance shares it,
			/// and any change a caller makes is seen by all later callers.
			/// </summary>
			public override Hashtable GetColumns(){
				return Columns;
			}
			
			/// <summary>
			/// Use this list rather than the Hashtable wherever column order matters. ArrayList
			/// keeps Add order, while Hashtable enumeration order is unspecified.
			/// </summary>
			public override ArrayList GetOrderedColumns(){
				return OrderedColumns;
			}
		} // end class

 /// <summary>
 /// Unlike template, this class creates its collections and columns in field initializers. Those
 /// run before the static constructor body, which therefore only has to register them.
 /// </summary>
 [ GeneratedCode( "DataGenerator", "1.0" ) ]
		public class progress_images : ColumnDefinitionCollection
		{
			/// <summary>
			/// readonly stops these fields from being reassigned after type initialization. The
			/// contents of the collections can still be changed through the references that
			/// GetColumns and GetOrderedColumns return.
			/// </summary>
			private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
			private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
			
			/// <summary>
			/// The two columns differ only in the eighth argument, which is true for label and
			/// false for image. Both pass true as the fourth argument and 50 as the fifth.
			/// </summary>
			public static ColumnDefinition image = new ColumnDefinition
				(TableDefinitions.progress_images, "image", TortebexConstants.SqlParamType.NVarChar, true, 50, 0, 0, false, false);
			public static ColumnDefinition label = new ColumnDefinition
				(TableDefinitions.progress_images, "label", TortebexConstants.SqlParamType.NVarChar, true, 50, 0, 0, true, false);
			
			/// <summary>
			/// Registers image before label, so GetOrderedColumns yields image at index 0 and label
			/// at index 1.
			/// </summary>
			static progress_images() {
				Columns["image"] = image;
				OrderedColumns.Add(image);
				Columns["label"] = label;
				OrderedColumns.Add(label);
			}
			
			/// <summary>
			/// Returns the shared static table, as in template, so changes made by a caller persist
			/// for every later caller.
			/// </summary>
			public override Hashtable GetColumns(){
				return Columns;
			}
			
			public override ArrayList GetOrderedColumns(){
				return OrderedColumns;
			}
		} // end class

 /// <summary>
 /// Describes 20 columns. Only activityid has both trailing flags true, and only activityid,
 /// performed and test pass true as the fourth argument.
 /// </summary>
 [ GeneratedCode( "DataGenerator", "1.0" ) ]
		public class activity : ColumnDefinitionCollection
		{
			/// <summary>
			/// These two fields are not readonly, unlike the matching fields in the other classes
			/// here. Code inside activity could therefore replace a collection, after which
			/// references already returned by GetColumns or GetOrderedColumns would still point at
			/// the old one.
			/// </summary>
			private static System.Collections.Hashtable Columns = new System.Collections.Hashtable();
			private static System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
			
			/// <summary>
			/// These column fields, in every class here, are public and not readonly, so outside
			/// code can reassign them. Columns and OrderedColumns keep the objects captured when
			/// the static constructor ran, so a reassigned field and its registered entry would
			/// then refer to different objects.
			/// </summary>
			public static ColumnDefinition activityid = new ColumnDefinition
				(TableDefinitions.activity, "activityid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition activitytypeid = new ColumnDefinition
				(TableDefinitions.activity, "activitytypeid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition applicationid = new ColumnDefinition
				(TableDefinitions.activity, "applicationid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition performed = new ColumnDefinition
				(TableDefinitions.activity, "performed", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			public static ColumnDefinition projectid = new ColumnDefinition
				(TableDefinitions.activity, "projectid", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
			public static ColumnDefinition test = new ColumnDefinition
				(TableDefinitions.activity, "test", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition userid = new ColumnDefinition
				(TableDefinitions.activity, "userid", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
			public static ColumnDefinition companyid = new ColumnDefinition
				(TableDefinitions.activity, "companyid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition ipaddress = new ColumnDefinition
				(TableDefinitions.activity, "ipaddress", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
			public static ColumnDefinition script = new ColumnDefinition
				(TableDefinitions.activity, "script", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
			/// <summary>
			/// description, querystring, referer and custom1 to custom3 pass 8000 as the fifth
			/// argument, the largest value in this file.
			/// </summary>
			public static ColumnDefinition description = new ColumnDefinition
				(TableDefinitions.activity, "description", TortebexConstants.SqlParamType.VarChar, false, 8000, 0, 0, false, false);
			public static ColumnDefinition outputcount = new ColumnDefinition
				(TableDefinitions.activity, "outputcount", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition elapsed = new ColumnDefinition
				(TableDefinitions.activity, "elapsed", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition querystring = new ColumnDefinition
				(TableDefinitions.activity, "querystring", TortebexConstants.SqlParamType.VarChar, false, 8000, 0, 0, false, false);
			public static ColumnDefinition referer = new ColumnDefinition
				(TableDefinitions.activity, "referer", TortebexConstants.SqlParamType.VarChar, false, 8000, 0, 0, false, false);
			public static ColumnDefinition enduser_user_id = new ColumnDefinition
				(TableDefinitions.activity, "enduser_user_id", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition custom1 = new ColumnDefinition
				(TableDefinitions.activity, "custom1", TortebexConstants.SqlParamType.VarChar, false, 8000, 0, 0, false, false);
			public static ColumnDefinition custom2 = new ColumnDefinition
				(TableDefinitions.activity, "custom2", TortebexConstants.SqlParamType.VarChar, false, 8000, 0, 0, false, false);
			public static ColumnDefinition custom3 = new ColumnDefinition
				(TableDefinitions.activity, "custom3", TortebexConstants.SqlParamType.VarChar, false, 8000, 0, 0, false, false);
			/// <summary>
			/// custom4 is Integer with 0 as the fifth argument, unlike the three VarChar custom
			/// columns before it.
			/// </summary>
			public static ColumnDefinition custom4 = new ColumnDefinition
				(TableDefinitions.activity, "custom4", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			
			/// <summary>
			/// Registration follows the field order above, so activityid is at index 0 and custom4
			/// at index 19 of OrderedColumns.
			/// </summary>
			static activity() {
				Columns["activityid"] = activityid;
				OrderedColumns.Add(activityid);
				Columns["activitytypeid"] = activitytypeid;
				OrderedColumns.Add(activitytypeid);
				Columns["applicationid"] = applicationid;
				OrderedColumns.Add(applicationid);
				Columns["performed"] = performed;
				OrderedColumns.Add(performed);
				Columns["projectid"] = projectid;
				OrderedColumns.Add(projectid);
				Columns["test"] = test;
				OrderedColumns.Add(test);
				Columns["userid"] = userid;
				OrderedColumns.Add(userid);
				Columns["companyid"] = companyid;
				OrderedColumns.Add(companyid);
				Columns["ipaddress"] = ipaddress;
				OrderedColumns.Add(ipaddress);
				Columns["script"] = script;
				OrderedColumns.Add(script);
				Columns["description"] = description;
				OrderedColumns.Add(description);
				Columns["outputcount"] = outputcount;
				OrderedColumns.Add(outputcount);
				Columns["elapsed"] = elapsed;
				OrderedColumns.Add(elapsed);
				Columns["querystring"] = querystring;
				OrderedColumns.Add(querystring);
				Columns["referer"] = referer;
				OrderedColumns.Add(referer);
				Columns["enduser_user_id"] = enduser_user_id;
				OrderedColumns.Add(enduser_user_id);
				Columns["custom1"] = custom1;
				OrderedColumns.Add(custom1);
				Columns["custom2"] = custom2;
				OrderedColumns.Add(custom2);
				Columns["custom3"] = custom3;
				OrderedColumns.Add(custom3);
				Columns["custom4"] = custom4;
				OrderedColumns.Add(custom4);
			}
			
			/// <summary>
			/// Returns the activity table by reference. If Columns were ever reassigned inside the
			/// class, a reference handed out earlier would not follow the change.
			/// </summary>
			public override Hashtable GetColumns(){
				return Columns;
			}
			
			/// <summary>
			/// The list returned here keeps the 20 columns in the order they were registered below
			/// the fields.
			/// </summary>
			public override ArrayList GetOrderedColumns(){
				return OrderedColumns;
			}
		} // end class

 /// <summary>
 /// All 9 of this class's columns pass true as the fourth argument. Only aggregated_activities_id
 /// has both trailing flags true.
 /// </summary>
 [ GeneratedCode( "DataGenerator", "1.0" ) ]
		public class aggregated_activities : ColumnDefinitionCollection
		{
			private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
			private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
			
			public static ColumnDefinition aggregated_activities_id = new ColumnDefinition
				(TableDefinitions.aggregated_activities, "aggregated_activities_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition activitytype_id = new ColumnDefinition
				(TableDefinitions.aggregated_activities, "activitytype_id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition activities_num = new ColumnDefinition
				(TableDefinitions.aggregated_activities, "activities_num", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition temp_counter_num = new ColumnDefinition
				(TableDefinitions.aggregated_activities, "temp_counter_num", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			/// <summary>
			/// Char columns carry their fixed length in the fifth argument: 40 for
			/// activities_crypt_txt and created_crypt_txt, and 10 for salt_txt.
			/// </summary>
			public static ColumnDefinition activities_crypt_txt = new ColumnDefinition
				(TableDefinitions.aggregated_activities, "activities_crypt_txt", TortebexConstants.SqlParamType.Char, true, 40, 0, 0, false, false);
			public static ColumnDefinition salt_txt = new ColumnDefinition
				(TableDefinitions.aggregated_activities, "salt_txt", TortebexConstants.SqlParamType.Char, true, 10, 0, 0, false, false);
			public static ColumnDefinition created_dtm = new ColumnDefinition
				(TableDefinitions.aggregated_activities, "created_dtm", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			public static ColumnDefinition created_crypt_txt = new ColumnDefinition
				(TableDefinitions.aggregated_activities, "created_crypt_txt", TortebexConstants.SqlParamType.Char, true, 40, 0, 0, false, false);
			public static ColumnDefinition created_dat = new ColumnDefinition
				(TableDefinitions.aggregated_activities, "created_dat", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			
			/// <summary>
			/// Adds the 9 columns in field order, from aggregated_activities_id at index 0 through
			/// created_dat at index 8.
			/// </summary>
			static aggregated_activities() {
				Columns["aggregated_activities_id"] = aggregated_activities_id;
				OrderedColumns.Add(aggregated_activities_id);
				Columns["activitytype_id"] = activitytype_id;
				OrderedColumns.Add(activitytype_id);
				Columns["activities_num"] = activities_num;
				OrderedColumns.Add(activities_num);
				Columns["temp_counter_num"] = temp_counter_num;
				OrderedColumns.Add(temp_counter_num);
				Columns["activities_crypt_txt"] = activities_crypt_txt;
				OrderedColumns.Add(activities_crypt_txt);
				Columns["salt_txt"] = salt_txt;
				OrderedColumns.Add(salt_txt);
				Columns["created_dtm"] = created_dtm;
				OrderedColumns.Add(created_dtm);
				Columns["created_crypt_txt"] = created_crypt_txt;
				OrderedColumns.Add(created_crypt_txt);
				Columns["created_dat"] = created_dat;
				OrderedColumns.Add(created_dat);
			}
			
			public override Hashtable GetColumns(){
				return Columns;
			}
			
			public override ArrayList GetOrderedColumns(){
				return OrderedColumns;
			}
		} // end class

 [ GeneratedCode( "DataGenerator", "1.0" ) ]
		public class activitytype : ColumnDefinitionCollection
		{
			private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
			private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
			
			/// <summary>
			/// activitytypeid passes true as the eighth argument but false as the ninth. The ID
			/// columns of template, activity and aggregated_activities pass true for both.
			/// </summary>
			public static ColumnDefinition activitytypeid = new ColumnDefinition
				(TableDefinitions.activitytype, "activitytypeid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition name = new ColumnDefinition
				(TableDefinitions.activitytype, "name", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
			public static ColumnDefinition created = new ColumnDefinition
				(TableDefinitions.activitytype, "created", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			public static ColumnDefinition description = new ColumnDefinition
				(TableDefinitions.activitytype, "description", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
			/// <summary>
			/// aggr_salt_txt and aggr_rows_crypt_txt use the same Char lengths, 10 and 40, as
			/// salt_txt and activities_crypt_txt in aggregated_activities, but pass false as the
			/// fourth argument where those pass true.
			/// </summary>
			public static ColumnDefinition aggr_salt_txt = new ColumnDefinition
				(TableDefinitions.activitytype, "aggr_salt_txt", TortebexConstants.SqlParamType.Char, false, 10, 0, 0, false, false);
			public static ColumnDefinition aggr_rows_num = new ColumnDefinition
				(TableDefinitions.activitytype, "aggr_rows_num", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition aggr_rows_crypt_txt = new ColumnDefinition
				(TableDefinitions.activitytype, "aggr_rows_crypt_txt", TortebexConstants.SqlParamType.Char, false, 40, 0, 0, false, false);
			
			/// <summary>
			/// Registers 7 columns, from activitytypeid at index 0 through aggr_rows_crypt_txt at
			/// index 6.
			/// </summary>
			static activitytype() {
				Columns["activitytypeid"] = activitytypeid;
				OrderedColumns.Add(activitytypeid);
				Columns["name"] = name;
				OrderedColumns.Add(name);
				Columns["created"] = created;
				OrderedColumns.Add(created);
				Columns["description"] = description;
				OrderedColumns.Add(description);
				Columns["aggr_salt_txt"] = aggr_salt_txt;
				OrderedColumns.Add(aggr_salt_txt);
				Columns["aggr_rows_num"] = aggr_rows_num;
				OrderedColumns.Add(aggr_rows_num);
				Columns["aggr_rows_crypt_txt"] = aggr_rows_crypt_txt;
				OrderedColumns.Add(aggr_rows_crypt_txt);
			}
			
			public override Hashtable GetColumns(){
				return Columns;
			}
			
			public override ArrayList GetOrderedColumns(){
				return OrderedColumns;
			}
		} // end class

 [ GeneratedCode( "DataGenerator", "1.0" ) ]
		public class ReportEnduserExportedUnits : ColumnDefinitionCollection
		{
			private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
			private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
			
			/// <summary>
			/// ReportId, of type Guid, and EnduserId both pass true as the eighth argument. This is
			/// the only class in the file where more than one column sets that flag, and neither
			/// sets the ninth.
			/// </summary>
			public static ColumnDefinition ReportId = new ColumnDefinition
				(TableDefinitions.ReportEnduserExportedUnits, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition EnduserId = new ColumnDefinition
				(TableDefinitions.ReportEnduserExportedUnits, "EnduserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition ExportedUnits = new ColumnDefinition
				(TableDefinitions.ReportEnduserExportedUnits, "ExportedUnits", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			
			/// <summary>
			/// Registers ReportId, EnduserId and ExportedUnits at indexes 0, 1 and 2 of
			/// OrderedColumns.
			/// </summary>
			static ReportEnduserExportedUnits() {
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["EnduserId"] = EnduserId;
				OrderedColumns.Add(EnduserId);
				Columns["ExportedUnits"] = ExportedUnits;
				OrderedColumns.Add(ExportedUnits);
			}
			
			/// <summary>
			/// Returns the shared static table, keyed by the three column names registered above.
			/// </summary>
			public override Hashtable GetColumns(){
				return Columns;
			}
			
			public override ArrayList GetOrderedColumns(){
				return OrderedColumns;
			}
		} // end class

 [ GeneratedCode( "DataGenerator", "1.0" ) ]
		public partial class RespondentEmailLog : ColumnDefinitionCollection
		{
			/// <summary>
			/// Static field initializers run before the static constructor, so both collections
			/// and every column exist when the constructor registers them.
			/// </summary>
			private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
			private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();
			
			/// <summary>
			/// Each column here is built in a single-line field initializer. Id alone has both
			/// trailing flags true, and Id, TimeStamp and RespId pass true as the fourth argument.
			/// </summary>
			public static ColumnDefinition Id = new ColumnDefinition(TableDefinitions.RespondentEmailLog, "Id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition TaskId = new ColumnDefinition(TableDefinitions.RespondentEmailLog, "TaskId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition TimeStamp = new ColumnDefinition(TableDefinitions.RespondentEmailLog, "TimeStamp", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			public static ColumnDefinition RespId = new ColumnDefinition(TableDefinitions.RespondentEmailLog, "RespId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			/// <summary>
			/// EmailTo is VarChar with 255 as the fifth argument, the same value script uses in
			/// activity.
			/// </summary>
			public static ColumnDefinition EmailTo = new ColumnDefinition(TableDefinitions.RespondentEmailLog, "EmailTo", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
		} // end class
	}
}
#pragma warning restore
