/*
 * Runs one System.Threading.Timer under a single lock. Restart stores the message and resets the
 * due time, and Disable and Dispose stop it. The callback rechecks the flag under the lock and
 * sends outside it, so receivers never run while the lock is held.
 */
using System;
using System.Threading;
using CoreLibrary.App.MessageSystem;

namespace CoreLibrary.App.Presenters.Domain
{
    /// <summary>
    /// One countdown in seconds that sends its message through MessageHub when it runs out.
    /// Restart replaces any countdown still running; while disabled nothing is sent.
    /// </summary>
    public class TimeoutManager : IDisposable
    {
        private readonly object _lock = new object();
        private Timer _timer;
        private Message _message;
        private bool _isEnabled = true;

        public void Enable()
        {
            lock (_lock)
            {
                // Only allows Restart again; a countdown stopped by Disable stays stopped.
                _isEnabled = true;
            }
        }

        /// <summary>
        /// Stops the running countdown; Restart starts a new one.
        /// </summary>
        public void Disable()
        {
            lock (_lock)
            {
                _isEnabled = false;
                // An infinite due time and period stop the timer without disposing it, so a later
                // Restart can reuse it.
                _timer?.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        public bool IsNotifyAvailable()
        {
            lock (_lock)
            {
                return _isEnabled;
            }
        }

        public void Restart(int seconds, Message message)
        {
            lock (_lock)
            {
                // While disabled, the call is dropped rather than deferred.
                if (!_isEnabled)
                {
                    return;
                }

                _message = message;
                if (_timer == null)
                {
                    // Created with no due time, so it does not fire until the Change below.
                    _timer = new Timer(OnTimeout);
                }
                // One-shot, because there is no period. Each call moves the deadline, so
                // Restart(30) at t=0 and again at t=20 fires at t=50.
                _timer.Change(TimeSpan.FromSeconds(seconds), Timeout.InfiniteTimeSpan);
            }
        }

        private void OnTimeout(object state)
        {
            Message message;
            lock (_lock)
            {
                // Checked again because Disable may have run after the timer fired but before this
                // callback got the lock.
                if (!_isEnabled)
                {
                    return;
                }
                message = _message;
            }

            MessageHub.Open.Send(message);
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _timer?.Dispose();
                _timer = null;
                // Also disabled, so a later Restart returns early and a callback already under way
                // sends nothing.
                _isEnabled = false;
            }
        }
    }
}
