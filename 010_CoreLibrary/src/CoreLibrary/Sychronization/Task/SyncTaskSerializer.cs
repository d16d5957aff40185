/*
 * Converts sync tasks to and from JSON with Json.NET, adding VersionConverter so System.Version
 * values are written as strings. Deserialize needs the concrete task type, since BaseSyncTask is
 * abstract.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CoreLibrary.Sychronization.Task
{
    public static class SyncTaskSerializer
    {
        public static string Serialize(BaseSyncTask task)
        {
            return JsonConvert.SerializeObject(task,
                        new VersionConverter());


        }

        public static object Deserialize(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type,
                        new VersionConverter());
        }
    }
}
