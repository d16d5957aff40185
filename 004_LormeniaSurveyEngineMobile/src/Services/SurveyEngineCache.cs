/*
 * In-memory cache keyed by string that offers absolute and sliding expiration behind the
 * ISurveyEngineCache API. Entries live in a dictionary. Get, the indexer, enumeration and Add
 * first run ValidateCache, which removes expired entries and fires their removal callbacks with
 * reason Expired. Add keeps an existing live value and returns it, while Insert overwrites
 * unconditionally. Dependencies and priority are accepted but not stored, and Remove fires the
 * callback with reason Removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class SurveyEngineCache : ISurveyEngineCache
    {
        private readonly Dictionary<string, MobileSurveyEngineCacheItem> _cache = new Dictionary<string, MobileSurveyEngineCacheItem>();
        /// <summary>
        /// Clock used by every item's expiry check; the default constructor supplies
        /// CurrentDateTimeProvider, and another provider can be injected through the second
        /// constructor.
        /// </summary>
        private readonly ICurrentDateTimeProvider _currentDateTimeProvider;

        public SurveyEngineCache() : this(new CurrentDateTimeProvider())
        {
        }

        public SurveyEngineCache(ICurrentDateTimeProvider currentDateTimeProvider)
        {
            _currentDateTimeProvider = currentDateTimeProvider;
        }

        public IEnumerator GetEnumerator()
        {
            ValidateCache();
            // Yields key/value pairs of the stored values; reading Value for each pair also
            // refreshes that item's access time, so enumerating restarts the sliding window of
            // every live item.
            return _cache.Select(input => new KeyValuePair<string, object>(input.Key, input.Value.Value)).GetEnumerator();
        }

        public object this[string key]
        {
            get
            {
                return Get(key);
            }
        }

        public object Get(string key)
        {
            ValidateCache();

            // Expired entries were just removed, so this miss covers both unknown and expired
            // keys.
            if (!_cache.ContainsKey(key))
                return null;

            return _cache[key].Value;
        }

        public object Add(string key, object value, CacheDependency dependencies, DateTime? absoluteExpiration, TimeSpan? slidingExpiration, CacheItemPriority priority, Action<string, object, CacheItemRemovedReason> onRemoveCallback)
        {
            var cachItem = Get(key);
            
            if (cachItem != null)
                return cachItem;
            
            // Returning null signals that the new value was stored; a live existing value is
            // returned instead and left unchanged.
            _cache.Add(key, CreateCacheItem(value, absoluteExpiration, slidingExpiration, onRemoveCallback));

            return null;
        }

        public void Insert(string key, object value, CacheDependency dependencies)
        {
            Insert(key, value, dependencies, null, null, CacheItemPriority.Normal, null);
        }

        public void Insert(string key, object value, CacheDependency dependencies, DateTime? absoluteExpiration, TimeSpan? slidingExpiration)
        {
            Insert(key, value, dependencies, absoluteExpiration, slidingExpiration, CacheItemPriority.Normal, null);
        }

        public void Insert(string key, object value, CacheDependency dependencies, DateTime? absoluteExpiration, TimeSpan? slidingExpiration, CacheItemPriority priority, Action<string, object, CacheItemRemovedReason> onRemoveCallback)
        {
            // Replaces any existing entry without firing its removal callback, and the new item
            // starts a fresh sliding window.
            _cache[key] = CreateCacheItem(value, absoluteExpiration, slidingExpiration, onRemoveCallback);
        }

        public object Remove(string key)
        {
            return Remove(key, CacheItemRemovedReason.Removed);
        }

        private object Remove(string key, CacheItemRemovedReason reason)
        {
            // Returns null for an unknown key.
            MobileSurveyEngineCacheItem item;
            if (!_cache.TryGetValue(key, out item))
                return null;
            
            // The entry leaves the dictionary before the callback runs, so the callback already
            // sees the cache without this key.
            _cache.Remove(key);
            
            if (item.OnRemoveCallback != null)
                item.OnRemoveCallback(key, item.Value, reason);
            
            return item.Value;
        }

        private MobileSurveyEngineCacheItem CreateCacheItem(object value, DateTime? absoluteExpiration = null, TimeSpan? slidingExpiration = null, Action<string, object, CacheItemRemovedReason> onRemoveCallback = null)
        {
            return new MobileSurveyEngineCacheItem(_currentDateTimeProvider, value, absoluteExpiration, slidingExpiration, onRemoveCallback);
        }

        private void ValidateCache()
        {
            // Expired keys are copied to an array first because Remove changes the dictionary,
            // which a live enumeration over it does not allow.
            foreach (var key in _cache.Where(item => !item.Value.IsValid()).Select(item => item.Key).ToArray())
            {
                Remove(key, CacheItemRemovedReason.Expired);
            }
        }

        /// <summary>
        /// One cached value with its expiry settings; IsValid decides expiry from the injected
        /// clock, and the Value accessor records when the value was last touched.
        /// </summary>
        private class MobileSurveyEngineCacheItem
        {
            private readonly ICurrentDateTimeProvider _currentDateTimeProvider;
            private readonly DateTime? _absoluteExpiration;
            private readonly TimeSpan? _slidingExpiration;

            /// <summary>
            /// Time of the last read or write of Value; the sliding window is measured from here.
            /// </summary>
            private DateTime _lastRequest;
            private object _value;

            public readonly Action<string, object, CacheItemRemovedReason> OnRemoveCallback;

            private DateTime CurrentDateTime
            {
                get { return _currentDateTimeProvider.Now(); }
            }

            public object Value
            {
                get
                {
                    // The access time comes from DateTime.Now rather than the injected provider,
                    // whereas IsValid measures against the provider's clock.
                    _lastRequest = DateTime.Now;
                    return _value;
                }
                private set
                {
                    _lastRequest = DateTime.Now;
                    _value = value;
                }
            }

            public MobileSurveyEngineCacheItem(ICurrentDateTimeProvider currentDateTimeProvider, object value, DateTime? absoluteExpiration = null, TimeSpan? slidingExpiration = null, Action<string, object, CacheItemRemovedReason> onRemoveCallback = null)
            {
                _currentDateTimeProvider = currentDateTimeProvider;
                Value = value;
                _absoluteExpiration = absoluteExpiration;
                _slidingExpiration = slidingExpiration;
                OnRemoveCallback = onRemoveCallback;
            }

            public bool IsValid()
            {
                // An absolute expiry equal to the current time already counts as expired.
                if (_absoluteExpiration.HasValue && _absoluteExpiration.Value <= CurrentDateTime)
                    return false;

                if (_slidingExpiration.HasValue)
                    if (CurrentDateTime.Subtract(_lastRequest) > _slidingExpiration.Value)
                        return false;

                return true;
            }
        }
    }
}
