/*
 * Lets the user pick the app language from the list supplied by BaseStringService, then starts the
 * console screen again. Initialize builds an adapter of labels and finds the current language's
 * position in the matching list of Android codes. _infoList, the adapter items and _selectedIndex
 * share one order, so index i means the same language in each. Picking a row stores the language
 * and updates Title, which OnBindView shows as the summary.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Util;
using Android.Views;
using Android.Widget;
using com.lormenia.selfcompapp.activities;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App;

namespace com.lormenia.selfcompapp.preferences
{
    [Android.Runtime.Register("com.lormenia.selfcompapp.preferences.LanguagePreference")]
    public class LanguagePreference : ListPreference
    {
        private BaseStringService _stringService;
        private List<LocalizationInfo> _infoList;
        private ArrayAdapter _adapter;
        private int _selectedIndex;

        public LanguagePreference(Context context)
            : base(context)
        {
            Initialize();
        }

        public LanguagePreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        private void Initialize()
        {
            _stringService = SelfCompMobile.Instance.GetService<BaseStringService>();
            _infoList = _stringService.GetInfoList();
            _adapter = new CustomAdapter(this, Context, Android.Resource.Layout.SimpleListItem1,
                _infoList.Select(i => i.LangLabel).ToArray());
            // The language preference is looked up with the device locale's language passed in,
            // and its code is matched against LangCodeAndroid. With codes ["en","de"] and a
            // preference of "de", the selected index is 1; a code not in the list gives -1.
            var langPref = _stringService.GetLanguagePref(Context.Resources.Configuration.Locale.Language);
            _selectedIndex = _infoList.Select(i => i.LangCodeAndroid).ToList().IndexOf(langPref);
            SetPreferenceLabel(langPref);

            LayoutResource = Resource.Layout.settings_list_item_language;
        }

        protected override void OnBindView(View view)
        {
            base.OnBindView(view);
            var title = view.FindViewById<TextView>(Resource.Id.txt_title);
            title.Text = _stringService.GetString(Resource.String.settings_btn_language);
            title.ContentDescription = "settings_btn_language";
            
            var summary = view.FindViewById<TextView>(Resource.Id.txt_selected_setting);
            // Title holds the chosen language's label, set by SetPreferenceLabel, so the summary
            // shows the current value.
            summary.Text = Title;
            summary.ContentDescription = "settings_list_item_language_{lang}_selected".Replace("{lang}", Title);
        }

        protected override void OnPrepareDialogBuilder(AlertDialog.Builder builder)
        {
            // Because base is not called, the ListPreference's own entries are never set up; the
            // dialog lists the adapter's labels and reports clicks to OnAdapterItemSelected.
            builder.SetAdapter(_adapter, OnAdapterItemSelected);
        }

        private void OnAdapterItemSelected(object sender, DialogClickEventArgs e)
        {
            // e.Which is the clicked row's position, and it indexes the code list directly because
            // that list shares the adapter's order.
            var lang = _infoList.Select(i => i.LangCodeAndroid).ToArray().GetValue(e.Which).ToString();
            _selectedIndex = e.Which;
            _stringService.SetLanguage(lang);
            SetPreferenceLabel(lang);
            
            // The cast requires this preference to be hosted in a ConsoleActivity; a new
            // ConsoleActivity is started after the language has been set.
            AndroidUtils.StartNewActivity((ConsoleActivity)Context, typeof(ConsoleActivity), Animate.RightSlideIn, true);
        }

        private void SetPreferenceLabel(string languageCode)
        {
            var index = _infoList.Select(i => i.LangCodeAndroid).ToList().IndexOf(languageCode);

            // Falls back to the raw code when it is not in the list, for example when the stored
            // preference matches no entry.
            Title = index >= 0 ? _adapter.GetItem(index).ToString() : languageCode;
        }

        private class CustomAdapter : ArrayAdapter
        {
            private LanguagePreference _preference;

            public CustomAdapter(LanguagePreference preference, Context context, int resource, System.Collections.IList objects)
                : base(context, resource, objects)
            {
                _preference = preference;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var view = base.GetView(position, convertView, parent);
                // Each row's screen-reader description embeds its label, with a "_selected"
                // variant for the row at _selectedIndex, so the current language can be told
                // apart.
                view.ContentDescription = position == _preference._selectedIndex
                    ? "settings_list_item_language_{lang}_selected".Replace("{lang}", GetItem(position).ToString())
                    : "settings_list_item_language_{lang}".Replace("{lang}", GetItem(position).ToString());

                return view;
            }
        }
    }
}
