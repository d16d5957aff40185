/*
 * Stores one LanguageString per language id and adds editing helpers on top of the base lookup.
 * SetMissingLanguages fills each requested language that lacks non-empty text. It uses either one
 * shared value (the fallback language's text first, then any non-empty entry) or a value picked
 * per language by a caller-supplied delegate. RemoveEmpty does the reverse and prunes empty
 * entries. Set and Append always store a new LanguageString, and Clone copies each entry, so
 * clones never share entries.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;
using Tortebex.Framework;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;

namespace Tortebex.Lormenia
{
	[Serializable]
    [DebuggerDisplay("Count: {strings.Count}; Strings: {string.Join(\", \", strings.Values.Cast<LanguageString>().OrderBy(x => x.Language))}")]
    public class LocaleStringSimple : LocaleString, ICloneable, ILormeniaCloneable<LocaleStringSimple>
    {
		[XmlArray(ElementName = "Strings")]
		[XmlArrayItem("String", typeof(LanguageString))]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public LanguageString[] StringsXml
        {
			[WSIgnore]
			[DebuggerStepThrough]
            get { return strings.Values.OfType<LanguageString>().ToArray(); }
			[WSIgnore]
			[DebuggerStepThrough]
            set
            {
                // Clears the table before loading and keys each item by its own Language, so a
                // later item with the same language overwrites an earlier one.
                strings.Clear();
                if (value == null) return;

                foreach (LanguageString languageString in value)
                {
                    strings[languageString.Language] = languageString;
                }
            }
        }

		[XmlIgnore]
		public ICollection Strings
		{
			[DebuggerStepThrough]
			get { return strings; }
		}

		public override LocaleStringSimple SimpleString
		{
			[DebuggerStepThrough]
			get { return this; }
		}

		[DebuggerStepThrough]
		public LocaleStringSimple()
		{
			strings = new Hashtable(2);
		}

		[WSIgnore]
		[DebuggerStepThrough]
		public LocaleStringSimple(int language, string value) : this()
		{
			Set(language, value);
		}

		[WSIgnore]
		public override string GetLocaleStringValue(int language)
		{
			if (!strings.Contains(language))
				return null;
			return ((LanguageString)strings[language]).String;
		}

		[WSIgnore]
		public void Set(int language, string value)
		{
			strings[language] = new LanguageString(language, value);
		}

		[WSIgnore]
		public void Append(int language, string value)
		{
			if(value == null)
				return;

			// A language with no entry counts as empty text; e.g. nothing stored plus "ab" gives
			// "ab", and "ab" plus "c" gives "abc".
			var stringValue = GetLocaleStringValue(language) ?? "";
			stringValue += value;
			Set(language, stringValue);
		}

        [WSIgnore]
        public delegate int PreferredLanguageDelegate(int preferredLanguage, int[] availableLanguages, int defaultLanguage);

		/// <summary>
		/// Note that if the same LocaleStringSimple is set for several languages there will be several copies of it after this method is called
		/// </summary>
        [WSIgnore]
        public void SetMissingLanguages(Languages languages, int fallbackLanguage)
		{
            SetMissingLanguages(languages, fallbackLanguage, null);
		}

        [WSIgnore]
        public void SetMissingLanguages(Languages languages, int fallbackLanguage, PreferredLanguageDelegate preferredLanguageSelector)
        {
            // A language counts as missing when its entry is absent, null or empty;
            // whitespace-only text counts as present here, unlike in RemoveEmpty.
            HashSet<int> missing = GetMissingLanguagesIds(languages);
            if (missing.Count == 0) return;

            if (preferredLanguageSelector == null)
            {
                SetValueForMissingLanguagesWithoutSelector(missing, fallbackLanguage);
                return;
            }

            SetValueForMissingLanguagesWithSelector(languages, missing, preferredLanguageSelector, fallbackLanguage);
        }

	    private HashSet<int> GetMissingLanguagesIds(Languages languages)
	    {
		    // Only ids listed in languages are checked; entries for any other language are left
		    // untouched.
		    return new HashSet<int>(languages.LanguageIds.Where(lang => !HasNonEmptyStringForLanguage(lang)));
	    }

	    private bool HasNonEmptyStringForLanguage(int languageId)
	    {
			if(!strings.ContainsKey(languageId))
				return false;

	        return !String.IsNullOrEmpty(((LanguageString)strings[languageId]).String);
	    }

		private void SetValueForMissingLanguagesWithoutSelector(IEnumerable<int> missingLanguages, int fallbackLanguage)
		{
			// The value is chosen once and shared by every missing language.
			string value = GetStringValueForMissingLanguages(fallbackLanguage);

			foreach (int languageId in missingLanguages)
			{
				strings[languageId] = new LanguageString(languageId, value);
			}
		}

		private string GetStringValueForMissingLanguages(int defaultLanguage)
		{
			if (HasNonEmptyStringForLanguage(defaultLanguage))
				return ((LanguageString)strings[defaultLanguage]).String;

			// Hashtable enumeration order is not defined, so when the fallback has no text, which
			// non-empty entry wins is arbitrary.
			foreach (LanguageString lang in strings.Values)
			{
				if(!string.IsNullOrEmpty(lang.String))
					return lang.String;
			}

			return string.Empty;
		}

        private void SetValueForMissingLanguagesWithSelector(Languages languages, HashSet<int> missingLanguages, PreferredLanguageDelegate preferredLanguageSelector, int fallbackLanguage)
        {
            // Available ids keep the order of languages and exclude every missing id; they are
            // computed before any entry is filled.
            var availableLanguages = GetAvailableLanguages(languages, missingLanguages);

            foreach (int missingLanguageId in missingLanguages)
            {
                int preferredLanguageId = preferredLanguageSelector(missingLanguageId, availableLanguages, fallbackLanguage);

				var preferredString = (LanguageString)strings[preferredLanguageId];
				// The chosen text is copied into a new LanguageString under the missing id; e.g.
				// missing id 2 with the selector returning 1, which holds "Hi", stores 2:'Hi'.
				var languageString = new LanguageString(missingLanguageId, preferredString == null ? string.Empty : preferredString.String);
				strings[missingLanguageId] = languageString;
            }
        }

        private static int[] GetAvailableLanguages(Languages languages, HashSet<int> missing)
        {
            return languages.LanguageIds.Where(id => !missing.Contains(id)).ToArray();
        }

        [WSIgnore]
        public void RemoveEmpty()
        {
            // Keys are collected first because removing from a Hashtable while enumerating it
            // throws.
            ArrayList emptyLanguages = new ArrayList();

            foreach (var key in this.strings.Keys)
            {
                LanguageString str = (LanguageString)this.strings[key];
                // Null entries, empty text and whitespace-only text all count as empty.
                if (str == null || string.IsNullOrEmpty(str.String) || str.String.Trim().Length == 0)
                {
                    emptyLanguages.Add(key);
                }
            }

            foreach (int language in emptyLanguages)
            {
                this.strings.Remove(language);
            }
        }

        [WSIgnore]
        object ICloneable.Clone()
        {
            return Clone();
        }

        [WSIgnore]
        LocaleStringSimple ILormeniaCloneable<LocaleStringSimple>.Clone()
        {
            return (LocaleStringSimple)Clone();
        }

        protected override object CloneItem(object item)
        {
            // LanguageString has public setters, so each entry is copied to keep edits in one
            // clone from showing up in the other.
            return item == null ? null : ((LanguageString)item).Clone();
        }

	    public override string ToString()
	    {
			// Each entry prints as id:'text', e.g. "1:'Hi', 2:'Hej'". Entries appear in table
			// order, unlike the debugger display, which sorts them by language.
			return string.Join(", ", strings.Values.Cast<LanguageString>());
	    }
	}
}
