/*
 * Counts elapsed seconds from System.Timers.Timer ticks. Each tick adds interval/1000 seconds,
 * reports the whole-second count to lengthUpdated and stops once that count reaches maxDuration,
 * calling timerFinished. Callbacks run on the timer's thread-pool threads. Start is ignored while
 * running, Stop(true) stops without the finish callback, and Dispose also drops both callbacks.
 */
using System;
using System.Timers;
using Timer = System.Timers.Timer;

namespace CoreLibrary.Utils
{
    public class IntervalTimer : IDisposable
    {
        private int _maxDuration;
        /// <summary>
        /// Elapsed seconds as a float, rebuilt from the tick count rather than the wall clock.
        /// </summary>
        private float _currentLength;
        private Timer _timer;
        private Action<int> _lengthUpdated;
        private Action _timerFinished;
        private float _interval;
        private bool _timerStarted;


        public IntervalTimer(Action<int> lengthUpdated, Action timerFinished)
        {
            _lengthUpdated = lengthUpdated;
            _timerFinished = timerFinished;
            _timerStarted = false;
        }

        public void Dispose()
        {
            if (_timer != null)
            {
                Stop(true);
            }

            _timerFinished = null;
            _lengthUpdated = null;
        }

        /// <summary>
        /// The interval is in milliseconds and must be positive. With interval 500 and maxDuration
        /// 3, ticks report 0, 1, 1, 2, 2, 3 and the sixth tick stops the timer. A maxDuration of 0
        /// or less stops on the first tick.
        /// </summary>
        public void Start(int maxDuration, float interval = 1000)
        {
            if (!_timerStarted)
            {
                _currentLength = 0.0F;
                _timer = new Timer();
                _interval = interval;
                _timer.Interval = interval;
                _timer.Elapsed += OnTimedEvent;
                _maxDuration = maxDuration;
                _timer.Enabled = true;

                _timerStarted = true;
            }
        }

        /// <summary>
        /// Does nothing when not running. Otherwise it disposes the timer and calls timerFinished
        /// unless ignoreCallback is true.
        /// </summary>
        public void Stop(bool ignoreCallback = false)
        {
            if (_timerStarted)
            {
                _timerStarted = false;
                _timer.Stop();
                _timer.Dispose();
                _timer = null;

                if (!ignoreCallback)
                {
                    OnTimerFinished();
                }
            }
        }

        /// <summary>
        /// Casting truncates, so 2.5 elapsed seconds are reported as 2.
        /// </summary>
        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            _currentLength += _interval / 1000.0F;
            if (_lengthUpdated != null)
            {
                _lengthUpdated((int) _currentLength);
            }

            if ((int)_currentLength >= _maxDuration)
            {
                Stop();
            }
        }

        private void OnTimerFinished()
        {
            if (_timerFinished != null)
            {
                _timerFinished();
            }            
        }
    }
}
