/*
 * Wraps a LormeniaServer's role checks and setting lookups. Each Is method asks HasRole about one
 * configured role constant, and each Get method reads one named setting, so a server holding
 * several roles answers true to each matching check.
 */
using Lormenia.Configuration;

namespace Tortebex.Lormenia.SurveyEngine.Common.ExtensionMethods
{
    public static class LormeniaServerExtensions
    {
        public static bool IsAuthoringServer(this LormeniaServer server)
        {
            return server.HasRole(LormeniaConfigurationConstants.ConfigRole.Authoring);
        }

        public static bool IsDeploymentServer(this LormeniaServer server)
        {
            return server.HasRole(LormeniaConfigurationConstants.ConfigRole.Deployment);
        }

        public static bool IsExternalQuickTestServer(this LormeniaServer server)
        {
            return server.HasRole(LormeniaConfigurationConstants.ConfigRole.ExternalQuickTest);
        }

        public static bool IsBatchServer(this LormeniaServer server)
        {
            return server.HasRole(LormeniaConfigurationConstants.ConfigRole.Batch);
        }

        public static bool IsMetaDataRestApiServer(this LormeniaServer server)
        {
            return server.HasRole(LormeniaConfigurationConstants.ConfigRole.MetaDataRestApi);
        }

        public static string GetRootPath(this LormeniaServer server)
        {
            // Returns whatever GetSettingValue yields for the RootPath key, with no defaulting or
            // path normalisation here.
            return server.GetSettingValue(ConfigSettingBaseConstants.RootPath);
        }

        public static string GetInstallationId(this LormeniaServer server)
        {
            return server.GetSettingValue(ConfigSettingBaseConstants.InstallationId);
        }
    }
}
