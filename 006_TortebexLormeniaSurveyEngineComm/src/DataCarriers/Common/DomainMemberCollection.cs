using System;
using System.Collections;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Tortebex.Lormenia.Core.Common;
using Newtonsoft.Json;
using Tortebex.Framework.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Summary description for DomainMemberCollection.
	/// </summary>
	[Serializable]
	public class DomainMemberCollection : System.Collections.CollectionBase, ISerializable
	{
		/// <summary>
		/// Holds the compressed form of the list until first access; while non-null, InnerList is
		/// still empty and must be filled by LazyDeserialisation before use.
		/// </summary>
		private byte[] serializedList;
		/// <summary>
		/// Set once any expandable or external member is added and never cleared here, so removing
		/// such a member still leaves it true.
		/// </summary>
		private bool _isexp;

		/// <summary>
		/// Filter state is kept on the instance because RunMatch is passed as a predicate and
		/// cannot take extra arguments.
		/// </summary>
		[NonSerialized]
		private Regex filterEx;
		[NonSerialized]
		private int langId;
		[NonSerialized]
		private bool includeExclusiveOrOtherItemsInResultSet = false;

		/// <summary>
		/// Returns count of items.
		/// </summary>
		public int Count
		{
			get
			{
				// Every public accessor unpacks first; reading InnerList directly would see an
				// empty list while the compressed form is still pending.
				LazyDeserialisation();
				return InnerList.Count;
			}
		}

		/// <summary>
		/// Returns or sets item with specified index.
		/// </summary>
		public DomainMember this[int idx]
		{
			get
			{
				LazyDeserialisation();
				return (DomainMember) InnerList[idx];
			}
			set
			{
				LazyDeserialisation();
				InnerList[idx] = value;
			}
		}

		/// <summary>
		/// Adds a domain member to the collection.
		/// </summary>
		/// <param name="domainMember">Domain member to add.</param>
		public void Add(DomainMember domainMember)
		{
			LazyDeserialisation();
			// Only Add updates the flag; members stored through the indexer or restored from
			// serialized data do not change it.
			_isexp = _isexp || IsDomainMemberExpandable(domainMember);
			InnerList.Add(domainMember);
		}

		/// <summary>
		/// Indicates whether the specified domain member is contained in the list.
		/// </summary>
		/// <param name="member">Object to locate in the collection.</param>
		public bool Contains(DomainMember member)
		{
			LazyDeserialisation();
			return InnerList.Contains(member);
		}

		/// <summary>
		/// Indicates whether the specified domain member is contained in the list.
		/// </summary>
		/// <param name="Ident">Name of member to locate in the collection.</param>
		/// <param name="domain">Domain of member to locate in the collection.</param>
		public bool Contains(string Ident, Domain domain)
		{
			LazyDeserialisation();
			return InnerList.Contains(domain.GetMemberByName(Ident));
		}

		private static bool IsDomainMemberExpandable(DomainMember domainMember)
		{
			return domainMember is ExpandableDomainMember || domainMember is ExternalDomainMember;
		}

		/// <summary>
		/// Is expandable?
		/// </summary>
		public bool IsExpandable
		{
			get { return _isexp; }
		}

		/// <summary>
		/// Filters the list, using a regex expression.
		/// </summary>
		/// <param name="FilterExpression">Regex expression to use.</param>
		/// <param name="LanguageID">The ID of the language to be used as the filtering basis.</param>
		/// <param name="includeExclusiveOrOtherItemsInResultSet">Indication of whether or not to include exclusive and other items in the result set; set to false by default.</param>
		public DomainMemberCollection Filter(string FilterExpression, int LanguageID, bool includeExclusiveOrOtherItemsInResultSet)
		{
			// Filter stores its arguments on this instance, so two threads filtering the same
			// collection at once can mix their settings.
			this.filterEx = Utilities.CreateFilterExpression(FilterExpression);
			this.langId = LanguageID;
			this.includeExclusiveOrOtherItemsInResultSet = includeExclusiveOrOtherItemsInResultSet;
			return this.Filter();
		}

		private DomainMemberCollection Filter()
		{
			// Returns a new collection and leaves this one unchanged; an empty source gives an
			// empty result.
			LazyDeserialisation();
			DomainMemberCollection c = new DomainMemberCollection();

			// Array.FindAll keeps the original order of the members that match.
			Object [] a = Array.FindAll(InnerList.ToArray(), RunMatch);
			foreach(object o in a)
			{
				c.Add((DomainMember) o);
			}

			return c;
		}

		private bool RunMatch(object o)
		{
			DomainMember dm = (DomainMember) o;
			// Exclusive and "other" items bypass the text match only when asked for, and only when
			// the value is a Declarator.
			if (this.includeExclusiveOrOtherItemsInResultSet)
			{
				if (dm.Value is Declarator)
				{
					//if it is an exclusive or other item then add this item to the collection
					if (IsExclusive(dm) || IsOther(dm)) return true;
				}
			}
			string s;
			// The label is lowercased with the invariant culture so matching does not depend on
			// the device locale; a null label text throws here.
			if (dm.Value is LangObj)
				s = ((LangObj) dm.Value).get(this.langId).ToLower(CultureInfo.InvariantCulture);
			else if (dm.Value is Declarator) 
				s = ((Declarator) dm.Value).Label.get(this.langId).ToLower(CultureInfo.InvariantCulture);
			else
				throw new SurveyEngineException(string.Format("Invalid object type '{0}' found in DomainMember.", dm.Value.GetType().Name));
			return this.filterEx.IsMatch(s);
		}

		private bool IsOther(DomainMember domainMember)
		{
			// Bit 65536 of Specifiers is read as the "other" marker.
			return (((Declarator)domainMember.Value).Specifiers & DeclSpecifiers.OTHER) != 0;
		}

		private bool IsExclusive(DomainMember domainMember)
		{
			// Bit 256 of Specifiers is read as the exclusive marker.
			return (((Declarator)domainMember.Value).Specifiers & DeclSpecifiers.EXCLUSIVE) != 0;
		}

		/// <summary>
		/// Retrieves enumerator for the collection.
		/// </summary>
		public new IEnumerator GetEnumerator()
		{
			LazyDeserialisation();
			return base.GetEnumerator();
		}

		#region Serialization (ISerializable/IDeserializationCallback)
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			LazyDeserialisation();
			// Add some meta info not stored in the actual list
			info.AddValue("__version", 3);

			// The inner list is serialized by a nested formatter whose context carries this
			// marker; on that pass the list is written plain so the nesting does not zip it twice.
			if (((string) context.Context) == "InLazySerialization")
			{
				info.AddValue("innerlist", InnerList, typeof(System.Collections.ArrayList));
				info.AddValue("zipped", false);
				info.AddValue("_isexp", _isexp);
			}
			else
			{
				// Outer pass: the list is binary serialized, then compressed, and stored as a byte
				// array flagged as zipped.
				var b = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				var ms = new System.IO.MemoryStream();
				b.Context = new StreamingContext(StreamingContextStates.All, "InLazySerialization");
				b.Serialize(ms, InnerList);
				byte[] bytes = (new Zipper()).ByteArray2ByteArray(ms.ToArray());
				ms.Close();
				info.AddValue("innerlist", bytes, typeof(byte[]));
				info.AddValue("zipped", true);
				info.AddValue("_isexp", _isexp);
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public DomainMemberCollection()
		{
		}

		protected DomainMemberCollection(SerializationInfo info, StreamingContext context)
		{
			int version;
			try
			{
				// Data written without a version number is treated as version 1.
				version = info.GetInt32("__version");
			}
			catch (SerializationException) 
			{
				// __version doesn't exist
				version = 1;
			}

			// Version 1 data is restored through the generic helper rather than the named fields
			// below.
			if (version <= 1)
			{
				BinarySerializeHelper.SetObjectData(this, info, context);
			}
			else
			{
				if (info.GetBoolean("zipped"))
				{
					// Zipped data is only kept here; unpacking waits until the collection is first
					// used.
					serializedList = (byte[]) info.GetValue("innerlist", typeof(byte[]));
					// The expandable flag is stored only from version 3 on; older data leaves it
					// false.
					if (version >= 3)
					{
						_isexp = info.GetBoolean("_isexp");
					}
				}
				else
				{
					ArrayList a = (ArrayList) info.GetValue("innerlist", typeof(ArrayList));
					this.InnerList.AddRange(a);
					if (version >= 3)
					{
						_isexp = info.GetBoolean("_isexp");
					}
				}
			}
		}
		#endregion

		private void LazyDeserialisation()
		{
			// The unlocked check avoids locking after the list is unpacked; the second check
			// inside the lock keeps two threads from adding the items twice.
			if (serializedList == null) return;

			lock(this)
			{
				if (serializedList == null) return;

				byte[] bytesDecompressed = (new UnZipper()).ByteArray2ByteArray(serializedList);
				ArrayList data = ServiceLocator.Locator.GetService<ISurveyPackageDeserializer>("")
					.Deserialize<ArrayList>(bytesDecompressed);

				this.InnerList.AddRange(data);
				// Cleared only after the items are added, so a failed unpack leaves the bytes in
				// place for another try.
				serializedList = null;
			}
		}
	}
}
