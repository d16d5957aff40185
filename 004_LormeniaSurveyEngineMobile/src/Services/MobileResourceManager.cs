/*
 * Wraps another IResourceManager and forwards each lookup to it unchanged. If the wrapped call
 * throws, the exception is discarded and a new, empty LangObj is returned instead, so no exception
 * from a lookup reaches the caller of this class.
 */
using System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class MobileResourceManager : IResourceManager
    {
        private readonly IResourceManager decorated;

        public MobileResourceManager(IResourceManager decorated)
        {
            this.decorated = decorated;
        }

        public LangObj GetResource(string identifier)
        {
            try
            {
                return decorated.GetResource(identifier);
            }
            catch (Exception ex)
            {
                // On failure the result is a new LangObj rather than null.
                return new LangObj();
            }
            
        }

        public LangObj GetResource(string identifier, ArrayList languageIds, bool useFallback)
        {
            try
            {
                return decorated.GetResource(identifier, languageIds, useFallback);
            }
            catch (Exception ex)
            {
                return new LangObj();
            }
        }

        public LangObj GetResourceWithDefaultLanguageIncluded(string identifier, ArrayList languages, int defaultLanguage)
        {
            try
            {
                // Same forwarding and fallback as the overloads above, with the default language
                // passed through.
                return decorated.GetResourceWithDefaultLanguageIncluded(identifier, languages, defaultLanguage);
            }
            catch (Exception ex)
            {
                return new LangObj();
            }
        }
    }
}
