/*
 * Converts between a declarator name with its loop qualifiers and one string of the form
 * ident&loop1,loop2, with each part URL-encoded. The string is fixed at construction in both
 * directions and is what ToString returns.
 */
using System.Collections;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	/// <summary>
	/// It abstracts the necessary ingredients to create a 
	/// loop qualified declarator name.
	/// </summary>
	public class DeclIdentAndLoopQual
	{
		readonly string _declIdentAndLoopQualifiedString;

		public string DeclIdent { get; private set; }

		public ArrayList LoopQual { get; private set; }

		public DeclIdentAndLoopQual(string declIdent, ArrayList loopQual)
		{
			DeclIdent = declIdent;
			LoopQual = loopQual;
			_declIdentAndLoopQualifiedString = GetString(declIdent, loopQual);
		}

		public DeclIdentAndLoopQual(string declIdentAndLoopQualifiedString)
		{_declIdentAndLoopQualifiedString = declIdentAndLoopQualifiedString;
			Parse(declIdentAndLoopQualifiedString);
		}

		public string ToString()
		{
			return _declIdentAndLoopQualifiedString;
		}

		private void Parse(string declIdentAndLoopQualifiedString)
		{
			// Splitting on '&' and ',' happens before decoding, which is why each part is encoded
			// when written. For example, "Q1&L1,L2" gives DeclIdent "Q1" and LoopQual ["L1","L2"],
			// and empty entries such as one left by a trailing comma are skipped.
			string[] parts = declIdentAndLoopQualifiedString.Split('&');
			string[] encodedLoopIds = parts[1].Split(',');
			LoopQual = new ArrayList();
			foreach (string encodedLoopId in encodedLoopIds)
			{
				if (!string.IsNullOrEmpty(encodedLoopId))
				{
					LoopQual.Add(HttpUtil.UrlDecode(encodedLoopId));
				}
			}
			DeclIdent = HttpUtil.UrlDecode(parts[0]);
		}

		private static string GetString(string declIdent, ArrayList loopQual)
		{
			// A null loop list yields the ident followed by '&' alone, which parses back to an
			// empty LoopQual.
			return (HttpUtil.UrlEncode(declIdent) + "&" + GetQualifiedLoopString(loopQual));
		}

		private static string GetQualifiedLoopString(IList loopQualifiers)
		{
			if (loopQualifiers == null)
			{
				return "";
			}
			return string.Join(",", loopQualifiers.Cast<string>().Select(loopQualifier => HttpUtil.UrlEncode(loopQualifier)).ToArray());
		}
	}
}
