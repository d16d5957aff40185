/*
 * Converts jobs to and from JSON with Newtonsoft.Json. Deserialize needs the concrete job type,
 * and NextRunTime is not part of the text.
 */
using System;
using Newtonsoft.Json;

namespace CoreLibrary.Scheduler.Job
{
    public static class ScheduledJobSerializer
    {
        public static string Serialize(BaseScheduledJob task)
        {
            return JsonConvert.SerializeObject(task);
        }

        public static object Deserialize(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }
    }
}
