/*
 * Reads, updates and inserts ServerInfo rows in the core database, each through a Perform
 * callback. The lookups by id and by host return null when no row matches. The partial update
 * methods load the row by id inside the same callback, change only their own columns and write the
 * whole row back. UpdateServerInfo writes a caller-supplied object unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using CoreLibrary.Data.Model;
using Lormenia.Capi.Mobile.Common.Payloads;
using Newtonsoft.Json;

namespace CoreLibrary.Data
{
    public class ServerInfoDataManager : CoreDatabaseManager
    {
        public ServerInfoDataManager()
        {            
        }

        /// <summary>
        /// Stores the given root path in the inherited _rootPath field; the parameterless
        /// constructor does not set it.
        /// </summary>
        public ServerInfoDataManager(string rootPath)
        {
            _rootPath = rootPath;
        }

        public List<ServerInfo> GetServerInfoList()
        {
            var result = new List<ServerInfo>();

            Perform(connection =>
            {
                result = connection.Table<ServerInfo>()
                    .ToList();
            });

            return result;
        }

        public ServerInfo GetServerInfo(int serverInfoId)
        {
            ServerInfo result = null;

            Perform(connection =>
            {
                result = GetServerInfo(connection, serverInfoId);
            });

            return result;
        }

        /// <summary>
        /// Shared by the public id lookup and the update methods so they reuse the open connection.
        /// It checks with Any before calling First so that a missing id gives null rather than an
        /// exception from First.
        /// </summary>
        private ServerInfo GetServerInfo(SQLite.SQLiteConnection connection, int serverInfoId)
        {
            if (connection.Table<ServerInfo>().Any(s => serverInfoId == s.Id))
            {
                return connection.Table<ServerInfo>().First(s => s.Id == serverInfoId);
            }
            return null;
        }

        /// <summary>
        /// The host must match exactly by string Equals; if several rows share a host, the first
        /// one found is returned.
        /// </summary>
        public ServerInfo GetServerInfo(string host)
        {
            ServerInfo serverInfo = null;

            Perform((connection) =>
            {
                if (connection.Table<ServerInfo>().Any(s => s.ServerHost.Equals(host)))
                {
                    serverInfo = connection.Table<ServerInfo>().First(s => s.ServerHost.Equals(host));
                }
            });

            return serverInfo;
        }

        /// <summary>
        /// Only the four image upload limits are copied from the settings; all other columns keep
        /// their stored values.
        /// </summary>
        public void UpdateMediaUploadSettings(int serverInfoId, MobileMediaUploadSettings mobileMediaUploadSettings)
        {
            Perform(connection =>
            {
                var serverInfo = GetServerInfo(connection, serverInfoId);
                serverInfo.ImageUploadMaxFileSize = mobileMediaUploadSettings.ImageUploadMaxFileSize;
                serverInfo.ImageUploadMaxHeight = mobileMediaUploadSettings.ImageUploadMaxHeight;
                serverInfo.ImageUploadMaxWidth = mobileMediaUploadSettings.ImageUploadMaxWidth;
                serverInfo.ImageUploadThumbSize = mobileMediaUploadSettings.ImageUploadThumbSize;
                connection.Update(serverInfo);
            });
        }

        public void UpdateMandatoryVersionCheckSettings(int serverInfoId, bool appMandatoryUpdate, string appMinVersion)
        {
            Perform(connection =>
            {
                var serverInfo = GetServerInfo(connection, serverInfoId);
                serverInfo.AppMandatoryUpdate = appMandatoryUpdate;
                serverInfo.AppMinVersion = appMinVersion;
                connection.Update(serverInfo);
            });
        }

        /// <summary>
        /// The list is stored as a JSON string, so ["a","b"] becomes the text ["a","b"], and a null
        /// list is stored as the text null.
        /// </summary>
        public void UpdateFeatureToggles(int serverInfoId, List<string> featureList)
        {
            Perform(connection =>
            {
                var serverInfo = GetServerInfo(connection, serverInfoId);
                serverInfo.FeatureToggles = JsonConvert.SerializeObject(featureList);
                connection.Update(serverInfo);
            });
        }

        public void UpdateServerInfo(ServerInfo serverInfo)
        {
            Perform(connection =>
            {
                connection.Update(serverInfo);
            });
        }

        /// <summary>
        /// Does not check for an existing row with the same host. The new row is marked as not yet
        /// initialized, and the object passed to Insert is the one returned.
        /// </summary>
        public ServerInfo InsertServerInfo(string host)
        {
            ServerInfo serverInfo = null;

            Perform(connection =>
            {
                serverInfo = new ServerInfo {ServerHost = host, IsInitialized = false};
                connection.Insert(serverInfo);
            });
            return serverInfo;
        }
    }
}
