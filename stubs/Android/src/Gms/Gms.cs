// Stands in for Google Play services (Android.Gms.Common, .Location, .Vision) and the advertising id client.
// The fused location provider reports the host's position; the camera source reads the host's barcode.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Gms.Common
{
    public class ConnectionResult : Java.Lang.Object
    {
        public ConnectionResult(int errorCode)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }

        public override string ToString() => "ConnectionResult{statusCode=" + ErrorCode + "}";
    }

    public class GooglePlayServicesNotAvailableException : Java.Lang.Exception
    {
        public GooglePlayServicesNotAvailableException(int errorCode) : base("Google Play services are not available (" + errorCode + ")")
        {
        }
    }
}

namespace Android.Gms.Common.Apis
{
    public class Api : Java.Lang.Object
    {
        internal Api(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>Connects to Play services at once (on the main thread) and tells the connection callbacks.</summary>
    public class GoogleApiClient : Java.Lang.Object
    {
        private readonly List<IConnectionCallbacks> _callbacks = new List<IConnectionCallbacks>();
        private readonly List<IOnConnectionFailedListener> _failed = new List<IOnConnectionFailedListener>();

        public bool IsConnected { get; private set; }
        public bool IsConnecting { get; private set; }

        public void Connect()
        {
            // Connect always succeeds one main-loop turn later, and no failure listener is ever
            // called, while the real client calls OnConnectionFailed when Play services cannot
            // connect.
            IsConnecting = true;
            new Handler(Looper.MainLooper).Post(() =>
            {
                if (!IsConnecting)
                {
                    return;
                }

                IsConnecting = false;
                IsConnected = true;
                foreach (var callback in _callbacks.ToList())
                {
                    callback.OnConnected(null);
                }
            });
        }

        public void Disconnect()
        {
            IsConnecting = false;
            IsConnected = false;
        }

        public void UnregisterConnectionCallbacks(IConnectionCallbacks listener) => _callbacks.Remove(listener);

        public void UnregisterConnectionFailedListener(IOnConnectionFailedListener listener) => _failed.Remove(listener);

        public interface IConnectionCallbacks : IJavaObject
        {
            void OnConnected(Bundle connectionHint);
            void OnConnectionSuspended(int cause);
        }

        public interface IOnConnectionFailedListener : IJavaObject
        {
            void OnConnectionFailed(Android.Gms.Common.ConnectionResult result);
        }

        public class Builder : Java.Lang.Object
        {
            private readonly GoogleApiClient _client = new GoogleApiClient();

            public Builder(Context context)
            {
            }

            public Builder AddApi(Api api) => this;

            public Builder AddConnectionCallbacks(IConnectionCallbacks listener)
            {
                _client._callbacks.Add(listener);
                return this;
            }

            public Builder AddOnConnectionFailedListener(IOnConnectionFailedListener listener)
            {
                _client._failed.Add(listener);
                return this;
            }

            public GoogleApiClient Build() => _client;
        }
    }
}

namespace Android.Gms.Location
{
    using Android.Gms.Common.Apis;
    using Android.Locations;

    public interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Location location);
    }

    public class LocationRequest : Java.Lang.Object
    {
        public const int PriorityHighAccuracy = 100;
        public const int PriorityBalancedPowerAccuracy = 102;

        public long Interval { get; private set; } = 3600000;
        public long FastestInterval { get; private set; }
        public int Priority { get; private set; } = PriorityBalancedPowerAccuracy;

        public static LocationRequest Create() => new LocationRequest();

        public LocationRequest SetInterval(long millis)
        {
            Interval = millis;
            return this;
        }

        public LocationRequest SetFastestInterval(long millis)
        {
            FastestInterval = millis;
            return this;
        }

        public LocationRequest SetPriority(int priority)
        {
            Priority = priority;
            return this;
        }
    }

    public static class LocationServices
    {
        public static Api API { get; } = new Api("LocationServices.API");

        public static IFusedLocationProviderApi FusedLocationApi { get; } = new FusedLocationProvider();

        private sealed class FusedLocationProvider : Java.Lang.Object, IFusedLocationProviderApi
        {
            private readonly List<ILocationListener> _listeners = new List<ILocationListener>();

            public void RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener)
            {
                lock (_listeners)
                {
                    _listeners.Add(listener);
                }

                // The request's priority and fastest interval are ignored, and the first location
                // comes only after one full interval, while the real provider honours the priority
                // and can report as soon as it has a fix.
                Report(listener, request.Interval);
            }

            private void Report(ILocationListener listener, long interval)
            {
                // Intervals under 1000 ms are raised to 1000, so a 500 ms request gets one report
                // a second, and a report is skipped when the host has no position; the real
                // provider can report faster than once a second.
                new Handler(Looper.MainLooper).PostDelayed(() =>
                {
                    lock (_listeners)
                    {
                        if (!_listeners.Contains(listener))
                        {
                            return;
                        }
                    }

                    var location = Location.Current("fused");
                    if (location != null)
                    {
                        listener.OnLocationChanged(location);
                    }

                    Report(listener, interval);
                }, Math.Max(interval, 1000));
            }

