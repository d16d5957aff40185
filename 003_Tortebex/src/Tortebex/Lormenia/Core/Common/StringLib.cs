/*
 * String helpers for HTML text and URL-style escaping: tag stripping, angle-bracket and full
 * entity encoding, entity decoding, percent-escaping, and e-mail validation handed to
 * EmailValidator.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Tortebex.Framework.Common;

namespace Tortebex.Lormenia.Core.Common
{
	/// <summary>
	/// This module contains some extra functions for manipulating strings.
	/// </summary>
	public static class StringLib
	{
		private static readonly Regex HtmlRegex = new Regex("<[^>]+>|</[^>]+>", RegexOptions.Compiled);

		public static string RemoveHtml(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return s;
			}
			// Removes every <...> span, then turns each "&nbsp;" into a plain space; other
			// entities stay encoded.
			return HtmlRegex.Replace(s, "").Replace("&nbsp;", " ");
		}

		public static string HtmlSafe(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return s;
			}
			// Only '<' and '>' are replaced; '&' and quotes pass through unchanged.
			return s.Replace("<", "&lt;")
					.Replace(">", "&gt;");
		}

		public static string HtmlEncode(string s)
		{
			if (s != null)
			{
			    s = HttpUtility.HtmlEncode(s);
			}
			return s;
		}
		
		/// <summary>
		/// Shouldn't be used for anything else than XML encoded strings, e.g. data loaded from XML.
		/// </summary>
		public static string HtmlDecode(string s)
		{
			if (s != null)
			{
				s = HttpUtility.HtmlDecode(s);
			}
			return s;
		}
        
		public static string Escape(string s)
		{
			if (s == null)
			{
				return null;
			}
			var str = Convert.ToString(s);
			var hexDigits = "0123456789ABCDEF";
			var length = str.Length;
			var builder = new StringBuilder(length * 2);
			int index = -1;
			while (++index < length)
			{
				var ch = str[index];
				var code = ch;
				// Letters A-Z and a-z, digits and the characters @ * _ + - . / are copied
				// unchanged; every other character is escaped.
				if (((code < 65) || (code > 90)) && ((code < 97) || (code > 122)) && ((code < 48) || (code > 57)) && ((((ch != '@') && (ch != '*')) && (ch != '_')) && (((ch != '+') && (ch != '-')) && (ch != '.'))) && (ch != '/'))
				{
					builder.Append('%');
					// Below 0x100 the form is %XX: a space (32) gives 32/16 = 2 and 32%16 = 0, so
					// "%20". Larger codes use %uXXXX, so 0x20AC gives "%u20AC". The last hex digit
					// is left in ch for the shared Append after the branch.
					if (code < 0x100)
					{
						builder.Append(hexDigits[code / 0x10]);
						ch = hexDigits[code % 0x10];
					}
					else
					{
						builder.Append('u');
						builder.Append(hexDigits[(code >> 12) % 0x10]);
						builder.Append(hexDigits[(code >> 8) % 0x10]);
						builder.Append(hexDigits[(code >> 4) % 0x10]);
						ch = hexDigits[code % 0x10];
					}
				}
				builder.Append(ch);
			}
			return builder.ToString();
		}

		public static bool IsValidEmailRFC(String email, bool allowNull)
		{
		    return EmailValidator.IsValidEmailRfc(email, allowNull);
		}
	}
}
