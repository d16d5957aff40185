/*
 * Exposes app and device details for offline use by passing every property and GetAdvertisingInfo
 * straight to an IOfflineInfoProvider. The provider is fetched from the service locator once, in
 * the constructor, and nothing is cached, so each property read calls the provider again and may
 * return a fresh value such as a changed battery level.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public class OfflineInfo
    {
        private readonly IOfflineInfoProvider _offlineInfoProvider;

        public OfflineInfo()
        {
            // Resolved once per instance; all members below depend on this field.
            _offlineInfoProvider = Locator.GetService<IOfflineInfoProvider>("");
        }

        public string AppVersion { get { return _offlineInfoProvider.GetAppVersion(); } }

        public string DeviceOs { get { return _offlineInfoProvider.GetCapiDeviceOs(); } }

        public int BatteryLevel { get { return _offlineInfoProvider.GetCapiBatteryLevel(); } }

        public string DeviceUniqueId { get { return _offlineInfoProvider.GetDeviceUniqueId(); } }

        public string DeviceOsVersion { get { return _offlineInfoProvider.GetDeviceOsVersion(); } }

        public string DeviceModel { get { return _offlineInfoProvider.GetDeviceModel(); } }

        public string DeviceLanguageId { get { return _offlineInfoProvider.GetDeviceLanguageId(); } }
       
        public string DeviceLanguage { get { return _offlineInfoProvider.GetDeviceLanguage(); } }

        public string DeviceLocale { get { return _offlineInfoProvider.GetDeviceLocale(); } }

        public string DeviceName { get { return _offlineInfoProvider.GetDeviceName(); } }

        public IDeviceAdvertisingInfo GetAdvertisingInfo()
        {
            return _offlineInfoProvider.GetAdvertisingInfo();
        }
    }
}
