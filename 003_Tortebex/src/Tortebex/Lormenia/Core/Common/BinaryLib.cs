using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Tortebex.Lormenia.Core.Common
{
    public static class BinaryLib
    {
        /// <summary>
        /// Clones an object by serializing/deserializing the object to memory stream
        /// </summary>
        public static Object Clone(Object source, BinaryFormatter formatter)
        {
            Object destination;
            using (MemoryStream ms = new MemoryStream())
            {
                // Produces a deep copy. Every object in the graph must be serializable, or
                // Serialize throws SerializationException.
                formatter.Serialize(ms, source);
                // Rewind so Deserialize reads from the start of what was just written.
                ms.Position = 0;
                destination = formatter.Deserialize(ms);
            }
            return destination;
        }

        /// <summary>
        /// Clones an object by serializing/deserializing the object to memory stream
        /// </summary>
        public static Object Clone(Object source)
        {
            // Uses a fresh formatter with default settings on each call.
            var formatter = new BinaryFormatter();
            return Clone(source, formatter);
        }
    }
}
