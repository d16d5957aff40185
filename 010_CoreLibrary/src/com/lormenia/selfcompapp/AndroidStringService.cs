/*
 * Applies the user's preferred language to Android resources and answers language questions for
 * shared code. InitLanguage turns the device locale into a preference key, passes it to
 * GetLanguagePref, and changes the process locale only when the result differs from the device
 * language. SetLanguage stores a new preference and pushes it into the resource configuration,
 * using locale lists from API 24 on. HandleSpecialCaseLocaleValue turns zh-rCN and zh-rTW into
 * Chinese locales and any other value into a plain language locale.
 */
using System;
using CoreLibrary.App;
using CoreLibrary.App.Configs;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using com.lormenia.selfcompapp.utils;
using Java.Lang;
using Java.Util;
using Locale = Java.Util.Locale;
using Android.OS;

namespace com.lormenia.selfcompapp
{
	public class AndroidStringService : BaseStringService
	{
        private string _deviceLocale = "";

        protected override void InitLanguage()
        {
            var configuration = MainApplication.AppContext.Resources.Configuration;
            var deviceLocale = configuration.Locale;
            _deviceLocale = deviceLocale.Language + "-" + deviceLocale.Country;

            // The result is a language code or a zh-rCN / zh-rTW style value.
            var languageValue = GetLanguagePref(convertLocaleToLangPref(deviceLocale));

			// Otherwise we have to set the prefered language
			if (!deviceLocale.Language.Equals(languageValue)) {
				// The comparison uses only the language part, so a preference of zh-rCN against
				// device language zh still counts as different and triggers the update.
				var locale = HandleSpecialCaseLocaleValue(languageValue);

				configuration.Locale = locale;
				Locale.Default = locale;

				// UpdateConfiguration makes later resource lookups use the new locale.
				MainApplication.AppContext.Resources.UpdateConfiguration(configuration, MainApplication.AppContext.Resources.DisplayMetrics);
			}
        }

        protected override string ReadInfoListText()
        {
            using (StreamReader sr = new StreamReader(MainApplication.AppContext.Assets.Open(InfoListFileName)))
            {
                return sr.ReadToEnd();
            }
        }

        public override void SetLanguage(string newLanguage)
        {
            // The preference is saved first, so SetCurrentLanguage and LanguageAppliedContext read
            // the new value.
            SetLanguagePref(newLanguage);

            var configuration = MainApplication.AppContext.Resources.Configuration;
            var locale = HandleSpecialCaseLocaleValue(newLanguage);

            // From API 24, resources resolve through a locale list, so both the default list and
            // the configuration's list are set; older versions use the single locale.
            if (AndroidUtils.CheckSupports(BuildVersionCodes.N))
            {
                var localeList = new LocaleList(new Locale[] { locale });
                configuration.SetLocale(locale);
                LocaleList.Default = localeList;
                configuration.Locales = localeList;
            }
            else 
            {
                configuration.Locale = locale;
                Locale.Default = locale;
            }

            MainApplication.AppContext.Resources.UpdateConfiguration(configuration, MainApplication.AppContext.Resources.DisplayMetrics);
        }

        // Determine text flow direction for current language setting
        public override bool isRTL()
        {
            // Decides by the directionality of the first character of the default locale's display
            // name.
            var directionality = Character.GetDirectionality(Locale.Default.DisplayName[0]);
            return (directionality == Character.DirectionalityRightToLeft) || (directionality == Character.DirectionalityRightToLeftArabic);
        }

        public override string GetString(object stringId)
        {
            // stringId must box an int resource id; any other type fails the cast.
            return MainApplication.AppContext.Resources.GetString((int)stringId);
        }