            public void RemoveLocationUpdates(GoogleApiClient client, ILocationListener listener)
            {
                lock (_listeners)
                {
                    _listeners.Remove(listener);
                }
            }
        }
    }

    public interface IFusedLocationProviderApi : IJavaObject
    {
        void RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener);
        void RemoveLocationUpdates(GoogleApiClient client, ILocationListener listener);
    }
}

namespace Android.Gms.Vision
{
    public class Frame : Java.Lang.Object
    {
        public class Metadata : Java.Lang.Object
        {
            internal Metadata(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; }
            public int Height { get; }
        }
    }

    public abstract class Detector : Java.Lang.Object
    {
        private IProcessor _processor;

        public void SetProcessor(IProcessor processor)
        {
            _processor?.Release();
            _processor = processor;
        }

        internal void Deliver(Detections detections) => _processor?.ReceiveDetections(detections);

        /// <summary>What the detector found in the frame it was given.</summary>
        internal abstract SparseArray Detect(Frame.Metadata frame);

        public interface IProcessor : IJavaObject
        {
            void ReceiveDetections(Detections detections);
            void Release();
        }

        public class Detections : Java.Lang.Object
        {
            internal Detections(SparseArray items, Frame.Metadata metadata)
            {
                DetectedItems = items;
                FrameMetadata = metadata;
            }

            public SparseArray DetectedItems { get; }
            public Frame.Metadata FrameMetadata { get; }
        }
    }

    /// <summary>The camera's frames, each handed to the detector while the source runs.</summary>
    public class CameraSource : Java.Lang.Object
    {
        private const int FrameInterval = 100;
        private Detector _detector;
        private int _width = 1280;
        private int _height = 720;
        private bool _running;

        /// <summary>
        /// The surface holder is ignored and nothing is drawn on it, while the real camera source
        /// shows the camera preview there; here each frame is only a size handed to the detector
        /// every 100 ms.
        /// </summary>
        public void Start(Android.Views.ISurfaceHolder surfaceHolder)
        {
            if (_running)
            {
                return;
            }

            _running = true;
            NextFrame();
        }

        private void NextFrame()
        {
            new Handler(Looper.MainLooper).PostDelayed(() =>
            {
                if (!_running)
                {
                    return;
                }

                var frame = new Frame.Metadata(_width, _height);
                _detector.Deliver(new Detector.Detections(_detector.Detect(frame), frame));
                NextFrame();
            }, FrameInterval);
        }

        public void Stop() => _running = false;

        public void Release() => _running = false;

        public class Builder : Java.Lang.Object
        {
            private readonly CameraSource _source = new CameraSource();

            public Builder(Context context, Detector detector)
            {
                _source._detector = detector;
            }

            public Builder SetRequestedPreviewSize(int width, int height)
            {
                _source._width = width;
                _source._height = height;
                return this;
            }

            public Builder SetAutoFocusEnabled(bool autoFocusEnabled) => this;

            public CameraSource Build() => _source;
        }
    }
}

namespace Android.Gms.Vision.Barcodes
{
    using Android.Graphics;

    [Flags]
    public enum BarcodeFormat
    {
        AllFormats = 0, Code128 = 1, Code39 = 2, Code93 = 4, Codabar = 8, DataMatrix = 16, Ean13 = 32, Ean8 = 64,
        Itf = 128, QrCode = 256, UpcA = 512, UpcE = 1024, Pdf417 = 2048, Aztec = 4096,
    }

    public class Barcode : Java.Lang.Object
    {
        internal Barcode(string rawValue, Rect boundingBox)
        {
            RawValue = rawValue;
            DisplayValue = rawValue;
            BoundingBox = boundingBox;
        }

        public string RawValue { get; }
        public string DisplayValue { get; }
        public Rect BoundingBox { get; }
    }

    /// <summary>Finds the host's barcode (AndroidHost.BarcodeValue) in the middle of each frame.</summary>
    public class BarcodeDetector : Detector
    {
        private BarcodeDetector()
        {
        }

        internal override SparseArray Detect(Frame.Metadata frame)
        {
            var items = new SparseArray();
            var value = AndroidHost.BarcodeValue;
            if (!string.IsNullOrEmpty(value))
            {
                var box = new Rect(frame.Width / 2 - 100, frame.Height / 2 - 50, frame.Width / 2 + 100, frame.Height / 2 + 50);
                items.Put(value.GetHashCode(), new Barcode(value, box));
            }

            return items;
        }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context)
            {
            }

            /// <summary>
            /// The formats are ignored, so the host's value is reported whatever was asked for,
            /// while the real detector finds only the chosen formats.
            /// </summary>
            public Builder SetBarcodeFormats(BarcodeFormat format) => this;

            public BarcodeDetector Build() => new BarcodeDetector();
        }
    }
}

namespace Google.Ads.Identifier
{
    /// <summary>The advertising id of Google Play services, which the host device does not have.</summary>
    public static class AdvertisingIdClient
    {
        /// <summary>
        /// This always throws with code 1, while the real client returns the device's id and
        /// tracking setting when Play services are available.
        /// </summary>
        public static Info GetAdvertisingIdInfo(Context context) => throw new Android.Gms.Common.GooglePlayServicesNotAvailableException(1);

        public class Info : Java.Lang.Object
        {
            public string Id { get; internal set; }
            public bool IsLimitAdTrackingEnabled { get; internal set; }
        }
    }
}
