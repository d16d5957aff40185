/*
 * Declares a string-keyed object cache that can also be enumerated. It supports reads and removal,
 * and stores that take a dependency plus optional expirations, a priority and a removal callback.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching
{
    using System;
    using System.Collections;

    public interface ISurveyEngineCache : IEnumerable
    {
        object this[string key] { get; }
        object Get(string key);
        /// <summary>
        /// Unlike the Insert overloads, Add returns an object; omitted arguments give null
        /// expirations, Normal priority and no callback.
        /// </summary>
        object Add(string key, object value, CacheDependency dependencies, DateTime? absoluteExpiration = null, TimeSpan? slidingExpiration = null, CacheItemPriority priority = CacheItemPriority.Normal, Action<string, object, CacheItemRemovedReason> onRemoveCallback = null);

        void Insert(string key, object value, CacheDependency dependencies);

        void Insert(string key, object value, CacheDependency dependencies, DateTime? absoluteExpiration, TimeSpan? slidingExpiration);

        void Insert(string key, object value, CacheDependency dependencies, DateTime? absoluteExpiration, TimeSpan? slidingExpiration, CacheItemPriority priority, Action<string, object, CacheItemRemovedReason> onRemoveCallback);

        object Remove(string key);
    }
}
