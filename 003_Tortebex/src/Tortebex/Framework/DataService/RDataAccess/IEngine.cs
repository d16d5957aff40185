namespace Tortebex.Framework.DataService.RDataAccess
{
    /// <summary>
    /// The SQL dialect that column names and table names are written in.
    /// </summary>
    public interface IEngine
    {
        string MaskField(string name);

        string TableName(string tableName);

        string TableName(string databaseName, string tableName);
    }
}
