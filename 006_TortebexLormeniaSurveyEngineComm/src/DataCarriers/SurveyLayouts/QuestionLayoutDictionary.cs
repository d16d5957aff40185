/*
 * A case-insensitive map from name to QuestionLayout. Keys are lower-cased with the invariant
 * culture on every store and lookup, so "Grid" and "GRID" reach the same entry. Add throws on a
 * duplicate key, while the indexer setter overwrites.
 */
using System.Collections;
using System.Globalization;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	[System.Serializable]
	public class QuestionLayoutDictionary : DictionaryBase
	{
		#region Indexers

		public QuestionLayout this[string key]
		{
			get => (QuestionLayout) InnerHashtable[LowerKey(key)];
            set => InnerHashtable[LowerKey(key)] = value;
        }

		#endregion

		#region Collection Set Methods

		public void Add(string key, QuestionLayout questionLayout)
		{
			InnerHashtable.Add(LowerKey(key), questionLayout);
		}

		public ICollection Keys => InnerHashtable.Keys;

        /// <summary>
        /// Returns the first value the hashtable enumerates, not necessarily the first one added,
        /// or null when the map is empty.
        /// </summary>
        public QuestionLayout First
		{
			get
			{
				var e = InnerHashtable.Values.GetEnumerator();
				if (e.MoveNext())
					return (QuestionLayout) e.Current;

				return null;
			}
		}

		public bool ContainsKey(string key)
		{
			return InnerHashtable.Contains(LowerKey(key));
		}

		/// <summary>
		/// A null key throws here.
		/// </summary>
		private string LowerKey(string key)
		{
			return key.ToLower(CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
