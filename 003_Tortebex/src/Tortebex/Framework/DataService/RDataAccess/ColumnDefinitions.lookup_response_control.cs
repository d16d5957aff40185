/*
 * Builds fixed column metadata for a group of database tables and exposes it both by name and in a
 * fixed order. Static constructors create one ColumnDefinition per column, giving its owning
 * table, defined name, SQL parameter type, required flag, size, scale, locale id, primary-key flag
 * and auto-increment flag. Each definition is then registered twice: in a Hashtable keyed by its
 * defined name, and appended to an ArrayList so that list position follows declaration order. The
 * GetColumns and GetOrderedColumns overrides return those static collections directly, so all
 * instances of a class share one schema and one column order. The public static fields let callers
 * reach a single column without a string lookup, but they hold the same definitions the
 * collections store.
 */
using System;

namespace Tortebex.Framework.DataService.RDataAccess
{
    /// <summary>
    /// Structure holding two indexers for quick table and column collections
    /// indexing. Not inteneded for direct use. Obtain collections from
    /// the Tables and Columns properties of the business entities
    /// </summary>
    public partial struct ColumnDefinitions
    {

        /// <summary>  
        /// Collection of ColumnDefinition objects, 
        /// based on table: field_lang
        /// <para>
        /// Columns: parentid, lang, text, shorttext
        /// </para>
        /// 
        /// </summary>
        public partial class field_lang : ColumnDefinitionCollection
        {
            /// <summary>
            /// The runtime runs this constructor once, before the first instance of field_lang is
            /// created or any of its static members is used. By the time GetColumns or
            /// GetOrderedColumns can be called, all four definitions are already registered.
            /// </summary>
            static field_lang()
            {
                // Both collections are created before any column is built. The registration steps
                // at the end of the constructor write into them, so moving those steps above these
                // two assignments would call members on null and throw.
                Columns = new System.Collections.Hashtable();
                OrderedColumns = new System.Collections.ArrayList();
                // Both parentid and lang are required and flagged as primary key, so the table's
                // key is the pair. For example, parentid 12 with lang 9 and parentid 12 with lang
                // 10 count as two separate keys. autoIncrement is false, so neither part is marked
                // as generated.
                parentid = new ColumnDefinition(
                    TableDefinitions.field_lang, //tableDef
                    "parentid", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // lang is an Integer rather than a text code. Its size stays 0, as it does for
                // every non-text column in this file.
                lang = new ColumnDefinition(
                    TableDefinitions.field_lang, //tableDef
                    "lang", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // text is optional NVarChar with a size of 2000, while shorttext below is limited
                // to 255. The two text columns therefore carry different length limits even though
                // they share a type.
                text = new ColumnDefinition(
                    TableDefinitions.field_lang, //tableDef
                    "text", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, // dataType,
                    false, // required
                    2000, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // shorttext is the last column built and the last one appended below, so it sits
                // at index 3 of OrderedColumns.
                shorttext = new ColumnDefinition(
                    TableDefinitions.field_lang, //tableDef
                    "shorttext", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, // dataType,
                    false, // required
                    255, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
            
                // Each column is stored under its defined name, which is the second constructor
                // argument. The Hashtable indexer replaces an existing key instead of throwing, so
                // a repeated name would quietly overwrite the first entry while the ArrayList kept
                // both. The two collections would then disagree in count.
                Columns["parentid"] = parentid;
                // Appending right after each keyed insert keeps the ArrayList in declaration
                // order. The Hashtable has no order of its own, so callers that need columns in
                // sequence must use this list.
                OrderedColumns.Add(parentid);
                Columns["lang"] = lang;
                OrderedColumns.Add(lang);
                Columns["text"] = text;
                OrderedColumns.Add(text);
                Columns["shorttext"] = shorttext;
                OrderedColumns.Add(shorttext);
            }

            /// <summary>
            /// Returns the static Hashtable itself rather than a copy. Every field_lang instance
            /// hands out the same object, so any entry a caller adds or removes is seen by all
            /// other callers. Looking up a name that is not present returns null rather than
            /// throwing.
            /// </summary>
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ArrayList, with parentid at index 0 and shorttext at index 3. The
            /// order comes only from the Add calls in the static constructor.
            /// </summary>
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>  
        /// Collection of ColumnDefinition objects, 
        /// based on table: lookup
        /// <para>
        /// Columns: lookupid, parentid, parent_lookupid, in, weight, group, keeppos, other, punchtype, size, bgcolor, listsource, loopreference, recoding_expression
        /// </para>
        /// 
        /// </summary>
        public class lookup : ColumnDefinitionCollection
        {
            /// <summary>
            /// Keys are the defined names, not the field names. Because in_ is stored under "in", a
            /// lookup with "in_" finds nothing and the indexer returns null. String keys compare
            /// case-sensitively.
            /// </summary>
            static readonly System.Collections.Hashtable Columns;
            /// <summary>
            /// Holds the fourteen definitions in the order the static constructor appends them,
            /// from lookupid at index 0 to recoding_expression at index 13.
            /// </summary>
            static readonly System.Collections.ArrayList OrderedColumns;
            /// <summary>
            /// These public static fields are not readonly. Assigning a new definition to one after
            /// the static constructor has run would not change the entry already stored in Columns
            /// or OrderedColumns, so the field and the collections would then differ.
            /// </summary>
            public static ColumnDefinition lookupid;
            public static ColumnDefinition parentid;
            public static ColumnDefinition parent_lookupid;
            /// <summary>
            /// The field carries a trailing underscore because in is a reserved C# keyword and
            /// cannot be an identifier. The defined name and the Hashtable key are both plain "in".
            /// </summary>
            public static ColumnDefinition in_;
            public static ColumnDefinition weight;
            /// <summary>
            /// group is only a contextual keyword in C#, so it is a legal identifier here and needs
            /// no underscore, unlike in_.
            /// </summary>
            public static ColumnDefinition group;
            public static ColumnDefinition keeppos;
            public static ColumnDefinition other;
            public static ColumnDefinition punchtype;
            /// <summary>
            /// This field happens to share its name with the size argument label used in every
            /// constructor call. It is still an ordinary column definition, declared as VarChar of
            /// size 50.
            /// </summary>
            public static ColumnDefinition size;
            public static ColumnDefinition bgcolor;
            public static ColumnDefinition listsource;
            public static ColumnDefinition loopreference;
            public static ColumnDefinition recoding_expression;
            /// <summary>
            /// Builds the fourteen lookup columns. Only lookupid is required and only lookupid is a
            /// primary key; every other column here has both flags false.
            /// </summary>
            static lookup()
            {
                Columns = new System.Collections.Hashtable();
                OrderedColumns = new System.Collections.ArrayList();
                // Every lookup column passes TableDefinitions.lookup as its table, tying all
                // fourteen definitions to the same table entry. lookupid is the sole key and is
                // not auto-increment, so its flags mark its value as supplied rather than
                // generated.
                lookupid = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "lookupid", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // This parentid is neither required nor part of the key, unlike the parentid
                // columns of field_lang and lookup_lang, which are both.
                parentid = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "parentid", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // parent_lookupid is an optional Integer with no key or auto-increment flag. The
                // definition says nothing about which table its values point to.
                parent_lookupid = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "parent_lookupid", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // Declared as VarChar of size 50, with the defined name "in" that the Hashtable
                // uses as the key.
                in_ = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "in", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    false, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // weight is declared as VarChar of size 50 rather than a numeric type, so its
                // definition describes text, not a number.
                weight = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "weight", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    false, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // group is VarChar of size 50, with the same settings as weight and in_ apart from
                // its name.
                group = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "group", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    false, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // keeppos is an optional Integer, so its size is 0, as it is for every other
                // non-text column.
                keeppos = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "keeppos", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // other is an optional Integer, built with the same settings as keeppos.
                other = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "other", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // punchtype is VarChar of size 50.
                punchtype = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "punchtype", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    false, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // The column named "size" is VarChar with a size argument of 50. Its defined name
                // and its length limit are separate things.
                size = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "size", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    false, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // bgcolor is VarChar of size 50.
                bgcolor = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "bgcolor", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    false, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // listsource is given 255 characters, the largest VarChar limit in the lookup
                // table.
                listsource = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "listsource", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    false, // required
                    255, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // loopreference is the only Bool column in lookup.
                loopreference = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "loopreference", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // The size is Int32.MaxValue, the largest value the int size parameter can hold,
                // instead of a fixed length such as 2000. This makes recoding_expression the one
                // column in the file with that limit.
                recoding_expression = new ColumnDefinition(
                    TableDefinitions.lookup, //tableDef
                    "recoding_expression", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, // dataType,
                    false, // required
                    System.Int32.MaxValue, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
            
                // Registration follows construction order exactly. Reordering these pairs changes
                // the index of each column in OrderedColumns, but not the Hashtable contents.
                Columns["lookupid"] = lookupid;
                OrderedColumns.Add(lookupid);
                Columns["parentid"] = parentid;
                OrderedColumns.Add(parentid);
                Columns["parent_lookupid"] = parent_lookupid;
                OrderedColumns.Add(parent_lookupid);
                // The key is "in" to match the defined name, even though the field is in_. Callers
                // looking this column up by name must use "in".
                Columns["in"] = in_;
                OrderedColumns.Add(in_);
                Columns["weight"] = weight;
                OrderedColumns.Add(weight);
                Columns["group"] = group;
                OrderedColumns.Add(group);
                Columns["keeppos"] = keeppos;
                OrderedColumns.Add(keeppos);
                Columns["other"] = other;
                OrderedColumns.Add(other);
                Columns["punchtype"] = punchtype;
                OrderedColumns.Add(punchtype);
                Columns["size"] = size;
                OrderedColumns.Add(size);
                Columns["bgcolor"] = bgcolor;
                OrderedColumns.Add(bgcolor);
                Columns["listsource"] = listsource;
                OrderedColumns.Add(listsource);
                Columns["loopreference"] = loopreference;
                OrderedColumns.Add(loopreference);
                // recoding_expression is appended last and lands at index 13, the final position
                // in OrderedColumns.
                Columns["recoding_expression"] = recoding_expression;
                OrderedColumns.Add(recoding_expression);
            }

            /// <summary>
            /// Returns the shared static Hashtable of fourteen entries. The same object is returned
            /// on every call and from every instance.
            /// </summary>
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ArrayList, in which index order equals the order of the Add calls
            /// in the static constructor.
            /// </summary>
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>  
        /// Collection of ColumnDefinition objects, 
        /// based on table: lookup_lang
        /// <para>
        /// Columns: parentid, lang, text
        /// </para>
        /// 
        /// </summary>
        public class lookup_lang : ColumnDefinitionCollection
        {
            /// <summary>
            /// Keyed by defined name. The static constructor fills it with exactly three entries:
            /// parentid, lang and text.
            /// </summary>
            static readonly System.Collections.Hashtable Columns;
            /// <summary>
            /// Holds the same three definitions as Columns, with parentid at index 0, lang at 1 and
            /// text at 2.
            /// </summary>
            static readonly System.Collections.ArrayList OrderedColumns;
            public static ColumnDefinition parentid;
            public static ColumnDefinition lang;
            public static ColumnDefinition text;
            /// <summary>
            /// Runs once before first use of lookup_lang. It mirrors field_lang without the
            /// shorttext column: the same composite key of parentid and lang, and text as NVarChar
            /// with a size of 2000.
            /// </summary>
            static lookup_lang()
            {
                Columns = new System.Collections.Hashtable();
                OrderedColumns = new System.Collections.ArrayList();
                // Required and a primary key, forming half of the composite key with lang.
                parentid = new ColumnDefinition(
                    TableDefinitions.lookup_lang, //tableDef
                    "parentid", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // The second key column. The pair parentid and lang together identify a row, so
                // the same parentid can appear once per lang value.
                lang = new ColumnDefinition(
                    TableDefinitions.lookup_lang, //tableDef
                    "lang", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // text is the only optional and only non-key column in this table.
                text = new ColumnDefinition(
                    TableDefinitions.lookup_lang, //tableDef
                    "text", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, // dataType,
                    false, // required
                    2000, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
            
                // The three keyed inserts and appends follow the constructor order, so
                // OrderedColumns ends as parentid, lang, text.
                Columns["parentid"] = parentid;
                OrderedColumns.Add(parentid);
                Columns["lang"] = lang;
                OrderedColumns.Add(lang);
                Columns["text"] = text;
                OrderedColumns.Add(text);
            }

            /// <summary>
            /// Returns the static Hashtable shared by all lookup_lang instances, not a copy.
            /// </summary>
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the static ArrayList shared by all lookup_lang instances, not a copy.
            /// </summary>
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>  
        /// Collection of ColumnDefinition objects, 
        /// based on table: loop_hierarchy
        /// <para>
        /// Columns: fieldname, nesting_level, nesting_fieldname
        /// </para>
        /// 
        /// </summary>
        public class loop_hierarchy : ColumnDefinitionCollection
        {
            /// <summary>
            /// Keyed by defined name, filled with the three loop_hierarchy columns by the static
            /// constructor.
            /// </summary>
            static readonly System.Collections.Hashtable Columns;
            /// <summary>
            /// Holds the columns in the order fieldname, nesting_level, nesting_fieldname.
            /// </summary>
            static readonly System.Collections.ArrayList OrderedColumns;
            public static ColumnDefinition fieldname;
            public static ColumnDefinition nesting_level;
            public static ColumnDefinition nesting_fieldname;
            /// <summary>
            /// Builds three columns, all of them required. fieldname and nesting_level form the
            /// key, while nesting_fieldname is required but not part of it.
            /// </summary>
            static loop_hierarchy()
            {
                Columns = new System.Collections.Hashtable();
                OrderedColumns = new System.Collections.ArrayList();
                // A VarChar of size 50 used as a key column. Together with nesting_level it makes
                // a composite key, so the same fieldname may appear once for each nesting_level.
                fieldname = new ColumnDefinition(
                    TableDefinitions.loop_hierarchy, //tableDef
                    "fieldname", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    true, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // An Integer key column. For example, fieldname "a" with nesting_level 1 and
                // fieldname "a" with nesting_level 2 are distinct keys.
                nesting_level = new ColumnDefinition(
                    TableDefinitions.loop_hierarchy, //tableDef
                    "nesting_level", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // Required but not a key, so a value must be present yet may repeat across rows.
                nesting_fieldname = new ColumnDefinition(
                    TableDefinitions.loop_hierarchy, //tableDef
                    "nesting_fieldname", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    true, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
            
                // Registration order sets fieldname at index 0, nesting_level at 1 and
                // nesting_fieldname at 2 of OrderedColumns.
                Columns["fieldname"] = fieldname;
                OrderedColumns.Add(fieldname);
                Columns["nesting_level"] = nesting_level;
                OrderedColumns.Add(nesting_level);
                Columns["nesting_fieldname"] = nesting_fieldname;
                OrderedColumns.Add(nesting_fieldname);
            }

            /// <summary>
            /// Returns the shared static Hashtable. Lookups here are by defined name and
            /// case-sensitive.
            /// </summary>
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared static ArrayList in constructor order.
            /// </summary>
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>  
        /// Collection of ColumnDefinition objects, 
        /// based on table: responsetable_map
        /// <para>
        /// Columns: tableid, variable_flag, rootnode_fieldname, TableType
        /// </para>
        /// 
        /// </summary>
        public class responsetable_map : ColumnDefinitionCollection
        {
            /// <summary>
            /// Keyed by defined name. For tableType that key is "TableType", with a capital T,
            /// because it is taken from the defined name and not from the field.
            /// </summary>
            static readonly System.Collections.Hashtable Columns;
            /// <summary>
            /// Ordered as tableid, variable_flag, rootnode_fieldname, TableType.
            /// </summary>
            static readonly System.Collections.ArrayList OrderedColumns;
            public static ColumnDefinition tableid;
            public static ColumnDefinition variable_flag;
            public static ColumnDefinition rootnode_fieldname;
            /// <summary>
            /// The field name starts with a lowercase letter while the defined name starts with an
            /// uppercase one. A lookup with "tableType" therefore returns null.
            /// </summary>
            public static ColumnDefinition tableType;
            /// <summary>
            /// Builds four columns. tableid and variable_flag form a two-part Integer key,
            /// rootnode_fieldname is required but not a key, and TableType is optional.
            /// </summary>
            static responsetable_map()
            {
                Columns = new System.Collections.Hashtable();
                OrderedColumns = new System.Collections.ArrayList();
                // The first part of the composite key. It is a required Integer and is not
                // auto-increment.
                tableid = new ColumnDefinition(
                    TableDefinitions.responsetable_map, //tableDef
                    "tableid", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // The second key part. Although the name ends in flag, it is declared as a
                // required Integer, not a Bool.
                variable_flag = new ColumnDefinition(
                    TableDefinitions.responsetable_map, //tableDef
                    "variable_flag", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // Required VarChar of size 50. It must have a value, but it does not take part in
                // the key.
                rootnode_fieldname = new ColumnDefinition(
                    TableDefinitions.responsetable_map, //tableDef
                    "rootnode_fieldname", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    true, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // The only optional column in this table. Its defined name "TableType" is also the
                // Hashtable key below.
                tableType = new ColumnDefinition(
                    TableDefinitions.responsetable_map, //tableDef
                    "TableType", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
            
                // Each key string repeats the defined name passed to the constructor above.
                // Changing one without the other would make Columns disagree with the name the
                // definition itself carries.
                Columns["tableid"] = tableid;
                OrderedColumns.Add(tableid);
                Columns["variable_flag"] = variable_flag;
                OrderedColumns.Add(variable_flag);
                Columns["rootnode_fieldname"] = rootnode_fieldname;
                OrderedColumns.Add(rootnode_fieldname);
                // Stored under "TableType" to match the defined name, not the field name
                // tableType.
                Columns["TableType"] = tableType;
                OrderedColumns.Add(tableType);
            }

            /// <summary>
            /// Returns the shared static Hashtable of four entries.
            /// </summary>
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared static ArrayList of four entries.
            /// </summary>
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>  
        /// Collection of ColumnDefinition objects, 
        /// based on table: response_control
        /// <para>
        /// Columns: responseid, respid, interviewerid, companyid, language, iterationid, search_start, interview_start, interview_end, search, status, state, time, quotas_updated_flag, rowguid, lastcomplete, last_touched, __channels__, surveypackage_version, its, PanelistCreatedDate, PanelistModifiedDate, live_quota_state, SurveyRouterTargetUrl, first_question_on_last_page_displayed, lastchannel, lastdevicetype, lastrenderingmode, callblockstate, interview_state
        /// </para>
        /// 
        /// </summary>
        public class response_control : ColumnDefinitionCollection
        {
            /// <summary>
            /// Keyed by defined name, filled with thirty entries by the static constructor. Several
            /// keys differ from their field names: "__channels__", "PanelistCreatedDate",
            /// "PanelistModifiedDate" and "SurveyRouterTargetUrl".
            /// </summary>
            static readonly System.Collections.Hashtable Columns;
            /// <summary>
            /// Holds the thirty definitions in constructor order, from responseid at index 0 to
            /// interview_state at index 29.
            /// </summary>
            static readonly System.Collections.ArrayList OrderedColumns;
            /// <summary>
            /// responseid is the sole key of response_control, and the only column in this file
            /// flagged as both primary key and auto-increment.
            /// </summary>
            public static ColumnDefinition responseid;
            public static ColumnDefinition respid;
            public static ColumnDefinition interviewerid;
            public static ColumnDefinition companyid;
            public static ColumnDefinition language;
            public static ColumnDefinition iterationid;
            public static ColumnDefinition search_start;
            public static ColumnDefinition interview_start;
            public static ColumnDefinition interview_end;
            public static ColumnDefinition search;
            public static ColumnDefinition status;
            public static ColumnDefinition state;
            public static ColumnDefinition time;
            public static ColumnDefinition quotas_updated_flag;
            public static ColumnDefinition rowguid;
            public static ColumnDefinition lastcomplete;
            public static ColumnDefinition last_touched;
            /// <summary>
            /// The field is named channels, but its defined name and Hashtable key are
            /// "__channels__".
            /// </summary>
            public static ColumnDefinition channels;
            public static ColumnDefinition surveypackage_version;
            public static ColumnDefinition its;
            /// <summary>
            /// The field createdDate maps to the defined name "PanelistCreatedDate", and lookups by
            /// name must use that longer string.
            /// </summary>
            public static ColumnDefinition createdDate;
            /// <summary>
            /// The field modifiedDate maps to the defined name "PanelistModifiedDate".
            /// </summary>
            public static ColumnDefinition modifiedDate;
            public static ColumnDefinition live_quota_state;
            /// <summary>
            /// The field starts with a lowercase letter while its defined name
            /// "SurveyRouterTargetUrl" starts with an uppercase one.
            /// </summary>
            public static ColumnDefinition surveyRouterTargetUrl;
            public static ColumnDefinition first_question_on_last_page_displayed;
            public static ColumnDefinition lastchannel;
            public static ColumnDefinition lastdevicetype;
            public static ColumnDefinition lastrenderingmode;
            public static ColumnDefinition callblockstate;
            public static ColumnDefinition interview_state;
            /// <summary>
            /// Builds thirty columns. Only responseid and rowguid are required, and only responseid
            /// is a key; every other column is optional.
            /// </summary>
            static response_control()
            {
                Columns = new System.Collections.Hashtable();
                OrderedColumns = new System.Collections.ArrayList();
                // Both primaryKey and autoIncrement are true. The flags describe this key as
                // generated rather than supplied, unlike every other key column in the file.
                responseid = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "responseid", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    true // autoIncrement
                );				
                // respid is an optional Integer here, not a key, even though respondent also
                // declares a respid field.
                respid = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "respid", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // interviewerid is stored as VarChar of size 50, so it is declared as text rather
                // than a number.
                interviewerid = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "interviewerid", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    false, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // companyid is an optional Integer.
                companyid = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "companyid", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // language is an Integer, the same type the lang columns of the _lang tables use.
                language = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "language", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // iterationid is an optional Integer; respondent also declares an iterationid
                // field.
                iterationid = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "iterationid", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // The first of seven Datetime columns in this table. Like all Datetime columns
                // here, it has size 0 and is optional.
                search_start = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "search_start", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // interview_start is an optional Datetime.
                interview_start = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "interview_start", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // interview_end is an optional Datetime, with no flag linking it to
                // interview_start.
                interview_end = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "interview_end", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // search is an Integer, separate from the Datetime search_start column above.
                search = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "search", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // The size of 20 is the smallest non-zero length limit in this file.
                status = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "status", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    false, // required
                    20, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // state is an Integer, while status above is VarChar, so the two are declared with
                // different types.
                state = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "state", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // time is declared as an Integer, not a Datetime.
                time = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "time", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // quotas_updated_flag is an Integer rather than a Bool, matching how variable_flag
                // is declared in responsetable_map.
                quotas_updated_flag = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "quotas_updated_flag", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // The Guid type with required true makes rowguid the only required column in this
                // table apart from responseid, even though it is not a key.
                rowguid = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "rowguid", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Guid, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // lastcomplete is an optional Datetime.
                lastcomplete = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "lastcomplete", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // last_touched is an optional Datetime.
                last_touched = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "last_touched", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // The defined name "__channels__" keeps its leading and trailing double
                // underscores, and the Hashtable key below uses the same string.
                channels = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "__channels__", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // surveypackage_version is an optional Integer.
                surveypackage_version = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "surveypackage_version", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // its is an optional Integer with the same settings as surveypackage_version.
                its = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "its", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // The defined name "PanelistCreatedDate" differs from the field name createdDate,
                // and the Hashtable key follows the defined name.
                createdDate = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "PanelistCreatedDate", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // The defined name "PanelistModifiedDate" differs from the field name
                // modifiedDate.
                modifiedDate = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "PanelistModifiedDate", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Datetime, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // live_quota_state is the only Bool column in response_control.
                live_quota_state = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "live_quota_state", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Bool, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // SurveyRouterTargetUrl is VarChar with a limit of 2000, the same length as
                // callblockstate.
                surveyRouterTargetUrl = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "SurveyRouterTargetUrl", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    false, // required
                    2000, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // first_question_on_last_page_displayed is VarChar of size 50.
                first_question_on_last_page_displayed = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "first_question_on_last_page_displayed", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    false, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // lastchannel is an optional Integer.
                lastchannel = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "lastchannel", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // lastdevicetype is an optional Integer.
                lastdevicetype = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "lastdevicetype", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // lastrenderingmode is an optional Integer.
                lastrenderingmode = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "lastrenderingmode", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // callblockstate is VarChar of size 2000.
                callblockstate = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "callblockstate", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    false, // required
                    2000, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // interview_state is the last column built, so it is appended at index 29.
                interview_state = new ColumnDefinition(
                    TableDefinitions.response_control, //tableDef
                    "interview_state", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, // dataType,
                    false, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
            
                // These thirty pairs must stay in step with the constructor calls above. Each key
                // has to equal the defined name passed there, or a lookup by the name stored on
                // the definition would miss.
                Columns["responseid"] = responseid;
                OrderedColumns.Add(responseid);
                Columns["respid"] = respid;
                OrderedColumns.Add(respid);
                Columns["interviewerid"] = interviewerid;
                OrderedColumns.Add(interviewerid);
                Columns["companyid"] = companyid;
                OrderedColumns.Add(companyid);
                Columns["language"] = language;
                OrderedColumns.Add(language);
                Columns["iterationid"] = iterationid;
                OrderedColumns.Add(iterationid);
                Columns["search_start"] = search_start;
                OrderedColumns.Add(search_start);
                Columns["interview_start"] = interview_start;
                OrderedColumns.Add(interview_start);
                Columns["interview_end"] = interview_end;
                OrderedColumns.Add(interview_end);
                Columns["search"] = search;
                OrderedColumns.Add(search);
                Columns["status"] = status;
                OrderedColumns.Add(status);
                Columns["state"] = state;
                OrderedColumns.Add(state);
                Columns["time"] = time;
                OrderedColumns.Add(time);
                Columns["quotas_updated_flag"] = quotas_updated_flag;
                OrderedColumns.Add(quotas_updated_flag);
                Columns["rowguid"] = rowguid;
                OrderedColumns.Add(rowguid);
                Columns["lastcomplete"] = lastcomplete;
                OrderedColumns.Add(lastcomplete);
                Columns["last_touched"] = last_touched;
                OrderedColumns.Add(last_touched);
                // The key is "__channels__" rather than "channels", matching the defined name.
                Columns["__channels__"] = channels;
                OrderedColumns.Add(channels);
                Columns["surveypackage_version"] = surveypackage_version;
                OrderedColumns.Add(surveypackage_version);
                Columns["its"] = its;
                OrderedColumns.Add(its);
                // The keys for createdDate and modifiedDate use the Panelist-prefixed defined
                // names.
                Columns["PanelistCreatedDate"] = createdDate;
                OrderedColumns.Add(createdDate);
                Columns["PanelistModifiedDate"] = modifiedDate;
                OrderedColumns.Add(modifiedDate);
                Columns["live_quota_state"] = live_quota_state;
                OrderedColumns.Add(live_quota_state);
                // The key "SurveyRouterTargetUrl" starts with an uppercase letter, unlike the
                // field surveyRouterTargetUrl.
                Columns["SurveyRouterTargetUrl"] = surveyRouterTargetUrl;
                OrderedColumns.Add(surveyRouterTargetUrl);
                Columns["first_question_on_last_page_displayed"] = first_question_on_last_page_displayed;
                OrderedColumns.Add(first_question_on_last_page_displayed);
                Columns["lastchannel"] = lastchannel;
                OrderedColumns.Add(lastchannel);
                Columns["lastdevicetype"] = lastdevicetype;
                OrderedColumns.Add(lastdevicetype);
                Columns["lastrenderingmode"] = lastrenderingmode;
                OrderedColumns.Add(lastrenderingmode);
                Columns["callblockstate"] = callblockstate;
                OrderedColumns.Add(callblockstate);
                Columns["interview_state"] = interview_state;
                OrderedColumns.Add(interview_state);
            }

            /// <summary>
            /// Returns the shared static Hashtable of thirty entries. Changes made through it are
            /// visible to every response_control instance.
            /// </summary>
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared static ArrayList in constructor order.
            /// </summary>
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>  
        /// Collection of ColumnDefinition objects, 
        /// based on table: MasterFieldLang
        /// <para>
        /// Columns: Id, ParentId, Lang, ChildKey, Text, ShortText
        /// </para>
        /// 
        /// </summary>
        public class MasterFieldLang : ColumnDefinitionCollection
        {
            /// <summary>
            /// Keyed by defined name, including the capital letters used here: "Id", "ParentId",
            /// "Lang", "ChildKey", "Text" and "ShortText".
            /// </summary>
            static readonly System.Collections.Hashtable Columns;
            /// <summary>
            /// Holds the six columns in constructor order, with Id at index 0 and ShortText at
            /// index 5.
            /// </summary>
            static readonly System.Collections.ArrayList OrderedColumns;
            public static ColumnDefinition Id;
            public static ColumnDefinition ParentId;
            public static ColumnDefinition Lang;
            public static ColumnDefinition ChildKey;
            public static ColumnDefinition Text;
            public static ColumnDefinition ShortText;
            /// <summary>
            /// Builds six columns. Id is auto-increment but not a key, while ParentId, Lang and
            /// ChildKey together form a three-part key.
            /// </summary>
            static MasterFieldLang()
            {
                Columns = new System.Collections.Hashtable();
                OrderedColumns = new System.Collections.ArrayList();
                // Id is required and auto-increment, but its primaryKey flag is false, so it is
                // not part of the key even though its value is marked as generated.
                Id = new ColumnDefinition(
                    TableDefinitions.MasterFieldLang, //tableDef
                    "Id", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    true // autoIncrement
                );				
                // The first of three key columns. ParentId, Lang and ChildKey are all required and
                // all flagged as primary key.
                ParentId = new ColumnDefinition(
                    TableDefinitions.MasterFieldLang, //tableDef
                    "ParentId", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // The second key column, an Integer like the lang columns of the lowercase _lang
                // tables.
                Lang = new ColumnDefinition(
                    TableDefinitions.MasterFieldLang, //tableDef
                    "Lang", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // The third key column, a VarChar of size 50. For example, ParentId 5, Lang 9 with
                // ChildKey "x" and the same pair with ChildKey "y" are two distinct keys.
                ChildKey = new ColumnDefinition(
                    TableDefinitions.MasterFieldLang, //tableDef
                    "ChildKey", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    true, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // Optional NVarChar of size 2000.
                Text = new ColumnDefinition(
                    TableDefinitions.MasterFieldLang, //tableDef
                    "Text", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, // dataType,
                    false, // required
                    2000, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
                // Optional NVarChar of size 255, matching shorttext in field_lang.
                ShortText = new ColumnDefinition(
                    TableDefinitions.MasterFieldLang, //tableDef
                    "ShortText", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, // dataType,
                    false, // required
                    255, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
            
                // Registration order puts Id first, ahead of the three key columns, so key columns
                // do not occupy the first positions of OrderedColumns.
                Columns["Id"] = Id;
                OrderedColumns.Add(Id);
                Columns["ParentId"] = ParentId;
                OrderedColumns.Add(ParentId);
                Columns["Lang"] = Lang;
                OrderedColumns.Add(Lang);
                Columns["ChildKey"] = ChildKey;
                OrderedColumns.Add(ChildKey);
                Columns["Text"] = Text;
                OrderedColumns.Add(Text);
                Columns["ShortText"] = ShortText;
                OrderedColumns.Add(ShortText);
            }

            /// <summary>
            /// Returns the shared static Hashtable. Keys are case-sensitive, so "id" or "parentid"
            /// return null.
            /// </summary>
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared static ArrayList in constructor order.
            /// </summary>
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>  
        /// Collection of ColumnDefinition objects, 
        /// based on table: MasterLookupLang
        /// <para>
        /// Columns: Id, ParentId, Lang, ChildKey, Text
        /// </para>
        /// 
        /// </summary>
        public class MasterLookupLang : ColumnDefinitionCollection
        {
            /// <summary>
            /// Keyed by the five defined names "Id", "ParentId", "Lang", "ChildKey" and "Text".
            /// </summary>
            static readonly System.Collections.Hashtable Columns;
            /// <summary>
            /// Holds the five columns in constructor order, with Id at index 0 and Text at index 4.
            /// </summary>
            static readonly System.Collections.ArrayList OrderedColumns;
            public static ColumnDefinition Id;
            public static ColumnDefinition ParentId;
            public static ColumnDefinition Lang;
            public static ColumnDefinition ChildKey;
            public static ColumnDefinition Text;
            /// <summary>
            /// Builds the same columns as MasterFieldLang without ShortText: an auto-increment Id
            /// outside the key, plus the three-part key of ParentId, Lang and ChildKey.
            /// </summary>
            static MasterLookupLang()
            {
                Columns = new System.Collections.Hashtable();
                OrderedColumns = new System.Collections.ArrayList();
                // Required and auto-increment, with the primaryKey flag false.
                Id = new ColumnDefinition(
                    TableDefinitions.MasterLookupLang, //tableDef
                    "Id", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    true // autoIncrement
                );				
                // The first part of the three-part key.
                ParentId = new ColumnDefinition(
                    TableDefinitions.MasterLookupLang, //tableDef
                    "ParentId", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // The second part of the three-part key.
                Lang = new ColumnDefinition(
                    TableDefinitions.MasterLookupLang, //tableDef
                    "Lang", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.Integer, // dataType,
                    true, // required
                    0, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // The third part of the key, a VarChar of size 50. Two rows may share ParentId and
                // Lang as long as their ChildKey values differ.
                ChildKey = new ColumnDefinition(
                    TableDefinitions.MasterLookupLang, //tableDef
                    "ChildKey", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.VarChar, // dataType,
                    true, // required
                    50, // size
                    0, // scale
                    0, // localeId
                    true, // primaryKey
                    false // autoIncrement
                );				
                // The only optional column in this table.
                Text = new ColumnDefinition(
                    TableDefinitions.MasterLookupLang, //tableDef
                    "Text", // definedName,
                    Tortebex.Framework.Common.TortebexConstants.SqlParamType.NVarChar, // dataType,
                    false, // required
                    2000, // size
                    0, // scale
                    0, // localeId
                    false, // primaryKey
                    false // autoIncrement
                );				
            
                // The five inserts follow the constructor order exactly, so OrderedColumns lines
                // up with the order the columns were built.
                Columns["Id"] = Id;
                OrderedColumns.Add(Id);
                Columns["ParentId"] = ParentId;
                OrderedColumns.Add(ParentId);
                Columns["Lang"] = Lang;
                OrderedColumns.Add(Lang);
                Columns["ChildKey"] = ChildKey;
                OrderedColumns.Add(ChildKey);
                Columns["Text"] = Text;
                OrderedColumns.Add(Text);
            }

            /// <summary>
            /// Returns the shared static Hashtable of five entries.
            /// </summary>
            public override System.Collections.Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared static ArrayList of five entries.
            /// </summary>
            public override System.Collections.ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>  
        /// Collection of ColumnDefinition objects, 
        /// based on table: respondent
        /// <para>
        /// Columns: respid, sid, last_handled, callback, interviewerid, tries, never_again, in_use, not_in_quota, iterationid, order, comment, sample_category, noOfEmailsSent, quotas_updated_flag, rowguid, userid, LastUpdated, CapiInterviewerId, smtpstatus, smtpcode, smtpTaskId, smtpStatusDate, email, FirstEmailedDate
        /// </para>
        /// 
        /// </summary>
        public partial class respondent : ColumnDefinitionCollection
        {
            /// <summary>
            /// static readonly, so it can be assigned only in a static initializer or a static
            /// constructor of respondent. After that the reference is fixed, though its entries can
            /// still change.
            /// </summary>
            static readonly System.Collections.Hashtable Columns;
            /// <summary>
            /// Also static readonly, under the same rule as Columns.
            /// </summary>
            static readonly System.Collections.ArrayList OrderedColumns;
            /// <summary>
            /// respid matches the name of a column in response_control, but it is a separate field
            /// on a separate class.
            /// </summary>
            public static ColumnDefinition respid;
            public static ColumnDefinition sid;
            public static ColumnDefinition last_handled;
            /// <summary>
            /// The twenty-five public static fields below are not readonly, so any code can replace
            /// them. Doing so would not change what the collections hold.
            /// </summary>
            public static ColumnDefinition callback;
            public static ColumnDefinition interviewerid;
            public static ColumnDefinition tries;
            public static ColumnDefinition never_again;
            public static ColumnDefinition in_use;
            public static ColumnDefinition not_in_quota;
            public static ColumnDefinition iterationid;
            public static ColumnDefinition order;
            public static ColumnDefinition comment;
            public static ColumnDefinition sample_category;
            public static ColumnDefinition noOfEmailsSent;
            /// <summary>
            /// quotas_updated_flag and rowguid share their names with fields in response_control,
            /// but each class holds its own definitions.
            /// </summary>
            public static ColumnDefinition quotas_updated_flag;
            public static ColumnDefinition rowguid;
            public static ColumnDefinition userid;
            public static ColumnDefinition LastUpdated;
            public static ColumnDefinition CapiInterviewerId;
            /// <summary>
            /// smtpstatus, smtpcode, smtpTaskId and smtpStatusDate are four independent fields.
            /// Their names use mixed casing, and a lookup by name must match each one exactly.
            /// </summary>
            public static ColumnDefinition smtpstatus;
            public static ColumnDefinition smtpcode;
            public static ColumnDefinition smtpTaskId;
            public static ColumnDefinition smtpStatusDate;
            public static ColumnDefinition email;
            /// <summary>
            /// FirstEmailedDate is the last of the twenty-five fields declared for respondent.
            /// </summary>
            public static ColumnDefinition FirstEmailedDate;
        }

    }
}
