/*
 * Describes one table column and renders SQL text for it, while ColumnDefinitionCollection stores
 * a table's columns. Column properties are set once in the constructor and have private setters.
 * Each SQL method passes names through the given IEngine for masking and table naming, so the same
 * definition can render differently per engine. The collection keeps each column twice: in a
 * Hashtable keyed by name for lookup, and in an ArrayList in insertion order.
 */
using System.Collections;
using System.Diagnostics;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess
{
    public sealed class ColumnDefinition
    {
        public TableDefinition Table { get; private set; }
        public string Name { get; private set; }
        public TortebexConstants.SqlParamType Type { get; private set; }
        public int Length { get; private set; }
        public byte Scale { get; private set; }
        public byte Precision { get; private set; }
        public bool PrimaryKey { get; private set; }
        public bool Identity { get; private set; }
        public bool Required { get; private set; }

        [DebuggerStepThrough]
        public ColumnDefinition(TableDefinition table, string name, TortebexConstants.SqlParamType type, bool required, int length, byte scale,byte precision, bool primaryKey = false, bool identity = false)
        {
            Table = table;
            Name = name;
            Type = type;
            Length = length;
            Scale = scale;
            Precision = precision;
            PrimaryKey = primaryKey;
            Identity = identity;
            Required = required;
        }

        public string GetSqlField(IEngine engine)
        {
            return engine.MaskField(Name);
        }

        public string GetPrefixedField(IEngine engine)
        {
            return engine.TableName(Table.Name) + "." + engine.MaskField(Name);
        }

        /// <summary>
        /// A database named "survey" gets the shorter table.column form from GetPrefixedField. Any
        /// other database uses the engine's two-argument TableName, which takes the database name
        /// as well. Table.Database must be set.
        /// </summary>
        public string GetPrefixedFieldWithDB(IEngine engine)
        {
            if (Table.Database.Name == "survey")
            {
                return GetPrefixedField(engine);
            }
            return engine.TableName(Table.Database.Name, Table.Name) + "." + engine.MaskField(Name);
        }

        /// <summary>
        /// Produces the masked name, an equals sign and the provider's placeholder; the caller
        /// binds the value itself.
        /// </summary>
        public string GetSqlCompare(IEngine engine, IProvider provider)
        {
            return engine.MaskField(Name) + "=" + provider.GetPlaceholder();
        }
    }

    public class ColumnDefinitionCollection
    {
        private Hashtable Columns = new Hashtable();
        private ArrayList colArr = new ArrayList();

        /// <summary>
        /// Returns the live Hashtable, not a copy, so changes made by callers alter this
        /// collection.
        /// </summary>
        public virtual Hashtable GetColumns()
        {
            return Columns;
        }

        /// <summary>
        /// Also the live list, in the order AddColumn was called.
        /// </summary>
        public virtual ArrayList GetOrderedColumns()
        {
            return colArr;
        }

        /// <summary>
        /// A repeated name replaces the Hashtable entry but appends a second ArrayList entry, so
        /// the two views then hold different counts.
        /// </summary>
        public void AddColumn(string name, ColumnDefinition col)
        {
            Columns[name] = col;
            colArr.Add(col);
        }
    }
}
