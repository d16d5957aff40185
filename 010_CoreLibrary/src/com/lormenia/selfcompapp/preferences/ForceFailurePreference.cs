/*
 * Developer multi-select list that mirrors DevForceFailureTrigger. Each bind reloads its choices
 * and current selection from the trigger. Each confirmed change replaces the trigger's whole
 * selection with the chosen names, parsed as DevForceFailure values.
 */
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using com.lormenia.selfcompapp.activities;
using com.lormenia.selfcompapp.fragments;
using CoreLibrary.App;
using CoreLibrary.Dev;
using Java.Lang;
using System;

namespace com.lormenia.selfcompapp.preferences
{
    [Register("com.lormenia.selfcompapp.preferences.ForceFailurePreference")]
    public class ForceFailurePreference : MultiSelectListPreference, Preference.IOnPreferenceChangeListener
    {
        public ForceFailurePreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        private void Initialize()
        {
            LayoutResource = Resource.Layout.PreferenceListItemSingle;
            OnPreferenceChangeListener = this;
        }

        protected override void OnBindView(View view)
        {
            base.OnBindView(view);
            // Entries and entry values come from the same list, so each shown label is also the
            // stored value that is parsed later.
            SetEntries(DevForceFailureTrigger.Instance.GetForceFailureList());
            SetEntryValues(DevForceFailureTrigger.Instance.GetForceFailureList());
            Values = DevForceFailureTrigger.Instance.GetSelectedForceFailures();

            var textView = view.FindViewById<TextView>(Resource.Id.ConfigurationTitle);
            textView.Text = Title;
        }

        public bool OnPreferenceChange(Preference preference, Java.Lang.Object newValue)
        {
            // Clearing first makes the new set replace the old one: deselected failures drop out,
            // and an empty selection leaves none set.
            DevForceFailureTrigger.Instance.Clear();

            foreach (var selectedValue in (System.Collections.IEnumerable)newValue)
            {
                // A case-sensitive parse; any string that does not parse as a DevForceFailure is
                // skipped.
                if (System.Enum.TryParse((string)selectedValue, out DevForceFailure forceFailure))
                {
                    DevForceFailureTrigger.Instance.SetForceFailure(forceFailure);
                }
            }

            // Returning true lets the preference keep the new value set.
            return true;
        }
    }
}
