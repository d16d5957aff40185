/*
 * Caches, per runtime type, the instance fields, public and private, declared on the type and on
 * each base class below object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace Tortebex.Framework.Cloning
{
    public static class ClonableFields
    {
        public static readonly ConcurrentDictionary<Type, FieldInfo[]> FieldsCache = new ConcurrentDictionary<Type, FieldInfo[]>();

        public static FieldInfo[] GetFields(Type type)
        {
            return FieldsCache.GetOrAdd(type, delegate(Type typeIn)
                {
                    var fieldList = new List<FieldInfo>();
                    // Walking BaseType with DeclaredOnly reaches private base-class fields, which
                    // one GetFields call on the derived type would miss, and lists each field
                    // once.
                    for (var t = typeIn; t != null && t != typeof(object); t = t.BaseType)
                    {
                        fieldList.AddRange(t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
                    }
                    return fieldList.ToArray();
                }
            );
        }
    }
}
