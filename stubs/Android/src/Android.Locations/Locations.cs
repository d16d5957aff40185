// Stands in for the Android SDK: Android.Locations.
// The providers report the position the host gave (AndroidHost.Latitude and Longitude).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
    public enum Availability
    {
        OutOfService = 0,
        TemporarilyUnavailable = 1,
        Available = 2,
    }

    public class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
            Provider = provider;
        }

        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public float Accuracy { get; set; }
        public long Time { get; set; }

        /// <summary>The host's current position, or null while it has none.</summary>
        internal static Location Current(string provider)
        {
            if (!AndroidHost.Latitude.HasValue || !AndroidHost.Longitude.HasValue)
            {
                return null;
            }

            return new Location(provider)
            {
                Latitude = AndroidHost.Latitude.Value,
                Longitude = AndroidHost.Longitude.Value,
                Accuracy = 5f,
                Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            };
        }
    }

    public interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras);
    }

    /// <summary>GPS and network providers; listeners get the host's position on the main thread when they register and at their interval.</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public const string PassiveProvider = "passive";

        private readonly List<(ILocationListener listener, string provider, long interval)> _listeners = new List<(ILocationListener, string, long)>();

        public IList<string> GetProviders(bool enabledOnly) => AndroidHost.Latitude.HasValue || !enabledOnly ? new List<string> { GpsProvider, NetworkProvider, PassiveProvider } : new List<string> { PassiveProvider };

        /// <summary>
        /// minDistance is ignored, and each fix, the first too, comes at least a second later on
        /// the main looper; Android honors minDistance and calls back on the calling thread's
        /// looper.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            lock (_listeners)
            {
                _listeners.Add((listener, provider, minTime));
            }

            Report(listener, provider, minTime);
        }

        private void Report(ILocationListener listener, string provider, long interval)
        {
            new Handler(Looper.MainLooper).PostDelayed(() =>
            {
                lock (_listeners)
                {
                    if (!_listeners.Any(l => l.listener == listener && l.provider == provider))
                    {
                        return;
                    }
                }

                var location = Location.Current(provider);
                if (location != null)
                {
                    listener.OnLocationChanged(location);
                }

                Report(listener, provider, interval);
            }, Math.Max(interval, 1000));
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            lock (_listeners)
            {
                _listeners.RemoveAll(l => l.listener == listener);
            }
        }
    }
}
