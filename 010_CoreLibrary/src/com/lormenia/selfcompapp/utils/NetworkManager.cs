/*
 * A network callback that recomputes a shared static connection snapshot on construction and
 * whenever a network appears or is lost. Wi-Fi counts as online. Cellular counts only if the
 * device preference allows it. When the online flag flips, a status message goes out through
 * MessageHub. Current() returns the latest snapshot without querying the system.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using com.lormenia.selfcompapp;

namespace com.lormenia.selfcompapp.utils {
    public class NetworkManager : Android.Net.ConnectivityManager.NetworkCallback {
        /// <summary>
        /// The snapshot starts offline, so the first update that finds a usable network broadcasts
        /// going online.
        /// </summary>
        private static ConnectionInfo connectionInfo = new ConnectionInfo { IsOnline = false, ConnectionType = ConnectionType.Unknown };

        public NetworkManager() {
            UpdateConnectionInfo();
        }

        public override void OnAvailable(Network network) {
            UpdateConnectionInfo();
        }

        public override void OnLost(Network network) {
            UpdateConnectionInfo();
        }
        
        public void UpdateConnectionInfo() {
            ConnectionInfo oldConnectionInfo = connectionInfo;
            connectionInfo = CreateConnectionInfo();
            // A switch between Wi-Fi and cellular that stays online is only logged.
            if(oldConnectionInfo.IsOnline != connectionInfo.IsOnline){
                NotifyNetworkChanged(connectionInfo.IsOnline);
            }
            ConsoleLogger.Info($"Network updated: Type={connectionInfo.ConnectionType}, IsOnline={connectionInfo.IsOnline}");
        }

        private ConnectionInfo CreateConnectionInfo(){
            ConnectionInfo connectionInfo = new ConnectionInfo { IsOnline = false, ConnectionType = ConnectionType.Unknown };
            
            ConnectivityManager connectivityManager = (ConnectivityManager)MainApplication.AppContext.GetSystemService(Context.ConnectivityService);
            Network network = connectivityManager.ActiveNetwork;
            // With no active network, no capabilities, or any other transport, the result is
            // offline with type Unknown.
            if(network == null){
                return connectionInfo;
            }
            NetworkCapabilities networkCapabilities = connectivityManager.GetNetworkCapabilities(network);
            if(networkCapabilities == null){
                return connectionInfo;
            }
            
            // Wi-Fi is checked first, so a network reporting both transports counts as Wi-Fi.
            if (networkCapabilities.HasTransport(TransportType.Wifi)){
                connectionInfo = new ConnectionInfo { IsOnline = true, ConnectionType = ConnectionType.Wifi };
            }
            else if (networkCapabilities.HasTransport(TransportType.Cellular)){
                // bool.Parse throws FormatException unless the stored value reads true or false,
                // in any case.
                bool cellularDataIsAllowed = bool.Parse(new DevicePrefDataManager().GetPref("devprefkeys_cellulardata", true).Value);
                if (cellularDataIsAllowed){
                    connectionInfo = new ConnectionInfo { IsOnline = true, ConnectionType = ConnectionType.GPRS };
                }else{
                    // Blocked cellular data keeps the GPRS type but reports offline.
                    connectionInfo = new ConnectionInfo { IsOnline = false, ConnectionType = ConnectionType.GPRS };
                }
            }
            
            return connectionInfo;
        }

        private void NotifyNetworkChanged(bool isOnline)
        {
            CoreLibrary.App.MessageSystem.MessageHub.Open.Send(CoreLibrary.App.MessageSystem.MessageFactory.CreateConnectionStatusUpdated(isOnline));
        }

        public static ConnectionInfo Current(){
            return connectionInfo;
        }
    }
}
