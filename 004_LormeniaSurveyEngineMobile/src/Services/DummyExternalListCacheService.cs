/*
 * Implements IExternalListCacheService with methods that each throw NotImplementedException, so no
 * external list, list language or masked item set can be obtained through it. Callers on this path
 * get an exception, not null or an empty array.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using System;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyExternalListCacheService : IExternalListCacheService
    {
        public CachedExternalList GetExternalList(int tableId)
        {
            throw new NotImplementedException();
        }

        public int GetExternalListLanguage(int tableId, int language, CachedExternalList cachedExternalList)
        {
            throw new NotImplementedException();
        }

        public string[] GetMaskedItems(int tableId, string[] maskItems, int language)
        {
            throw new NotImplementedException();
        }
    }
}
