// Stands in for the Android SDK: Android.OS.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Base = 1, IceCreamSandwich = 14, JellyBean = 16, JellyBeanMr1 = 17, JellyBeanMr2 = 18, Kitkat = 19,
        Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30,
        S = 31, SV2 = 32, Tiramisu = 33,
    }

    public static class Build
    {
        public static string Model { get; set; } = "Host";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Q;
            public static string Release { get; set; } = "10";
        }
    }

    public static class SystemClock
    {
        private static readonly System.Diagnostics.Stopwatch Clock = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>Milliseconds since the host started (the device's boot).</summary>
        public static long ElapsedRealtime() => Clock.ElapsedMilliseconds;

        /// <summary>
        /// It reads the same clock as ElapsedRealtime, so the two always agree, while on Android
        /// uptime stops while the device sleeps.
        /// </summary>
        public static long UptimeMillis() => Clock.ElapsedMilliseconds;
    }

    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public Bundle(Bundle other)
        {
            if (other != null)
            {
                PutAll(other);
            }
        }
        public bool ContainsKey(string key) => _values.ContainsKey(key);
        public void PutAll(Bundle other)
        {
            foreach (var pair in other._values)
            {
                _values[pair.Key] = pair.Value;
            }
        }

        public object Get(string key) => _values.TryGetValue(key, out var value) ? value : null;
        public void PutString(string key, string value) => _values[key] = value;
        public void PutInt(string key, int value) => _values[key] = value;
        public void PutStringArray(string key, string[] value) => _values[key] = value;
        public void PutParcelable(string key, object value) => _values[key] = value;

        public string GetString(string key) => Get(key) as string;
        public int GetInt(string key) => GetInt(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key) is int value ? value : defaultValue;
    }

    /// <summary>The main thread's message queue. The host pumps it with RunPending.</summary>
    public sealed class Looper : Java.Lang.Object
    {
        private static readonly Looper Main = new Looper();
        private readonly List<(long due, Action action, object token)> _queue = new List<(long, Action, object)>();
        private readonly object _lock = new object();
        private int _mainThreadId = -1;

        public static Looper MainLooper => Main;

        /// <summary>True on the thread that pumps the queue (the host's main thread).</summary>
        public bool IsCurrentThread => _mainThreadId == System.Environment.CurrentManagedThreadId;

        /// <summary>Marks the calling thread as the main thread (the one that creates the application).</summary>
        public void BindCurrentThread() => _mainThreadId = System.Environment.CurrentManagedThreadId;

        internal void BindIfUnbound()
        {
            if (_mainThreadId == -1)
            {
                BindCurrentThread();
            }
        }

        internal void Enqueue(Action action, long delayMillis, object token)
        {
            lock (_lock)
            {
                _queue.Add((SystemClock.UptimeMillis() + Math.Max(0, delayMillis), action, token));
            }
        }

        internal void Remove(object token)
        {
            lock (_lock)
            {
                _queue.RemoveAll(item => token == null || ReferenceEquals(item.token, token));
            }
        }

        /// <summary>Runs every queued action that is due, including those they queue; returns how many ran.</summary>
        public int RunPending()
        {
            BindIfUnbound();
            var count = 0;
            while (true)
            {
                (long due, Action action, object token) next;
                lock (_lock)
                {
                    var now = SystemClock.UptimeMillis();
                    var index = _queue.FindIndex(item => item.due <= now);
                    if (index < 0)
                    {
                        return count;
                    }

                    next = _queue[index];
                    _queue.RemoveAt(index);
                }

                next.action();
                count++;
            }
        }
    }

    public class Handler : Java.Lang.Object
    {
        private readonly Looper _looper;

        public Handler() : this(Looper.MainLooper)
        {
        }

        public Handler(Looper looper)
        {
            _looper = looper ?? Looper.MainLooper;
        }

        /// <summary>
        /// Every entry is tagged with this handler, and RemoveCallbacksAndMessages passes the
        /// handler to Remove whatever token it gets. So all of this handler's queued work is
        /// dropped for any token, while Android, given a non-null token, removes only messages
        /// whose obj is that token.
        /// </summary>
        public bool Post(Action action)
        {
            _looper.Enqueue(action, 0, this);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            _looper.Enqueue(action, delayMillis, this);
            return true;
        }

        /// <summary>Drops this handler's queued work (a null token drops all of it).</summary>
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => _looper.Remove(this);
    }

    /// <summary>Runs DoInBackground on a worker thread and hands its result to OnPostExecute on the main thread.</summary>
    public abstract class AsyncTask : Java.Lang.Object
    {
        private System.Threading.Tasks.Task<Java.Lang.Object> _task;

        protected abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params);

        protected virtual void OnPostExecute(Java.Lang.Object result)
        {
        }

        public AsyncTask Execute(params Java.Lang.Object[] @params)
        {
            // Each task starts at once on a thread-pool thread, so tasks run side by side and a
            // second Execute is accepted. Android's execute runs tasks one at a time and throws
            // IllegalStateException when the same task is executed again.
            _task = System.Threading.Tasks.Task.Run(() =>
            {
                var result = DoInBackground(@params);
                Looper.MainLooper.Enqueue(() => OnPostExecute(result), 0, this);
                return result;
            });
            return this;
        }

        public Java.Lang.Object Get(long timeout, Java.Util.Concurrent.TimeUnit unit)
        {
            // A failure inside DoInBackground comes out here as an AggregateException, not as the
            // ExecutionException that Android throws.
            if (!_task.Wait(TimeSpan.FromMilliseconds(unit.ToMillis(timeout))))
            {
                throw new Java.Util.Concurrent.TimeoutException();
            }

            return _task.Result;
        }
    }

    public sealed class Environment
    {
    }
}
