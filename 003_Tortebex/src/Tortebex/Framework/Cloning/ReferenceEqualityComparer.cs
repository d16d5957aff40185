/*
 * Compares objects by identity: == on object checks references, and RuntimeHelpers.GetHashCode
 * ignores GetHashCode overrides, so equal-valued but separate objects stay distinct.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Tortebex.Framework.Cloning
{
    public sealed class ReferenceEqualityComparer : IEqualityComparer<object>
    {
        bool IEqualityComparer<object>.Equals(object x, object y)
        {
            return x == y;
        }

        int IEqualityComparer<object>.GetHashCode(object obj)
        {
            return RuntimeHelpers.GetHashCode(obj);
        }
    }
}
