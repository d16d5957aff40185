/*
 * Describes database tables as static column metadata. Each nested class under ColumnDefinitions
 * stands for one table and holds one ColumnDefinition per column, built from the table's
 * TableDefinitions entry, the column name, a TortebexConstants.SqlParamType and a fixed run of
 * numbers and flags. A static constructor registers each definition twice: by name in a Hashtable,
 * and by position in an ArrayList. Callers can then both look a column up and walk the columns in
 * a stable order. The GetColumns and GetOrderedColumns overrides hand out those same static
 * collections through the ColumnDefinitionCollection base type, so shared code can treat any table
 * alike.
 */
namespace Tortebex.Framework.DataService.RDataAccess
{
    using Tortebex.Framework.Common;
    using System.Collections;

    public partial struct ColumnDefinitions
    {
        public partial class recurrencepattern : ColumnDefinitionCollection
        {
            /// <summary>
            /// For recurrencepattern the collections and every definition are created inside the
            /// static constructor rather than by field initializers, so everything happens strictly
            /// in the written order: new collections, then definitions, then registration. Moving a
            /// registration pair above the definitions would store the fields' default null values
            /// instead of ColumnDefinition objects. The runtime runs this body once, before the
            /// first instance is created or any static member is used, so GetColumns never sees the
            /// collections half filled on first access.
            /// </summary>
            static recurrencepattern()
            {
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();

                // Only id passes true in the fourth argument and in both trailing flags. Every
                // other column of recurrencepattern passes false, 0, 0, 0, false, false and
                // differs only in its name and SqlParamType.
                id = new ColumnDefinition(TableDefinitions.recurrencepattern, "id", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
                taskdefinitionid = new ColumnDefinition(TableDefinitions.recurrencepattern, "taskdefinitionid", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                flag_active = new ColumnDefinition(TableDefinitions.recurrencepattern, "flag_active", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                flag_recurring = new ColumnDefinition(TableDefinitions.recurrencepattern, "flag_recurring", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                pattern = new ColumnDefinition(TableDefinitions.recurrencepattern, "pattern", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                interval_hour = new ColumnDefinition(TableDefinitions.recurrencepattern, "interval_hour", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                interval_day = new ColumnDefinition(TableDefinitions.recurrencepattern, "interval_day", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                interval_week = new ColumnDefinition(TableDefinitions.recurrencepattern, "interval_week", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                interval_month = new ColumnDefinition(TableDefinitions.recurrencepattern, "interval_month", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                interval_month_day = new ColumnDefinition(TableDefinitions.recurrencepattern, "interval_month_day", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                interval_count = new ColumnDefinition(TableDefinitions.recurrencepattern, "interval_count", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                interval_percent = new ColumnDefinition(TableDefinitions.recurrencepattern, "interval_percent", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                interval_second = new ColumnDefinition(TableDefinitions.recurrencepattern, "interval_second", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                // weekly_0 through weekly_6 are seven Integer columns with identical settings;
                // only the numeric suffix in the name tells them apart.
                weekly_0 = new ColumnDefinition(TableDefinitions.recurrencepattern, "weekly_0", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                weekly_1 = new ColumnDefinition(TableDefinitions.recurrencepattern, "weekly_1", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                weekly_2 = new ColumnDefinition(TableDefinitions.recurrencepattern, "weekly_2", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                weekly_3 = new ColumnDefinition(TableDefinitions.recurrencepattern, "weekly_3", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                weekly_4 = new ColumnDefinition(TableDefinitions.recurrencepattern, "weekly_4", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                weekly_5 = new ColumnDefinition(TableDefinitions.recurrencepattern, "weekly_5", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                weekly_6 = new ColumnDefinition(TableDefinitions.recurrencepattern, "weekly_6", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                // startdate and enddate are the only Datetime columns of this table; all
                // twenty-three others are Integer.
                startdate = new ColumnDefinition(TableDefinitions.recurrencepattern, "startdate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                enddate = new ColumnDefinition(TableDefinitions.recurrencepattern, "enddate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
                max_instances = new ColumnDefinition(TableDefinitions.recurrencepattern, "max_instances", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                endcode = new ColumnDefinition(TableDefinitions.recurrencepattern, "endcode", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
                startcode = new ColumnDefinition(TableDefinitions.recurrencepattern, "startcode", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

                // The qualified ColumnDefinitions.recurrencepattern.Columns and the bare Columns
                // on the following lines reach the same static Hashtable. Each pair stores a
                // column under its exact name and appends it to OrderedColumns, so list positions
                // follow these pairs: id at index 0, taskdefinitionid at 1, weekly_0 at 13,
                // startcode at 24.
                ColumnDefinitions.recurrencepattern.Columns["id"] = id;
                OrderedColumns.Add(id);

                // The Hashtable indexer replaces an existing entry instead of throwing. A key
                // written twice would therefore leave one entry in Columns but two in
                // OrderedColumns. The key string and the name passed to the ColumnDefinition are
                // separate literals that must be kept equal by hand.
                Columns["taskdefinitionid"] = taskdefinitionid;
                OrderedColumns.Add(taskdefinitionid);

                Columns["flag_active"] = flag_active;
                OrderedColumns.Add(flag_active);

                Columns["flag_recurring"] = flag_recurring;
                OrderedColumns.Add(flag_recurring);

                Columns["pattern"] = pattern;
                OrderedColumns.Add(pattern);

                Columns["interval_hour"] = interval_hour;
                OrderedColumns.Add(interval_hour);

                Columns["interval_day"] = interval_day;
                OrderedColumns.Add(interval_day);

                Columns["interval_week"] = interval_week;
                OrderedColumns.Add(interval_week);

                Columns["interval_month"] = interval_month;
                OrderedColumns.Add(interval_month);

                Columns["interval_month_day"] = interval_month_day;
                OrderedColumns.Add(interval_month_day);

                Columns["interval_count"] = interval_count;
                OrderedColumns.Add(interval_count);

                Columns["interval_percent"] = interval_percent;
                OrderedColumns.Add(interval_percent);

                Columns["interval_second"] = interval_second;
                OrderedColumns.Add(interval_second);

                Columns["weekly_0"] = weekly_0;
                OrderedColumns.Add(weekly_0);

                Columns["weekly_1"] = weekly_1;
                OrderedColumns.Add(weekly_1);

                Columns["weekly_2"] = weekly_2;
                OrderedColumns.Add(weekly_2);

                Columns["weekly_3"] = weekly_3;
                OrderedColumns.Add(weekly_3);

                Columns["weekly_4"] = weekly_4;
                OrderedColumns.Add(weekly_4);

                Columns["weekly_5"] = weekly_5;
                OrderedColumns.Add(weekly_5);

                Columns["weekly_6"] = weekly_6;
                OrderedColumns.Add(weekly_6);

                Columns["startdate"] = startdate;
                OrderedColumns.Add(startdate);

                Columns["enddate"] = enddate;
                OrderedColumns.Add(enddate);

                Columns["max_instances"] = max_instances;
                OrderedColumns.Add(max_instances);

                Columns["endcode"] = endcode;
                OrderedColumns.Add(endcode);

                // startcode is registered last, so it ends the ordered list. A new column needs
                // both a definition above and a pair here, or it is absent from one or both
                // collections.
                Columns["startcode"] = startcode;
                OrderedColumns.Add(startcode);
            }  
            /// <summary>
            /// Returns the shared static Hashtable itself, not a copy, so a caller that adds or
            /// removes entries changes the lookup for every user of this table. The default
            /// comparer makes name lookups case-sensitive, and an unknown name yields null rather
            /// than an exception.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ArrayList in registration order. Hashtable enumeration order is
            /// unspecified, so code that depends on column positions should walk this list rather
            /// than GetColumns.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>
        /// TableSchema builds its definitions with static field initializers. C# runs these in
        /// textual order before the static constructor body, so the registration below already
        /// finds every field set.
        /// </summary>
        public class TableSchema : ColumnDefinitionCollection
        {
            /// <summary>
            /// readonly stops these two fields from being reassigned but not their contents from
            /// changing, and GetColumns and GetOrderedColumns expose the contents to callers. They
            /// are declared above the definitions, so both already exist when the constructor adds
            /// entries.
            /// </summary>
            private static readonly Hashtable Columns = new Hashtable();
            private static readonly ArrayList OrderedColumns = new ArrayList();
            /// <summary>
            /// SchemaId is the only column here with both trailing flags true. The fourth argument
            /// is true for every TableSchema column except DeletedDate and DeletedUser.
            /// </summary>
            public static ColumnDefinition SchemaId = new ColumnDefinition(TableDefinitions.TableSchema, "SchemaId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition SchemaGuid = new ColumnDefinition(TableDefinitions.TableSchema, "SchemaGuid", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
            /// <summary>
            /// The fifth argument is nonzero only on the string-typed columns, SchemaName
            /// (NVarChar) and DeletedUser (VarChar). Every other column here passes 0.
            /// </summary>
            public static ColumnDefinition SchemaName = new ColumnDefinition(TableDefinitions.TableSchema, "SchemaName", TortebexConstants.SqlParamType.NVarChar, true, 0xff, 0, 0, false, false);
            public static ColumnDefinition IsGenerated = new ColumnDefinition(TableDefinitions.TableSchema, "IsGenerated", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition Deleted = new ColumnDefinition(TableDefinitions.TableSchema, "Deleted", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// Deleted, DeletedDate and DeletedUser recur with identical settings in TableSchema,
            /// DbTable, DbTableLang, DbColumn and DbRelation. Each copy is still its own object,
            /// bound to its own TableDefinitions entry.
            /// </summary>
            public static ColumnDefinition DeletedDate = new ColumnDefinition(TableDefinitions.TableSchema, "DeletedDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedUser = new ColumnDefinition(TableDefinitions.TableSchema, "DeletedUser", TortebexConstants.SqlParamType.VarChar, false, 0x40, 0, 0, false, false);
            /// <summary>
            /// DisableSyncToHub is declared with SqlParamType.Bool, while the similar-looking
            /// IsGenerated and Deleted are Integer.
            /// </summary>
            public static ColumnDefinition DisableSyncToHub = new ColumnDefinition(TableDefinitions.TableSchema, "DisableSyncToHub", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
            public static ColumnDefinition PublishMode = new ColumnDefinition(TableDefinitions.TableSchema, "PublishMode", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

            /// <summary>
            /// All nine definitions exist before this body runs, because their initializers come
            /// earlier. The body only registers them, so the name lookup and ordered list follow
            /// the field declaration order.
            /// </summary>
            static TableSchema()
            {
                ColumnDefinitions.TableSchema.Columns["SchemaId"] = SchemaId;
                OrderedColumns.Add(SchemaId);

                Columns["SchemaGuid"] = SchemaGuid;
                OrderedColumns.Add(SchemaGuid);

                Columns["SchemaName"] = SchemaName;
                OrderedColumns.Add(SchemaName);

                Columns["IsGenerated"] = IsGenerated;
                OrderedColumns.Add(IsGenerated);

                Columns["Deleted"] = Deleted;
                OrderedColumns.Add(Deleted);

                Columns["DeletedDate"] = DeletedDate;
                OrderedColumns.Add(DeletedDate);

                Columns["DeletedUser"] = DeletedUser;
                OrderedColumns.Add(DeletedUser);

                Columns["DisableSyncToHub"] = DisableSyncToHub;
                OrderedColumns.Add(DisableSyncToHub);

                Columns["PublishMode"] = PublishMode;
                OrderedColumns.Add(PublishMode);
            }  
            /// <summary>
            /// Every TableSchema instance receives this one static Hashtable, since the collection
            /// belongs to the type rather than to an instance.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Holds nine entries, SchemaId at index 0 through PublishMode at index 8, in the order
            /// of the registration pairs above.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>
        /// DbTable follows the same initializer-then-register pattern as TableSchema, with fifteen
        /// columns.
        /// </summary>
        public class DbTable : ColumnDefinitionCollection
        {
            /// <summary>
            /// Unlike TableSchema's, these fields are not readonly. The static constructor and both
            /// overrides depend on them still holding the instances created here.
            /// </summary>
            private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();
            /// <summary>
            /// TableId is the only DbTable column with both trailing flags true. The fourth
            /// argument is false for PrimaryKey, DeletedDate, DeletedUser, DefaultLanguage,
            /// LastChanged and AdditionalColumnLength, and true for the rest.
            /// </summary>
            public static ColumnDefinition TableId = new ColumnDefinition(TableDefinitions.DbTable, "TableId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition TableName = new ColumnDefinition(TableDefinitions.DbTable, "TableName", TortebexConstants.SqlParamType.VarChar, true, 20, 0, 0, false, false);
            public static ColumnDefinition IsLanguageTransparent = new ColumnDefinition(TableDefinitions.DbTable, "IsLanguageTransparent", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition HasRowOrder = new ColumnDefinition(TableDefinitions.DbTable, "HasRowOrder", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition IsGenerated = new ColumnDefinition(TableDefinitions.DbTable, "IsGenerated", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// This SchemaId is a separate ColumnDefinition from TableSchema.SchemaId. It shares
            /// the name, but is built from TableDefinitions.DbTable and has both trailing flags
            /// false. Lookups by name are per table, so the two never collide.
            /// </summary>
            public static ColumnDefinition SchemaId = new ColumnDefinition(TableDefinitions.DbTable, "SchemaId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition PrimaryKey = new ColumnDefinition(TableDefinitions.DbTable, "PrimaryKey", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition Deleted = new ColumnDefinition(TableDefinitions.DbTable, "Deleted", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedDate = new ColumnDefinition(TableDefinitions.DbTable, "DeletedDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedUser = new ColumnDefinition(TableDefinitions.DbTable, "DeletedUser", TortebexConstants.SqlParamType.VarChar, false, 0x40, 0, 0, false, false);
            public static ColumnDefinition DefaultLanguage = new ColumnDefinition(TableDefinitions.DbTable, "DefaultLanguage", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition IsSynchronized = new ColumnDefinition(TableDefinitions.DbTable, "IsSynchronized", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.DbTable, "LastChanged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition AdditionalColumnLength = new ColumnDefinition(TableDefinitions.DbTable, "AdditionalColumnLength", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition IsTimeDependent = new ColumnDefinition(TableDefinitions.DbTable, "IsTimeDependent", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

            /// <summary>
            /// Registers the fifteen DbTable columns, TableId at index 0 through IsTimeDependent at
            /// index 14. Adding a column means adding both its field and a pair here.
            /// </summary>
            static DbTable()
            {
                ColumnDefinitions.DbTable.Columns["TableId"] = TableId;
                OrderedColumns.Add(TableId);

                Columns["TableName"] = TableName;
                OrderedColumns.Add(TableName);

                Columns["IsLanguageTransparent"] = IsLanguageTransparent;
                OrderedColumns.Add(IsLanguageTransparent);

                Columns["HasRowOrder"] = HasRowOrder;
                OrderedColumns.Add(HasRowOrder);

                Columns["IsGenerated"] = IsGenerated;
                OrderedColumns.Add(IsGenerated);

                Columns["SchemaId"] = SchemaId;
                OrderedColumns.Add(SchemaId);

                Columns["PrimaryKey"] = PrimaryKey;
                OrderedColumns.Add(PrimaryKey);

                Columns["Deleted"] = Deleted;
                OrderedColumns.Add(Deleted);

                Columns["DeletedDate"] = DeletedDate;
                OrderedColumns.Add(DeletedDate);

                Columns["DeletedUser"] = DeletedUser;
                OrderedColumns.Add(DeletedUser);

                Columns["DefaultLanguage"] = DefaultLanguage;
                OrderedColumns.Add(DefaultLanguage);

                Columns["IsSynchronized"] = IsSynchronized;
                OrderedColumns.Add(IsSynchronized);

                Columns["LastChanged"] = LastChanged;
                OrderedColumns.Add(LastChanged);

                Columns["AdditionalColumnLength"] = AdditionalColumnLength;
                OrderedColumns.Add(AdditionalColumnLength);

                Columns["IsTimeDependent"] = IsTimeDependent;
                OrderedColumns.Add(IsTimeDependent);
            }

            /// <summary>
            /// Returns the shared static lookup keyed by exact, case-sensitive column name.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared static list in registration order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>
        /// DbTableExtension has just two columns, registered in the same way.
        /// </summary>
        public class DbTableExtension : ColumnDefinitionCollection
        {
            private static Hashtable Columns = new Hashtable();

            private static ArrayList OrderedColumns = new ArrayList();
            /// <summary>
            /// This TableId passes true, false as its trailing flags, the only first column in
            /// these tables with that combination; DbTable.TableId passes true, true. Code that
            /// reads those flags will treat the two TableId columns differently despite the shared
            /// name.
            /// </summary>
            public static ColumnDefinition TableId = new ColumnDefinition(TableDefinitions.DbTableExtension, "TableId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
            public static ColumnDefinition LastSynchronized = new ColumnDefinition(TableDefinitions.DbTableExtension, "LastSynchronized", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);

            /// <summary>
            /// Leaves TableId at index 0 and LastSynchronized at index 1.
            /// </summary>
            static DbTableExtension()
            {
                ColumnDefinitions.DbTableExtension.Columns["TableId"] = TableId;
                OrderedColumns.Add(TableId);

                Columns["LastSynchronized"] = LastSynchronized;
                OrderedColumns.Add(LastSynchronized);
            }

            public override Hashtable GetColumns()
            {
                return Columns;
            }

            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>
        /// DbTableLang describes eight columns and fills its collections in the same way.
        /// </summary>
        public class DbTableLang : ColumnDefinitionCollection
        {
            private static Hashtable Columns = new Hashtable();

            private static ArrayList OrderedColumns = new ArrayList();
            /// <summary>
            /// TableLangId is the first column, carrying the fourth argument and both trailing
            /// flags set. TableId and LanguageId in this table are ordinary Integer columns with
            /// both trailing flags false.
            /// </summary>
            public static ColumnDefinition TableLangId = new ColumnDefinition(TableDefinitions.DbTableLang, "TableLangId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition TableId = new ColumnDefinition(TableDefinitions.DbTableLang, "TableId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition LanguageId = new ColumnDefinition(TableDefinitions.DbTableLang, "LanguageId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// Caption is NVarChar with a nonzero fifth argument. Across these tables that argument
            /// is nonzero only on VarChar and NVarChar columns, with differing values per column,
            /// such as 20 for DbTable.TableName.
            /// </summary>
            public static ColumnDefinition Caption = new ColumnDefinition(TableDefinitions.DbTableLang, "Caption", TortebexConstants.SqlParamType.NVarChar, true, 0x100, 0, 0, false, false);
            public static ColumnDefinition Deleted = new ColumnDefinition(TableDefinitions.DbTableLang, "Deleted", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedDate = new ColumnDefinition(TableDefinitions.DbTableLang, "DeletedDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedUser = new ColumnDefinition(TableDefinitions.DbTableLang, "DeletedUser", TortebexConstants.SqlParamType.VarChar, false, 0x40, 0, 0, false, false);
            public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.DbTableLang, "LastChanged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);

            /// <summary>
            /// Uses the bare Columns name even for the first entry, which refers to the same static
            /// field that other classes reach through the qualified form. Entries run from
            /// TableLangId at index 0 to LastChanged at index 7.
            /// </summary>
            static DbTableLang()
            {
                Columns["TableLangId"] = TableLangId;
                OrderedColumns.Add(TableLangId);

                Columns["TableId"] = TableId;
                OrderedColumns.Add(TableId);

                Columns["LanguageId"] = LanguageId;
                OrderedColumns.Add(LanguageId);

                Columns["Caption"] = Caption;
                OrderedColumns.Add(Caption);

                Columns["Deleted"] = Deleted;
                OrderedColumns.Add(Deleted);

                Columns["DeletedDate"] = DeletedDate;
                OrderedColumns.Add(DeletedDate);

                Columns["DeletedUser"] = DeletedUser;
                OrderedColumns.Add(DeletedUser);

                Columns["LastChanged"] = LastChanged;
                OrderedColumns.Add(LastChanged);
            }

            /// <summary>
            /// Returns the shared static Hashtable, so changes made through it affect every user of
            /// DbTableLang.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared static list, in the order the constructor above added the
            /// entries.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        /// <summary>
        /// DbColumn describes sixteen columns and follows the same pattern.
        /// </summary>
        public class DbColumn : ColumnDefinitionCollection
        {
            private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();
            public static ColumnDefinition ColumnId = new ColumnDefinition(TableDefinitions.DbColumn, "ColumnId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            public static ColumnDefinition ColumnName = new ColumnDefinition(TableDefinitions.DbColumn, "ColumnName", TortebexConstants.SqlParamType.VarChar, true, 0x1c, 0, 0, false, false);
            /// <summary>
            /// Description is NText and passes 0 as its fifth argument, unlike the VarChar
            /// ColumnName above it.
            /// </summary>
            public static ColumnDefinition Description = new ColumnDefinition(TableDefinitions.DbColumn, "Description", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
            public static ColumnDefinition Type = new ColumnDefinition(TableDefinitions.DbColumn, "Type", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition Required = new ColumnDefinition(TableDefinitions.DbColumn, "Required", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// Length, Precision and Scale are names of Integer data columns in this table. The
            /// definitions' own numeric constructor arguments are 0 for all three.
            /// </summary>
            public static ColumnDefinition Length = new ColumnDefinition(TableDefinitions.DbColumn, "Length", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition Precision = new ColumnDefinition(TableDefinitions.DbColumn, "Precision", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition Scale = new ColumnDefinition(TableDefinitions.DbColumn, "Scale", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition IsGenerated = new ColumnDefinition(TableDefinitions.DbColumn, "IsGenerated", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition TableId = new ColumnDefinition(TableDefinitions.DbColumn, "TableId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition Deleted = new ColumnDefinition(TableDefinitions.DbColumn, "Deleted", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedDate = new ColumnDefinition(TableDefinitions.DbColumn, "DeletedDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedUser = new ColumnDefinition(TableDefinitions.DbColumn, "DeletedUser", TortebexConstants.SqlParamType.VarChar, false, 0x40, 0, 0, false, false);
            public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.DbColumn, "LastChanged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            /// <summary>
            /// IsUserDefinedColumn and IsLanguageTransparent are Bool with the fourth argument
            /// false. DbTable.IsLanguageTransparent is Integer with true, so a matching name across
            /// tables does not mean matching settings.
            /// </summary>
            public static ColumnDefinition IsUserDefinedColumn = new ColumnDefinition(TableDefinitions.DbColumn, "IsUserDefinedColumn", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
            public static ColumnDefinition IsLanguageTransparent = new ColumnDefinition(TableDefinitions.DbColumn, "IsLanguageTransparent", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);

            /// <summary>
            /// Registers all sixteen columns, ColumnId at index 0 through IsLanguageTransparent at
            /// index 15.
            /// </summary>
            static DbColumn()
            {
                Columns["ColumnId"] = ColumnId;
                OrderedColumns.Add(ColumnId);

                Columns["ColumnName"] = ColumnName;
                OrderedColumns.Add(ColumnName);

                Columns["Description"] = Description;
                OrderedColumns.Add(Description);

                Columns["Type"] = Type;
                OrderedColumns.Add(Type);

                Columns["Required"] = Required;
                OrderedColumns.Add(Required);

                Columns["Length"] = Length;
                OrderedColumns.Add(Length);

                Columns["Precision"] = Precision;
                OrderedColumns.Add(Precision);

                Columns["Scale"] = Scale;
                OrderedColumns.Add(Scale);

                Columns["IsGenerated"] = IsGenerated;
                OrderedColumns.Add(IsGenerated);

                Columns["TableId"] = TableId;
                OrderedColumns.Add(TableId);

                Columns["Deleted"] = Deleted;
                OrderedColumns.Add(Deleted);

                Columns["DeletedDate"] = DeletedDate;
                OrderedColumns.Add(DeletedDate);

                Columns["DeletedUser"] = DeletedUser;
                OrderedColumns.Add(DeletedUser);

                Columns["LastChanged"] = LastChanged;
                OrderedColumns.Add(LastChanged);

                Columns["IsUserDefinedColumn"] = IsUserDefinedColumn;
                OrderedColumns.Add(IsUserDefinedColumn);

                Columns["IsLanguageTransparent"] = IsLanguageTransparent;
                OrderedColumns.Add(IsLanguageTransparent);
            }

            /// <summary>
            /// Hands back the static lookup; an unknown or differently cased name yields null.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Hands back the static list, whose index matches the registration order.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }
        }

        public partial class DbRelation : ColumnDefinitionCollection
        {
            /// <summary>
            /// DbRelation holds the same pair of a name lookup and an ordered list as the other
            /// nested classes, plus eleven column definitions.
            /// </summary>
            private static Hashtable Columns = new Hashtable();
            private static ArrayList OrderedColumns = new ArrayList();
            /// <summary>
            /// RelationId follows the first-column pattern seen in most tables here, with the
            /// fourth argument and both trailing flags true.
            /// </summary>
            public static ColumnDefinition RelationId = new ColumnDefinition(TableDefinitions.DbRelation, "RelationId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
            /// <summary>
            /// RelationName is VarChar with the same fifth argument as DbColumn.ColumnName.
            /// </summary>
            public static ColumnDefinition RelationName = new ColumnDefinition(TableDefinitions.DbRelation, "RelationName", TortebexConstants.SqlParamType.VarChar, true, 0x1c, 0, 0, false, false);
            public static ColumnDefinition IsGenerated = new ColumnDefinition(TableDefinitions.DbRelation, "IsGenerated", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            /// <summary>
            /// ParentTable and ChildTable are Integer columns with the fourth argument true. In
            /// this table only MaxSelfRelDepth, DeletedDate, DeletedUser and LastChanged pass false
            /// there.
            /// </summary>
            public static ColumnDefinition ParentTable = new ColumnDefinition(TableDefinitions.DbRelation, "ParentTable", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition ChildTable = new ColumnDefinition(TableDefinitions.DbRelation, "ChildTable", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition Required = new ColumnDefinition(TableDefinitions.DbRelation, "Required", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition MaxSelfRelDepth = new ColumnDefinition(TableDefinitions.DbRelation, "MaxSelfRelDepth", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
            public static ColumnDefinition Deleted = new ColumnDefinition(TableDefinitions.DbRelation, "Deleted", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedDate = new ColumnDefinition(TableDefinitions.DbRelation, "DeletedDate", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
            public static ColumnDefinition DeletedUser = new ColumnDefinition(TableDefinitions.DbRelation, "DeletedUser", TortebexConstants.SqlParamType.VarChar, false, 0x40, 0, 0, false, false);
            public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.DbRelation, "LastChanged", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
        }
    }
}
