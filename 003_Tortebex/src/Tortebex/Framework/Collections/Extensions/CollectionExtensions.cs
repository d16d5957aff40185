/*
 * Sequence helpers for indexed iteration, position search, shuffling, picking distinct items by
 * key, and comparing sequences regardless of order or as subsets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Tortebex.Framework.Collections.Extensions
{
    public static class CollectionExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            // The action is checked before enumeration starts, so a null action throws even when
            // the source is empty.
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            foreach (var item in source)
            {
                action(item);
            }
        }

        public static IEnumerable<T> ToEnumerable <T>(this IEnumerator enumerator)
        {
            return CollectionUtils.ToEnumerable<T>(enumerator);
        }

        public static IEnumerable<T> GetEnumerable<T>(this IEnumerable enumerable)
        {
            return CollectionUtils.ToEnumerable<T>(enumerable.GetEnumerator());
        }

        public static int FindIndex<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }

            // The counter rises once per item that fails the predicate, so predicate x > 5 on {3,
            // 7, 9} returns 1 and stops there; no match returns -1.
            var retVal = 0;
            foreach (var item in items)
            {
                if (predicate(item)) return retVal;
                retVal++;
            }
            return -1;
        }

        public static IEnumerable<T> Randomize<T>(this IEnumerable<T> items)
        {
            var r = new Random();
            // OrderBy is deferred, so each enumeration of the result draws new random keys from
            // the same Random and can give a different order.
            return items.OrderBy(x => r.Next());
        }

        /// <summary>
        /// Returns distinct elements from a sequence by using the default equality comparer to compare keys.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source,
                                                            Func<TSource, TKey> keySelector)
        {
            // GroupBy keeps groups in the order their keys first appear, so grouping {"a", "bb",
            // "c"} by length yields {"a", "bb"}.
            return source
                .GroupBy(keySelector)
                .Select(g => g.First());
        }

        public static void ForEachWithIndex<T>(this IEnumerable<T> source, Action<T, int> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            var index = 0;
            foreach (var item in source)
            {
                action(item, index++);
            }

        }

        /// <summary>
        /// Determines whether two sequences contain the same elements, regardless of their order.
        /// </summary>
        public static bool IsEquivalentTo<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            // Both sequences are sorted with the default ordering and compared pairwise, so
            // duplicate counts matter: {1, 1, 2} against {1, 2, 2} is false.
            return first
                   .OrderBy(i => i)
                   .SequenceEqual(second.OrderBy(i => i));
        }

        /// <summary>
        /// Determines whether this sequence is a subset of the another sequence.
        /// </summary>
        public static bool IsSubsetOf<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            // Except works on distinct values, so repeat counts are ignored: {1, 1} counts as a
            // subset of {1}, and an empty first sequence is a subset of any second.
            return !(first.Except(second).Any());
        }
    }
}
