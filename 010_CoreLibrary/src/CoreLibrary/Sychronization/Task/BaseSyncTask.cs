/*
 * Defines the run cycle shared by sync tasks and the events that report it. Sync resets the
 * deep-link result and the info dictionary, calls the subclass's Initialize, raises TaskStarted,
 * runs ProcessSync only when CheckProcess allows it, then raises TaskEnded. Any exception in these
 * steps, including one thrown by a handler, is caught and raised as TaskErrored instead. Queue,
 * cancel and skip events come from separate public methods. Subclasses record deep-link failures
 * through RaiseDeepLinkError, and the result is read through DeepLinkResult after the run.
 */
using System;
using System.Collections.Generic;
using System.Net;
using CoreLibrary.App;
using CoreLibrary.Sychronization.DeepLink;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task
{
    public delegate void SyncTaskEventHandler(object sender, SyncTaskEventArgs args);

    /// <summary>
    /// InfoId is always copied from the task. FailedExcpetion is set only for TaskErrored, and
    /// SkipReason only for TaskSkipped.
    /// </summary>
    public class SyncTaskEventArgs : EventArgs
    {
        public Exception FailedExcpetion { get; set; }
        public int InfoId { get; set; }
        public SyncSkipReason SkipReason { get; set; }
    }

    public abstract class BaseSyncTask
    {
        /// <summary>
        /// Replaced at the start of every Sync, so entries from an earlier run do not carry over.
        /// Objects built in Initialize can share this instance through GetInfoDictionary.
        /// </summary>
        private Dictionary<string, object> _infoDictionary = new Dictionary<string, object>();
        private DeepLinkResult _deepLinkResult;

        protected abstract void Initialize();

        protected abstract void ProcessSync();

        public event SyncTaskEventHandler TaskQueued;
        public event SyncTaskEventHandler TaskStarted;
        public event SyncTaskEventHandler TaskErrored;
        public event SyncTaskEventHandler TaskEnded;
        public event SyncTaskEventHandler TaskSkipped;
        public event SyncTaskEventHandler TaskCancelled;

        public int InfoId { get; set; }
        public virtual int MaxQueueCount
        {
            get { return 0; }
        }
        public DeepLinkResult DeepLinkResult
        {
            get { return _deepLinkResult; }
        }
        public bool SendNotificationOnNestedError { get; set; }
        public virtual DeepLinkStage DeepLinkStage
        {
            get { return DeepLinkStage.None; }
        }

        public virtual SyncConnectionFilter ConnectionFilter
        {
            get { return SyncConnectionFilter.None; }
        }

        protected HttpResponseOptions ResponseOptions { get; set; }

        public void NotifyQueueAdded()
        {
            if (TaskQueued != null)
            {
                TaskQueued(this, new SyncTaskEventArgs
                {
                    InfoId = InfoId
                });
            }
        }

        public void NotifyTaskCancelled()
        {
            if (TaskCancelled != null)
            {
                TaskCancelled(this, new SyncTaskEventArgs
                {
                    InfoId = InfoId
                });
            }
        }

        public void Sync()
        {
            try
            {
                // Each run starts as a success. RaiseDeepLinkError may replace it during
                // ProcessSync or in an error handler.
                _deepLinkResult = new DeepLinkResult();
                _infoDictionary = new Dictionary<string, object>();

                Initialize();
                if (TaskStarted != null)
                {
                    TaskStarted(this, new SyncTaskEventArgs
                    {
                        InfoId = InfoId
                    });
                }

                // When CheckProcess returns false, ProcessSync is skipped but TaskEnded is still
                // raised.
                if (CheckProcess())
                {
                    ProcessSync();
                }

                if (TaskEnded != null)
                {
                    TaskEnded(this, new SyncTaskEventArgs
                    {
                        InfoId = InfoId
                    });
                }
            }
            catch (Exception ex)
            {
                // An exception from a TaskStarted or TaskEnded handler also ends up here, so
                // TaskErrored can follow those events. The exception is not rethrown unless a
                // TaskErrored handler throws, so callers learn of the failure only through this
                // event or DeepLinkResult.
                if (TaskErrored != null)
                {
                    TaskErrored(this, new SyncTaskEventArgs
                    {
                        InfoId = InfoId,
                        FailedExcpetion = ex
                    });
                }
            }
        }

        protected virtual bool CheckProcess()
        {
            return true;
        }

        public void SkipSync(SyncSkipReason reason)
        {
            if (TaskSkipped != null)
            {
                TaskSkipped(this, new SyncTaskEventArgs
                {
                    InfoId = InfoId,
                    SkipReason = reason
                });
            }
        }

        protected void AddInfo(string key, object value)
        {
            // Indexer assignment: a repeated key overwrites the earlier value instead of throwing.
            _infoDictionary[key] = value;
        }

        protected Dictionary<string, object> GetInfoDictionary()
        {
            // Returns the live dictionary, so later AddInfo calls show up in anything that holds
            // it.
            return _infoDictionary;
        }

        protected void RaiseDeepLinkError(SyncTaskEventArgs args)
        {
            // Maps the failed exception to a status code through SyncTaskUtils, then applies the
            // first-failure rule of the overload below.
            HttpStatusCode statusCode = SyncTaskUtils.GetResponseCode(args.FailedExcpetion);
            RaiseDeepLinkError(statusCode);
        }

        protected void RaiseDeepLinkError(HttpStatusCode failStatusCode)
        {
            // Keeps the first failure: a status-code failure is recorded only while the result is
            // still successful.
            if (_deepLinkResult.IsSuccess)
            {
                _deepLinkResult = new DeepLinkResult(failStatusCode);
            }
        }

        protected void RaiseDeepLinkError(DeepLinkFailType failType)
        {
            // Overwrites any earlier result, unlike the status-code overload.
            _deepLinkResult = new DeepLinkResult(failType);
        }

        /// <summary>
        /// Copies a failed nested result into this task and, if SendNotificationOnNestedError is
        /// set, sends a failure notice with stage Packages. Returns whether the nested result
        /// succeeded.
        /// </summary>
        protected bool ProcessNestedDeepLinkError(DeepLinkResult result)
        {
            if (!result.IsSuccess)
            {
                RaiseDeepLinkError(result.FailType);

                if (SendNotificationOnNestedError)
                {
                    DeepLinkSyncUtils.NotifyDeepLinkFailure(DeepLinkStage.Packages, result.FailType);
                }
            }

            return result.IsSuccess;
        }
    }
}
