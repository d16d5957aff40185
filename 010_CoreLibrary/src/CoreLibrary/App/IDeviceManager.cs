/*
 * Read-only view of the device and the app: ids, OS, model, platform type, app name and version,
 * connection status, encryption, background state and advertising id.
 */
using Lormenia.Capi.Mobile.Common;

namespace CoreLibrary.App
{
    public interface IDeviceManager
    {
        string DeviceId { get; }
        string OS { get; }
        string Model { get; }
        CommonConstants.PlatformType PlatformType { get; }
        string AppName { get; }
        string AppVersion { get; }
        ConnectionInfo ConnectionStatus { get; }
        bool IsEncrypted { get; }
        bool IsCCLSupproted { get; }
        bool IsAppInBackground { get; }
        AdvertisingIdInfo AdvertisingIdInfo { get; }
    }
}
