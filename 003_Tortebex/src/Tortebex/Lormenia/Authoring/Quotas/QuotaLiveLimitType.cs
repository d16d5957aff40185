/*
 * Selects a fixed or percentage form of a quota live limit.
 */
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.Quotas
{
    [WSIgnore]
    public enum QuotaLiveLimitType
    {
        Fixed = 0,
        Percent = 1
    }
}
