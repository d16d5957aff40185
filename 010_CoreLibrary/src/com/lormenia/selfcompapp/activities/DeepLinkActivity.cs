using Android.App;
using Android.Content;
using Android.OS;
using com.lormenia.selfcompapp.ui;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App;
using CoreLibrary.App.Presenters;
using CoreLibrary.Sychronization.DeepLink;

namespace com.lormenia.selfcompapp.activities
{
    /// <summary>
    /// Downloads the survey a deep link names (server, project and token, as link parameters or
    /// extras), then opens it. Without a server, as when opened from the deep link notification,
    /// it shows the console. A link of the brand's deep link scheme (brand.json) opens it.
    /// </summary>
    [Activity(Label = "com.lormenia.selfcompapp.activities.DeepLinkActivity")]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "selfcomp")]
    public class DeepLinkActivity : Activity
    {
        private DeepLinkPresenter _presenter;
        private DurationProgressDialog _progressDialog;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _presenter = new DeepLinkPresenter();
            _presenter.DeepLinkProjectAddProgress += (sender, e) => RunOnUiThread(() => _progressDialog?.AddProgress(e.AdditionalProgress));
            _presenter.DeepLinkProjectSyncFinished += (sender, e) => RunOnUiThread(() =>
                _presenter.StartSurvey(
                    () => AndroidUtils.StartNewActivityWithClearBackStack(this, typeof(SurveyActivity), null, Animate.FadeIn),
                    () => AndroidUtils.StartConsoleActivityWithClearBackStack(this)));
            _presenter.DeepLinkProjectSyncErrored += (sender, e) => RunOnUiThread(() => ShowFailure(e.FailType));
            _presenter.MandatoryAppUpdateRequired += (sender, e) => RunOnUiThread(() =>
                AndroidUtils.ShowBlockedAlert(this, _presenter.GetString(Resource.String.progress_Upgrade_required), (s, args) => AndroidUtils.OpenGooglePlayStore(this)));
            _presenter.RegisterMessageSystem();

            string server = GetDeepLinkParam(DeepLinkParamKeys.Server);
            if (string.IsNullOrEmpty(server))
            {
                AndroidUtils.StartConsoleActivityWithClearBackStack(this);
                return;
            }

            _progressDialog = DurationProgressDialog.NewInstance(Resource.String.surveyLoading);
            _progressDialog.Show(FragmentManager, "deeplinkprogress");
            _presenter.StartDeepLink(server, GetDeepLinkParam(DeepLinkParamKeys.ProjectId), GetDeepLinkParam(DeepLinkParamKeys.SelfCompleteToken) ?? "");
        }

        /// <summary>
        /// Tells the user the download failed, then shows the list; told here, the failure is not
        /// told again by the list. A failure is told once (a token fetch may report its own), and a
        /// required app update is the list's to tell.
        /// </summary>
        private void ShowFailure(DeepLinkFailType failType)
        {
            if (_progressDialog == null)
            {
                return;
            }

            _progressDialog.Dismiss();
            _progressDialog = null;
            if (failType == DeepLinkFailType.MandatoryAppVersionCheckFail)
            {
                AndroidUtils.StartConsoleActivityWithClearBackStack(this);
                return;
            }

            AndroidUtils.ShowBlockedAlert(this, _presenter.GetString(failType == DeepLinkFailType.ConnectionFailure ? Resource.String.progress_Could_not_connect_to_server : Resource.String.deeplink_notification_failure), (sender, e) =>
            {
                DeepLinkSyncUtils.ResetDeepLinkPrefs();
                AndroidUtils.StartConsoleActivityWithClearBackStack(this);
            });
        }

        /// <summary>
        /// A link's query parameters come first, then the extras the app itself sends.
        /// </summary>
        private string GetDeepLinkParam(string key)
        {
            return Intent?.Data?.GetQueryParameter(key) ?? Intent?.Extras?.GetString(key);
        }

        protected override void OnDestroy()
        {
            _presenter.UnregisterMessageSystem();
            base.OnDestroy();
        }
    }
}
