using System;
using System.Collections.Generic;

namespace Tortebex.Lormenia.Core.Common
{
    /// <summary>
    /// Handy generic comparer. Useful if you need to compare by an arbitrary field
    /// </summary>
    public class InlineComparer<T> : IEqualityComparer<T>
    {

        private readonly Func<T, T, bool> _getEquals;
        private readonly Func<T, int> _getHashCode;

        /// <summary>
        /// Neither delegate is checked for null, so a null one fails on first use. Items the
        /// equality function calls equal must get the same hash, or hash-based collections will not
        /// match them.
        /// </summary>
        public InlineComparer(Func<T, T, bool> equals, Func<T, int> hashCode)
        {
            _getEquals = equals;
            _getHashCode = hashCode;
        }

        public bool Equals(T x, T y)
        {
            return _getEquals.Invoke(x, y);
        }

        public int GetHashCode(T obj)
        {
            return _getHashCode.Invoke(obj);
        }
    }
}