        // Convert the Android locale into a languagepref string
        private string convertLocaleToLangPref(Locale locale)
        {
            if (AndroidUtils.CheckSupports(BuildVersionCodes.N))
            {
                // The tag carries the script subtag, e.g. zh-Hans-SG fails the exact matches, then
                // matches zh-Hans- and returns zh-rCN.
                var tag = locale.ToLanguageTag();
                if (tag.Equals("zh-Hans-CN") || tag.Equals("zh-Hant-TW"))
                {
                    // Exact matches keep their own language and country, giving zh-rCN or zh-rTW.
                    return $"{locale.Language}-r{locale.Country}";
                }

                if (tag.StartsWith("zh-Hans-", StringComparison.Ordinal))
                {
                    return $"{Locale.SimplifiedChinese.Language}-r{Locale.SimplifiedChinese.Country}";
                }

                if (tag.StartsWith("zh-Hant-", StringComparison.Ordinal))
                {
                    return $"{Locale.TraditionalChinese.Language}-r{Locale.TraditionalChinese.Country}";
                }
            }
            else if (locale.Equals(Locale.SimplifiedChinese) || locale.Equals(Locale.TraditionalChinese))
            {
                return $"{locale.Language}-r{locale.Country}";
            }

            // Any Chinese locale not matched above, e.g. zh-HK, becomes zh-rTW.
            if (locale.Language.Equals("zh"))
            {
                return $"{Locale.TraditionalChinese.Language}-r{Locale.TraditionalChinese.Country}";
            }

            var infoList = GetInfoList();
            var langCode = locale.Language;
            // Other languages are kept only if a localization entry lists them; a language with no
            // entry falls back to en.
            if (infoList.Any(i => i.LangCodeAndroid.Equals(langCode)))
            {
                return langCode;
            }

            return "en";
        }

        /// <summary>
        /// Case-insensitive match on the two Chinese keys; anything else becomes a language-only
        /// Locale, e.g. de.
        /// </summary>
        private static Locale HandleSpecialCaseLocaleValue(string languageValue)
        {
            if (languageValue.Equals("zh-rCN", StringComparison.OrdinalIgnoreCase))
            {
                return Locale.SimplifiedChinese;
            }

            if (languageValue.Equals("zh-rTW", StringComparison.OrdinalIgnoreCase))
            {
                return Locale.TraditionalChinese;
            }

            return new Java.Util.Locale(languageValue);
        }

        public static void SetCurrentLanguage()
        {
            var stringService = SelfCompMobile.Instance.GetService<BaseStringService>();
            // Re-applies the stored preference through the registered string service, passing an
            // empty string to GetLanguagePref.
            stringService.SetLanguage(stringService.GetLanguagePref(""));
        }

        public static ContextWrapper LanguageAppliedContext(Context context)
        {
            // From API 24 the wrapper holds a context created with the preferred locale; on older
            // versions the given context is wrapped unchanged.
            if (AndroidUtils.CheckSupports(BuildVersionCodes.N))
            {
                var stringService = SelfCompMobile.Instance.GetService<BaseStringService>();

                var configuration = context.Resources.Configuration;
                var locale = HandleSpecialCaseLocaleValue(stringService.GetLanguagePref(""));
                configuration.SetLocale(locale);

                context = context.CreateConfigurationContext(configuration);
            }
            return new ContextWrapper(context);
        }

		public override string GetCurrentLangaugeIsoCode()
		{
			// Reads the system locale, not the app's chosen one.
			var currentLocale = Android.Content.Res.Resources.System.Configuration.Locale;
			var langCode = (currentLocale.Language + "-" + currentLocale.Country).ToLower();

			// return codes with logic for exceptions
			if (langCode.StartsWith("zh-cn", StringComparison.OrdinalIgnoreCase) ||
			    langCode.StartsWith("zh-sg", StringComparison.OrdinalIgnoreCase))
			{
				// zh-CN and zh-SG map to zh-pr, zh-HK to zh-hk, and any other Chinese code, e.g.
				// zh-tw, to zh-ta; non-Chinese codes come back lowercased, e.g. en-us.
				return "zh-pr";
			}

			if (langCode.StartsWith("zh-hk", StringComparison.OrdinalIgnoreCase))
			{
				return "zh-hk";
			}

			if (langCode.StartsWith("zh-", StringComparison.OrdinalIgnoreCase))
			{
				return "zh-ta";
			}

			return langCode;
		}

        public override LocalizationInfo GetInfo(string languageCode)
        {
            // First throws when no entry has the given code.
            return GetInfoList().First(l => l.LangCodeAndroid.Equals(languageCode));
        }
    }
}
