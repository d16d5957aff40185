/*
 * Settings row that opens an email draft to the brand's support address when tapped. The
 * SettingsPresenter builds the subject from the configured Android app name and also supplies the
 * body. Because it needs that presenter, the row is created in code and has no XML constructor.
 */
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App;
using CoreLibrary.App.Configs;
using CoreLibrary.App.Presenters;
using System.Collections.Generic;

namespace com.lormenia.selfcompapp.preferences
{
    [Register("com.lormenia.selfcompapp.preferences.ContactSupportPreference")]
    public class ContactSupportPreference : Preference
    {
        /// <summary>
        /// Read only when the row is tapped, so assigning it after Initialize has subscribed the
        /// handler is early enough.
        /// </summary>
        private readonly SettingsPresenter _settingsPresenter;

        public ContactSupportPreference(Context context, SettingsPresenter settingsPresenter) : base(context)
        {
            Initialize();

            _settingsPresenter = settingsPresenter;
        }

        private void Initialize()
        {
            LayoutResource = Resource.Layout.PreferenceListItemSingle;
            PreferenceClick += OnContactSupportClicked;
        }

        protected override void OnBindView(View view)
        {
            base.OnBindView(view);

            var textView = view.FindViewById<TextView>(Resource.Id.ConfigurationTitle);
            textView.Text = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.settings_btn_contact_support);
            textView.ContentDescription = "settings_btn_contact_support";
        }

        private void OnContactSupportClicked(object sender, PreferenceClickEventArgs e)
        {
            // Passes an empty copy list, so only the support address is addressed in the draft.
            AndroidUtils.OpenEmailIntent(
                context: Context,
                address: ConfigService.Brand.SupportEmail,
                carbonCopyEmailAddresses: new List<string>(),
                emailSubject: _settingsPresenter.GetEmailSubject(ConfigService.Config.Android.AppName),
                emailBody: _settingsPresenter.GetEmailBody());
        }
    }
}
