/*
 * Serves localized LangObj resources from the shared ResourceCache, asking
 * ResourceManagerInitializer to load the cache before every lookup.
 */
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    public class ResourceManager : IResourceManager
    {
        private void CheckAndFill()
        {
            ResourceManagerInitializer.Fill();
        }

        public LangObj GetResource(string identifier)
        {
            CheckAndFill();
            return ResourceCache.GetResource(identifier, null);
        }

        public LangObj GetResource(string identifier, ArrayList languageIds, bool useFallback)
        {
            CheckAndFill();
            return ResourceCache.GetResource(identifier, languageIds, useFallback, null);
        }

        public LangObj GetResourceWithDefaultLanguageIncluded(string identifier, ArrayList languages, int defaultLanguage)
        {
            var result = GetResource(identifier, languages, true);

            // When the lookup with fallback finds nothing, the identifier itself becomes the text
            // for defaultLanguage, so callers get a LangObj rather than null; a missing "AND"
            // yields "AND".
            if (ReferenceEquals(result, null))
            {
                result = new LangObj();
                result.set(defaultLanguage, identifier);
            }

            return result;
        }
    }
}
