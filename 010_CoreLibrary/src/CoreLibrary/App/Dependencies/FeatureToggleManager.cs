/*
 * Hands a server's feature toggle list to a new server info data manager, which stores it for that
 * server.
 */
using System.Collections.Generic;
using CoreLibrary.Data;

namespace CoreLibrary.App.Dependencies
{
    public static class FeatureToggleManager
    {
        public static void UpdateFeatureToggles(int serverInfoId, List<string> featureToggles)
        {
            new ServerInfoDataManager().UpdateFeatureToggles(serverInfoId, featureToggles);
        }
    }
}
