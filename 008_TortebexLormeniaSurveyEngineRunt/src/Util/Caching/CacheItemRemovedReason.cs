/*
 * Names why an item left the cache; the values start at 1, so an unassigned value (0) matches no
 * member.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching
{
    public enum CacheItemRemovedReason
    {
        Removed = 1,
        Expired = 2,
        Underused = 3,
        DependencyChanged = 4
    }
}
