/*
 * DeepClone passes the instance to a new SerializerClone and Copy passes it to a new
 * MemberwiseClone, creating one cloner per call. WSIgnoreAttribute carries no data and may be
 * placed on any target.
 */
using System;
using System.Linq;

namespace Tortebex.Framework
{
    public static class ClonableExtensions
    {
        public static T DeepClone<T>(this T instance)
        {
            return new Tortebex.Framework.Cloning.SerializerClone().Clone(instance);
        }
        public static T Copy<T>(this T instance)
        {
            return new Tortebex.Framework.Cloning.MemberwiseClone().Clone(instance);
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class WSIgnoreAttribute : Attribute
    {
        public WSIgnoreAttribute()
        {
        }
    }
}
