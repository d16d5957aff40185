/*
 * Holds one translated string tagged with its integer language id. XML serialization writes the id
 * as a Language attribute and the text as element content. GetLocaleStringValue answers only for
 * its own language, so one instance can sit among other elements that are all asked for the same
 * language. Equals, GetHashCode and Clone all work on the same two fields.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using Tortebex.Framework;

namespace Tortebex.Lormenia
{
    [Serializable]
	public class LanguageString : ILocaleStringElement, ILormeniaCloneable<LanguageString>, ICloneable
    {
        [DebuggerStepThrough]
        public LanguageString()
		{
		}

		[WSIgnore]
		[DebuggerStepThrough]
		public LanguageString(int language, string stringForLanguage)
		{
			this.Language = language;
			this.String = stringForLanguage;
		}

		[XmlAttribute]
		public int Language
		{
			[DebuggerStepThrough]
			get { return language; }
			[DebuggerStepThrough]
			set { language = value; }
		}

        [XmlText]
        public string String
        {
			[DebuggerStepThrough]
			get { return str; }
			[DebuggerStepThrough]
			set { str = value; }
        }

		[WSIgnore]
		public string GetLocaleStringValue(int languageId)
		{
			// Any other language yields null rather than an empty string, so a caller that
			// concatenates elements simply skips this one; e.g. an element (1,"Hi") asked for
			// language 2 gives null.
			if (languageId == this.language)
				return this.str;
			else
				return null;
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
				LanguageString other = (LanguageString)obj;
				return (this.language == other.language && this.str == other.str);
			}
			else
				return true;
		}

		[WSIgnore]
		public override int GetHashCode()
		{
			// Mixes the string's hash (when there is one) and the language's hash into a fixed
			// seed. These are the same two fields Equals compares, so equal instances hash alike.
			int h = 387;
			if (this.str != null)
				h ^= this.str.GetHashCode();
			return h ^ this.language.GetHashCode();
		}

		[WSIgnore]
		public override string ToString()
		{
			return string.Format("{0}:'{1}'", this.Language, this.String);
		}

		[WSIgnore]
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		[WSIgnore]
		LanguageString ILormeniaCloneable<LanguageString>.Clone()
		{
			return (LanguageString)this.Clone();
		}

		[WSIgnore]
		public virtual object Clone()
		{
			// Both fields are an int and an immutable string, so copying the fields gives a fully
			// independent instance.
			return new LanguageString { language = this.language, str = this.str };
		}

        #region Private Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int language;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string str;
        #endregion
    } // class
}
