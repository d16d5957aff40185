using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Tortebex.Lormenia.Core.Common;
using Tortebex.Framework.Common;


namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    /// <summary>
    /// Survey Package object, strongly typed collection of <see cref="VarCol"/> elements
    /// </summary>
    [Serializable]
    public class VarColCollection : System.Collections.CollectionBase, ISerializable
    {
        /// <summary>
        /// Serialized version of InnerList when it is zipped
        /// </summary>
        byte[] serializedList = null;

        #region Properties

            /// <summary>
            /// total number of collection elements
            /// </summary>
            public int Count
            {
                // Count is redefined so that it unpacks the list first; otherwise a collection
                // still in its zipped state would report zero.
                get
                {
                    LazyDeserialisation();
                    return this.InnerList.Count;
                }
            }

        /// <summary>
        /// Provides access to collection elements using integer index
        /// </summary>
        public VarCol this[int idx]
        {
            get
            {
                LazyDeserialisation();
                return ((VarCol)InnerList[idx]);
            }
            set
            {
                LazyDeserialisation();
                InnerList[idx] = value;
            }
        }

        #endregion

        #region public methods
        /// <summary>
            /// Returns new collection iterator object
            /// </summary>
            public new IEnumerator GetEnumerator()
            {
                LazyDeserialisation();
                return base.GetEnumerator();
            }

            /// <summary>
            /// Adds new element in collection
            /// </summary>
            /// <param name="vc">new instance of <see cref="VarCol"/></param>
            public void Add(VarCol vc)
            {
                LazyDeserialisation();
                InnerList.Add(vc);
            }

            /// <summary>
            /// Adds new collection into internal one
            /// </summary>
            /// <param name="collection">new collection to add</param>
            public void AddRange(VarColCollection collection)
            {
                LazyDeserialisation();
                // ArrayList reads the argument's count and items through the interface, so the
                // added collection is unpacked first before its items are copied.
                collection.LazyDeserialisation();
                InnerList.AddRange(collection);
            }

            public void TrimToSize()
            {
                LazyDeserialisation(); 
                InnerList.TrimToSize();

            }

            #endregion

            #region ISerializable Members

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // Need to do custom serialization since InnerList contains objects that can't be serialized. (these objects are inserted into ArrayList instance, not being generic)
                LazyDeserialisation();

	            info.AddValue("__version", 2); // flag this object as custom-serialized


                // The list is serialized again below with this context string, so nested calls
                // write their items plainly; without this check each nested pass would zip again
                // without end.
                if(((string)context.Context == "InLazySerialization"))
                {
                    // inner list has already been serialised -  so just dump the buffer out into this object
                    info.AddValue("innerlist", InnerList, typeof(ArrayList));
                    info.AddValue("zipped", false);
                    return;
                }

                // serialize the object
                BinaryFormatter b = new BinaryFormatter();
                MemoryStream ms = new MemoryStream();
                StreamingContext cs = new StreamingContext(StreamingContextStates.All, "InLazySerialization");
                b.Context = cs;
                // The inner formatter carries the "InLazySerialization" context, which makes any
                // nested VarColCollection take the plain branch above.
                b.Serialize(ms, InnerList);
                // zip the bytes we just made
                var bytes = new Zipper().ByteArray2ByteArray(ms.ToArray());
                ms.Close();
                // add the array to the object
                info.AddValue("innerlist", bytes, typeof(byte[]));
                info.AddValue("zipped", true);
            }

	        /// <summary>
	        /// Initializes a new instance of the <see cref="VarColCollection"/> class.
	        /// </summary>
	        public VarColCollection()
	        {
	        }

	        /// <summary>
	        /// Initializes a new instance of the <see cref="VarColCollection"/> class.
	        /// </summary>
	        /// <param name="info">The info.</param>
	        /// <param name="context">The context.</param>
            protected VarColCollection(SerializationInfo info, StreamingContext context)
            {
	            int num;

	            // Data written before the "__version" field existed has no such entry, and
	            // GetInt32 throws then; that case is read as version 1.
	            try // Check to see if this is a custom serialized object or an object serialized by binary serializer
	            {
		            num = info.GetInt32("__version");
	            }
	            catch (SerializationException)
	            {
		            num = 1;
	            }
	            
	            // Version 2 and above is the custom layout written by GetObjectData; anything
	            // lower goes through the generic helper.
	            if (num > 1) // Custom serialized object 
                {
                    // deserialize the object
                    if(info.GetBoolean("zipped"))
                    {
                        // the object is not deserialized, but rather stashed away for later when we know what survey package
                        // deserialiser to use
                        serializedList = (byte[])info.GetValue("innerlist", typeof(byte[]));
                        // A zipped list is kept as bytes and only unpacked by LazyDeserialisation
                        // on first access, so every public member has to call it first.
                        return;
                    }
                    else
                    {
                        ArrayList ls = (ArrayList) info.GetValue("innerlist", typeof(ArrayList));
                        InnerList.AddRange(ls);
                    }
                }
                else  // object serialized by binary serializer
                {
	                BinarySerializeHelper.SetObjectData(this, info, context);
                }
            }
        #endregion ISerializable Members

        #region helper member functions
            /// <summary>
            /// checks if the collection is still in the lazy-loading state, if so load contents into the collection
            /// </summary>
            void LazyDeserialisation()
            {
                // The outer null test skips the lock once the list is unpacked; the second test
                // inside the lock stops two threads from both adding the same unpacked items.
                if (serializedList != null)
                    lock (this)
                        if (serializedList != null)
                        {
                            var s = new UnZipper().ByteArray2ByteArray(serializedList);
                            // The package deserializer is looked up at first use rather than in
                            // the serialization constructor, because the right one is only known
                            // once the package is loaded.
                            var ls = ServiceLocator.Locator.GetService<ISurveyPackageDeserializer>("").Deserialize<ArrayList>(s);
                            InnerList.AddRange(ls);
                            // Clearing the buffer only after AddRange keeps the list loaded once;
                            // if unpacking or decoding throws, the buffer stays and the next
                            // access tries again.
                            serializedList = null;
                        }
            }
        #endregion helper member functions
    }
}
