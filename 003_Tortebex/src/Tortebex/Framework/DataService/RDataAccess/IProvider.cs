namespace Tortebex.Framework.DataService.RDataAccess
{
    /// <summary>
    /// The data provider that parameterized SQL is run with.
    /// </summary>
    public interface IProvider
    {
        string GetPlaceholder();
    }
}
