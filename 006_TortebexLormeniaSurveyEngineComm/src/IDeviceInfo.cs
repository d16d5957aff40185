/*
 * Exposes read-only facts about the client device: form-factor flags, a client-verified flag, a
 * screen resolution string and a DeviceType.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IDeviceInfo
    {
        bool IsGeneric { get; }
        bool IsDesktop { get; }
        bool IsTouch { get; }
        bool IsTablet { get; }
        bool IsMobile { get; }
        bool ClientVerified { get; }
        string ScreenResolution { get; }
        DeviceType DeviceType { get; }
    }
}
