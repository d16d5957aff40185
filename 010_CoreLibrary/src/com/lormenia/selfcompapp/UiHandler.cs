using Android.OS;
using CoreLibrary.App.Logging;
using System;

namespace com.lormenia.selfcompapp
{
    /// <summary>
    /// Help class to process UI related tasks
    /// It create and destroy android.os.Handler
    /// It posts task on Main Thread with attached android.os.Handler
    /// </summary>
    public class UiHandler
    {
        /// <summary>
        /// Null before CreateHandler and after ReleaseHandler; every read and write happens under
        /// _lock.
        /// </summary>
        private Handler _uiHandler;
        private string _attachedObejct;
        private readonly object _lock = new object();

        /// <param name="attachedObject">Target object to attach the handler. Usually attachedObject is same with owner object. For debugging</param>
        public UiHandler(Type attachedObject)
        {
            _attachedObejct = attachedObject.ToString();
        }

        /// <summary>
        /// Create handler instance attached to the main looper.
        /// </summary>
        public void CreateHandler()
        {
            // The lock keeps create, release and post from racing across threads; a second create
            // is a no-op, so a live handler is never replaced.
            lock (_lock)
            {
                if (_uiHandler == null)
                {
                    _uiHandler = new Handler(Looper.MainLooper);
                    ConsoleLogger.LifeCycle(_attachedObejct, "Handler created");
                }
            }
        }

        /// <summary>
        /// Release attached handler
        /// </summary>
        public void ReleaseHandler()
        {
            lock (_lock)
            {
                if (_uiHandler != null)
                {
                    // A null token removes every pending callback and message, so delayed tasks
                    // posted earlier never run after release.
                    _uiHandler.RemoveCallbacksAndMessages(null);
                    _uiHandler.Dispose();
                    _uiHandler = null;
                    ConsoleLogger.LifeCycle(_attachedObejct, "Handler disposed");
                }
                else
                {
                    ConsoleLogger.LifeCycle(_attachedObejct, "Handler is null. Skip disposing");
                }
            }
        }

        /// <summary>
        /// Post task to be run on Main Thread.
        /// If handler is not created, nothing will happen.
        /// </summary>
        /// <param name="operation">task to be run on Main Thread</param>
        public void PostUi(Action operation)
        {
            lock (_lock)
            {
                // Posts made before CreateHandler or after ReleaseHandler are dropped without any
                // log.
                if (_uiHandler != null)
                {
                    _uiHandler.Post(operation);
                }
            }
        }

        /// <summary>
        /// Post task to be run on Main Thread with delay.
        /// If handler is not created, nothing will happen.
        /// </summary>
        /// <param name="operation">task to be run on Main Thread</param>
        /// <param name="delay">delay milliseconds</param>
        public void PostUi(Action operation, long delay)
        {
            lock (_lock)
            {
                if (_uiHandler != null)
                {
                    // A negative delay is treated as zero by Handler, so the task runs as soon as
                    // the main looper is free.
                    _uiHandler.PostDelayed(operation, delay);
                }
            }
        }
    }
}
