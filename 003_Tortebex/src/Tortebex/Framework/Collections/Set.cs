using System;
using System.Collections;
using System.Collections.Generic;

namespace Tortebex.Framework.Collections
{
    /// <summary>
    /// An unordered collection of distinct items. Membership follows the comparer given at
    /// construction, so a set built with a case-insensitive comparer holds "A" and "a" once.
    /// An array or a list converts to a set by an explicit cast.
    /// </summary>
    [Serializable]
    public class Set<T> : IEnumerable<T>
    {
        private readonly HashSet<T> items;

        public Set() : this(EqualityComparer<T>.Default)
        {
        }

        public Set(IEqualityComparer<T> comparer, params T[] values)
        {
            items = new HashSet<T>(values, comparer);
        }

        public int Count
        {
            get { return items.Count; }
        }

        public void Add(T item)
        {
            items.Add(item);
        }

        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        /// <summary>
        /// True when every one of the values is in the set.
        /// </summary>
        public bool Contains(IEnumerable<T> values)
        {
            foreach (var value in values)
            {
                if (!items.Contains(value))
                {
                    return false;
                }
            }
            return true;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public static explicit operator Set<T>(T[] values)
        {
            return values == null ? null : new Set<T>(EqualityComparer<T>.Default, values);
        }

        public static explicit operator Set<T>(List<T> values)
        {
            return values == null ? null : new Set<T>(EqualityComparer<T>.Default, values.ToArray());
        }
    }
}
