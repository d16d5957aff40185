using CoreLibrary.App.Configs;
using com.lormenia.selfcompapp.activities;
using com.lormenia.selfcompapp.preferences;
using CoreLibrary.App;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using CoreLibrary.App.Presenters;

namespace com.lormenia.selfcompapp
{
	public class SettingsFragment : com.lormenia.selfcompapp.fragments.BasePreferencesFragment
	{
		/// <summary>
		/// Created in OnPreferenceScreenCreated and passed to the contact support preference.
		/// </summary>
		private SettingsPresenter _settingsPresenter;

		public override string CustomTag { get { return "SettingsFragment"; } }

		public override int PreferencesLayoutId { get { return Resource.Xml.preferences_settings; } }

		public override string PreferencesScreenKey { get { return "selfcompapp_settings_screen"; } }

		protected override void OnPreferenceScreenCreated(PreferenceScreen preferenceScreen)
		{
			_settingsPresenter = new SettingsPresenter();

			// Cellular Data Preference
			var cellularData = new CellularDataPreference(Activity) { Key = "selfcompapp_pref_cellulardata" };
			AddPreference(preferenceScreen, cellularData);

			if (ConfigService.ShowTermsAndConditions())
			{
				// Terms and Conditions
				var termsAndConditions = new TermsAndConditionsPreference(Activity) { Key = "selfcompapp_pref_termsandconditions" };
				AddPreference(preferenceScreen, termsAndConditions);
			}

			if (ConfigService.ShowPrivacyPolicy())
			{
				// Privacy Policy Preference
				var privacyPolicy = new PrivacyPolicyPreference(Activity) { Key = "selfcompapp_pref_privacypolicy" };
				AddPreference(preferenceScreen, privacyPolicy);
			}

			if (ConfigService.ShowInformation())
			{
				// Information
				var information = new InformationPreference(Activity) { Key = "selfcompapp_pref_information" };
				AddPreference(preferenceScreen, information);
			}

			// Attribution
			var attribution = new AttributionPreference(Activity) { Key = "selfcompapp_pref_attribution" };
			AddPreference(preferenceScreen, attribution);

			// Language
			var language = new LanguagePreference(Activity)
			{
				Key = "selfcompapp_pref_language",
				DialogTitle = Resources.GetString(Resource.String.selfcompapp_pref_language_dialog_title),
				NegativeButtonText = Resources.GetString(Resource.String.selfcompapp_cancel),
				PositiveButtonText = null
			};
			// With PositiveButtonText set to null, the language dialog offers only a cancel
			// button.
			AddPreference(preferenceScreen, language);

			if (ConfigService.ShowContactSupport())
			{
				// Contact Support Preference
				var contactSupport = new ContactSupportPreference(Activity, _settingsPresenter) { Key = "selfcompapp_pref_contactsupport" };
				AddPreference(preferenceScreen, contactSupport);
			}

			// Device Information Preference
			var deviceInformation = new DevicePreference(Activity) { Key = "selfcompapp_pref_device" };
			AddPreference(preferenceScreen, deviceInformation);

			// App Version Preference
			var appVersion = new AppVersionPreference(Activity) { Key = "selfcompapp_pref_appversion" };
			AddPreference(preferenceScreen, appVersion);
		}

		/// <summary>
		/// Activity is cast to ConsoleActivity, so this fragment must be hosted by that activity or
		/// the cast throws.
		/// </summary>
		protected override void InitContentView(View rootView, LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			((ConsoleActivity)Activity).SetupFABMenu(ConsoleMenuItem.Settings);

			if (ConfigService.Brand.VisibilityCopyright)
			{
				// Inflated without a parent so that it can be added as a list footer.
				var _footer = (LinearLayout)inflater.Inflate(Resource.Layout.copyright_footer, null, false);
				// Fills the footer text and inserts the year from ConfigService.Variable.Year.
				_footer.FindViewById<TextView>(Resource.Id.copyright_footer_text).Text = string.Format("Copyright © {0} Lormenia.\nAll rights reserved.", ConfigService.Variable.Year);
				_prefsListView.AddFooterView(_footer);
			}
		}
	}
}
