/*
 * Keeps context data in one static concurrent dictionary shared by all instances and threads.
 * GetData yields default for a missing key or for a value of another type.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using System.Collections.Concurrent;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class CallContextDataProvider : ContextDataProvider
    {
        private static readonly ConcurrentDictionary<string, object> Cache = new ConcurrentDictionary<string, object>();

        public override T GetData<T>(string key)
        {
            if (!Cache.ContainsKey(key))
                return default(T);

            return Cache[key] as T;
        }

        public override void SetData(string key, object obj)
        {
            Cache[key] = obj;
        }
    }
}
