/*
 * Routes app log messages of several levels to one IMobileLogger held in a static field, prefixing
 * lifecycle and object-scoped messages with a name.
 */
using System;

namespace CoreLibrary.App.Logging
{
    /// <summary>
    /// Writes to the platform logger given to Initialize; before that, messages go nowhere.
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
            _mobileLogger?.PrintInfo(msg);
        }

        /// <summary>
        /// Event-log messages use the same info channel as Info; EventLogger.LogBuilder.Log calls
        /// this for every stored event.
        /// </summary>
        public static void EventLog(string msg)
        {
            _mobileLogger?.PrintInfo(msg);
        }

        public static void LifeCycle(string lifeCycleName, string msg)
        {
            _mobileLogger?.PrintInfo($"{lifeCycleName}: {msg}");
        }

        /// <summary>
        /// Uses the runtime type name: a SurveyListPresenter instance gives "SurveyListPresenter:
        /// msg". A null object throws NullReferenceException even when no logger is set.
        /// </summary>
        public static void LifeCycle(object lifeCycleObject, string msg)
        {
            LifeCycle(lifeCycleObject.GetType().Name, msg);
        }

        public static void Warning(string msg)
        {
            _mobileLogger?.PrintWanring(msg);
        }

        public static void Error(string msg)
        {
            _mobileLogger?.PrintError(msg);
        }

        public static void Error(string msg, Exception e)
        {
            _mobileLogger?.PrintError(msg, e);
        }

        public static void Error(object lifeCycleObject, string msg, Exception e)
        {
            _mobileLogger?.PrintError($"{lifeCycleObject.GetType().Name}: {msg}", e);
        }
    }
}
