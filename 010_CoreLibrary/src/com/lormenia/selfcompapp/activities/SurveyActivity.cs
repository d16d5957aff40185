using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Clans.Fab;
using com.lormenia.selfcompapp.fragments;
using com.lormenia.selfcompapp.ui;
using CoreLibrary.App.Presenters;
using CoreLibrary.Data;

namespace com.lormenia.selfcompapp.activities
{
    /// <summary>
    /// Runs the opened survey entry in SurveyViewFragment; the floating menu pauses or cancels it.
    /// </summary>
    [Activity(Label = "com.lormenia.selfcompapp.activities.SurveyActivity")]
    public class SurveyActivity : BaseActivity
    {
        private SurveyPresenter _presenter;
        private SurveyViewFragment _surveyViewFragment;

        /// <summary>
        /// Raised on every touch or key press, so the survey can restart its idle timeout.
        /// </summary>
        public event Action UserInteractionDetected;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_survey);

            _presenter = new SurveyPresenter();

            var fabMenu = FindViewById<SurveyFloatingActionMenu>(Resource.Id.fab_menu);
            fabMenu.InitActionMenu(FindViewById<RelativeLayout>(Resource.Id.fab_dimmer));
            fabMenu.InitializeFABAnimation();
            var fabPause = FindViewById<FloatingActionButton>(Resource.Id.fab_pause);
            fabPause.Visibility = _presenter.DisallowPauseAndResume ? ViewStates.Gone : ViewStates.Visible;
            fabPause.Click += (sender, e) => PauseSurvey();
            FindViewById<FloatingActionButton>(Resource.Id.fab_cancel).Click += (sender, e) =>
            {
                _presenter.SurveyCanceled();
                _surveyViewFragment.QuitInterview(false);
            };

            _surveyViewFragment = new SurveyViewFragment();
            AddFragment(_surveyViewFragment, Animate.None);
        }

        public override void OnUserInteraction()
        {
            base.OnUserInteraction();
            UserInteractionDetected?.Invoke();
        }

        /// <summary>
        /// Back pauses the survey; a survey that cannot be paused stays open.
        /// </summary>
        public override void OnBackPressed()
        {
            PauseSurvey();
        }

        /// <summary>
        /// An alarm for another entry makes that entry the one the restarted survey screen opens.
        /// </summary>
        public void HandleSurveyAlarmNotificationTriggered(string notificationId, int surveyEntryId)
        {
            var surveyAlarm = new SurveyAlarmDataManager().GetSurveyAlarmByNotificationId(notificationId);
            if (surveyAlarm != null && surveyAlarm.SurveyEntryId != surveyEntryId)
            {
                _presenter.SetupNewCurrentSurveyEntry(surveyAlarm.SurveyEntryId);
            }
        }

        private void PauseSurvey()
        {
            _surveyViewFragment.PostponeInterview(null, false);
        }
    }
}
