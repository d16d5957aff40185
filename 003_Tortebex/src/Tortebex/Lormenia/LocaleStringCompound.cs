/*
 * Holds, per language, an array of elements that are concatenated at lookup time, so one entry can
 * combine fixed LanguageString pieces with nested locale strings. SimpleString flattens every
 * language into a LocaleStringSimple of plain text.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text;
using Tortebex.Framework;

namespace Tortebex.Lormenia
{
	[Serializable]
	[WSIgnore]
	public class LocaleStringCompound : LocaleString
	{
		public override LocaleStringSimple SimpleString
		{
			get
			{
				var result = new LocaleStringSimple();

				foreach (int language in Languages)
				{
					result.Set(language, GetLocaleStringValue(language));	
				}
				
				return result;
			}
		}

		[DebuggerStepThrough]
		public LocaleStringCompound()
		{
			strings = new Hashtable(InitialSize);
		}

		[WSIgnore]
		public void Add(int language, ILocaleStringElement[] stringElements)
		{
			// Replaces any existing entry for the language; the array itself is stored, not a copy
			// of it.
			strings[language] = stringElements;
		}

		[WSIgnore]
		public void Add(int language, ILocaleStringElement stringElement)
		{
			strings[language] = new[] { stringElement };
		}

		[WSIgnore]
		public override string GetLocaleStringValue(int language)
		{
			var str = new StringBuilder();

			// Each element is asked for the same language, and null results append nothing; e.g.
			// [LanguageString(1,"Hi "), a simple string holding 1→"there"] gives "Hi there" for
			// language 1.
			foreach (ILocaleStringElement stringElement in (ILocaleStringElement[])strings[language])
			{
				str.Append(stringElement.GetLocaleStringValue(language));
			}
			return str.ToString();
		}
	}
}
