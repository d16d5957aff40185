/*
 * Abstract localization service. Subclasses supply the language list text, the string lookup, the
 * right-to-left flag and the ISO code. This base stores the chosen language in device preferences
 * and builds formatted, colon, progress and relative-time strings on top of the abstract
 * GetString. InitStringService must run first: it parses the JSON from ReadInfoListText into the
 * list that GetInfoList returns, then calls InitLanguage. Language code and locale are split from
 * the ISO code at its last hyphen.
 */
using System;
using System.Collections.Generic;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using Newtonsoft.Json;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace CoreLibrary.App
{
    public abstract class BaseStringService
    {
        protected const string InfoListFileName = "LanguageListArrayResource.json";
        /// <summary>
        /// Preference key under which SetLanguagePref and GetLanguagePref keep the selected
        /// language.
        /// </summary>
        private const string CurrentAppLanguageKey = "devprefkeys_currentapplanguage";
        protected DevicePrefDataManager _devicePrefManager;
        /// <summary>
        /// Null until InitStringService has run.
        /// </summary>
        private List<LocalizationInfo> _infoList;

        protected abstract void InitLanguage();
        protected abstract string ReadInfoListText();
        public abstract void SetLanguage(string newLanguage);
        public abstract bool isRTL();
        public abstract string GetString(object stringId);
        public abstract string GetCurrentLangaugeIsoCode();
        public abstract LocalizationInfo GetInfo(string languageCode);

        public BaseStringService()
        {
            _devicePrefManager = new DevicePrefDataManager();
        }

        public void SetLanguagePref(string newPref)
        {
            _devicePrefManager.SetPref(new DevicePref { Key = CurrentAppLanguageKey, Value = newPref });
        }

        public String GetLanguagePref(String defaultValue)
        {
            return _devicePrefManager.GetPref(CurrentAppLanguageKey, defaultValue).Value;
        }

        /// <summary>
        /// Fills the looked-up template with string.Format. For example, a template "Updated {0}
        /// min" with parameter 5 gives "Updated 5 min". A placeholder index beyond the supplied
        /// parameters throws FormatException.
        /// </summary>
        public String GetString(object stringId, params object[] stringParams)
        {
            return string.Format(GetString(stringId), stringParams);
        }

        /// <summary>
        /// Right-to-left languages get the bare string, and all others get a trailing colon.
        /// </summary>
        public String GetStringWithColon(object stringId)
        {
            if (isRTL())
            {
                return GetString(stringId);
            }

            return GetString(stringId) + ":";
        }

        public String GetStringWithProgress(object stringId)
        {
            return GetString(stringId) + "...";
        }

        /// <summary>
        /// Minutes are truncated to whole numbers. A gap of 1.9 minutes gives 1 and the justNow
        /// string, 10.9 gives 10 formatted into minutesAgoId, and 31 gives lastTime.ToString(). The
        /// comparison uses local DateTime.Now, so lastTime should be local. A lastTime in the
        /// future gives negative minutes and so the justNow string.
        /// </summary>
        public String GetPrettyTimeString(DateTime lastTime, object justNowId, object minutesAgoId)
        {
            DateTime now = DateTime.Now;
            var span = now.Subtract(lastTime);
            var minutes = (int)span.TotalMinutes;
            if (minutes > 30)
            {
                return lastTime.ToString();
            }

            if (minutes < 2)
            {
                return GetString(justNowId);
            }

            return GetString(minutesAgoId, minutes);
        }

        public List<LocalizationInfo> GetInfoList()
        {
            return _infoList;
        }

        /// <summary>
        /// Passes String.Empty when no language pref is stored, and the subclass's GetInfo decides
        /// what that maps to.
        /// </summary>
        public LocalizationInfo GetCurrentLanguage()
        {
            return GetInfo(GetLanguagePref(String.Empty));
        }

        /// <summary>
        /// The list is set before InitLanguage runs, so an override that calls GetInfoList already
        /// sees it.
        /// </summary>
        public void InitStringService()
        {
            String infoListText = ReadInfoListText();
            _infoList = JsonConvert.DeserializeObject<List<LocalizationInfo>>(infoListText);
            InitLanguage();
        }

        /// <summary>
        /// Examples: en-US gives en, zh-Hant-TW gives zh-Hant, fr gives fr and an empty code gives
        /// empty. A hyphen at index 0 is not treated as a split point, so the whole string comes
        /// back.
        /// </summary>
        public string GetCurrentLanguageCode()
        {
            String langAndLocale = GetCurrentLangaugeIsoCode();
            var hyphen = langAndLocale.LastIndexOf('-');
            if (hyphen > 0)
            {
                return langAndLocale.Substring(0, hyphen);
            }

            if (!String.IsNullOrEmpty(langAndLocale))
            {
                return langAndLocale;
            }

            return String.Empty;
        }

        /// <summary>
        /// Examples: en-US gives US, zh-Hant-TW gives TW, and fr or an empty code gives an empty
        /// string.
        /// </summary>
        public string GetCurrentLanguageLocale()
        {
            String langAndLocale = GetCurrentLangaugeIsoCode();
            var hyphen = langAndLocale.LastIndexOf('-');
            if (hyphen > 0)
            {
                return langAndLocale.Substring(hyphen + 1);
            }
            else
            {
                return String.Empty;
            }
        }
    }
}
