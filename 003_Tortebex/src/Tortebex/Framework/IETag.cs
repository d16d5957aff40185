namespace Tortebex.Framework
{
    /// <summary>
    /// An object that carries an ETag, the version tag of its stored state.
    /// </summary>
    public interface IETag
    {
    }
}
