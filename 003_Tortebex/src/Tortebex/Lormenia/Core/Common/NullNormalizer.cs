/*
 * Identity INormalizer: Normalize hands back its argument unchanged.
 */
namespace Tortebex.Lormenia.Core.Common
{
    public class NullNormalizer<T> : INormalizer<T>
    {

        public T Normalize(T obj)
        {
            return obj;
        }
    }
}
