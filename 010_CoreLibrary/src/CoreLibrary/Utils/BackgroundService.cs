/*
 * Base for a polling worker on a BackgroundWorker. It calls ServiceWorkStarted once, then calls
 * ProcessWork repeatedly. After a pass where HasMoreWork is false it waits up to SleepTime
 * seconds, or until WakeupService or a stop call signals the reset event. The quit flag is checked
 * only between passes, so a stop takes effect after the current ProcessWork. StopAndWaitService
 * blocks until the loop has signalled its exit.
 */
using System;
using System.ComponentModel;
using System.Threading;
using CoreLibrary.App.Logging;

namespace CoreLibrary.Utils
{
    public abstract class BackgroundService
    {
        private readonly BackgroundWorker _worker;
        /// <summary>
        /// Auto-reset. A Set made while the loop is busy is remembered, so the next wait returns at
        /// once.
        /// </summary>
        private readonly AutoResetEvent _resetEvent;
        /// <summary>
        /// Set in the loop's finally block once it has exited.
        /// </summary>
        private readonly AutoResetEvent _processEndEvent;
        private volatile bool _quit;
        private volatile bool _loopRunning;
        protected volatile object _lock = new object();

        public abstract string ServiceName { get; }
        public abstract int SleepTime { get; }
        protected abstract void ServiceWorkStarted();
        protected abstract void ProcessWork();
        protected abstract bool HasMoreWork();

        public BackgroundService()
        {
            _worker = new BackgroundWorker();
            _worker.DoWork += ServiceWork;
            _worker.RunWorkerCompleted += delegate
            {
                ConsoleLogger.LifeCycle(this, "Service stopped");
            };
            _resetEvent = new AutoResetEvent(false);
            _processEndEvent = new AutoResetEvent(false);
        }

        /// <summary>
        /// Clears the quit flag even while the worker is busy. A stop followed quickly by a start
        /// therefore keeps the existing loop running if it has not yet seen the stop. The end event
        /// is reset before a new run so an earlier signal is not mistaken for this run's exit.
        /// </summary>
        public void StartService()
        {
            lock (_lock)
            {
                _quit = false;
                if (!_worker.IsBusy)
                {
                    _processEndEvent.Reset();
                    _loopRunning = true;
                    _worker.RunWorkerAsync();
                    ConsoleLogger.LifeCycle(this, "Service started");
                }
            }
        }

        public void StopService()
        {
            lock (_lock)
            {
                _quit = true;
                _resetEvent.Set();
            }
        }

        /// <summary>
        /// Holds the service lock while waiting, so StartService and StopService block until the
        /// loop exits. It must not be called from ProcessWork, whose thread is the one that sets
        /// the end event.
        /// </summary>
        public void StopAndWaitService()
        {
            lock (_lock)
            {
                _quit = true;
                _resetEvent.Set();
                // Returns only after the loop, if one is running, has left its current ProcessWork
                // pass and signalled its exit.
                if (_loopRunning)
                {
                    _processEndEvent.WaitOne();
                }
            }
        }

        /// <summary>
        /// Reflects only the quit flag. It reads true before any StartService, and false right
        /// after a stop even while a pass is still running.
        /// </summary>
        public bool IsServiceRunning()
        {
            return !_quit;
        }

        /// <summary>
        /// Lets a sleeping loop start its next pass immediately.
        /// </summary>
        protected void WakeupService()
        {
            _resetEvent.Set();
        }

        /// <summary>
        /// An exception from ServiceWorkStarted or ProcessWork ends the loop. The finally block
        /// still signals exit, and the RunWorkerCompleted handler logs the stop.
        /// </summary>
        private void ServiceWork(object sender, DoWorkEventArgs args)
        {
            try
            {
                ServiceWorkStarted();

                while (!_quit)
                {
                    ProcessWork();

                    // sleeps until next attempt
                    if (!HasMoreWork())
                    {
                        // SleepTime is in seconds.
                        _resetEvent.WaitOne(TimeSpan.FromSeconds(SleepTime));
                    }
                }
            }
            finally
            {
                _loopRunning = false;
                _processEndEvent.Set();
            }
        }
    }
}
