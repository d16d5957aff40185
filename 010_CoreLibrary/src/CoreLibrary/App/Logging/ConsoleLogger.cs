using System;

namespace CoreLibrary.App.Logging
{
    /// <summary>
    /// Every method has an empty body, so messages passed here go nowhere, and the stored logger is
    /// never used by the methods shown.
    /// </summary>
    public static class ConsoleLogger
    {
        private static IMobileLogger _mobileLogger;

        public static void Initialize(IMobileLogger mobileLogger)
        {
            _mobileLogger = mobileLogger;
        }

        public static void Info(string msg)
        {
        }

        public static void EventLog(string msg)
        {
        }

        public static void LifeCycle(string lifeCycleName, string msg)
        {
        }

        public static void LifeCycle(object lifeCycleObject, string msg)
        {
        }

        public static void Warning(string msg)
        {
        }

        public static void Error(string msg)
        {
            
        }

        public static void Error(string msg, Exception e)
        {
        }

        public static void Error(object lifeCycleObject, string msg, Exception e)
        {
        }
    }
}
