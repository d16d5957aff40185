namespace Tortebex.Framework.RDataAccess
{
    /// <summary>
    /// One of the Lormenia databases, named after its LormeniaDatabases value.
    /// </summary>
    public sealed class DatabaseDefinition
    {
        public DatabaseDefinition(LormeniaDatabases database)
        {
            Name = database.ToString();
        }

        public string Name { get; private set; }
    }
}
