/*
 * Keeps a language table's contents as serialized bytes until they are first used. Serializing
 * writes the whole items Hashtable as one binary-formatted byte array. Deserializing only stores
 * those bytes, and the overridden Items getter unpacks them into the inherited table on first
 * access, so the base LangObj members, which reach the table through Items, always see the
 * unpacked entries.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	[Serializable]
	public class LangObjOptimized : LangObj, ISerializable
	{
		private byte[] _serializedHashtable;
		
        public LangObjOptimized()
        {
            
        }

		protected LangObjOptimized(SerializationInfo info, StreamingContext context)
		{
			_serializedHashtable = (byte[]) info.GetValue("itemshashtable", typeof (byte[]));
		}

		#region ISerializable Members

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			var f = new BinaryFormatter();
			using (var memoryStream = new MemoryStream())
			{
				// Unpacks any pending bytes first, then serializes base.items.
				LazyDeserialization();
				f.Serialize(memoryStream, base.items);
				info.AddValue("itemshashtable", memoryStream.ToArray(), typeof (byte[]));	
			}
		}
		#endregion

		protected override Hashtable Items
		{
			get
			{
				LazyDeserialization();
				return base.items;
			}
		}

		/// <summary>
		/// deserializing the itemshashtable (only once - thanks to the lock)
		/// </summary>
		private void LazyDeserialization()
		{
			if (_serializedHashtable == null)
			{
				return;
			}
			lock (this)
			{
				// This second check inside the lock stops two threads that both saw pending bytes
				// from adding the keys twice, which Hashtable.Add would reject as duplicates.
				if (_serializedHashtable == null) return;

                var ht = ServiceLocator.Locator.GetService<ISurveyPackageDeserializer>("").Deserialize<Hashtable>(_serializedHashtable);
                foreach (var key in ht.Keys)
                {
                    items.Add(key, ht[key]);
                }
                _serializedHashtable = null;
			}
		}
	}
}
