/*
 * Stores facts and boolean values under lower-cased string keys and serializes them as a
 * Hashtable. Serialization writes the table in a nested BinaryFormatter pass, runs the result
 * through Zipper and stores it as bytes. Deserialization keeps those bytes in serializedTable and
 * unpacks them only on first use. Each public member declared here calls LazyDeserialisation
 * first, so pending entries are merged before any read or write.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FactCollection : System.Collections.DictionaryBase, ISerializable
    {
        /// <summary>
        /// Contains serialized array of a Hashtable with data from this collection, if laziness is enabled.
        /// </summary>
        private byte[] serializedTable;
        
        public int Count
        {
            get
            {
                LazyDeserialisation();

                return InnerHashtable.Count;
            }
        }

        /// <summary>
        /// Keys are lower-cased with the invariant culture, so "Q1" and "q1" name the same entry.
        /// </summary>
        public object this[string idx]
        {
            get
            {
                LazyDeserialisation();

                return InnerHashtable[idx.ToLower(CultureInfo.InvariantCulture)];
            }
            set
            {
                LazyDeserialisation();

                // Values other than bool or Fact, including null, are dropped without error, and
                // any existing entry stays unchanged.
                if (value is bool || value is Fact)
                {
                    InnerHashtable[idx.ToLower(CultureInfo.InvariantCulture)] = value;
                }
            }
        }

        public IDictionaryEnumerator GetEnumerator()
        {
            LazyDeserialisation();

            return base.GetEnumerator();
        }

        public ICollection Keys
        {
            get
            {
                LazyDeserialisation();

                return InnerHashtable.Keys;
            }
        }

        [DebuggerStepThrough]
        public bool ContainsKey(string Key)
        {
            LazyDeserialisation();

            // The key is lower-cased to match how the indexer stores keys.
            return InnerHashtable.ContainsKey(Key.ToLowerInvariant());
        }

        [DebuggerStepThrough]
        public bool ContainsValue(string Value)
        {
            LazyDeserialisation();

            return InnerHashtable.ContainsValue(Value.ToLowerInvariant());
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("__version", 2);
            // The table is loaded before writing so that entries still held as pending bytes are
            // not lost.
            LazyDeserialisation();

            // lazy case; avoid any deserialisation garbage
            if ((string)context.Context == "InLazySerialization")
            {
                info.AddValue("innerhashtable", InnerHashtable, typeof(System.Collections.Hashtable));
                info.AddValue("zipped", false);
                return;
            }
            System.Collections.Hashtable hashtable = InnerHashtable;

            var formatter = new BinaryFormatter();
            MemoryStream hashtableStream = new MemoryStream();
            // The marker context reaches every object this formatter serializes, which steers
            // nested FactCollections into the plain branch above.
            formatter.Context = new StreamingContext(StreamingContextStates.All, "InLazySerialization");
            formatter.Serialize(hashtableStream, hashtable);
            hashtableStream.Close();
            var zipper = new Zipper();
            byte[] compressedHashtable = zipper.ByteArray2ByteArray(hashtableStream.ToArray());
            info.AddValue("innerhashtable", compressedHashtable, typeof(byte[]));
            info.AddValue("zipped", true);
        }

        private void LazyDeserialisation()
        {
            if (serializedTable != null)
            {
                lock (this)
                {
                    // Rechecked under the lock so that a second thread waiting here does not merge
                    // the same bytes again. Entries are copied in with their stored keys, which
                    // were already lower-cased when written.
                    if (serializedTable != null)
                    {
                        var unzipper = new UnZipper();
                        var uncompressedHashtableBytes = unzipper.ByteArray2ByteArray(serializedTable);
                        var hashtableObject = ServiceLocator
                            .Locator
                            .GetService<ISurveyPackageDeserializer>()
                            .Deserialize<System.Collections.Hashtable>(uncompressedHashtableBytes);

                        foreach (string key in hashtableObject.Keys)
                        {
                            InnerHashtable[key] = hashtableObject[key];
                        }

                        // Clearing the bytes marks the load as done, so every later call returns
                        // at the first test.
                        serializedTable = null;
                    }
                }
            }
        }

        public FactCollection()
        {
        }

        protected FactCollection(SerializationInfo info, StreamingContext context)
        {
            int version;
            // Streams without "__version" make GetInt32 throw SerializationException, and that
            // case is read as version 1.
            try
            {
                version = info.GetInt32("__version");
            }
            catch (SerializationException)
            {
                version = 1;
            }
            if (version > 1)
            {
                // Zipped data is not unpacked here; the bytes wait in serializedTable until a
                // member is first accessed.
                if (info.GetBoolean("zipped"))
                {
                    serializedTable = (byte[])info.GetValue("innerhashtable", typeof(byte[]));
                }
                else
                {
                    System.Collections.Hashtable hashtable =
                        (System.Collections.Hashtable)info.GetValue("innerhashtable", typeof(System.Collections.Hashtable));
                    foreach (string key in hashtable.Keys)
                    {
                        InnerHashtable[key] = hashtable[key];
                    }
                }
            }
            else //version == 1
            {
                // Version 1 streams are read by the shared helper instead of the Hashtable layout.
                Tortebex.Framework.Common.BinarySerializeHelper.SetObjectData(this, info, context);
            }
        }

        #endregion
    }
}
