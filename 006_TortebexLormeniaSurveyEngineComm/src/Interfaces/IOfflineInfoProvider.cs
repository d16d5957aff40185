/*
 * Reports device and app details, mostly as strings, with battery level as an int and advertising
 * data through IDeviceAdvertisingInfo.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IOfflineInfoProvider
	{
    string GetCapiDeviceOs();
    int GetCapiBatteryLevel();
    string GetDeviceUniqueId();
    string GetAppVersion();
    IDeviceAdvertisingInfo GetAdvertisingInfo();
    string GetDeviceOsVersion();
    string GetDeviceModel();
    string GetCapiInterviewerName();
    string GetDeviceLanguageId();
    string GetDeviceLanguage();
    string GetDeviceLocale();
    string GetDeviceName();
	}
}
