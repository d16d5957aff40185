using Tortebex.Framework.RDataAccess;

namespace Tortebex.Framework.DataService.RDataAccess
{
    /// <summary>
    /// One table or view of a database, with its column set.
    /// </summary>
    public sealed class TableDefinition
    {
        public TableDefinition(DatabaseDefinition database, string name)
        {
            Database = database;
            Name = name;
        }

        public DatabaseDefinition Database { get; private set; }
        public string Name { get; private set; }
        public ColumnDefinitionCollection Columns { get; set; }
    }
}
