using System;
using System.Collections.Generic;
using CoreLibrary.App.Logging;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data;

namespace CoreLibrary.App
{
    /// <summary>
    /// Compares the app version with the minimum version each server asks for in its settings.
    /// </summary>
    public static class UpdateManager
    {
        /// <summary>
        /// True when the server marks the update mandatory and the app is older than its minimum
        /// version. The view is then told to show the blocking update modal.
        /// </summary>
        public static bool IsMandatoryAppUpdateRequired(int serverInfoId, Dictionary<string, object> infoDictionary = null)
        {
            var serverInfo = new ServerInfoDataManager().GetServerInfo(serverInfoId);
            if (serverInfo == null || !serverInfo.AppMandatoryUpdate
                || !Version.TryParse(serverInfo.AppMinVersion, out Version minVersion)
                || !Version.TryParse(SelfCompMobile.Instance.GetService<IDeviceManager>().AppVersion, out Version appVersion)
                || appVersion >= minVersion)
            {
                return false;
            }

            EventLogger.SyncInfo($"Mandatory app update required: app version {appVersion}, minimum {minVersion}", infoDictionary ?? new Dictionary<string, object>());
            MessageHub.Open.Send(MessageFactory.CreateMandatoryAppUpdateRequired(true));
            return true;
        }

        /// <summary>
        /// False as soon as one stored server requires an app update.
        /// </summary>
        public static bool ValidateMandatoryAppVersion()
        {
            foreach (var serverInfo in new ServerInfoDataManager().GetServerInfoList())
            {
                if (IsMandatoryAppUpdateRequired(serverInfo.Id))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
