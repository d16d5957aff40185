using CoreLibrary.App.Configs;

namespace CoreLibrary.App
{
    /// <summary>
    /// The default survey and the event log target come from the brand settings, so each build
    /// points them at its own server.
    /// </summary>
    public static class ProdServerManager
    {
        public static string GetDefaultSurveyServerHost()
        {
            return ConfigService.Brand.DefaultSurveyServerHost;
        }

        public static string GetDefaultSurveyProjectId()
        {
            return ConfigService.Brand.DefaultSurveyProjectId;
        }

        public static bool IsDefaultSurvey(string serverHost, string projectId)
        {
            return ConfigService.IsDefaultSurveyValid() && serverHost == GetDefaultSurveyServerHost() && projectId == GetDefaultSurveyProjectId();
        }

        /// <summary>
        /// Event logs go to the default survey's server, under the default survey's token.
        /// </summary>
        public static string GetEventLogServerHost()
        {
            return GetDefaultSurveyServerHost();
        }

        public static string GetEventLogSelfCompleteToken()
        {
            return ConfigService.Brand.DefaultSurveyToken;
        }
    }
}
