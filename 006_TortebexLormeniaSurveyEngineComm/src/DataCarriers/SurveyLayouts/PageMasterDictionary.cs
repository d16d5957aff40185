/*
 * A case-insensitive map from name to PageMaster. Every key passes through LowerKey with the
 * invariant culture before it is stored or looked up, so "Main" and "MAIN" reach the same entry
 * and Keys returns lower-cased names. Add throws on a duplicate, while the indexer setter
 * overwrites.
 */
using System.Collections;
using System.Globalization;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	[System.Serializable]
	public class PageMasterDictionary : DictionaryBase
	{
		#region Indexers

		public PageMaster this[string key]
		{
			get => (PageMaster) InnerHashtable[LowerKey(key)];
            set => InnerHashtable[LowerKey(key)] = value;
        }

		#endregion

		#region Collection Set Methods

		public void Add(string key, PageMaster pageMaster)
		{
			InnerHashtable.Add(LowerKey(key), pageMaster);
		}

		public ICollection Keys => InnerHashtable.Keys;

        /// <summary>
        /// Returns whichever value the hashtable enumerates first, which need not be the first one
        /// added, and null when the map is empty.
        /// </summary>
        public PageMaster First
		{
			get
			{
				var e = InnerHashtable.Values.GetEnumerator();
				if (e.MoveNext())
					return (PageMaster) e.Current;

				return null;
			}
		}

		public bool ContainsKey(string key)
		{
			return InnerHashtable.Contains(LowerKey(key));
		}

		/// <summary>
		/// A null key throws here, before the hashtable is reached.
		/// </summary>
		private string LowerKey(string key)
		{
			return key.ToLower(CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
