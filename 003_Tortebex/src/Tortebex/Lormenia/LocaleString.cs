/*
 * Abstract base for text that has one value per integer language id, stored in a Hashtable keyed
 * by language; each subclass decides the value type. Subclasses supply the lookup and a flattened
 * SimpleString. The base supplies membership tests, key renaming, value-based equality and a
 * cloning scheme: Clone copies the table, and CloneItem decides how deeply each value is copied.
 * XmlInclude lists both subclasses so the serializer can write and read them through this base
 * type.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Diagnostics;
using Tortebex.Framework;

namespace Tortebex.Lormenia
{
	[Serializable]
	[DebuggerDisplay("{SimpleString}")]
	[XmlInclude(typeof(LocaleStringSimple))]
	[XmlInclude(typeof(LocaleStringCompound))]
	public abstract class LocaleString : ILocaleStringElement, ILormeniaCloneable<LocaleString>, ICloneable
	{
		public const int InitialSize = 2;
		/// <summary>
		/// Each subclass constructor sets this table; the base code assumes it is non-null except
		/// where it checks.
		/// </summary>
		protected Hashtable strings;

		[WSIgnore]
		public abstract LocaleStringSimple SimpleString { get; }

		[XmlIgnore]
		[WSIgnore]
		public ICollection Languages
		{
			[DebuggerStepThrough]
			get { return strings.Keys; }
		}

		public Languages AvailableLanguages
		{
			// Builds a new Languages snapshot of the keys on every call, so editing the snapshot
			// does not touch this string.
			[DebuggerStepThrough]
			get { return new Languages((IEnumerable)strings.Keys); }
		}

		[WSIgnore]
		public abstract string GetLocaleStringValue(int language);

		[WSIgnore]
		public virtual string GetSafeLocaleStringValue(int language, int fallbackLang = 9)
		{
			// The base version ignores fallbackLang and returns the plain lookup; only an override
			// would use it.
			return GetLocaleStringValue(language);
		}

		[WSIgnore]
		[DebuggerStepThrough]
		public bool ContainsLang(int language)
		{
			return strings.Contains(language);
		}

        [WSIgnore]
        public void SwitchLanguageIds(int from, int to)
        {
            // A LanguageString value is rebuilt with the new id so that its Language matches its
            // key; any other value type is moved unchanged.
            strings[to] = strings[from] is LanguageString languageString ? new LanguageString(to, languageString.String) : strings[from];
            strings.Remove(from);
        }

		[WSIgnore]
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			if (!object.ReferenceEquals(this, obj))
			{
				LocaleString other = (LocaleString)obj;
				if (!object.ReferenceEquals(this.strings, other.strings))
				{
					// The counts must match, and then every key in this table must map to an equal
					// value in the other table. A key that is absent there reads as null from the
					// Hashtable indexer, so it matches only a null value.
					if (this.strings != null && other.strings != null && this.strings.Count != other.strings.Count)
						return false;
					foreach (DictionaryEntry e in this.strings)
					{
						if (!object.Equals(e.Value, other.strings[e.Key]))
							return false;
					}
				}
			}
			return true;
		}

		[WSIgnore]
		[DebuggerStepThrough]
		public override int GetHashCode()
		{
			// XOR of the values ignores enumeration order, which Hashtable does not fix, so two
			// tables with the same entries hash alike.
			int h = 387;
			if (this.strings != null)
			{
				foreach (var value in this.strings.Values)
				{
					if (value != null)
						h ^= value.GetHashCode();
				}
			}
			return h;
		}

		[WSIgnore]
		object ICloneable.Clone()
		{
			return Clone();
		}

		[WSIgnore]
		LocaleString ILormeniaCloneable<LocaleString>.Clone()
		{
			return (LocaleString)Clone();
		}

		[WSIgnore]
		public virtual object Clone()
		{
			// MemberwiseClone also copies subclass fields but would share the table, so a new
			// table is built and each value is passed through CloneItem.
			LocaleString result = (LocaleString)MemberwiseClone();

			if (strings != null)
			{
				Hashtable newStrings = new Hashtable(strings.Count);

				foreach (DictionaryEntry e in strings)
				{
					newStrings.Add(e.Key, CloneItem(e.Value));
				}
				result.strings = newStrings;
			}
			return result;
		}

		protected virtual object CloneItem(object item)
		{
			// No cloning needed for leaf classes
			return item;
		}
	}
}
