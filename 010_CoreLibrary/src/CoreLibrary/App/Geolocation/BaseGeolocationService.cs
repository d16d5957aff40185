/*
 * Tracks which survey questions are waiting for a location and feeds them fixes from a platform
 * capture that subclasses provide through StartCapture and StopCapture. AddQuestion registers a
 * question and can start the service. Subclasses push each fix into OnGeolocationCaptured, which
 * raises NotifyNewGeolocation for every question whose item accepts the fix's accuracy. A
 * repeating timer prunes items that no longer need refinement and stops capture once none remain.
 * AddQuestion, the timer tick, OnGeolocationCaptured and ResetService all work on the item map
 * under one lock.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using CoreLibrary.App.Logging;

namespace CoreLibrary.App.Geolocation
{
    public abstract class BaseGeolocationService : IDisposable
    {
        /// <summary>
        /// Maps each question id to its capture item; an id appears at most once.
        /// </summary>
        protected Dictionary<string, GeolocationCaptureItem> _itemMap;
        object _lock = new object();
        Timer _timer;
        /// <summary>
        /// Lets StartService and StopService start or stop capture and the timer only when the
        /// state actually changes.
        /// </summary>
        bool _started;

        protected abstract void StartCapture();
        protected abstract void StopCapture();

        /// <summary>
        /// ResetService clears this event, so listeners must subscribe again after a reset.
        /// </summary>
        public event EventHandler<GeolocationEventArgs> NotifyNewGeolocation;

        public class GeolocationEventArgs : EventArgs
        {
            /// <summary>
            /// Question ID of the geolocation capture
            /// </summary>
            public string QuestionId { get; set; }
            /// <summary>
            /// Latitude of the captured geolocation
            /// </summary>
            public double Latitude { get; set; }
            /// <summary>
            /// Longitude of the captured geolocation
            /// </summary>
            public double Longitude { get; set; }
        }

        public BaseGeolocationService()
        {
            _itemMap = new Dictionary<string, GeolocationCaptureItem>();

            _timer = new Timer();
            _timer.AutoReset = true;
            _timer.Elapsed += OnTimerTick;
            // Converts the seconds setting to the milliseconds that Timer.Interval expects.
            _timer.Interval = GeolocationSettings.TimerTick * 1000; //3 seconds

            _started = false;
        }

        public virtual void Dispose ()
        {
            StopService();

            _timer.Elapsed -= OnTimerTick;
            _timer = null;
        }

        /// <summary>
        /// Under the lock, drops all listeners, stops capture and the timer, and forgets every
        /// question.
        /// </summary>
        public void ResetService()
        {
            lock (_lock)
            {
                NotifyNewGeolocation = null;

                StopService();
                _itemMap.Clear();
            }
        }

        /// <summary>
        /// Re-adding a known question resets its time instead of replacing its item. autoStart
        /// starts the service, which does nothing if it is already running.
        /// </summary>
        public void AddQuestion(string questionId, bool autoStart)
        {
            lock (_lock)
            {
                if (_itemMap.ContainsKey(questionId))
                {
                    ConsoleLogger.Info($"[GPS] Question Added: Existing: Reset Time - {questionId}");

                    _itemMap[questionId].ResetTime();
                }
                else
                {
                    ConsoleLogger.Info($"[GPS] Question Added: New - {questionId}");

                    _itemMap[questionId] = new GeolocationCaptureItem(questionId);
                }

                //Start location service
                if (autoStart)
                {
                    StartService();
                }
            }
        }

        /// <summary>
        /// Expired ids are collected first and removed after the loop, because removing from a
        /// dictionary while enumerating its values throws.
        /// </summary>
        void OnTimerTick(object sender, ElapsedEventArgs e)
        {
            lock (_lock)
            {
                ConsoleLogger.Info("[GPS] Timer Tick triggered");

                var removeList = new List<string>();
                foreach (var item in _itemMap.Values)
                {
                    if (!item.CheckNeedRefinement())
                    {
                        removeList.Add(item.QuestionId);
                    }
                }

                //Cleanup expired items
                foreach (var item in removeList)
                {
                    _itemMap.Remove(item);
                }

                //Stop services if no itemMap
                if (_itemMap.Count == 0)
                {
                    ConsoleLogger.Info("[GPS] All questions are removed. Will stop service");

                    StopService();
                }
            }
        }

        public void StartService()
        {
            if (!_started)
            {
                ConsoleLogger.Info("[GPS] Service Started");

                _started = true;
                StartCapture();
                _timer.Start();
            }
        }

        void StopService()
        {
            if (_started)
            {
                ConsoleLogger.Info("[GPS] Service Stopped");

                _started = false;
                StopCapture();
                _timer.Stop();
            }
        }

        /// <summary>
        /// Matching ids are gathered before any event fires. Listeners then run inside the lock, on
        /// whatever thread the subclass calls this from.
        /// </summary>
        protected void OnGeolocationCaptured(double latitude, double longitude, float accuracy)
        {
            lock (_lock)
            {
                ConsoleLogger.Info($"[GPS] On Geolocation captured: {latitude}, {longitude}, ({accuracy}m)");

                //First update the collection
                var questionId = new List<string>();
                foreach (var item in _itemMap.Values)
                {
                    if (item.CheckBetterAccuracy(accuracy))
                    {
                        questionId.Add(item.QuestionId);
                    }
                }

                //Second notify the listeners
                foreach (var item in questionId)
                {
                    NotifyNewGeolocation?.Invoke(this, new GeolocationEventArgs()
                    {
                        Latitude = latitude,
                        Longitude = longitude,
                        QuestionId = item
                    });
                }
            }
        }
    }
}
