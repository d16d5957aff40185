/*
 * Returns fixed device details. Every text value is an empty string, the battery level is 100, and
 * advertising info is a new DefaultDeviceAdvertisingInfo with empty ids and tracking off.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Services
{
  using Interfaces;

  public class DefaultOfflineInfoProvider : IOfflineInfoProvider
  {
    /// <summary>
    /// The battery level is reported as 100 on every call.
    /// </summary>
    private const int MaxBatteryLevel = 100;
    public string GetCapiDeviceOs() => string.Empty;

    public int GetCapiBatteryLevel() => MaxBatteryLevel;

    public string GetDeviceUniqueId() => string.Empty;

    public string GetAppVersion() => string.Empty;

    public IDeviceAdvertisingInfo GetAdvertisingInfo() => new DefaultDeviceAdvertisingInfo();

    public string GetDeviceOsVersion() => string.Empty;

    public string GetDeviceModel() => string.Empty;

    public string GetCapiInterviewerName() => string.Empty;

    public string GetDeviceLanguageId() => string.Empty;

    public string GetDeviceLanguage() => string.Empty;

    public string GetDeviceLocale() => string.Empty;

    public string GetDeviceName() => string.Empty;
  }
}
