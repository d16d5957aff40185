/*
 * Holds language data that Fill loads and Clear drops; IsFilled tells callers whether lookups by
 * id and the language lists are ready.
 */
using Tortebex.Lormenia.Core.Common.Language;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface ILanguageService
	{
		bool IsFilled { get; }
		
		void Fill();

		Lang GetLanguageFromId(int languageId);
		Lang[] GetRightToLeftLanguages();
		LanguageString GetLanguageString(int languageId);
		LanguageString[] GetLanguageStrings();
		void Clear();

		Lang[] GetLanguages();
	}
}
