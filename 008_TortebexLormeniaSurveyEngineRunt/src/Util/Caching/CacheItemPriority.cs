/*
 * Ranks cache items from Low (1) to NotRemovable (6); Default and Normal share the value 3, so
 * they compare equal.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching
{
    public enum CacheItemPriority
    {
        Low = 1,
        BelowNormal = 2,
        Default = 3,
        Normal = 3,
        AboveNormal = 4,
        High = 5,
        NotRemovable = 6
    }
}
