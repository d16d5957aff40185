/*
 * Defines a strongly typed DataSet, HierDsSchema, and its nested formRow class, which wraps a
 * System.Data.DataRow with one typed property per cell of the form table. Each getter reads
 * through the DataRow indexer, using a DataColumn member of the row's tableform reference. It
 * casts the boxed value to the property's CLR type and rethrows the InvalidCastException that a
 * DBNull cell causes as a StrongTypingException. Setters write straight through the same indexer,
 * so normal DataRow change tracking and column events apply. Paired IsXNull and SetXNull methods
 * test for or store DBNull, and callers should test before reading any cell that may be empty.
 */
namespace Tortebex.Lormenia.Core.Common.Schema {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Diagnostics.DebuggerStepThrough()]
    public partial class HierDsSchema : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public partial class formRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The getter can only return a string. When the cell holds DBNull.Value, the cast to
            /// string fails, because DBNull is not a string, and the catch below turns that into a
            /// StrongTypingException. Callers that may meet an empty cell should call
            /// IsprecodemaskNull first instead of catching the exception.
            /// </summary>
            public string precodemask {
                get {
                    try {
                        // Indexing by the DataColumn object from tableform, rather than by column
                        // name, avoids a name lookup on every read. The indexer returns the row's
                        // default version: the proposed value while an edit is open, the current
                        // value otherwise.
                        return ((string)(this[this.tableform.precodemaskColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The original InvalidCastException is kept as InnerException.
                        // StrongTypingException derives from DataException, so catch blocks
                        // written for DataException also catch this.
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    // The write goes through the DataRow indexer. Outside a BeginEdit/EndEdit
                    // block, an Unchanged row becomes Modified and an Added row stays Added, and
                    // the table raises its ColumnChanging and ColumnChanged events around the
                    // write.
                    this[this.tableform.precodemaskColumn] = value;
                }
            }
            
            /// <summary>
            /// Same read/write pattern as precodemask, but on a separate cell. A null in one of
            /// these two columns says nothing about the other, so each needs its own Is...Null
            /// check.
            /// </summary>
            public string scaleprecodemask {
                get {
                    try {
                        // The cast is a reference conversion, so a non-null string comes back as
                        // the exact object stored in the cell.
                        return ((string)(this[this.tableform.scaleprecodemaskColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.scaleprecodemaskColumn] = value;
                }
            }
            
            /// <summary>
            /// Assigning an empty string stores an empty string, not DBNull. Only SetcolumnmaskNull
            /// empties the cell, and IscolumnmaskNull is the way to tell the two states apart.
            /// </summary>
            public string columnmask {
                get {
                    try {
                        return ((string)(this[this.tableform.columnmaskColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.columnmaskColumn] = value;
                }
            }
            
            /// <summary>
            /// String accessor on its own column. The value is stored and returned as is, with no
            /// trimming or validation in this accessor.
            /// </summary>
            public string validation_code {
                get {
                    try {
                        // If the cell was emptied with Setvalidation_codeNull, this cast fails and
                        // the getter throws instead of returning null.
                        return ((string)(this[this.tableform.validation_codeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.validation_codeColumn] = value;
                }
            }
            
            /// <summary>
            /// First int accessor. The cast here is an unboxing, which succeeds only when the cell
            /// holds a value boxed as exactly Int32. Example: with the cell at DBNull, reading
            /// fieldwidth throws StrongTypingException rather than returning 0.
            /// </summary>
            public int fieldwidth {
                get {
                    try {
                        return ((int)(this[this.tableform.fieldwidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                // This setter takes a non-nullable int, so it cannot write DBNull.
                // SetfieldwidthNull is the way back to an empty cell.
                set {
                    this[this.tableform.fieldwidthColumn] = value;
                }
            }
            
            /// <summary>
            /// rows and cols below are independent cells. Reading rows when cols is DBNull works,
            /// as long as rows itself holds an Int32.
            /// </summary>
            public int rows {
                get {
                    try {
                        return ((int)(this[this.tableform.rowsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.rowsColumn] = value;
                }
            }
            
            /// <summary>
            /// Same unboxing rule as rows. A caller reading both should check IsrowsNull and
            /// IscolsNull separately before touching either property.
            /// </summary>
            public int cols {
                get {
                    try {
                        return ((int)(this[this.tableform.colsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.colsColumn] = value;
                }
            }
            
            /// <summary>
            /// listrows follows the same pattern on its own column. It is not derived from rows;
            /// each value is whatever was last stored in its cell.
            /// </summary>
            public int listrows {
                get {
                    try {
                        return ((int)(this[this.tableform.listrowsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.listrowsColumn] = value;
                }
            }
            
            /// <summary>
            /// Independent int cell, paired with IslistcolsNull and SetlistcolsNull further down.
            /// </summary>
            public int listcols {
                get {
                    try {
                        return ((int)(this[this.tableform.listcolsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.listcolsColumn] = value;
                }
            }
            
            /// <summary>
            /// Int accessor. Nothing here relates precision to scale; each accepts any int,
            /// including negatives, unless column settings defined outside this accessor reject it.
            /// </summary>
            public int precision {
                get {
                    try {
                        return ((int)(this[this.tableform.precisionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.precisionColumn] = value;
                }
            }
            
            /// <summary>
            /// Same pattern as precision, on the scale cell, guarded by IsscaleNull.
            /// </summary>
            public int scale {
                get {
                    try {
                        return ((int)(this[this.tableform.scaleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.scaleColumn] = value;
                }
            }
            
            /// <summary>
            /// First double accessor. Unboxing to double needs a value boxed as Double, so the
            /// stored object must be exactly that type for the getter to return.
            /// </summary>
            public double lowerlimit {
                get {
                    try {
                        return ((double)(this[this.tableform.lowerlimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.lowerlimitColumn] = value;
                }
            }
            
            /// <summary>
            /// No ordering between lowerlimit and upperlimit is checked here. Either can be set to
            /// any double, including NaN or infinity, and either can be DBNull while the other
            /// holds a value.
            /// </summary>
            public double upperlimit {
                get {
                    try {
                        return ((double)(this[this.tableform.upperlimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.upperlimitColumn] = value;
                }
            }
            
            /// <summary>
            /// DateTime is a value type, so an empty cell cannot come back as null. Call
            /// IsmindateNull first, or the getter throws StrongTypingException.
            /// </summary>
            public System.DateTime mindate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableform.mindateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                // Assigning default(DateTime) stores that value; it does not empty the cell. Only
                // writing DBNull through the indexer does.
                set {
                    this[this.tableform.mindateColumn] = value;
                }
            }
            
            /// <summary>
            /// Same as mindate, on its own cell. No check that maxdate is later than mindate
            /// happens in these accessors.
            /// </summary>
            public System.DateTime maxdate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableform.maxdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.maxdateColumn] = value;
                }
            }
            
            /// <summary>
            /// Despite the flag_ prefix, this cell is read as int, not bool. The accessor passes
            /// any integer through unchanged, so code that tests it decides how values other than 0
            /// and 1 are treated.
            /// </summary>
            public int flag_dropdown {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_dropdownColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_dropdownColumn] = value;
                }
            }
            
            /// <summary>
            /// Int flag accessor with the same DBNull rule. Check Isflag_randomizeNull first.
            /// </summary>
            public int flag_randomize {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_randomizeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_randomizeColumn] = value;
                }
            }
            
            /// <summary>
            /// Int flag on its own column. Its null state is reported by Isflag_backgroundvarNull.
            /// </summary>
            public int flag_backgroundvar {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_backgroundvarColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_backgroundvarColumn] = value;
                }
            }
            
            /// <summary>
            /// This int column is separate from the bool column read by flag_panelvarVisible
            /// further down. Writing one never changes the other.
            /// </summary>
            public int flag_panelvar {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_panelvarColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_panelvarColumn] = value;
                }
            }
            
            /// <summary>
            /// Int flag accessor. Setflag_quotavarNull is the only way to empty the cell, because
            /// this setter takes a non-nullable int.
            /// </summary>
            public int flag_quotavar {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_quotavarColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_quotavarColumn] = value;
                }
            }
            
            /// <summary>
            /// Int flag, guarded by Isflag_orderedNull, the last null check in this class.
            /// </summary>
            public int flag_ordered {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_orderedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_orderedColumn] = value;
                }
            }
            
            /// <summary>
            /// Int flag on its own column. Reading it when the cell is DBNull throws rather than
            /// returning 0.
            /// </summary>
            public int flag_hiddenvar {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_hiddenvarColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_hiddenvarColumn] = value;
                }
            }
            
            public int flag_notrequired {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_notrequiredColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_notrequiredColumn] = value;
                }
            }
            
            /// <summary>
            /// Int flag accessor following the same getter and setter pattern as the flags above.
            /// </summary>
            public int flag_open {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_openColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_openColumn] = value;
                }
            }
            
            public int flag_password {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_passwordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_passwordColumn] = value;
                }
            }
            
            public int flag_numeric {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_numericColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_numericColumn] = value;
                }
            }
            
            /// <summary>
            /// flag_lowerinclusive and flag_upperinclusive are plain int cells. Nothing here links
            /// them to lowerlimit or upperlimit or checks their values.
            /// </summary>
            public int flag_lowerinclusive {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_lowerinclusiveColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_lowerinclusiveColumn] = value;
                }
            }
            
            public int flag_upperinclusive {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_upperinclusiveColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_upperinclusiveColumn] = value;
                }
            }
            
            /// <summary>
            /// Int accessor without the flag_ prefix, with the same unboxing rule and DBNull
            /// failure as the other int properties.
            /// </summary>
            public int barred {
                get {
                    try {
                        return ((int)(this[this.tableform.barredColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.barredColumn] = value;
                }
            }
            
            /// <summary>
            /// String accessor; the value is stored and returned as given.
            /// </summary>
            public string open_coding_fieldname {
                get {
                    try {
                        return ((string)(this[this.tableform.open_coding_fieldnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.open_coding_fieldnameColumn] = value;
                }
            }
            
            /// <summary>
            /// Separate string cell. It can be DBNull independently of open_coding_fieldname.
            /// </summary>
            public string open_coding_user {
                get {
                    try {
                        return ((string)(this[this.tableform.open_coding_userColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.open_coding_userColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the stored DateTime as is. This accessor does no time zone conversion and
            /// does not change the Kind property.
            /// </summary>
            public System.DateTime created {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableform.createdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.createdColumn] = value;
                }
            }
            
            /// <summary>
            /// Int accessor on its own cell. It is separate from recoding_level further down.
            /// </summary>
            public int varlevel {
                get {
                    try {
                        return ((int)(this[this.tableform.varlevelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.varlevelColumn] = value;
                }
            }
            
            /// <summary>
            /// The text is stored and returned verbatim. Nothing in this accessor parses, validates
            /// or evaluates it.
            /// </summary>
            public string expression {
                get {
                    try {
                        return ((string)(this[this.tableform.expressionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.expressionColumn] = value;
                }
            }
            
            /// <summary>
            /// Int flag; the same DBNull rule applies as for the other flag_ ints.
            /// </summary>
            public int flag_jscript {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_jscriptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_jscriptColumn] = value;
                }
            }
            
            public int flag_variable {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_variableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_variableColumn] = value;
                }
            }
            
            /// <summary>
            /// ext_lookup_id and ext_lookup_type are independent int cells. Setting one does not
            /// require or change the other.
            /// </summary>
            public int ext_lookup_id {
                get {
                    try {
                        return ((int)(this[this.tableform.ext_lookup_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.ext_lookup_idColumn] = value;
                }
            }
            
            public int ext_lookup_type {
                get {
                    try {
                        return ((int)(this[this.tableform.ext_lookup_typeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.ext_lookup_typeColumn] = value;
                }
            }
            
            /// <summary>
            /// Int accessor. Its null state has no Is...Null check among the methods in this class,
            /// so a guarded read has to use the DataRow IsNull method with the column directly.
            /// </summary>
            public int scrollcontrolmodus {
                get {
                    try {
                        return ((int)(this[this.tableform.scrollcontrolmodusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.scrollcontrolmodusColumn] = value;
                }
            }
            
            public int scrollcontrolsize {
                get {
                    try {
                        return ((int)(this[this.tableform.scrollcontrolsizeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.scrollcontrolsizeColumn] = value;
                }
            }
            
            /// <summary>
            /// answerimagedefault, answerimageselect and answerimageselected are three separate
            /// string cells, each read with the same string cast.
            /// </summary>
            public string answerimagedefault {
                get {
                    try {
                        return ((string)(this[this.tableform.answerimagedefaultColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.answerimagedefaultColumn] = value;
                }
            }
            
            public string answerimageselect {
                get {
                    try {
                        return ((string)(this[this.tableform.answerimageselectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.answerimageselectColumn] = value;
                }
            }
            
            public string answerimageselected {
                get {
                    try {
                        return ((string)(this[this.tableform.answerimageselectedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.answerimageselectedColumn] = value;
                }
            }
            
            /// <summary>
            /// Int accessor, unlike the neighbouring answerimage string properties.
            /// </summary>
            public int answerimagemodus {
                get {
                    try {
                        return ((int)(this[this.tableform.answerimagemodusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.answerimagemodusColumn] = value;
                }
            }
            
            public int flag_gridslider {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_gridsliderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_gridsliderColumn] = value;
                }
            }
            
            /// <summary>
            /// Stored as a string; this accessor does not parse or check its format.
            /// </summary>
            public string slidebarcolor {
                get {
                    try {
                        return ((string)(this[this.tableform.slidebarcolorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.slidebarcolorColumn] = value;
                }
            }
            
            public int flag_autocheckother {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_autocheckotherColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_autocheckotherColumn] = value;
                }
            }
            
            /// <summary>
            /// Int flag with the standard getter and setter pattern.
            /// </summary>
            public int flag_autosum {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_autosumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_autosumColumn] = value;
                }
            }
            
            public int flag_rankedorder {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_rankedorderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_rankedorderColumn] = value;
                }
            }
            
            public int flag_singleslider {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_singlesliderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_singlesliderColumn] = value;
                }
            }
            
            /// <summary>
            /// Unlike the int fieldwidth, answerimagewidth and answerimageheight are string cells.
            /// Their values are kept as text, and any numeric use needs parsing by the caller.
            /// </summary>
            public string answerimagewidth {
                get {
                    try {
                        return ((string)(this[this.tableform.answerimagewidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.answerimagewidthColumn] = value;
                }
            }
            
            public string answerimageheight {
                get {
                    try {
                        return ((string)(this[this.tableform.answerimageheightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.answerimageheightColumn] = value;
                }
            }
            
            /// <summary>
            /// answerlist_order and scale_order are separate int cells that are read and written
            /// independently.
            /// </summary>
            public int answerlist_order {
                get {
                    try {
                        return ((int)(this[this.tableform.answerlist_orderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.answerlist_orderColumn] = value;
                }
            }
            
            public int scale_order {
                get {
                    try {
                        return ((int)(this[this.tableform.scale_orderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.scale_orderColumn] = value;
                }
            }
            
            /// <summary>
            /// Read as int, not bool. The accessor returns whatever Int32 is stored.
            /// </summary>
            public int has_weights {
                get {
                    try {
                        return ((int)(this[this.tableform.has_weightsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.has_weightsColumn] = value;
                }
            }
            
            /// <summary>
            /// String accessor; the stored text is returned unchanged.
            /// </summary>
            public string parent3dgrid {
                get {
                    try {
                        return ((string)(this[this.tableform.parent3dgridColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.parent3dgridColumn] = value;
                }
            }
            
            public int benchmark_type {
                get {
                    try {
                        return ((int)(this[this.tableform.benchmark_typeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.benchmark_typeColumn] = value;
                }
            }
            
            /// <summary>
            /// Int flag with the usual DBNull rule.
            /// </summary>
            public int flag_isbitstreamvariable {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_isbitstreamvariableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_isbitstreamvariableColumn] = value;
                }
            }
            
            public int flag_isdate {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_isdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_isdateColumn] = value;
                }
            }
            
            public int flag_isimageupload {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_isimageuploadColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_isimageuploadColumn] = value;
                }
            }
            
            /// <summary>
            /// Int accessor. This code does not compare the value with anything; it only reads and
            /// writes the cell.
            /// </summary>
            public int dataWriteAccessLevel {
                get {
                    try {
                        return ((int)(this[this.tableform.dataWriteAccessLevelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.dataWriteAccessLevelColumn] = value;
                }
            }
            
            /// <summary>
            /// Despite its name, this property is typed int, and its cell must hold a boxed Int32
            /// for the getter to succeed.
            /// </summary>
            public int isBoolean {
                get {
                    try {
                        return ((int)(this[this.tableform.isBooleanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.isBooleanColumn] = value;
                }
            }
            
            public int characteristic {
                get {
                    try {
                        return ((int)(this[this.tableform.characteristicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.characteristicColumn] = value;
                }
            }
            
            public int flag_disabled {
                get {
                    try {
                        return ((int)(this[this.tableform.flag_disabledColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_disabledColumn] = value;
                }
            }
            
            /// <summary>
            /// String accessor on its own column; empty string and DBNull remain distinct states.
            /// </summary>
            public string question_category {
                get {
                    try {
                        return ((string)(this[this.tableform.question_categoryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.question_categoryColumn] = value;
                }
            }
            
            /// <summary>
            /// First bool accessor. The cell must hold a boxed Boolean; an Int32 0 or 1 stored
            /// there would not unbox to bool and would land in the catch.
            /// </summary>
            public bool hasloopreference {
                get {
                    try {
                        return ((bool)(this[this.tableform.hasloopreferenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.hasloopreferenceColumn] = value;
                }
            }
            
            /// <summary>
            /// Bool accessor. It is separate from recoding_expression and recoding_level, which are
            /// read below from their own cells.
            /// </summary>
            public bool flag_recoding {
                get {
                    try {
                        return ((bool)(this[this.tableform.flag_recodingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_recodingColumn] = value;
                }
            }
            
            /// <summary>
            /// String accessor; the text is stored and returned verbatim.
            /// </summary>
            public string recoding_expression {
                get {
                    try {
                        return ((string)(this[this.tableform.recoding_expressionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.recoding_expressionColumn] = value;
                }
            }
            
            /// <summary>
            /// Int accessor with the same unboxing rule as the other int cells.
            /// </summary>
            public int recoding_level {
                get {
                    try {
                        return ((int)(this[this.tableform.recoding_levelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.recoding_levelColumn] = value;
                }
            }
            
            /// <summary>
            /// Bool cell that is distinct from the int cell behind flag_panelvar.
            /// </summary>
            public bool flag_panelvarVisible {
                get {
                    try {
                        return ((bool)(this[this.tableform.flag_panelvarVisibleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_panelvarVisibleColumn] = value;
                }
            }
            
            /// <summary>
            /// This property indexes the row with tableform.flag_transpose rather than a member
            /// ending in Column. Used as an indexer argument, that member has to be of a type the
            /// DataRow indexer accepts: a DataColumn, a column name string or an ordinal int.
            /// </summary>
            public bool flag_transpose {
                get {
                    try {
                        // The bool unboxing rule still applies: only a stored Boolean is returned;
                        // DBNull or another type throws.
                        return ((bool)(this[this.tableform.flag_transpose]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_transpose] = value;
                }
            }
            
            /// <summary>
            /// Indexed through tableform.flag_excludefromreporting, in the same way as
            /// flag_transpose above.
            /// </summary>
            public bool flag_excludefromreporting {
                get {
                    try {
                        return ((bool)(this[this.tableform.flag_excludefromreporting]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_excludefromreporting] = value;
                }
            }
            
            /// <summary>
            /// Same indexing form as the two properties above, with the same bool unboxing rule on
            /// read.
            /// </summary>
            public bool flag_issingleinreporting {
                get {
                    try {
                        return ((bool)(this[this.tableform.flag_issingleinreporting]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableform.flag_issingleinreporting] = value;
                }
            }
            
            /// <summary>
            /// DataRow.IsNull with a DataColumn returns true only for a DBNull cell. The Is and Set
            /// pairs from here on cover the cells read above, plus formid, type, poetid, formname,
            /// loopid and loopstate_tableid.
            /// </summary>
            public bool IsformidNull() {
                return this.IsNull(this.tableform.formidColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is the same object as DBNull.Value. If the column disallows DBNull,
            /// the DataColumn rejects this write with NoNullAllowedException.
            /// </summary>
            public void SetformidNull() {
                this[this.tableform.formidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the type cell, following the same pattern as IsformidNull.
            /// </summary>
            public bool IstypeNull() {
                return this.IsNull(this.tableform.typeColumn);
            }
            
            /// <summary>
            /// Writing DBNull is an ordinary cell write, so it updates RowState and raises column
            /// events like any setter.
            /// </summary>
            public void SettypeNull() {
                this[this.tableform.typeColumn] = global::System.Convert.DBNull;
            }
            
            public bool IspoetidNull() {
                return this.IsNull(this.tableform.poetidColumn);
            }
            
            /// <summary>
            /// Empties the poetid cell. A later IspoetidNull returns true until a non-null value is
            /// written.
            /// </summary>
            public void SetpoetidNull() {
                this[this.tableform.poetidColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsformnameNull() {
                return this.IsNull(this.tableform.formnameColumn);
            }
            
            public void SetformnameNull() {
                this[this.tableform.formnameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the loopid cell.
            /// </summary>
            public bool IsloopidNull() {
                return this.IsNull(this.tableform.loopidColumn);
            }
            
            public void SetloopidNull() {
                this[this.tableform.loopidColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isloopstate_tableidNull() {
                return this.IsNull(this.tableform.loopstate_tableidColumn);
            }
            
            /// <summary>
            /// Empties the loopstate_tableid cell through the same DBNull write as the other
            /// SetXNull methods.
            /// </summary>
            public void Setloopstate_tableidNull() {
                this[this.tableform.loopstate_tableidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true only for DBNull. A cell holding an empty string returns false, and the
            /// precodemask getter then returns that empty string.
            /// </summary>
            public bool IsprecodemaskNull() {
                return this.IsNull(this.tableform.precodemaskColumn);
            }
            
            public void SetprecodemaskNull() {
                this[this.tableform.precodemaskColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsscaleprecodemaskNull() {
                return this.IsNull(this.tableform.scaleprecodemaskColumn);
            }
            
            public void SetscaleprecodemaskNull() {
                this[this.tableform.scaleprecodemaskColumn] = global::System.Convert.DBNull;
            }
            
            public bool IscolumnmaskNull() {
                return this.IsNull(this.tableform.columnmaskColumn);
            }
            
            public void SetcolumnmaskNull() {
                this[this.tableform.columnmaskColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isvalidation_codeNull() {
                return this.IsNull(this.tableform.validation_codeColumn);
            }
            
            public void Setvalidation_codeNull() {
                this[this.tableform.validation_codeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// A typical guarded read is: int w = row.IsfieldwidthNull() ? 0 : row.fieldwidth; The
            /// fallback value is the caller's choice, because the getter never supplies a default.
            /// </summary>
            public bool IsfieldwidthNull() {
                return this.IsNull(this.tableform.fieldwidthColumn);
            }
            
            public void SetfieldwidthNull() {
                this[this.tableform.fieldwidthColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsrowsNull() {
                return this.IsNull(this.tableform.rowsColumn);
            }
            
            /// <summary>
            /// After this call, reading rows throws StrongTypingException until an int is assigned
            /// again.
            /// </summary>
            public void SetrowsNull() {
                this[this.tableform.rowsColumn] = global::System.Convert.DBNull;
            }
            
            public bool IscolsNull() {
                return this.IsNull(this.tableform.colsColumn);
            }
            
            public void SetcolsNull() {
                this[this.tableform.colsColumn] = global::System.Convert.DBNull;
            }
            
            public bool IslistrowsNull() {
                return this.IsNull(this.tableform.listrowsColumn);
            }
            
            public void SetlistrowsNull() {
                this[this.tableform.listrowsColumn] = global::System.Convert.DBNull;
            }
            
            public bool IslistcolsNull() {
                return this.IsNull(this.tableform.listcolsColumn);
            }
            
            public void SetlistcolsNull() {
                this[this.tableform.listcolsColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for precision. It is the only way to read that cell without risking an
            /// exception.
            /// </summary>
            public bool IsprecisionNull() {
                return this.IsNull(this.tableform.precisionColumn);
            }
            
            public void SetprecisionNull() {
                this[this.tableform.precisionColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsscaleNull() {
                return this.IsNull(this.tableform.scaleColumn);
            }
            
            public void SetscaleNull() {
                this[this.tableform.scaleColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards lowerlimit. Checking IsupperlimitNull tells nothing about this cell.
            /// </summary>
            public bool IslowerlimitNull() {
                return this.IsNull(this.tableform.lowerlimitColumn);
            }
            
            /// <summary>
            /// Empties lowerlimit. The double setter cannot do this, because it takes a
            /// non-nullable double.
            /// </summary>
            public void SetlowerlimitNull() {
                this[this.tableform.lowerlimitColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsupperlimitNull() {
                return this.IsNull(this.tableform.upperlimitColumn);
            }

            /// <summary>
            /// Guard for the mindate getter. A DateTime cell left empty cannot be read any other
            /// way without throwing.
            /// </summary>
            public bool IsmindateNull()
            {
                return this.IsNull(this.tableform.mindateColumn);
            }

            /// <summary>
            /// Guard for maxdate, used the same way as IsmindateNull.
            /// </summary>
            public bool IsmaxdateNull()
            {
                return this.IsNull(this.tableform.maxdateColumn);
            }
            
            /// <summary>
            /// Where this method sits among the members has no effect; it empties the upperlimit
            /// cell like its siblings.
            /// </summary>
            public void SetupperlimitNull() {
                this[this.tableform.upperlimitColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isflag_dropdownNull() {
                return this.IsNull(this.tableform.flag_dropdownColumn);
            }
            
            public void Setflag_dropdownNull() {
                this[this.tableform.flag_dropdownColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the flag_randomize cell.
            /// </summary>
            public bool Isflag_randomizeNull() {
                return this.IsNull(this.tableform.flag_randomizeColumn);
            }
            
            public void Setflag_randomizeNull() {
                this[this.tableform.flag_randomizeColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isflag_backgroundvarNull() {
                return this.IsNull(this.tableform.flag_backgroundvarColumn);
            }
            
            public void Setflag_backgroundvarNull() {
                this[this.tableform.flag_backgroundvarColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isflag_panelvarNull() {
                return this.IsNull(this.tableform.flag_panelvarColumn);
            }
            
            /// <summary>
            /// Empties the int cell behind flag_panelvar only; the bool cell behind
            /// flag_panelvarVisible is unchanged.
            /// </summary>
            public void Setflag_panelvarNull() {
                this[this.tableform.flag_panelvarColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isflag_quotavarNull() {
                return this.IsNull(this.tableform.flag_quotavarColumn);
            }
            
            public void Setflag_quotavarNull() {
                this[this.tableform.flag_quotavarColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for flag_ordered. Call it before reading that property to avoid the
            /// StrongTypingException its getter throws on DBNull.
            /// </summary>
            public bool Isflag_orderedNull() {
                return this.IsNull(this.tableform.flag_orderedColumn);
            }
        }
    }
}
#pragma warning restore 1591
