/*
 * Supplies location fixes to the shared geolocation base class. It uses the Play services fused
 * provider when its client is connected and falls back to the platform LocationManager otherwise.
 * The constructor starts the client connecting, so a capture started before the connection
 * completes takes the legacy path. Both listener classes forward each fix's latitude, longitude
 * and accuracy to OnGeolocationCaptured. StopCapture removes fused updates whenever the client is
 * connected, and legacy updates only once a legacy capture has started.
 */
using System;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Locations;
using Android.OS;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.App.Geolocation;
using ILocationListener = Android.Locations.ILocationListener;
using Location = Android.Locations.Location;

namespace com.lormenia.selfcompapp
{
    public class AndroidGeolocationService : BaseGeolocationService
    {
        /// <summary>
        /// When set, StartCapture takes the platform provider path even if the client is connected;
        /// being static, it applies to every instance.
        /// </summary>
        public static bool ForceUseLegacyCapture = false;

        private Listeners _listeners;
        private GoogleApiClient _apiClient;

        private LocationManager _locationManager;
        private LegacyListeners _legacyListeners;
        private bool _isLegacy;

        /// <summary>
        /// Milliseconds; used as both interval and fastest interval of the fused request, and as
        /// the minimum time between legacy updates.
        /// </summary>
        private const long LocationUpdatesDefaultInterval = 1000; // 1s

        public AndroidGeolocationService()
        {
            _listeners = new Listeners(this);
            _apiClient = new GoogleApiClient.Builder(MainApplication.AppContext)
                .AddApi(LocationServices.API)
                .AddConnectionCallbacks(_listeners)
                .AddOnConnectionFailedListener(_listeners)
                .Build();
            // Connect is asynchronous, so IsConnected stays false until OnConnected runs.
            _apiClient.Connect();

            _locationManager = (LocationManager)MainApplication.AppContext.GetSystemService(Context.LocationService);
            _legacyListeners = new LegacyListeners(this);
            // Becomes true in StartLegacyCapture; StopCapture reads it to decide whether to
            // unregister the legacy listener.
            _isLegacy = false;
        }

        public override void Dispose()
        {
            base.Dispose();

            // Callbacks are unregistered and the client disconnected before references are
            // dropped; StartCapture and StopCapture dereference _apiClient, so neither may run
            // after Dispose.
            _apiClient.UnregisterConnectionCallbacks(_listeners);
            _apiClient.UnregisterConnectionFailedListener(_listeners);
            _apiClient.Disconnect();
            _apiClient.Dispose();
            _apiClient = null;
            _listeners = null;
            _legacyListeners = null;
        }

        protected override void StartCapture()
        {
            // Connection state is checked at each start, so one instance can use either path
            // depending on when capture begins.
            if (_apiClient.IsConnected && !ForceUseLegacyCapture)
            {
                LocationServices.FusedLocationApi.RequestLocationUpdates(_apiClient, CreateLoctionRequest(LocationUpdatesDefaultInterval), _listeners);
            }
            else
            {
                StartLegacyCapture();
            }
        }

        private void StartLegacyCapture()
        {
            _isLegacy = true;
            // GetProviders(true) returns only enabled providers; if none are enabled, no request
            // is made and no fixes arrive.
            var providers = _locationManager.GetProviders(true);
            foreach (var item in providers)
            {
                // The passive provider only relays fixes requested elsewhere, so it is skipped;
                // each other enabled provider, e.g. gps and network, gets its own request sharing
                // one listener.
                if (!item.ToLowerInvariant().Equals("passive"))
                {
                    ConsoleLogger.Info($"[GPS] Location request for: {item}");
                    // Updates come at most every 1000 ms and only after at least 1 metre of
                    // movement.
                    _locationManager.RequestLocationUpdates(item, LocationUpdatesDefaultInterval, 1, _legacyListeners);
                }
            }
        }

        private LocationRequest CreateLoctionRequest(long interval)
        {
            // High accuracy priority with equal interval and fastest interval gives about one fix
            // per second.
            return LocationRequest.Create().SetInterval(interval).SetPriority(LocationRequest.PriorityHighAccuracy).SetFastestInterval(interval); 
        }

        protected override void StopCapture()
        {
            // Fused updates are removed whenever the client is connected, even if this capture
            // used the legacy path.
            if (_apiClient.IsConnected)
            {
                LocationServices.FusedLocationApi.RemoveLocationUpdates(_apiClient, _listeners);
            }

            if (_isLegacy)
            {
                StopLegacyCapture();
            }
        }

        private void StopLegacyCapture()
        {
            _locationManager.RemoveUpdates(_legacyListeners);
        }

        /// <summary>
        /// One object serves as the connection callback, failure listener and fused location
        /// listener; connection events are only logged.
        /// </summary>
        private class Listeners : Java.Lang.Object, GoogleApiClient.IConnectionCallbacks, GoogleApiClient.IOnConnectionFailedListener, Android.Gms.Location.ILocationListener
        {
            private AndroidGeolocationService _service;
            public Listeners(AndroidGeolocationService service)
            {
                _service = service;
            }

            public void OnConnected(Bundle connectionHint)
            {
                ConsoleLogger.Info("[GooglePlayService] Successfully connected");
            }

            public void OnConnectionSuspended(int cause)
            {
                EventLogger.AppError($"[GooglePlayService] Connection suspended: {cause}", null, false);
            }

            public void OnConnectionFailed(ConnectionResult result)
            {
                EventLogger.AppError($"[GooglePlayService] Connection failed: {result}", null, false);
            }

            /// <summary>
            /// Runs for each fused fix; accuracy is the reported radius in metres.
            /// </summary>
            public void OnLocationChanged(Location location)
            {
                _service.OnGeolocationCaptured(location.Latitude, location.Longitude, location.Accuracy);
            }
        }

        /// <summary>
        /// Platform listener; only location changes are forwarded, provider state changes are
        /// ignored.
        /// </summary>
        private class LegacyListeners : Java.Lang.Object, ILocationListener
        {
            private AndroidGeolocationService _service;
            public LegacyListeners(AndroidGeolocationService service)
            {
                _service = service;
            }

            public void OnLocationChanged(Location location)
            {
                _service.OnGeolocationCaptured(location.Latitude, location.Longitude, location.Accuracy);
            }

            public void OnProviderDisabled(string provider)
            {
                // Deliberately left blank
            }

            public void OnProviderEnabled(string provider)
            {
                // Deliberately left blank
            }

            public void OnStatusChanged(string provider, Availability status, Bundle extras)
            {
                // Deliberately left blank
            }
        }
    }
}
