// Stands in for the Android SDK: Android.Net and Android.Net.Wifi.
// The network state is the one the host sets (AndroidHost.NetworkConnected, AndroidHost.NetworkType).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        public static Uri Empty { get; } = Parse(string.Empty);

        /// <summary>
        /// A null string gives an empty uri in this stub, where Android's Uri.parse throws a
        /// NullPointerException.
        /// </summary>
        public static Uri Parse(string uriString) => new StringUri(uriString ?? string.Empty);

        /// <summary>
        /// The path is joined as it stands, so ToString keeps spaces and other reserved characters
        /// raw, while Android's Uri.fromFile encodes them (a space shows as %20).
        /// </summary>
        public static Uri FromFile(Java.IO.File file) => Parse("file://" + file.AbsolutePath);

        public abstract string Scheme { get; }
        public abstract string Path { get; }
        public abstract string Host { get; }
        public abstract string LastPathSegment { get; }
        public abstract string GetQueryParameter(string key);

        private sealed class StringUri : Uri
        {
            private readonly string _text;
            private readonly System.Uri _uri;

            public StringUri(string text)
            {
                _text = text;
                System.Uri.TryCreate(text, UriKind.Absolute, out _uri);
            }

            public override string Scheme => _uri?.Scheme ?? (_text.Contains(':') ? _text.Substring(0, _text.IndexOf(':')) : null);
            public override string Path => _uri == null ? _text : System.Uri.UnescapeDataString(_uri.AbsolutePath);
            public override string Host => _uri?.Host;
            public override string LastPathSegment => _uri == null ? null : System.Uri.UnescapeDataString(_uri.Segments[_uri.Segments.Length - 1]);

            public override string GetQueryParameter(string key)
            {
                if (_uri == null || string.IsNullOrEmpty(_uri.Query))
                {
                    return null;
                }

                foreach (var pair in _uri.Query.TrimStart('?').Split('&'))
                {
                    var parts = pair.Split(new[] { '=' }, 2);
                    if (System.Uri.UnescapeDataString(parts[0]) == key)
                    {
                        return parts.Length > 1 ? System.Uri.UnescapeDataString(parts[1].Replace('+', ' ')) : string.Empty;
                    }
                }

                return null;
            }

            public override string ToString() => _text;

            public override bool Equals(object obj) => obj is StringUri other && other._text == _text;

            public override int GetHashCode() => _text.GetHashCode();
        }
    }

    /// <summary>A parsed mailto: url (to, cc, subject, body).</summary>
    public class MailTo : Java.Lang.Object
    {
        public const string MailtoScheme = "mailto:";
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>();

        private MailTo()
        {
        }

        public string To => Get("to");
        public string Cc => Get("cc");
        public string Subject => Get("subject");
        public string Body => Get("body");

        private string Get(string key) => _headers.TryGetValue(key, out var value) ? value : null;

        public static bool IsMailTo(string url) => url != null && url.StartsWith(MailtoScheme, StringComparison.OrdinalIgnoreCase);

        public static MailTo Parse(string url)
        {
            if (!IsMailTo(url))
            {
                throw new Android.Net.ParseException("Not a mailto scheme");
            }

            var mailTo = new MailTo();
            var rest = url.Substring(MailtoScheme.Length);
            var question = rest.IndexOf('?');
            var to = System.Uri.UnescapeDataString(question < 0 ? rest : rest.Substring(0, question));
            if (question >= 0)
            {
                foreach (var pair in rest.Substring(question + 1).Split('&'))
                {
                    var parts = pair.Split(new[] { '=' }, 2);
                    var key = System.Uri.UnescapeDataString(parts[0]).ToLowerInvariant();
                    mailTo._headers[key] = parts.Length > 1 ? System.Uri.UnescapeDataString(parts[1]) : string.Empty;
                }
            }

            if (to.Length > 0)
            {
                mailTo._headers["to"] = mailTo._headers.TryGetValue("to", out var more) ? to + ", " + more : to;
            }

            return mailTo;
        }
    }

    public class ParseException : Java.Lang.RuntimeException
    {
        public ParseException(string message) : base(message)
        {
        }
    }

    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
        Ethernet = 9,
    }

    public enum TransportType
    {
        Cellular = 0,
        Wifi = 1,
        Bluetooth = 2,
        Ethernet = 3,
        Vpn = 4,
    }

    public enum NetCapability
    {
        Internet = 12,
        NotMetered = 11,
        Validated = 16,
    }

    public enum WifiState
    {
        Disabling = 0,
        Disabled = 1,
        Enabling = 2,
        Enabled = 3,
        Unknown = 4,
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(ConnectivityType type)
        {
            Type = type;
        }

        public ConnectivityType Type { get; }
    }

    public class Network : Java.Lang.Object
    {
        internal Network(ConnectivityType type)
        {
            Type = type;
        }

        internal ConnectivityType Type { get; }
    }

    public class NetworkCapabilities : Java.Lang.Object
    {
        private readonly ConnectivityType _type;

        internal NetworkCapabilities(ConnectivityType type)
        {
            _type = type;
        }

        public bool HasTransport(TransportType transportType)
        {
            switch (transportType)
            {
                case TransportType.Wifi: return _type == ConnectivityType.Wifi;
                case TransportType.Cellular: return _type == ConnectivityType.Mobile;
                case TransportType.Ethernet: return _type == ConnectivityType.Ethernet;
                default: return false;
            }
        }
    }

    public class NetworkRequest : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            /// <summary>
            /// The capability is ignored and the built request carries none, so every request here
            /// matches whatever network the host has.
            /// </summary>
            public Builder AddCapability(NetCapability capability) => this;

            public NetworkRequest Build() => new NetworkRequest();
        }
    }

    /// <summary>The host's network; callbacks hear about it when the host changes it (NotifyNetworkChanged).</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        private readonly List<NetworkCallback> _callbacks = new List<NetworkCallback>();

        public NetworkInfo ActiveNetworkInfo => AndroidHost.NetworkConnected ? new NetworkInfo(AndroidHost.NetworkType) : null;

        public Network ActiveNetwork => AndroidHost.NetworkConnected ? new Network(AndroidHost.NetworkType) : null;

        public NetworkCapabilities GetNetworkCapabilities(Network network) => network == null ? null : new NetworkCapabilities(network.Type);

        public void RegisterDefaultNetworkCallback(NetworkCallback networkCallback)
        {
            lock (_callbacks)
            {
                _callbacks.Add(networkCallback);
            }

            // OnAvailable runs at once on the calling thread, before this method returns, whereas
            // Android delivers network callbacks later on its own thread.
            if (AndroidHost.NetworkConnected)
            {
                networkCallback.OnAvailable(ActiveNetwork);
            }
        }

        /// <summary>
        /// The request is ignored, so the callback hears about the host's single network just as a
        /// default callback does, unlike Android, which reports only networks that match the
        /// request.
        /// </summary>
        public void RegisterNetworkCallback(NetworkRequest request, NetworkCallback networkCallback) => RegisterDefaultNetworkCallback(networkCallback);

        /// <summary>Tells the callbacks that the host's network came or went.</summary>
        public void NotifyNetworkChanged()
        {
            List<NetworkCallback> callbacks;
            lock (_callbacks)
            {
                callbacks = new List<NetworkCallback>(_callbacks);
            }

            foreach (var callback in callbacks)
            {
                if (AndroidHost.NetworkConnected)
                {
                    callback.OnAvailable(ActiveNetwork);
                }
                else
                {
                    // Each call makes a new Network, and this stub's Network compares by
                    // reference, so it never equals the one OnAvailable was given. Android's
                    // Network compares by its network id.
                    callback.OnLost(new Network(AndroidHost.NetworkType));
                }
            }
        }

        public class NetworkCallback : Java.Lang.Object
        {
            public virtual void OnAvailable(Network network)
            {
            }

            public virtual void OnLost(Network network)
            {
            }
        }
    }
}

namespace Android.Net.Wifi
{
    public class WifiInfo : Java.Lang.Object
    {
        /// <summary>Android since 6.0 hides the MAC address behind this fixed value.</summary>
        public string MacAddress => "02:00:00:00:00:00";
    }

    public class WifiManager : Java.Lang.Object
    {
        /// <summary>
        /// This is true only while the host's active network is Wi-Fi, whereas Android reports the
        /// state of the Wi-Fi radio whether or not anything is connected.
        /// </summary>
        public bool IsWifiEnabled => AndroidHost.NetworkType == Android.Net.ConnectivityType.Wifi;

        public Android.Net.WifiState WifiState => IsWifiEnabled ? Android.Net.WifiState.Enabled : Android.Net.WifiState.Disabled;

        public WifiInfo ConnectionInfo => new WifiInfo();

        /// <summary>
        /// This does nothing and changes no state.
        /// </summary>
        public bool SetWifiEnabled(bool enabled) => false;
    }
}

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        public string DeviceId => null;
    }
}
