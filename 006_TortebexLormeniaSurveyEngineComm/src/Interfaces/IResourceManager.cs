/*
 * Looks up a LangObj by identifier in three ways: plainly, restricted to an ArrayList of language
 * ids with a fallback flag, or with a default language included.
 */
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IResourceManager
	{
		LangObj GetResource(string identifier);
    LangObj GetResource(string identifier, ArrayList languageIds, bool useFallback);
    LangObj GetResourceWithDefaultLanguageIncluded(string identifier, ArrayList languages, int defaultLanguage);
    }
}
