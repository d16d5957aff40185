/*
 * Maps page layout names to PageLayout objects and ignores case. Every key is lower-cased with the
 * invariant culture before it is stored or looked up, so "Default" and "default" refer to the same
 * entry.
 */
using System;
using System.Collections;
using System.Globalization;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
    [Serializable]
    public class PageLayoutDictionary : System.Collections.DictionaryBase
    {
        public PageLayout this[string key]
        {
            // An indexer read of a missing key returns null, because the Hashtable returns null.
            // An indexer write adds the entry or replaces an existing one.
            get { return (PageLayout)(InnerHashtable[LowerKey(key)]); }
            set { this.InnerHashtable[this.LowerKey(key)] = value; }
        }

        public void Add(string key, PageLayout pageLayout)
        {
            // Hashtable.Add throws ArgumentException if the lower-cased key is already present, so
            // "A" and then "a" cannot both be added.
            InnerHashtable.Add(LowerKey(key), pageLayout);
        }

        public ICollection Keys
        {
            // Returns the stored lower-case forms, not the keys as callers passed them.
            get { return InnerHashtable.Keys; }
        }

        // hack to get at first renderlayout
        public PageLayout First
        {
            get
            {
                // Returns null when the dictionary is empty. Otherwise it returns whichever value
                // the Hashtable enumerates first, and that order is not insertion order.
                IEnumerator layouts = InnerHashtable.Values.GetEnumerator();
                if (layouts.MoveNext())
                {
                    return (PageLayout)layouts.Current;
                }
                return null;
            }
        }

        public bool ContainsKey(string key)
        {
            return InnerHashtable.Contains(LowerKey(key));
        }

        private string LowerKey(string key)
        {
            // A null key makes ToLower throw NullReferenceException, so every member that takes a
            // key rejects null this way.
            return key.ToLower(CultureInfo.InvariantCulture);
        }
    }
}
