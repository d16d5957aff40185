/*
 * Builds the column metadata for the form, form_lang and field tables. Each static constructor
 * creates one ColumnDefinition per column, tied to the matching TableDefinitions entry, and
 * records it three ways: in a public static field for typed access, in a Hashtable keyed by the
 * column name, and in an ArrayList that keeps declaration order. Each class overrides the two Get
 * methods of ColumnDefinitionCollection to hand out those shared collections. Code working through
 * the base type can then look columns up by name or walk them in order without knowing the
 * concrete table. The collections fill themselves on the first use of each class, so nothing has
 * to be called beforehand.
 */
using Tortebex.Framework.Common;
using System.Collections;

namespace Tortebex.Framework.DataService.RDataAccess
{
    public partial struct ColumnDefinitions
    {
        public partial class form : ColumnDefinitionCollection
        {
            /// <summary>
            /// Runs exactly once, on the first use of form, under the runtime's type-initialisation
            /// lock, so concurrent first callers all see fully populated collections. It stores 74
            /// columns. OrderedColumns receives them in the order written here, from formid to
            /// flag_issingleinreporting.
            /// </summary>
            static form()
            {
                // Both collections must exist before the first column is stored, otherwise every
                // Columns[...] and OrderedColumns.Add call below would throw
                // NullReferenceException. The Hashtable uses its default comparer, so a lookup
                // must use the exact spelling of the key, e.g. "formid" and not "FormID".
                Columns = new Hashtable();
                // Hashtable enumeration order is unspecified, so this list is what gives callers a
                // fixed, repeatable column sequence.
                OrderedColumns = new ArrayList();
                // formid is the only column of this table whose fourth and eighth arguments are
                // true. The same pattern appears for parentid and lang in form_lang and for
                // fieldid in field, so those two flags set these columns apart from all the
                // others.
                formid = new ColumnDefinition(TableDefinitions.form, "formid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
                // The key string must equal the name passed to the constructor. Indexer assignment
                // silently replaces an existing entry, so a repeated name would leave one entry in
                // Columns but two in OrderedColumns, and the two views would disagree.
                Columns["formid"] = formid;
                // Adding right after the hashtable store keeps list position equal to declaration
                // order: formid at index 0, type at 1, poetid at 2, and so on.
                OrderedColumns.Add(formid);
                // For the VarChar and NVarChar columns the fifth argument carries a nonzero value
                // (50 here, 255 for the mask and image columns). Numeric, date, boolean and Text
                // columns pass 0.
                type = new ColumnDefinition(TableDefinitions.form, "type", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
                Columns["type"] = type;
                OrderedColumns.Add(type);
                // poetid is the only column of this table declared as Long, while other
                // identifiers such as loopid, ext_lookup_id and loopstate_tableid are Integer.
                // Values bound to it must fit that type.
                poetid = new ColumnDefinition(TableDefinitions.form, "poetid", TortebexConstants.SqlParamType.Long, false, 0, 0, 0, false, false);
                Columns["poetid"] = poetid;
                OrderedColumns.Add(poetid);
                formname = new ColumnDefinition(TableDefinitions.form, "formname", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
                Columns["formname"] = formname;
                OrderedColumns.Add(formname);
                loopid = new ColumnDefinition(TableDefinitions.form, "loopid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["loopid"] = loopid;
                OrderedColumns.Add(loopid);
                // precodemask, scaleprecodemask and columnmask each pass 255, five times the 50
                // given to type and formname.
                precodemask = new ColumnDefinition(TableDefinitions.form, "precodemask", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
                Columns["precodemask"] = precodemask;
                OrderedColumns.Add(precodemask);
                scaleprecodemask = new ColumnDefinition(TableDefinitions.form, "scaleprecodemask", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
                Columns["scaleprecodemask"] = scaleprecodemask;
                OrderedColumns.Add(scaleprecodemask);
                columnmask = new ColumnDefinition(TableDefinitions.form, "columnmask", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
                Columns["columnmask"] = columnmask;
                OrderedColumns.Add(columnmask);
                // validation_code is the only Text column of form and passes 0 as its fifth
                // argument, unlike the VarChar columns, which carry 50 or 255.
                validation_code = new ColumnDefinition(TableDefinitions.form, "validation_code", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
                Columns["validation_code"] = validation_code;
                OrderedColumns.Add(validation_code);
                fieldwidth = new ColumnDefinition(TableDefinitions.form, "fieldwidth", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["fieldwidth"] = fieldwidth;
                OrderedColumns.Add(fieldwidth);
                rows = new ColumnDefinition(TableDefinitions.form, "rows", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["rows"] = rows;
                OrderedColumns.Add(rows);
                cols = new ColumnDefinition(TableDefinitions.form, "cols", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["cols"] = cols;
                OrderedColumns.Add(cols);
                listrows = new ColumnDefinition(TableDefinitions.form, "listrows", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["listrows"] = listrows;
                OrderedColumns.Add(listrows);
                listcols = new ColumnDefinition(TableDefinitions.form, "listcols", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["listcols"] = listcols;
                OrderedColumns.Add(listcols);
                precision = new ColumnDefinition(TableDefinitions.form, "precision", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["precision"] = precision;
                OrderedColumns.Add(precision);
                scale = new ColumnDefinition(TableDefinitions.form, "scale", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["scale"] = scale;
                OrderedColumns.Add(scale);
                // lowerlimit and upperlimit are the only Float columns here. The
                // flag_lowerinclusive and flag_upperinclusive entries further down are separate
                // Integer columns.
                lowerlimit = new ColumnDefinition(TableDefinitions.form, "lowerlimit", TortebexConstants.SqlParamType.Float, false, 0, 0, 0, false, false);
                Columns["lowerlimit"] = lowerlimit;
                OrderedColumns.Add(lowerlimit);
                upperlimit = new ColumnDefinition(TableDefinitions.form, "upperlimit", TortebexConstants.SqlParamType.Float, false, 0, 0, 0, false, false);
                Columns["upperlimit"] = upperlimit;
                OrderedColumns.Add(upperlimit);
                ext_lookup_id = new ColumnDefinition(TableDefinitions.form, "ext_lookup_id", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["ext_lookup_id"] = ext_lookup_id;
                OrderedColumns.Add(ext_lookup_id);
                ext_lookup_type = new ColumnDefinition(TableDefinitions.form, "ext_lookup_type", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["ext_lookup_type"] = ext_lookup_type;
                OrderedColumns.Add(ext_lookup_type);
                flag_dropdown = new ColumnDefinition(TableDefinitions.form, "flag_dropdown", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_dropdown"] = flag_dropdown;
                OrderedColumns.Add(flag_dropdown);
                flag_randomize = new ColumnDefinition(TableDefinitions.form, "flag_randomize", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_randomize"] = flag_randomize;
                OrderedColumns.Add(flag_randomize);
                flag_backgroundvar = new ColumnDefinition(TableDefinitions.form, "flag_backgroundvar", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_backgroundvar"] = flag_backgroundvar;
                OrderedColumns.Add(flag_backgroundvar);
                flag_panelvar = new ColumnDefinition(TableDefinitions.form, "flag_panelvar", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_panelvar"] = flag_panelvar;
                OrderedColumns.Add(flag_panelvar);
                flag_quotavar = new ColumnDefinition(TableDefinitions.form, "flag_quotavar", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_quotavar"] = flag_quotavar;
                OrderedColumns.Add(flag_quotavar);
                flag_ordered = new ColumnDefinition(TableDefinitions.form, "flag_ordered", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_ordered"] = flag_ordered;
                OrderedColumns.Add(flag_ordered);
                flag_hiddenvar = new ColumnDefinition(TableDefinitions.form, "flag_hiddenvar", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_hiddenvar"] = flag_hiddenvar;
                OrderedColumns.Add(flag_hiddenvar);
                flag_notrequired = new ColumnDefinition(TableDefinitions.form, "flag_notrequired", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_notrequired"] = flag_notrequired;
                OrderedColumns.Add(flag_notrequired);
                flag_open = new ColumnDefinition(TableDefinitions.form, "flag_open", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_open"] = flag_open;
                OrderedColumns.Add(flag_open);
                flag_password = new ColumnDefinition(TableDefinitions.form, "flag_password", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_password"] = flag_password;
                OrderedColumns.Add(flag_password);
                flag_numeric = new ColumnDefinition(TableDefinitions.form, "flag_numeric", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_numeric"] = flag_numeric;
                OrderedColumns.Add(flag_numeric);
                flag_lowerinclusive = new ColumnDefinition(TableDefinitions.form, "flag_lowerinclusive", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_lowerinclusive"] = flag_lowerinclusive;
                OrderedColumns.Add(flag_lowerinclusive);
                flag_upperinclusive = new ColumnDefinition(TableDefinitions.form, "flag_upperinclusive", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_upperinclusive"] = flag_upperinclusive;
                OrderedColumns.Add(flag_upperinclusive);
                flag_autocheckother = new ColumnDefinition(TableDefinitions.form, "flag_autocheckother", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_autocheckother"] = flag_autocheckother;
                OrderedColumns.Add(flag_autocheckother);
                flag_autosum = new ColumnDefinition(TableDefinitions.form, "flag_autosum", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_autosum"] = flag_autosum;
                OrderedColumns.Add(flag_autosum);
                flag_rankedorder = new ColumnDefinition(TableDefinitions.form, "flag_rankedorder", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_rankedorder"] = flag_rankedorder;
                OrderedColumns.Add(flag_rankedorder);
                flag_gridslider = new ColumnDefinition(TableDefinitions.form, "flag_gridslider", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_gridslider"] = flag_gridslider;
                OrderedColumns.Add(flag_gridslider);
                flag_singleslider = new ColumnDefinition(TableDefinitions.form, "flag_singleslider", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_singleslider"] = flag_singleslider;
                OrderedColumns.Add(flag_singleslider);
                // answerimagemodus is Integer. The next five answerimage columns, including
                // answerimagewidth and answerimageheight, are VarChar 255, so their width and
                // height values are held as strings rather than numbers.
                answerimagemodus = new ColumnDefinition(TableDefinitions.form, "answerimagemodus", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["answerimagemodus"] = answerimagemodus;
                OrderedColumns.Add(answerimagemodus);
                answerimagedefault = new ColumnDefinition(TableDefinitions.form, "answerimagedefault", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
                Columns["answerimagedefault"] = answerimagedefault;
                OrderedColumns.Add(answerimagedefault);
                answerimageselect = new ColumnDefinition(TableDefinitions.form, "answerimageselect", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
                Columns["answerimageselect"] = answerimageselect;
                OrderedColumns.Add(answerimageselect);
                answerimageselected = new ColumnDefinition(TableDefinitions.form, "answerimageselected", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
                Columns["answerimageselected"] = answerimageselected;
                OrderedColumns.Add(answerimageselected);
                answerimagewidth = new ColumnDefinition(TableDefinitions.form, "answerimagewidth", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
                Columns["answerimagewidth"] = answerimagewidth;
                OrderedColumns.Add(answerimagewidth);
                answerimageheight = new ColumnDefinition(TableDefinitions.form, "answerimageheight", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
                Columns["answerimageheight"] = answerimageheight;
                OrderedColumns.Add(answerimageheight);
                scrollcontrolmodus = new ColumnDefinition(TableDefinitions.form, "scrollcontrolmodus", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["scrollcontrolmodus"] = scrollcontrolmodus;
                OrderedColumns.Add(scrollcontrolmodus);
                scrollcontrolsize = new ColumnDefinition(TableDefinitions.form, "scrollcontrolsize", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["scrollcontrolsize"] = scrollcontrolsize;
                OrderedColumns.Add(scrollcontrolsize);
                barred = new ColumnDefinition(TableDefinitions.form, "barred", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["barred"] = barred;
                OrderedColumns.Add(barred);
                open_coding_fieldname = new ColumnDefinition(TableDefinitions.form, "open_coding_fieldname", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
                Columns["open_coding_fieldname"] = open_coding_fieldname;
                OrderedColumns.Add(open_coding_fieldname);
                open_coding_user = new ColumnDefinition(TableDefinitions.form, "open_coding_user", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
                Columns["open_coding_user"] = open_coding_user;
                OrderedColumns.Add(open_coding_user);
                // created is the only Datetime column of this table.
                created = new ColumnDefinition(TableDefinitions.form, "created", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                Columns["created"] = created;
                OrderedColumns.Add(created);
                loopstate_tableid = new ColumnDefinition(TableDefinitions.form, "loopstate_tableid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["loopstate_tableid"] = loopstate_tableid;
                OrderedColumns.Add(loopstate_tableid);
                flag_custom = new ColumnDefinition(TableDefinitions.form, "flag_custom", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_custom"] = flag_custom;
                OrderedColumns.Add(flag_custom);
                // parent3dgrid is a VarChar 50 column, even though the Integer columns around it
                // use 0.
                parent3dgrid = new ColumnDefinition(TableDefinitions.form, "parent3dgrid", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
                Columns["parent3dgrid"] = parent3dgrid;
                OrderedColumns.Add(parent3dgrid);
                benchmark_type = new ColumnDefinition(TableDefinitions.form, "benchmark_type", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["benchmark_type"] = benchmark_type;
                OrderedColumns.Add(benchmark_type);
                flag_disabled = new ColumnDefinition(TableDefinitions.form, "flag_disabled", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_disabled"] = flag_disabled;
                OrderedColumns.Add(flag_disabled);
                flag_isdate = new ColumnDefinition(TableDefinitions.form, "flag_isdate", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_isdate"] = flag_isdate;
                OrderedColumns.Add(flag_isdate);
                flag_isboolean = new ColumnDefinition(TableDefinitions.form, "flag_isboolean", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_isboolean"] = flag_isboolean;
                OrderedColumns.Add(flag_isboolean);
                flag_isbitstreamvariable = new ColumnDefinition(TableDefinitions.form, "flag_isbitstreamvariable", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["flag_isbitstreamvariable"] = flag_isbitstreamvariable;
                OrderedColumns.Add(flag_isbitstreamvariable);
                answerlist_order = new ColumnDefinition(TableDefinitions.form, "answerlist_order", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["answerlist_order"] = answerlist_order;
                OrderedColumns.Add(answerlist_order);
                scale_order = new ColumnDefinition(TableDefinitions.form, "scale_order", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["scale_order"] = scale_order;
                OrderedColumns.Add(scale_order);
                slidebarcolor = new ColumnDefinition(TableDefinitions.form, "slidebarcolor", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
                Columns["slidebarcolor"] = slidebarcolor;
                OrderedColumns.Add(slidebarcolor);
                startposition_num = new ColumnDefinition(TableDefinitions.form, "startposition_num", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["startposition_num"] = startposition_num;
                OrderedColumns.Add(startposition_num);
                has_weights = new ColumnDefinition(TableDefinitions.form, "has_weights", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["has_weights"] = has_weights;
                OrderedColumns.Add(has_weights);
                characteristic = new ColumnDefinition(TableDefinitions.form, "characteristic", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["characteristic"] = characteristic;
                OrderedColumns.Add(characteristic);
                question_category = new ColumnDefinition(TableDefinitions.form, "question_category", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
                Columns["question_category"] = question_category;
                OrderedColumns.Add(question_category);
                // From hasloopreference on, the flag-style columns are declared as Bool, while the
                // earlier flag_ columns use Integer. Code binding values must follow the type
                // recorded on each definition rather than the flag_ prefix.
                hasloopreference = new ColumnDefinition(TableDefinitions.form, "hasloopreference", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                Columns["hasloopreference"] = hasloopreference;
                OrderedColumns.Add(hasloopreference);
                flag_recoding = new ColumnDefinition(TableDefinitions.form, "flag_recoding", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                Columns["flag_recoding"] = flag_recoding;
                OrderedColumns.Add(flag_recoding);
                // recoding_expression is the only NVarChar column of form. It passes 2147483647,
                // which is int.MaxValue, as its fifth argument instead of 50 or 255.
                recoding_expression = new ColumnDefinition(TableDefinitions.form, "recoding_expression", TortebexConstants.SqlParamType.NVarChar, false, 2147483647, 0, 0, false, false);
                Columns["recoding_expression"] = recoding_expression;
                OrderedColumns.Add(recoding_expression);
                recoding_level = new ColumnDefinition(TableDefinitions.form, "recoding_level", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["recoding_level"] = recoding_level;
                OrderedColumns.Add(recoding_level);
                // The key "flag_panelvarVisible" keeps its upper-case V, and lookups are
                // case-sensitive, so "flag_panelvarvisible" would not find this entry.
                flag_panelvarVisible = new ColumnDefinition(TableDefinitions.form, "flag_panelvarVisible", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                Columns["flag_panelvarVisible"] = flag_panelvarVisible;
                OrderedColumns.Add(flag_panelvarVisible);
                flag_transpose = new ColumnDefinition(TableDefinitions.form, "flag_transpose", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                Columns["flag_transpose"] = flag_transpose;
                OrderedColumns.Add(flag_transpose);
                flag_excludefromreporting = new ColumnDefinition(TableDefinitions.form, "flag_excludefromreporting", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                Columns["flag_excludefromreporting"] = flag_excludefromreporting;
                OrderedColumns.Add(flag_excludefromreporting);
                flag_isimageupload = new ColumnDefinition(TableDefinitions.form, "flag_isimageupload", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                Columns["flag_isimageupload"] = flag_isimageupload;
                OrderedColumns.Add(flag_isimageupload);
                flag_issingleinreporting = new ColumnDefinition(TableDefinitions.form, "flag_issingleinreporting", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
                Columns["flag_issingleinreporting"] = flag_issingleinreporting;
                // flag_issingleinreporting is the last entry, so it ends up at index 73 of
                // OrderedColumns.
                OrderedColumns.Add(flag_issingleinreporting);
            }

            /// <summary>
            /// Returns the shared static Hashtable itself, not a copy. Anything a caller adds or
            /// removes is seen by every later caller on any form instance.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared list built by the static constructor, so index 0 is formid and
            /// the last index is 73.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }
        /// <summary>
        /// Column metadata for form_lang, built the same way as for form. It has six columns, and
        /// two of them, parentid and lang, carry the true flags that form gives only to formid.
        /// </summary>
        public class form_lang : ColumnDefinitionCollection
        {
            /// <summary>
            /// Readonly stops the reference from being replaced after the static constructor, but
            /// the entries inside the table can still change.
            /// </summary>
            private static readonly Hashtable Columns;
            /// <summary>
            /// Holds the same six definitions as Columns, kept in declaration order.
            /// </summary>
            private static readonly ArrayList OrderedColumns;
            /// <summary>
            /// Public static handles such as ColumnDefinitions.form_lang.name give typed access.
            /// Each points to the same object that is stored in both collections.
            /// </summary>
            public static ColumnDefinition parentid;
            public static ColumnDefinition lang;
            public static ColumnDefinition name;
            public static ColumnDefinition text;
            /// <summary>
            /// The field is named short_ because short is a C# keyword. The column name and
            /// hashtable key stay "short", so name-based lookups must use "short", not "short_".
            /// </summary>
            public static ColumnDefinition short_;
            public static ColumnDefinition comment;
            /// <summary>
            /// Runs once on the first use of form_lang. Afterwards OrderedColumns holds parentid,
            /// lang, name, text, short and comment, in that order.
            /// </summary>
            static form_lang()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                // parentid and lang both pass true as their fourth and eighth arguments, so this
                // table has two columns marked that way, where form and field each have one.
                parentid = new ColumnDefinition(TableDefinitions.form_lang, "parentid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
                Columns["parentid"] = parentid;
                OrderedColumns.Add(parentid);
                lang = new ColumnDefinition(TableDefinitions.form_lang, "lang", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
                Columns["lang"] = lang;
                OrderedColumns.Add(lang);
                // name and short are NVarChar with 255, while text and comment use NText with 0.
                // This mirrors the VarChar/Text split seen in form.
                name = new ColumnDefinition(TableDefinitions.form_lang, "name", TortebexConstants.SqlParamType.NVarChar, false, 255, 0, 0, false, false);
                Columns["name"] = name;
                OrderedColumns.Add(name);
                text = new ColumnDefinition(TableDefinitions.form_lang, "text", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
                Columns["text"] = text;
                OrderedColumns.Add(text);
                short_ = new ColumnDefinition(TableDefinitions.form_lang, "short", TortebexConstants.SqlParamType.NVarChar, false, 255, 0, 0, false, false);
                Columns["short"] = short_;
                OrderedColumns.Add(short_);
                comment = new ColumnDefinition(TableDefinitions.form_lang, "comment", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
                Columns["comment"] = comment;
                OrderedColumns.Add(comment);
            }

            /// <summary>
            /// Returns the one static table shared by every form_lang instance, so mutating it
            /// affects all callers.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ordered list, which is six entries long after initialisation.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }
        /// <summary>
        /// Column metadata for field: nine columns, with fieldid the only one marked by the two
        /// true flags.
        /// </summary>
        public class field : ColumnDefinitionCollection
        {
            /// <summary>
            /// Private static readonly storage that only the static constructor below assigns.
            /// Readonly fixes the reference, not the contents.
            /// </summary>
            private static readonly Hashtable Columns;
            private static readonly ArrayList OrderedColumns;
            /// <summary>
            /// Typed handles to the nine definitions, for example
            /// ColumnDefinitions.field.fieldname. Each points to the same object that is stored in
            /// both collections.
            /// </summary>
            public static ColumnDefinition fieldid;
            public static ColumnDefinition parentid;
            public static ColumnDefinition fieldname;
            public static ColumnDefinition tableid;
            public static ColumnDefinition keeppos;
            public static ColumnDefinition other;
            public static ColumnDefinition sqltype;
            public static ColumnDefinition listsource;
            public static ColumnDefinition loopreferenceid;
            /// <summary>
            /// Runs once on the first use of field. It fills both collections in the order fieldid,
            /// parentid, fieldname, tableid, keeppos, other, sqltype, listsource, loopreferenceid.
            /// </summary>
            static field()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();
                fieldid = new ColumnDefinition(TableDefinitions.field, "fieldid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
                Columns["fieldid"] = fieldid;
                OrderedColumns.Add(fieldid);
                // Unlike parentid in form_lang, this parentid passes false for its fourth and
                // eighth arguments, so field has only fieldid marked that way.
                parentid = new ColumnDefinition(TableDefinitions.field, "parentid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["parentid"] = parentid;
                OrderedColumns.Add(parentid);
                // fieldname and listsource are the only VarChar columns here, with 50 and 255 as
                // their fifth argument. The other seven columns are all Integer.
                fieldname = new ColumnDefinition(TableDefinitions.field, "fieldname", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
                Columns["fieldname"] = fieldname;
                OrderedColumns.Add(fieldname);
                tableid = new ColumnDefinition(TableDefinitions.field, "tableid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["tableid"] = tableid;
                OrderedColumns.Add(tableid);
                keeppos = new ColumnDefinition(TableDefinitions.field, "keeppos", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["keeppos"] = keeppos;
                OrderedColumns.Add(keeppos);
                other = new ColumnDefinition(TableDefinitions.field, "other", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["other"] = other;
                OrderedColumns.Add(other);
                sqltype = new ColumnDefinition(TableDefinitions.field, "sqltype", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["sqltype"] = sqltype;
                OrderedColumns.Add(sqltype);
                listsource = new ColumnDefinition(TableDefinitions.field, "listsource", TortebexConstants.SqlParamType.VarChar, false, 255, 0, 0, false, false);
                Columns["listsource"] = listsource;
                OrderedColumns.Add(listsource);
                loopreferenceid = new ColumnDefinition(TableDefinitions.field, "loopreferenceid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                Columns["loopreferenceid"] = loopreferenceid;
                OrderedColumns.Add(loopreferenceid);
            }

            /// <summary>
            /// Returns the shared name-keyed table of nine entries. Callers get the instance
            /// itself, so any change to it is global.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared list, so index 0 is fieldid and index 8 is loopreferenceid.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }
        public partial class field_lang : ColumnDefinitionCollection
        {
            /// <summary>
            /// Like the other classes, field_lang keeps a private name-keyed table and an ordered
            /// list, both static readonly. The language only lets such fields be assigned in an
            /// initializer or in this class's static constructor.
            /// </summary>
            private static readonly Hashtable Columns;
            private static readonly ArrayList OrderedColumns;
            /// <summary>
            /// parentid and lang share their names with the form_lang columns, but as statics of a
            /// different class they are separate fields. They are reached as
            /// ColumnDefinitions.field_lang.parentid and ColumnDefinitions.field_lang.lang.
            /// </summary>
            public static ColumnDefinition parentid;
            public static ColumnDefinition lang;
            public static ColumnDefinition text;
            public static ColumnDefinition shorttext;
        }
    }
}
