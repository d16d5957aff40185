namespace Tortebex.Framework
{
    /// <summary>
    /// An object that is stored as an entity under its own EntityId.
    /// </summary>
    public interface IEntity
    {
    }
}
