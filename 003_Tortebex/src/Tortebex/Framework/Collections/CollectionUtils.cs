using System.Collections;
using System.Collections.Generic;

namespace Tortebex.Framework.Collections
{
    public static class CollectionUtils
    {
        /// <summary>
        /// Yields the remaining items of the enumerator, each cast to T, as it is enumerated.
        /// </summary>
        public static IEnumerable<T> ToEnumerable<T>(IEnumerator enumerator)
        {
            while (enumerator.MoveNext())
            {
                yield return (T)enumerator.Current;
            }
        }
    }
}
