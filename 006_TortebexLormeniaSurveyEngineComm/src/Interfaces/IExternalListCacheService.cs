/*
 * Declares cached external list lookup by table id, resolution of the list language against a
 * cached list, and masked item lookup for a language.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IExternalListCacheService
  {
    CachedExternalList GetExternalList(int tableId);
    int GetExternalListLanguage(int tableId, int language, CachedExternalList cachedExternalList);
    string[] GetMaskedItems(int tableId, string[] maskItems, int language);
  }
}
