/*
 * Developer-settings row that, on each tap, builds a respondent deletion job from
 * ScheduledJobInfoFactory and calls Process on it straight away, with no confirmation step.
 */
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using CoreLibrary.Scheduler;

namespace com.lormenia.selfcompapp.preferences
{
    [Register("com.lormenia.selfcompapp.preferences.DevDataDeletionPreference")]
    public class DevDataDeletionPreference : Preference
    {
        public DevDataDeletionPreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        private void Initialize()
        {
            LayoutResource = Resource.Layout.PreferenceListItemSingle;
            PreferenceClick += OnPreferenceClicked;
        }

        protected override void OnBindView(View view)
        {
            base.OnBindView(view);

            // The title comes from the preference XML, not from a string service lookup.
            view.FindViewById<TextView>(Resource.Id.ConfigurationTitle).Text = Title;
        }

        private void OnPreferenceClicked(object sender, PreferenceClickEventArgs e)
        {
            // Each tap creates and processes its own job object.
            var scheduleJobInfo = ScheduledJobInfoFactory.CreateRespondentDeletionJob();
            scheduleJobInfo.Process();
        }
    }
}
