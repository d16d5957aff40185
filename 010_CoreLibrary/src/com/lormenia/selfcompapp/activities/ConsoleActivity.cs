/*
 * Launcher screen. The survey list is the first fragment, and the floating menu switches between
 * the list and the settings. A ConsolePresenter sends its events to this activity, which handles
 * them on the UI thread: a blocking update alert, opening the survey screen for a reminder, and a
 * progress dialog while a survey package updates. The Branch callback is registered only between
 * OnResume and OnPause. The presenter stays on the message system from OnCreate until OnDestroy.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Clans.Fab;
using com.lormenia.selfcompapp.fragments;
using com.lormenia.selfcompapp.ui;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App;
using CoreLibrary.App.Branch;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.App.Presenters;

namespace com.lormenia.selfcompapp.activities
{
    /// <summary>
    /// The launcher: shows the survey list, and the settings through the floating menu.
    /// </summary>
    [Activity(Label = "@string/app_name", MainLauncher = true)]
    public class ConsoleActivity : BaseActivity
    {
        private ConsoleFloatingActionMenu _fabMenu;
        private FloatingActionButton _fabSettings;
        private FloatingActionButton _fabSurveyList;
        /// <summary>
        /// Set when a package update starts and cleared on error, so the progress and error
        /// handlers may find it null.
        /// </summary>
        private DurationProgressDialog _updateProgressDialog;

        public ConsolePresenter Presenter { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_console);

            Presenter = new ConsolePresenter();
            Presenter.MandatoryAppUpdateRequired += (sender, e) => RunOnUiThread(() =>
            {
                // An event with ShowBlockingModal false shows nothing.
                if (e.ShowBlockingModal)
                {
                    // The alert's button opens the Play Store listing through
                    // OnManadatoryUpdateModalClicked.
                    AndroidUtils.ShowBlockedAlert(this, Presenter.GetString(Resource.String.progress_Upgrade_required), OnManadatoryUpdateModalClicked);
                }
            });
            Presenter.NotificationSurveyReminderReady += (sender, e) => RunOnUiThread(() =>
                AndroidUtils.StartNewActivity(this, typeof(SurveyActivity), Animate.RightSlideIn, true));
            // A started survey whose package is out of date is updated first; the survey screen
            // that opens after it replaces this one, and a failure leaves the list usable.
            Presenter.UpdateSurveyPackageStarted += (sender, e) => RunOnUiThread(() =>
            {
                _updateProgressDialog = DurationProgressDialog.NewInstance(Resource.String.surveyLoading);
                _updateProgressDialog.Show(FragmentManager, "UpdateSurveyPackageDialog");
            });
            // The null check drops progress that arrives before the dialog exists or after an
            // error has cleared it.
            Presenter.PackageUpdateAddProgress += (sender, e) => RunOnUiThread(() => _updateProgressDialog?.AddProgress(e.AdditionalProgress));
            Presenter.UpdateSurveyPackageErrored += (sender, e) => RunOnUiThread(() =>
            {
                _updateProgressDialog?.Dismiss();
                _updateProgressDialog = null;
                AndroidUtils.ShowAlert(this, Presenter.GetString(Resource.String.surveyFailedToLoad));
            });
            // The list refreshes through the message hub, so any list fragment subscribed to it
            // updates.
            Presenter.SurveyEntryClosed += (sender, e) => MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
            Presenter.RegisterMessageSystem();

            _fabMenu = FindViewById<ConsoleFloatingActionMenu>(Resource.Id.fab_menu);
            _fabMenu.InitActionMenu(FindViewById<RelativeLayout>(Resource.Id.fab_dimmer));
            _fabSettings = FindViewById<FloatingActionButton>(Resource.Id.fab_settings);
            _fabSurveyList = FindViewById<FloatingActionButton>(Resource.Id.fab_survey_list);
            _fabSettings.Click += (sender, e) => ShowScreen(new SettingsFragment());
            _fabSurveyList.Click += (sender, e) => ShowScreen(new SurveyListFragment());

            // On recreation Android restores the fragments that were showing, so adding the list
            // again would stack a second copy.
            if (savedInstanceState == null)
            {
                AddFragment(new SurveyListFragment(), Animate.None);
            }
        }

        /// <summary>
        /// A reminder or alarm notification that opened the app starts its survey from here, and so
        /// does a Branch link the user clicked (the default survey).
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            // The cast requires the registered IBranchManager to be an AndroidBranchManager; any
            // other type throws here.
            MainApplication.RegisterBranchCallback(branchData => RunOnUiThread(() =>
                ((AndroidBranchManager)SelfCompMobile.Instance.GetService<IBranchManager>()).OpenDefaultSurvey(this)));
            Presenter.HandleAppLaunchBySurveyNotification();
        }

        protected override void OnPause()
        {
            // Unregistering on pause keeps Branch data from opening a survey over a screen that is
            // not in front.
            MainApplication.UnRegisterBranchCallback();
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            Presenter.UnregisterMessageSystem();
            base.OnDestroy();
        }

        /// <summary>
        /// The menu offers the screen that is not showing.
        /// </summary>
        public void SetupFABMenu(ConsoleMenuItem menuItem)
        {
            // With Settings showing, the settings button is gone and the survey list button is
            // visible; with SurveyList showing, the reverse.
            _fabSettings.Visibility = menuItem == ConsoleMenuItem.Settings ? ViewStates.Gone : ViewStates.Visible;
            _fabSurveyList.Visibility = menuItem == ConsoleMenuItem.SurveyList ? ViewStates.Gone : ViewStates.Visible;
        }

        public void OnManadatoryUpdateModalClicked(object sender, DialogClickEventArgs e)
        {
            AndroidUtils.OpenGooglePlayStore(this);
        }

        private void ShowScreen(Fragment fragment)
        {
            // The open menu is closed before the switch, so it does not stay open over the new
            // screen.
            if (_fabMenu.IsOpened)
            {
                _fabMenu.Toggle(false);
            }
            // The container already holds a fragment, so AddFragment puts this one on the back
            // stack and back returns to the previous screen.
            AddFragment(fragment, Animate.FadeIn);
        }
    }
}
