/*
 * Tracks whether the device has a usable network connection and announces when that changes. Each
 * broadcast, or a direct call to UpdateConnectionStatus, rebuilds the status from the active
 * network and the stored cellular-data preference. It then replaces the shared static status and
 * sends a message through MessageHub only when the online flag flips.
 */
using System;

using Android.Content;
using Android.Net;

using CoreLibrary.App;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data;

namespace com.lormenia.selfcompapp.receivers
{
    [BroadcastReceiver(Name = "com.lormenia.selfcompapp.receivers.NetworkChangeReceiver")]
    public class NetworkChangeReceiver : BroadcastReceiver
    {
        /// <summary>
        /// Starts offline, so the first check that finds a connection counts as a change and sends
        /// a message.
        /// </summary>
        private static ConnectionInfo _currentStatus =  new ConnectionInfo{IsOnline = false, ConnectionType = ConnectionType.Unknown};

        public static ConnectionInfo CurrentStatus => _currentStatus;

        public override void OnReceive(Context context, Intent intent)
        {
            UpdateConnectionStatus();
        }

        public static void UpdateConnectionStatus()
        {
            var newStatus = GetConnectionStatus();
            // Only IsOnline is compared, so a switch between Wifi and mobile while staying online
            // updates the status without sending a message.
            var changed = _currentStatus.IsOnline != newStatus.IsOnline;
            _currentStatus = newStatus;

            if (changed)
            {
                MessageHub.Open.Send(MessageFactory.CreateConnectionStatusUpdated(_currentStatus.IsOnline));
            }
        }

        private static ConnectionInfo GetConnectionStatus()
        {
            var networkInfo = ((ConnectivityManager)MainApplication.AppContext.GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;
            if (networkInfo != null)
            {
                if (networkInfo.Type == ConnectivityType.Mobile)
                {
                    // The stored value is text and defaults to true, and bool.Parse throws on any
                    // text that is not a boolean.
                    var isCellularDataConnAllowed = new DevicePrefDataManager().GetPref("devprefkeys_cellulardata", true).Value;
                    if (bool.Parse(isCellularDataConnAllowed))
                    {
                        return new ConnectionInfo
                        {
                            IsOnline = true,
                            ConnectionType = ConnectionType.GPRS
                        };
                    }
                }
                else if (networkInfo.Type == ConnectivityType.Wifi)
                {
                    return new ConnectionInfo
                    {
                        IsOnline = true,
                        ConnectionType = ConnectionType.Wifi
                    };
                }
            }

            // Reached when there is no active network, the network is neither mobile nor Wifi, or
            // mobile data is turned off in the preference.
            return new ConnectionInfo
            {
                IsOnline = false,
                ConnectionType = ConnectionType.Unknown
            };
        }
    }
}
