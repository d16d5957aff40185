/*
 * Looks up language details by numeric language id through the ILanguageService, which every
 * method fetches from the service locator on each call. It exposes the culture name, charset,
 * encoding, code page and right-to-left language list, and forwards Fill to the service.
 */
using System;
using System.Text;

using Tortebex.Lormenia.Core.Common.Language;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	public static class EncodingManager
	{
		public static string GetSpecificCultureId(this int languageId)
		{
			ILanguageService languageService = Locator.GetService<ILanguageService>();
			string culture = languageService.GetLanguageFromId(languageId).CombinedId;
			// Change to .Net culture format "xx-XX"
			if (culture.Length >= 5)
			{
				// Keeps the first two characters, adds a hyphen, then upper-cases everything from
				// the fourth character, so "en_us" becomes "en-US". Ids shorter than five
				// characters are returned unchanged.
				culture = culture.Substring(0, 2) + "-" + culture.Substring(3).ToUpperInvariant();
			}
			return culture;
		}

		public static string GetCharSet(int langId)
		{
            ILanguageService languageService = Locator.GetService<ILanguageService>();
            return languageService.GetLanguageFromId(langId).Charset;
		}

		public static Encoding GetEncoding(int langId)
		{
			return Encoding.GetEncoding(GetCharSet(langId));
		}

		public static int GetCodePage(int langId)
		{
            ILanguageService languageService = Locator.GetService<ILanguageService>();
            return languageService.GetLanguageFromId(langId).CodePage;
		}

		public static Lang[] GetRightToLeftLanguages()
		{
            ILanguageService languageService = Locator.GetService<ILanguageService>();
			return languageService.GetRightToLeftLanguages();
		}

		public static void Fill()
		{
            ILanguageService languageService = Locator.GetService<ILanguageService>();
            languageService.Fill();
		}
	}
}
