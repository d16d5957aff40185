/*
 * Supplies device, app and language details to the survey engine, and leaves OS, battery,
 * advertising and device name details to platform subclasses. Most values are read on each call
 * from services registered with SelfCompMobile.
 */
namespace SelfCompApp.Core
{
    using CoreLibrary.App;
    using Tortebex.Lormenia.Core.Common.Language;
    using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
    using Lormenia.SurveyEngine.Mobile.API;

    public abstract class BaseDeviceInfoProvider : IOfflineInfoProvider
    {
        public abstract string GetCapiDeviceOs();
        public abstract int GetCapiBatteryLevel();
        public abstract IDeviceAdvertisingInfo GetAdvertisingInfo();
        public abstract string GetDeviceName();
        public string GetDeviceUniqueId() => SelfCompMobile.Instance.GetService<IDeviceManager>().DeviceId;
        public string GetAppVersion() => SelfCompMobile.Instance.GetService<IDeviceManager>().AppVersion;
        public string GetDeviceOsVersion() => SelfCompMobile.Instance.GetService<IDeviceManager>().OS;
        public string GetDeviceModel() => SelfCompMobile.Instance.GetService<IDeviceManager>().Model;
        /// <summary>
        /// No interviewer name is reported; the empty string is returned every time.
        /// </summary>
        public string GetCapiInterviewerName() => string.Empty;
        public string GetDeviceLanguage() => SelfCompMobile.Instance.GetService<BaseStringService>().GetCurrentLanguageCode();
        public string GetDeviceLocale() => SelfCompMobile.Instance.GetService<BaseStringService>().GetCurrentLanguageLocale();

        /// <summary>
        /// Matches the current language against the survey languages. "en-US" becomes "en_US" with
        /// the short form "en"; an exact "en_US" match beats an "en" match, and null is returned
        /// when neither exists.
        /// </summary>
        public string GetDeviceLanguageId()
        {
            string fullIsoCode = SelfCompMobile.Instance.GetService<BaseStringService>().GetCurrentLangaugeIsoCode().Replace("-", "_");
            string shortIsoCode = fullIsoCode;
            // A code of two characters or fewer is used unchanged as the short form too.
            if (shortIsoCode.Length > 2)
            {
                shortIsoCode = shortIsoCode.Substring(0, 2);
            }
            Lang fullMatch = null;
            Lang partialMatch = null;
            var languages = new SurveyLanguageProvider().GetLanguages();
            foreach (Lang lang in languages)
            {
                // If several languages share an identifier, the last one in the list is kept.
                if (lang.LangIdent == fullIsoCode)
                {
                    fullMatch = lang;
                } else if (lang.LangIdent == shortIsoCode)
                {
                    partialMatch = lang;
                }
            }
            if (fullMatch != null)
            {
                return fullMatch.LangId.ToString();
            } else if (partialMatch != null)
            {
                return partialMatch.LangId.ToString();
            }
            return null;
        }
    }
}
