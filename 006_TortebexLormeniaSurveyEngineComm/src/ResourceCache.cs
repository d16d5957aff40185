/*
 * Caches multilingual texts for the whole process, keyed by identifier upper-cased in the
 * invariant culture. In prefilled mode, Fill loads every entry from a table and any lookup that
 * misses throws. Otherwise GetResource loads a missing entry through the caller's callback and
 * keeps it. Fill and Clear use double-checked locking on the class type object, while on-demand
 * loads lock the table's SyncRoot.
 */
using System;
using System.Collections;
using System.Globalization;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public static class ResourceCache
    {
        /// <summary>
        /// True from Fill until Clear; it switches GetResource from on-demand loading to strict
        /// lookup.
        /// </summary>
        private static bool isPreFilled;

        public static void Clear()
        {
            // When the cache is not prefilled, Clear does nothing, so entries loaded on demand
            // survive it.
            if (isPreFilled)
            {
                lock (typeof (ResourceCache))
                {
                    if (isPreFilled)
                    {
                        resources = Hashtable.Synchronized(new Hashtable());
                        isPreFilled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Ignored once filled; call Clear before refilling. Each value must be an ArrayList of
        /// LanguageString, or the cast throws. Keys differing only in case map to the same entry,
        /// and the last one enumerated wins.
        /// </summary>
        public static void Fill(Hashtable languageStringHash)
        {
            if (!isPreFilled)
            {
                lock (typeof (ResourceCache))
                {
                    if (!isPreFilled)
                    {
                        // The table is replaced whole, which drops any entries loaded on demand
                        // before filling.
                        resources = Hashtable.Synchronized(new Hashtable());
                        foreach (string identifier in languageStringHash.Keys)
                        {
                            var lstrings = (ArrayList) languageStringHash[identifier];
                            LangObj lo = ConvertToLangObj(lstrings);
                            resources[identifier.ToUpper(CultureInfo.InvariantCulture)] = lo;
                        }
                    }
                    isPreFilled = true;
                }
            }
        }

        public static bool IsFilled
        {
            get { return isPreFilled; }
        }

        /// <summary>
        /// A null collection, for example from a callback that returns null, throws when iterated.
        /// </summary>
        private static LangObj ConvertToLangObj(ICollection lstrings)
        {
            var lo = new LangObj();

            foreach (LanguageString lstring in lstrings)
            {
                lo.set(lstring.Language, lstring.String);
            }

            return lo;
        }

        public delegate LanguageString[] OnDemandGetResourceTexts(String identifier);

        public static LangObj GetResource(String identifier, OnDemandGetResourceTexts onDemandGetResourceTexts)
        {
            // Upper-casing matches the key form Fill uses, so lookups ignore case; a null
            // identifier throws here.
            identifier = identifier.ToUpper(CultureInfo.InvariantCulture);
            LangObj lo;
            if (resources.ContainsKey(identifier))
            {
                lo = (LangObj) resources[identifier];
            }
            else
            {
                // In prefilled mode a miss throws and the callback is never called.
                if (isPreFilled)
                {
                    throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("RESOURCE_CACHE_RESOURCE_NOT_FOUND", identifier));
                }
                lock (resources.SyncRoot)
                {
                    // Checking again under the lock means threads that miss at the same moment
                    // call the callback only once per identifier.
                    if (resources.ContainsKey(identifier))
                    {
                        lo = (LangObj) resources[identifier];
                    }
                    else
                    {
                        lo = ConvertToLangObj(onDemandGetResourceTexts(identifier));
                        resources[identifier] = lo;
                    }
                }
            }
            return lo;
        }

        /// <summary>
        /// Builds a new LangObj holding only the requested languages: each id's text, with fallback
        /// if asked, is stored under the language GetDisplayLang reports for that id. Null or empty
        /// texts are skipped. languageIds must hold boxed ints, or the cast throws.
        /// </summary>
        public static LangObj GetResource(String identifier, ArrayList languageIds, bool useFallback, OnDemandGetResourceTexts onDemandGetResourceTexts)
        {
            LangObj lo = GetResource(identifier, onDemandGetResourceTexts);
            var output = new LangObj();
            for (int i = 0; i < languageIds.Count; i++)
            {
                var languageId = (int) languageIds[i];
                int displayLang = lo.GetDisplayLang(languageId);
                string val = lo.get(languageId, useFallback);
                if (val != null && val.Length > 0)
                {
                    output.set(displayLang, val);
                }
            }
            return output;
        }

        /// <summary>
        /// The Synchronized wrapper makes single reads and writes thread-safe; the multi-step
        /// checks above rely on the locks.
        /// </summary>
        private static Hashtable resources = Hashtable.Synchronized(new Hashtable());
    }
}
