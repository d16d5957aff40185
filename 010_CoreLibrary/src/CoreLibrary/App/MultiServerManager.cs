using System.Collections.Generic;
using System.IO;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;

namespace CoreLibrary.App
{
    /// <summary>
    /// Keeps the app root and one survey engine path provider per server. Each server's files
    /// live in their own folder under the root, named after the server's id.
    /// </summary>
    public class MultiServerManager
    {
        private static MultiServerManager _instance;

        private readonly Dictionary<int, SurveyEnginePathProvider> _pathProviders = new Dictionary<int, SurveyEnginePathProvider>();
        private IPlatformInitializer _initializer;

        public static MultiServerManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MultiServerManager();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Null until Initialize, so managers with their own root (the event log) can be built
        /// earlier.
        /// </summary>
        public string Root => _initializer?.GetRoot();

        public void Initialize(IPlatformInitializer initializer)
        {
            _initializer = initializer;
            Directory.CreateDirectory(Root);
        }

        public SurveyEnginePathProvider GetPathProvider(int serverInfoId)
        {
            lock (_pathProviders)
            {
                if (!_pathProviders.TryGetValue(serverInfoId, out SurveyEnginePathProvider pathProvider))
                {
                    pathProvider = new SurveyEnginePathProvider(Path.Combine(Root, serverInfoId.ToString()), _initializer.GetAssetFolderUrl());
                    new SurveyEngineDatabaseManager(pathProvider).CreateSurveyEngineDatabase();
                    _pathProviders[serverInfoId] = pathProvider;
                }

                return pathProvider;
            }
        }

        public void ClearPathProviders()
        {
            lock (_pathProviders)
            {
                _pathProviders.Clear();
            }
        }

        /// <summary>
        /// Returns the stored server with this host, adding it first when the host is new.
        /// </summary>
        public ServerInfo InitializeServer(string serverHost)
        {
            var serverInfoDataManager = new ServerInfoDataManager();
            lock (BaseDatabaseManager.CoreLock)
            {
                var serverInfo = serverInfoDataManager.GetServerInfo(serverHost);
                if (serverInfo == null)
                {
                    serverInfo = serverInfoDataManager.InsertServerInfo(serverHost);
                    DeployResources(serverInfo);
                }

                return serverInfo;
            }
        }

        /// <summary>
        /// Copies the survey engine resource shipped with the app (the script wrappers of this engine
        /// version) into the server's surveys folder; the other resource files come from the server.
        /// </summary>
        public void DeployResources(ServerInfo serverInfo)
        {
            _initializer.CopyAssetToPath(ResourceFiles.StandardCodeWrappers, GetPathProvider(serverInfo.Id).SurveysRoot);
        }
    }
}
