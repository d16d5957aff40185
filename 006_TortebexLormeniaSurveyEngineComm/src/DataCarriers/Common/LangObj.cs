using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Language Object that contains Multi-lingual data
	/// </summary>
	[Serializable]
	public class LangObj
	{
		/// <summary>
		/// All object label/text/instruction etc
		/// </summary>
		protected Hashtable items = new Hashtable();

        public LangObj()
        {
            
        }

		/// <summary>
		/// All object label/text/instruction etc
		/// </summary>
		protected virtual Hashtable Items
		{
			get { return items; }
		}

		[XmlIgnore]
        public List<int> Languages
        {
            get
            {
                List<int> languages = new List<int>();
                // The order of the list follows Hashtable order, which is not defined.
                foreach(int lid in Items.Keys)
                    languages.Add(lid);
                return languages;
            }
        }

		/// <summary>
		/// method to set data.
		/// </summary>
		/// <param name="langId">language to save content in.</param>
		/// <param name="o">XlatStr whose content is being set.</param>
		public void set(int langId, XlatStr o)
		{
			// Null values are ignored, so an existing translation cannot be cleared through set.
			if (o != null)
				Items[langId] = o;
		}

		/// <summary>
		/// method to set data.
		/// </summary>
		/// <param name="langId">language to save content in.</param>
		/// <param name="o">XlatStr whose content is being set.</param>
		public void set(int langId, string o)
		{
			if (o != null)
				Items[langId] = o;
		}

		/// <summary>
		/// Method to fetch data. Uses language fallback if data
		/// with a specific language can not be found.
		/// </summary>
		public string get(int langId)
		{
			return this.get(langId, true);
		}

		public string Get(int langId)
		{
			return this.get(langId);
		}

		public string this[int langId]
		{
			get { return this.get(langId); }
			set { this.set(langId, value); }
		}

		/// <summary>
		/// Method to check if langobj is empty
		/// </summary>
		public bool IsEmpty
		{
			get { return Items.Count == 0; }
		}

		public object GetObjectByLanguage(int langId)
		{
            int dispLang;
			return GetObject(langId, true, out dispLang);
		}


        public int GetDisplayLang(int langId)
        {
            int dispLang;
			getValue(langId, true, out dispLang);
			return dispLang;
        }
        /// <summary>
		/// Method to fetch data.
		/// </summary>
		/// <param name="langId">language to fetch data in.</param>
		/// <param name="useFallbacks">if true we use fallbacks.</param>
        public string get(int langId, bool useFallbacks)
		{
            int dispLang;
			return getValue(langId, useFallbacks, out dispLang);
		}
		/// <summary>
		/// Method that performs fetch.
		/// </summary>
		/// <param name="langId">language to fetch data in.</param>
		/// <param name="useFallbacks">if true we use fallbacks.</param>
        /// <param name="displayLang">the language in which the data is displayed if it differs from the requested language</param>
        protected string getValue(int langId, bool useFallbacks, out int displayLang)
		{
            // Returns null only when there are no entries at all, and "" when entries exist but
            // none is found for the request.
            displayLang = 0;
			if (IsEmpty)
				return null;

			object o = GetObject(langId, useFallbacks, out displayLang);

			if (o == null)
				return "";

			return o.ToString();
		}

        /// <summary>
        /// Lookup order: exact language, primary language, English, then whichever entry the table
        /// yields first.
        /// </summary>
        protected object GetObject(int langId, bool useFallbacks, out int displayLang)
        {
            object o = Items[langId];
            displayLang = langId;
            // Without fallbacks a missing language gives null with displayLang set to the
            // requested ID.
            if (o == null && useFallbacks)
            {
                // Try falling back
                if (o == null)
                {
                    // try primary language
                    displayLang = PrimLangID(langId);
                    o = Items[displayLang];
                }

                if (o == null)
                {
                    //try English
                    displayLang = (int)LanguageChoice.English;
                    o = Items[(int)LanguageChoice.English];
                }

                if (o == null)
                {
                    // try whatever language - no logic here, just an
                    // alternative to returning nothing.
                    IDictionaryEnumerator iE = Items.GetEnumerator();
                    // The last fallback depends on Hashtable order, so which language is chosen
                    // can vary between runs.
                    if (iE.MoveNext() && iE.Current != null)
                    {
                        o = ((DictionaryEntry)iE.Current).Value;
                        displayLang = (int)((DictionaryEntry)iE.Current).Key;
                    }
                }
            }
            return o;
        }
			
			
		/// <summary>
		/// Tell if a language ID is a primary language or not.
		/// </summary>
		/// <param name="langId">ID of language to test.</param>
		/// <returns>True if primary.</returns>
		public static bool IsPrimLang(int langId)
		{
			// The low 10 bits hold the primary language and higher bits the sublanguage; an ID is
			// primary when the higher bits are zero.
			return (((langId) & ~0x3ff) == 0);
		}

		/// <summary>
		/// Return primary language ID for specified language ID.
		/// </summary>
		/// <param name="langId">Language ID.</param>
		/// <returns>Primary language ID.</returns>
		public static int PrimLangID(int langId)
		{
			return ((langId) & 0x03ff);
		}

		public static int SubLangID(int langId)
		{
			// Example: MakeLangID(9, 1) is 1033; PrimLangID(1033) is 9 and SubLangID(1033) is 1.
			return langId >> 10;
		}

		public static int MakeLangID(int p, int s)
		{
			return (s << 10) | p;
		}
	}
}
