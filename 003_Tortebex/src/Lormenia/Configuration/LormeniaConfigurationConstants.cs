/*
 * Lists the numbered configuration roles: server and application roles, site-wide settings, and
 * sections for external services such as SQL Server, caching, search and a message queue.
 */
using System.Web;

namespace Lormenia.Configuration
{
    public static class LormeniaConfigurationConstants
    {
        /// <summary>
        /// Values are explicit and skip 6, 18, 19, 22 and 23. A new member without its own number
        /// takes the previous value plus one, so give each addition an explicit, unused value.
        /// </summary>
        public enum ConfigRole
        {
            Serverwide = 0,
            Batch = 1,
            Reportal = 2,
            Authoring = 3,
            Deployment = 4,
            WebService = 5,
            
            // Site specific settings.
            Sitewide = 7,

            //Sections for external services
            SqlServer = 8,
            BitStreamServer = 9,
            ExternalQuickTest = 10,
            FastObjects = 11,
            CachingService = 12,
            MetaDataRestApi = 13,
            MetaDataNodeStore = 14,
            MetaDataDocumentStore = 15,
            LormeniaURLDatabase = 16,
            ReportingSqlServer = 17,

            LormeniaSearchService = 20,
            LormeniaSearchDatabase = 21,

            MessageQueue = 24
        }
    }
}
