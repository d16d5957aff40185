/*
 * A generic contract that returns a normalized form of a T value.
 */
namespace Tortebex.Lormenia.Core.Common
{
    public interface INormalizer<T>
    {
        T Normalize(T obj);
    }
}
