using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Tortebex.Framework.Common
{
    /// <summary>
    /// Writes and reads the serializable fields of an object by name, for types that serialize
    /// themselves. Without a type every field of the object's class and its base classes is
    /// used; with a type only the fields that type declares. Reading sets only the fields the
    /// stream holds.
    /// </summary>
    public static class BinarySerializeHelper
    {
        public static void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            GetObjectData(obj, null, info, context);
        }

        public static void GetObjectData(object obj, Type type, SerializationInfo info, StreamingContext context)
        {
            foreach (KeyValuePair<string, FieldInfo> field in GetFields(obj, type))
            {
                info.AddValue(field.Key, field.Value.GetValue(obj));
            }
        }

        public static void SetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            SetObjectData(obj, null, info, context);
        }

        public static void SetObjectData(object obj, Type type, SerializationInfo info, StreamingContext context)
        {
            var names = new HashSet<string>();
            foreach (SerializationEntry entry in info)
            {
                names.Add(entry.Name);
            }

            foreach (KeyValuePair<string, FieldInfo> field in GetFields(obj, type))
            {
                if (names.Contains(field.Key))
                {
                    field.Value.SetValue(obj, info.GetValue(field.Key, field.Value.FieldType));
                }
            }
        }

        /// <summary>
        /// Keys follow the formatter's own naming: a field of a base class is keyed "BaseClass+field",
        /// so data written either way reads back the same.
        /// </summary>
        private static List<KeyValuePair<string, FieldInfo>> GetFields(object obj, Type type)
        {
            var fields = new List<KeyValuePair<string, FieldInfo>>();
            Type first = type ?? obj.GetType();
            for (Type t = first; t != null && t != typeof(object); t = type == null ? t.BaseType : null)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsNotSerialized)
                    {
                        continue;
                    }

                    string key = t == first ? field.Name : t.Name + "+" + field.Name;
                    fields.Add(new KeyValuePair<string, FieldInfo>(key, field));
                }
            }

            return fields;
        }
    }
}
