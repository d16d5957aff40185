/*
 * Hosts a survey in a web view and connects the survey engine's requests to native Android
 * features: photo, audio, video and barcode capture, geolocation, media playback, mail and
 * external links. InitContentView registers providers with the survey engine, builds the web view
 * from presenter state, subscribes to its events and to the presenter's timeout and alarm events,
 * and then renders the first page on a thread-pool thread. Each capture request follows one
 * pattern: the handler stores the target question in a manager, checks the Android permission, and
 * either starts the capture or asks for permission. OnRequestPermissionsResult and
 * OnActivityResult then resume the flow by request code, and finished media come back through
 * manager events that push them into the page. Ending the interview goes through QuitInterview,
 * which runs its teardown once and opens either a fresh SurveyActivity or the ConsoleActivity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Web;
using Android;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using com.lormenia.selfcompapp.activities;
using com.lormenia.selfcompapp.mediaupload;
using com.lormenia.selfcompapp.surveyengine;
using com.lormenia.selfcompapp.ui;
using com.lormenia.selfcompapp.utils;
using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Lormenia.SurveyEngine.Platform.Android;
using CoreLibrary.App;
using CoreLibrary.App.Branch;
using CoreLibrary.App.Configs;
using CoreLibrary.App.Geolocation;
using CoreLibrary.App.Logging;
using CoreLibrary.App.NotificationManagers;
using CoreLibrary.App.Presenters;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Dev;
using CoreLibrary.MediaUpload;
using CoreLibrary.Sychronization;
using CoreLibrary.Sychronization.Task;
using CoreLibrary.SurveyEngine;
using CoreLibrary.Utils;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia;
using SelfCompApp.Core;
using static Tortebex.Lormenia.LormeniaConstants;
using AndroidNet = Android.Net;

namespace com.lormenia.selfcompapp.fragments
{
    public class SurveyViewFragment : BasePresenterFragment<SurveyViewPresenter>, IOfflineAppScriptingActions
    {
        /// <summary>
        /// A two-item chooser that lets the respondent take a photo or pick an existing one. It
        /// only raises CaptureImage or SelectImage with the question id and loop context, and
        /// leaves the actual capture to whoever subscribed to those events.
        /// </summary>
        private class ImageUploadDialogFragment : DialogFragment
        {
            /// <summary>
            /// These keys are shared by the arguments bundle and the saved-state bundle, so
            /// OnCreate reads either source with the same names.
            /// </summary>
            private static readonly string QuestionIdKey = "questionid";
            private static readonly string LoopContextKey = "loopcontext";

            /// <summary>
            /// Raised for list position 0, while SelectImage is raised for position 1. Both carry
            /// the question id and loop context held in the fields below.
            /// </summary>
            public event EventHandler<ImageUploadEventArgs> CaptureImage;

            public event EventHandler<ImageUploadEventArgs> SelectImage;

            private string _questionId;
            private string _loopContext;

            /// <summary>
            /// The values travel in Arguments rather than in constructor fields. Android recreates
            /// fragments through the default constructor and restores only their bundles, so
            /// constructor fields would be lost.
            /// </summary>
            public static ImageUploadDialogFragment NewInstance(string questionId, string loopContext)
            {
                Bundle args = new Bundle();
                args.PutString(QuestionIdKey, questionId);
                args.PutString(LoopContextKey, loopContext);

                var fragment = new ImageUploadDialogFragment
                {
                    Arguments = args
                };

                return fragment;
            }

            /// <summary>
            /// Writes the current values so that a recreated dialog gets them back in OnCreate from
            /// savedInstanceState.
            /// </summary>
            public override void OnSaveInstanceState(Bundle outState)
            {
                base.OnSaveInstanceState(outState);

                outState.PutString(QuestionIdKey, _questionId);
                outState.PutString(LoopContextKey, _loopContext);
            }

            public override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);

                // On first creation the values come from the bundle filled by NewInstance. After
                // recreation the saved state is read instead, using the same two keys.
                if (savedInstanceState == null)
                {
                    Bundle args = this.Arguments;
                    _questionId = args.GetString(QuestionIdKey);
                    _loopContext = args.GetString(LoopContextKey);
                }
                else
                {
                    _questionId = savedInstanceState.GetString(QuestionIdKey);
                    _loopContext = savedInstanceState.GetString(LoopContextKey);
                }
            }

            /// <summary>
            /// The list rows come from GetImageUploadMenuItems through CustomAdapter, and taps go
            /// to OnItemClick. The cancel handler is empty, so the button only closes the dialog.
            /// </summary>
            public override Dialog OnCreateDialog(Bundle savedInstanceState)
            {
                return new AlertDialog.Builder(Activity)
                    .SetAdapter(new CustomAdapter(Activity, Android.Resource.Layout.SimpleListItem1, GetImageUploadMenuItems()), OnItemClick)
                    .SetNegativeButton(Resource.String.cancel, (c, e) =>
                    {
                        
                    })
                    .Create();
            }

            private void OnItemClick(object sender, DialogClickEventArgs args)
            {
                // Which is the tapped row position, matching the array order in
                // GetImageUploadMenuItems: 0 is take photo and 1 is choose photo. Any other value
                // raises no event.
                switch (args.Which)
                {
                    case 0:
                        CaptureImage?.Invoke(this, new ImageUploadEventArgs(_questionId, _loopContext));
                        break;
                    case 1:
                        SelectImage?.Invoke(this, new ImageUploadEventArgs(_questionId, _loopContext));
                        break;
                }
            }

            private string[] GetImageUploadMenuItems()
            {
                // The array order fixes the positions that both OnItemClick and
                // CustomAdapter.GetView switch on. Reordering it means changing both switches to
                // match.
                return new string[2]
                {
                    Resources.GetString(Resource.String.takePhoto),
                    Resources.GetString(Resource.String.choosePhoto)
                };
            }

            /// <summary>
            /// Names the survey question, and the loop context within it, that the chosen image
            /// belongs to. It is built from the dialog's fields and also directly by OnImageUpload
            /// for camera-only questions.
            /// </summary>
            public class ImageUploadEventArgs : EventArgs
            {
                public string QuestionId
                {
                    get;
                    set;
                }

                public string LoopContext
                {
                    get;
                    set;
                }

                public ImageUploadEventArgs(string questionId, string loopContext)
                {
                    QuestionId = questionId;
                    LoopContext = loopContext;
                }
            }
            
            /// <summary>
            /// Adds a fixed ContentDescription to each row by position, so the two rows carry
            /// stable identifiers whatever the localized text is.
            /// </summary>
            private class CustomAdapter : ArrayAdapter
            {
                public CustomAdapter(Context context, int resource, IList objects)
                    : base(context, resource, objects)
                {

                }

                public override View GetView(int position, View convertView, ViewGroup parent)
                {
                    // The base adapter may hand back a recycled convertView, so the description is
                    // set on every call and not only for new views.
                    View view = base.GetView(position, convertView, parent);

                    switch (position)
                    {
                        case 0:
                            view.ContentDescription = "imageuploaddialog_btn_takephoto";
                            break;
                        case 1:
                            view.ContentDescription = "imageuploaddialog_btn_choosephoto";
                            break;
                    }
                    
                    return view;
                }
            }
        }

        private readonly object _firstPageRenderLock = new object();
        /// <summary>
        /// Because this lock is static, it is shared by every instance of this fragment. It makes
        /// QuitInterview's check-and-set of _isQuittingSurvey atomic when several handlers reach
        /// it.
        /// </summary>
        private static readonly object _quitLock = new object();

        /// <summary>
        /// Created in InitContentView and disposed in OnDestroyView. Most handlers below use it to
        /// push results, such as media, positions and scanned codes, back into the survey page.
        /// </summary>
        private ISurveyEngineWebView _surveyEngineWebView;

        /// <summary>
        /// Set by QuitInterview under _quitLock and never cleared here, so every quit request after
        /// the first on this instance returns at once.
        /// </summary>
        private bool _isQuittingSurvey;

        #region MediaManager

        /// <summary>
        /// Created in InitContentView, one manager per media type. Each one holds the question,
        /// loop context and limits of the capture in progress, from the start request until its
        /// result is handled.
        /// </summary>
        private ImageUploadManager _imageUploadManager;
        private AudioUploadManager _audioUploadManager;
        private VideoUploadManager _videoUploadManager;
        private AudioRecordManager _audioRecordManager;
        /// <summary>
        /// The timeout warning currently on screen, kept so that OnPause can dismiss it.
        /// </summary>
        private TimerDialog _activeTimerDialog;
        /// <summary>
        /// Holds the question id from OnCodeCapture until the scan result arrives in
        /// OnActivityResult.
        /// </summary>
        private BarcodeManager _barcodeManager;

        #endregion

        #region MediaManager_Constants

        /// <summary>
        /// Request codes for StartActivityForResult, dispatched in OnActivityResult. They are
        /// numbered apart from the permission codes below, which go only to
        /// OnRequestPermissionsResult, so a value shared across the two sets causes no clash.
        /// </summary>
        private const int RequestCodeCaptureImage = 0;
        private const int RequestCodeSelectImage = 1;
        private const int RequestCodeCaptureVideo = 2;
        private const int RequestCodeCaptureAudio = 3;
        private const int RequestCodeCaptureBarcode = 4;
        /// <summary>
        /// Permission request codes, each matched in OnRequestPermissionsResult to the capture that
        /// was waiting on that prompt.
        /// </summary>
        private const int PermissionCodeFineLocation = 1;
        private const int PermissionCodeVideoCapture = 2;
        private const int PermissionCodeAudioCapture = 3;
        private const int PermissionCodePhotoCapture = 4;
        private const int PermissionCodeBarcodeCapture = 5;

        #endregion

        #region MediaManager - Passive Recording

        /// <summary>
        /// True from StartAudioCapture until StopAudioCapture. After a RecordAudio grant,
        /// OnRequestPermissionsResult uses it to choose background recording over the foreground
        /// capture screen.
        /// </summary>
        private bool _isPassiveRecording;
        /// <summary>
        /// A red banner shown while background recording runs. It is built in
        /// SetupActiveRecordingView and toggled only through PostUi.
        /// </summary>
        private RelativeLayout recordingView;

        #endregion

        public override string CustomTag => "SurveyFragment";

        public override int LayoutId => Resource.Layout.fragment_survey;

        /// <summary>
        /// Order matters here. The path provider and engine overrides are registered before the web
        /// view is created, and the first page is rendered only after every handler and media
        /// manager exists, so callbacks from the first page already find them. Any exception during
        /// setup shows a load-failure alert whose button quits to the console.
        /// </summary>
        protected override void InitContentView(View rootView, LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                DevForceFailureTrigger.Check(DevForceFailure.CorruptedSurveyPackage);
                string surveyId = Presenter.CurrentProjectId;
                SurveyExecutionMode executionMode = Presenter.ExecutionMode;

                // Bound to the current server and survey entry. Its two dialog events are routed
                // to this fragment, so notification prompts raised by the engine appear on this
                // screen.
                MobileOfflineAppNotifications mobileOfflineAppNotifications = new MobileOfflineAppNotifications(Presenter.CurrentServerInfoId, Presenter.CurrentSurveyEntryId);
                mobileOfflineAppNotifications.OnShowAppNotificationSettingsDialog += OnShowNotificationSettingDialog;
                mobileOfflineAppNotifications.OnShowErrorDialog += OnShowErrorDialog;

                SurveyEnginePathProvider.SetCurrentPathProvider(MultiServerManager.Instance.GetPathProvider(Presenter.CurrentServerInfoId));
                // The fragment itself is passed as the scripting-actions implementation, which is
                // how PostponeInterview and NotifyNativeApp below are reached.
                SurveyEngineInitializer.RegisterOverrides(new MobileDeviceVariablesProvider(),
                    new MobileOfflineSurveyDescriptionProvider(Presenter.CurrentSurveyEntryId),
                    new AndroidDeviceInfoProvider(),
                    mobileOfflineAppNotifications,
                    this);

                // Responses are cleared here and again in QuitInterview, so answers cached in one
                // session are not carried into the next.
                Presenter.ProcessSurveyEngineCache(new SurveyEngineCacheManager());
                Presenter.ClearResponsesCache();

                Respondent respondent = null;
                AppRespondentDataManager surveyEngineDataManager = new AppRespondentDataManager(MultiServerManager.Instance.GetPathProvider(Presenter.CurrentServerInfoId));
                int respondentId = Presenter.CurrentRespondentId;
                // An id of zero or below loads no respondent, so respondent stays null in the web
                // view parameters. The status lookup below still receives the id.
                if (respondentId > 0)
                {
                    respondent = surveyEngineDataManager.GetRespondent(surveyId, respondentId);
                }

                _surveyEngineWebView = SurveyEngineWebViewFactory.Create(Activity, new SurveyEngineWebViewParameters(surveyId, 
                    Presenter.GetAppLanguageId(), 
                    Presenter.LanguageId, 
                    executionMode, 
                    -1,
                    respondent,
                    surveyEngineDataManager.GetRespondentStatus(surveyId, respondentId)),
                    new SurveyEngineEventLogger());

                _surveyEngineWebView.InterviewEnd += OnInterviewEnded;
                _surveyEngineWebView.SurveyPageReady += OnSurveyPageReady;
                _surveyEngineWebView.ImageUpload += OnImageUpload;
                _surveyEngineWebView.PlayVideo += OnPlayVideo;
                // Audio playback reuses OnPlayVideo, so audio files open in the same player
                // activity and also stop any passive recording.
                _surveyEngineWebView.PlayAudio += OnPlayVideo;
                _surveyEngineWebView.Geolocation += OnGeolocation;
                _surveyEngineWebView.AudioUpload += OnAudioUpload;
                _surveyEngineWebView.VideoUpload += OnVideoUpload;
                _surveyEngineWebView.OpenWebView += OnOpenWebView;
                _surveyEngineWebView.MailTo += OnMailTo;
                _surveyEngineWebView.CodeCapture += OnCodeCapture;

                // Clears the web view's saved form data so that entries typed in earlier sessions
                // are not offered again.
                WebViewDatabase.GetInstance(Activity).ClearFormData();

                // The geolocation service is shared through SelfCompMobile. It is reset here, in
                // OnDestroyView and in QuitInterview, and its position updates are forwarded to
                // the page by OnLocationUpdated.
                SelfCompMobile.Instance.GetService<BaseGeolocationService>().ResetService();
                SelfCompMobile.Instance.GetService<BaseGeolocationService>().NotifyNewGeolocation += OnLocationUpdated;

                // The interface is cast to the concrete SurveyEngineWebView to reach its settings
                // and to add it to the layout as an Android view.
                SurveyEngineWebView surveyEngineWebView = (SurveyEngineWebView) _surveyEngineWebView;
                surveyEngineWebView.Settings.DomStorageEnabled = ConfigService.Brand.EnableWebViewLocalStorage;

                //set up timeout
                if (Presenter.HasTimeout)
                {
                    ((SurveyActivity) Activity).UserInteractionDetected += OnSurveyUserInteractionDectected;
                    surveyEngineWebView.UserInteractionDetected += OnSurveyUserInteractionDectected;
                    Presenter.TimeoutTriggered += OnTimeoutTriggered;
                }

                Presenter.SurveyAlarmTriggered += OnSurveyAlarmTriggered;

                LinearLayout surveyRelativeLayout = rootView.FindViewById<LinearLayout>(Resource.Id.surveyRelativeLayout);
                // The recording banner is added before the web view, so it comes ahead of the web
                // view in the LinearLayout.
                SetupActiveRecordingView(surveyRelativeLayout);
                surveyRelativeLayout.AddView(surveyEngineWebView, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

                // Each manager gets the server id, the activity and a flag that is true only in
                // Test execution mode.
                _imageUploadManager = new ImageUploadManager(Presenter.CurrentServerInfoId, Activity, executionMode == SurveyExecutionMode.Test);
                _imageUploadManager.Error += OnMediaUploadError;
                _imageUploadManager.ImageReady += OnImageReady;

                _audioUploadManager = new AudioUploadManager(Presenter.CurrentServerInfoId, Activity, executionMode == SurveyExecutionMode.Test);
                _audioUploadManager.Error += OnMediaUploadError;
                _audioUploadManager.AudioReady += OnAudioReady;

                _videoUploadManager = new VideoUploadManager(Presenter.CurrentServerInfoId, Activity, executionMode == SurveyExecutionMode.Test);
                _videoUploadManager.Error += OnMediaUploadError;
                _videoUploadManager.VideoReady += OnVideoReady;

                _barcodeManager = new BarcodeManager();

                // The main survey is loaded in this background thread to prevent 
                // main thread from blocking (UI thread lock) while loading
                ThreadPool.QueueUserWorkItem(state =>
                {
                    // RenderFirstPage catches and reports its own failures, so exceptions raised
                    // on this worker thread never reach the catch below.
                    RenderFirstPage(Presenter.SurveyPageRenderingMode);
                });
            }
            catch (Exception e)
            {
                // The alert is posted to the UI thread. Its button quits with autoRestart false,
                // which opens the console.
                PostUi(() =>
                {
                    HideProgressModal();
                    EventLogger.AppError("Failed to load survey", e);
                    AndroidUtils.ShowAlert(Activity, Presenter.GetString(Resource.String.surveyFailedToLoad), (senderAlert, args) =>
                    {
                        QuitInterview(false);
                    });
                });
            }
        }

        private void OnCodeCapture(CodeCaptureEventArgs obj)
        {
            // The question id is stored first because the result comes back later in
            // OnActivityResult, possibly after a permission prompt, and SetBarcodeResult reads it
            // from the manager.
            _barcodeManager.QuestionId = obj.QuestionId;

            if (AndroidUtils.CheckPermission(this, Manifest.Permission.Camera))
            {
                StartBarcodeScanner();
            }
            else
            {
                AndroidUtils.RequestPermission(this, PermissionCodeBarcodeCapture, Manifest.Permission.Camera);
            }
        }

        private void StartBarcodeScanner()
        {
            // Reached either directly from OnCodeCapture or after a camera grant for
            // PermissionCodeBarcodeCapture. The result comes back under RequestCodeCaptureBarcode.
            Intent intent = _barcodeManager.GetBarcodeScannerIntent();

            StartActivityForResult(intent, RequestCodeCaptureBarcode);
        }

        private void SetBarcodeResult(string result)
        {
            // The web view escapes the scanned text for its script string itself.
            _surveyEngineWebView.SetCapturedCode(_barcodeManager.QuestionId, result);
        }

        private void OnOpenWebView(string obj)
        {
            // Opens links requested by the survey in custom tabs, with a fallback handled by
            // AndroidUtils.
            AndroidUtils.OpenUrlInCustomTabsWithFallback(Activity, FragmentManager, obj);
        }

        /// <summary>
        /// Runs on the thread-pool thread queued by InitContentView. Before rendering, it checks
        /// that the survey's resource files exist. If any are missing, the names are logged one per
        /// line and an alert quits to the console.
        /// </summary>
        private void RenderFirstPage(SurveyPageRenderingMode renderingMode)
        {
            try
            {
                ShowProgressModal(Presenter.GetStringWithProgress(Resource.String.surveyLoading));

                // Before starting the survey, we validate if the Survey Resource Directory
                // has all the Survey-Specific files and that they don't point to any 
                // missing files.

                List<string> missingResourceFiles = Presenter.CheckResourceFileExist();

                // For example, two missing files log the header followed by two entries, each on
                // its own line, and the web view never renders.
                if (missingResourceFiles.Count > 0)
                {
                    StringBuilder strBuilder = new StringBuilder();
                    strBuilder.Append("Failed to launch survey. Missing:");
                    foreach (string file in missingResourceFiles)
                    {
                        strBuilder.Append("\n");
                        strBuilder.Append(file);
                    }
                    EventLogger.AppError(strBuilder.ToString());
                    AndroidUtils.ShowAlert(Activity, Presenter.GetString(Resource.String.surveyResourcesMissing), (senderAlert, args) =>
                    {
                        QuitInterview(false);
                    });
                }
                else
                {
                    DevForceFailureTrigger.Check(DevForceFailure.CorruptedSurveyPackage);
                    // The progress modal is hidden only after a successful render. The failure
                    // paths hide it inside their own posted callbacks.
                    _surveyEngineWebView.RenderFirstPage(renderingMode);

                    HideProgressModal();
                }
            }
            catch (Exception e)
            {
                // Failures are posted to the UI thread because this method runs on a worker
                // thread. The alert's button quits to the console.
                PostUi(() =>
                {
                    HideProgressModal();
                    EventLogger.AppError("Failed to render first page", e);
                    AndroidUtils.ShowAlert(Activity, Presenter.GetString(Resource.String.surveyFailedToLoad), (senderAlert, args) =>
                    {
                        QuitInterview(false);
                    });
                });
            }
        }

        public override void OnDestroyView()
        {
            // Teardown releases the timeout system, resets geolocation and disposes the web view.
            // The null-conditional covers a view that was never created because setup threw before
            // reaching the factory.
            Presenter.ReleaseTimeoutSystem();

            SelfCompMobile.Instance.GetService<BaseGeolocationService>().ResetService();

            _surveyEngineWebView?.Dispose();

            
            base.OnDestroyView();
        }

        public override void OnPause()
        {
            base.OnPause();
            
            // Pausing stops the inactivity timeout and dismisses its warning dialog, so the
            // warning cannot be answered while the timer is stopped.
            Presenter.StopTimeout();

            if (_activeTimerDialog != null)
            {
                _activeTimerDialog.Dismiss();
                _activeTimerDialog = null;
            }

            // Background recording keeps running while paused, so a notification tells the user it
            // is in progress. OnResume clears that notification.
            if (_audioRecordManager != null && _audioRecordManager.CurrentAudioState == AudioRecordManager.AudioState.InProgress)
            {
                SelfCompMobile.Instance.GetService<IAudioRecordNotificationManager>().NotifyBackgroundAudioRecording();
            }
        }

        public override void OnResume()
        {
            base.OnResume();

            // Resumes the timeout stopped in OnPause. When a timeout is configured, the screen is
            // also kept on so that the inactivity timer rather than the display decides when the
            // session ends.
            Presenter.ResumeTimeout();
            if (Presenter.HasTimeout)
            {
                SelfCompMobile.Instance.GetService<IScreenLockService>().SetScreenOn(true);
            }

            if (_audioRecordManager != null && _audioRecordManager.CurrentAudioState == AudioRecordManager.AudioState.InProgress)
            {
                SelfCompMobile.Instance.GetService<IAudioRecordNotificationManager>().ClearAudioRecordingNotification();
            }
        }

        #region SurveyEngineWebView
        
        private void OnSurveyPageReady(NavigationType navigationType)
        {
        }

        private void OnInterviewEnded(InterviewEndReason endReason)
        {
            // An invitation-link redirect ends with an alert and a quit to the console. Any other
            // reason lets the presenter record the finish and decide whether to start a new
            // survey.
            if (endReason == InterviewEndReason.OnInvitationLinkRedirectToNextStep)
            {
                PostUi(() =>
                {
                    HideProgressModal();
                    AndroidUtils.ShowAlert(Activity, Presenter.GetString(Resource.String.surveyInvitationIsNotAvailable), (senderAlert, args) =>
                    {
                        QuitInterview(false);
                    });
                });
            }
            else
            {
                bool autoRestart = Presenter.OnSurveyFinished();
                QuitInterview(autoRestart);
                // This runs after QuitInterview has already started the next activity, and it
                // reads the completed count from the stored survey entry.
                SendEndSurveyEvent();
            }
        }

        /// <summary>
        /// Sends milestone events only when deep linking is enabled. A completed count of 1 sends
        /// the registration event, 2 sends the level event, and any other count sends nothing; for
        /// example, a third completed survey returns without an event.
        /// </summary>
        private void SendEndSurveyEvent()
        {
            if (!SelfCompMobile.Instance.GetService<IBranchManager>().IsBranchDeepLinkEnabled())
            {
                return;
            }

            MobileSurveyEntryDataManager entryManager = new MobileSurveyEntryDataManager();
            MobileSurveyEntry entry = entryManager.GetSurveyEntry(Presenter.CurrentSurveyEntryId);

            int completedRespondentsCount = entry.GetCompletedRespondentsCount();

            // Cast to the Android implementation because the two milestone calls take the
            // activity.
            AndroidBranchManager androidBranchManager = (AndroidBranchManager) SelfCompMobile.Instance.GetService<IBranchManager>();

            // Complete Registration event - we send this on completion of first survey
            if (completedRespondentsCount == 1)
            {
                androidBranchManager.SendCompleteRegistrationEvent(Activity);
            }

            // Achieve Level event - we send this on completion of second survey
            if (completedRespondentsCount == 2)
            {
                androidBranchManager.SendAchieveLevelEvent(Activity);
            }
        }

        private void OnTimeoutTriggered(object sender, SurveyViewPresenter.SurveyTimeoutArgs e)
        {
            // When ShowTimeoutModal is set, the secondary timeout starts and a warning dialog
            // appears; its OK button restarts the primary timeout through OnTimeoutYesClicked.
            // Without the flag, the survey ends and the presenter decides whether to restart.
            PostUi(() =>
            {
                if (e.ShowTimeoutModal)
                {
                    Presenter.StartSecondaryTimeout();

                    _activeTimerDialog = new TimerDialog(Resource.String.timeoutDialogTitle, Resource.String.timeoutDialogMessage, 10);
                    _activeTimerDialog.Ok += OnTimeoutYesClicked;
                    _activeTimerDialog.Show(FragmentManager, "SurveyTimeoutDialog");
                }
                else
                {
                    //end the survey
                    bool autoRestart = Presenter.OnSurveyTimeoutTriggered();
                    QuitInterview(autoRestart);
                }
            });
        }

        private void OnTimeoutYesClicked(object sender, EventArgs e)
        {
            Presenter.RestartTimeout();
        }

        /// <summary>
        /// Every interaction reported by the activity or the web view resets the inactivity timer
        /// through the presenter.
        /// </summary>
        private void OnSurveyUserInteractionDectected()
        {
            Presenter.NotifyTimeout();
        }
        
        #endregion


        private void OnPlayVideo(string videoUri, bool externalApp)
        {
            // Audio recording is interrupted when media is played, as mobile systems
            // do not support interrupts.

            StopAudioCapture(_audioUploadManager.MediaId);

            var modifiedVideoUri = videoUri;
            if (modifiedVideoUri.StartsWith("file://", StringComparison.InvariantCultureIgnoreCase))
            {
                modifiedVideoUri = AndroidNet.Uri.Parse(videoUri).Path;
            }

            if (modifiedVideoUri.StartsWith("//", StringComparison.InvariantCultureIgnoreCase))
            {
                modifiedVideoUri = modifiedVideoUri.Substring(1);
            }

            Intent intent = new Intent(Activity, typeof(VideoViewActivity));
            intent.PutExtra("path", modifiedVideoUri);
            StartActivity(intent);
        }

        private void OnGeolocation(string questionId)
        {
            // The question is registered before the permission check, so it is already known when
            // the service starts, either now or after the grant in OnRequestPermissionsResult.
            SelfCompMobile.Instance.GetService<BaseGeolocationService>().AddQuestion(questionId, false);

            if (AndroidUtils.CheckPermission(this, Manifest.Permission.AccessFineLocation))
            {
                SelfCompMobile.Instance.GetService<BaseGeolocationService>().StartService();
            }
            else
            {
                AndroidUtils.RequestPermission(this, PermissionCodeFineLocation, Manifest.Permission.AccessFineLocation);
            }
        }

        private void OnMailTo(string mailUrl)
        {
            // Uses Android's MailTo parser and returns when it yields null.
            MailTo mailTo = MailTo.Parse(mailUrl);

            if (mailTo == null)
            {
                return;
            }

            // The To and Cc fields are split on commas, and a missing field becomes an empty list.
            // For example, two comma-separated To entries and no Cc give a two-item To list and an
            // empty Cc list.
            List<string> toRecipients = new List<string>(mailTo.To?.Split(',') ?? new string[]{});
            List<string> ccRecipients = new List<string>(mailTo.Cc?.Split(',') ?? new string[]{});

            AndroidUtils.OpenEmailIntent(Activity, toRecipients, ccRecipients, mailTo.Subject, mailTo.Body);
        }

        private void OnLocationUpdated(object sender, BaseGeolocationService.GeolocationEventArgs e)
        {
            // Each position fix is delivered to the question id that the geolocation service
            // attaches to it.
            _surveyEngineWebView.SetCurrentPosition(e.QuestionId, e.Latitude, e.Longitude);
        }

        private void OnImageUpload(ImageUploadEventArgs eventArgs)
        {
            // Camera-only questions skip the chooser and go straight to OnCaptureImage. The
            // engine's args are wrapped in the dialog's args type, so both paths share one
            // handler.
            if (eventArgs.CameraOnly)
            {
                OnCaptureImage(this, new ImageUploadDialogFragment.ImageUploadEventArgs(eventArgs.QuestionId, eventArgs.LoopContext));
            }
            else
            {
                ImageUploadDialogFragment imageUploadDialogFragment = ImageUploadDialogFragment.NewInstance(eventArgs.QuestionId, eventArgs.LoopContext);
                imageUploadDialogFragment.CaptureImage += OnCaptureImage;
                imageUploadDialogFragment.SelectImage += OnSelectImage;
                imageUploadDialogFragment.Show(FragmentManager, "imageUploadDialog");
            }
        }

        private void StartForegroundAudioCapture()
        {
            // Builds the capture parameters from the limits stored by SetCurrentAudioQuestion. The
            // capture activity returns under RequestCodeCaptureAudio, and OnActivityResult reads
            // the question back from the manager.
            Bundle parameters = MediaCaptureUtils.CreateAudioBundle(
                _audioUploadManager.MaxDuration,
                _audioUploadManager.MinDuration,
                _audioUploadManager.Bitrate,
                _audioUploadManager.GetTempFilePath(true),
                (int) _audioUploadManager.SupportAudioSamplingRate,
                _audioUploadManager.SupportAudioChannel);

            Intent intent = _audioUploadManager.GetAudioCaptureActivity();
            intent.PutExtras(parameters);
            StartActivityForResult(intent, RequestCodeCaptureAudio);
        }

        private void StartImageCapture()
        {
            // The image uri is created the tick the user presses the camera icon, NOT on successful image capture.
            AndroidNet.Uri uri;
            // When no temporary uri can be created, the camera is not opened and the
            // permissions-error message is shown instead.
            if (_imageUploadManager.GetTempImageUri(out uri))
            {
                StartActivityForResult(_imageUploadManager.GetCameraActivity(uri), RequestCodeCaptureImage);
            }
            else
            {
                OnMediaUploadError(Presenter.GetString(Resource.String.Image_Upload_Notification_Permissions_Error));
            }
        }

        private void OnAudioUpload(AudioUploadEventArgs args)
        {
            // Any background recorder is disposed first. The question and duration limits are then
            // stored in the audio manager, so OnActivityResult can attach the recording to them.
            CleanupAudioRecordManager();

            _audioUploadManager.SetCurrentAudioQuestion(args.QuestionId, args.LoopContext, args.MaxDurationInSeconds, args.MinDurationInSeconds);

            if (AndroidUtils.CheckPermission(this, Manifest.Permission.RecordAudio))
            {
                StartForegroundAudioCapture();
            }
            else
            {
                AndroidUtils.RequestPermission(this, PermissionCodeAudioCapture, Manifest.Permission.RecordAudio);
            }
        }

        #region ImageUpload Handling

        private void OnCaptureImage(object sender, ImageUploadDialogFragment.ImageUploadEventArgs e)
        {
            // Camera availability is checked before the permission, so a device without a camera
            // never sees a permission prompt.
            if (!_imageUploadManager.IsCameraAvailable)
            {
                OnMediaUploadError(Presenter.GetString(Resource.String.Image_Upload_Notification_Camera_Not_Available));
                return;
            }

            _imageUploadManager.SetCurrentImageQuestion(e.QuestionId, e.LoopContext);

            if (AndroidUtils.CheckPermission(this, Manifest.Permission.Camera))
            {
                StartImageCapture();
            }
            else
            {
                AndroidUtils.RequestPermission(this, PermissionCodePhotoCapture, Manifest.Permission.Camera);
            }
        }

        private void OnSelectImage(object sender, ImageUploadDialogFragment.ImageUploadEventArgs e)
        {
            // No permission check is made here. The question id and loop context travel inside the
            // picker intent built by the manager.
            StartActivityForResult(_imageUploadManager.GetImagePickerActivity(e.QuestionId, e.LoopContext), RequestCodeSelectImage);
        }

        #endregion

        #region Android-specific Permission Implementation

        /// <summary>
        /// Resumes whichever capture was waiting on a prompt, matched by the code passed to
        /// RequestPermission. An empty grantResults returns, and a denial falls through every
        /// branch, so the request is dropped without a message.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            if (grantResults == null || grantResults.Length == 0)
            {
                return;
            }

            if ((requestCode == PermissionCodeFineLocation) && (grantResults[0] == Permission.Granted))
            {
                SelfCompMobile.Instance.GetService<BaseGeolocationService>().StartService();
            }
            else if ((requestCode == PermissionCodeAudioCapture) && (grantResults[0] == Permission.Granted))
            {
                if (_isPassiveRecording)
                {
                    StartBackgroundAudioCapture();
                }
                else
                {
                    StartForegroundAudioCapture();
                }
            }
            else if ((requestCode == PermissionCodePhotoCapture) && (grantResults[0] == Permission.Granted))
            {
                StartImageCapture();
            }
            else if ((requestCode == PermissionCodeVideoCapture) && (grantResults[0] == Permission.Granted) && (grantResults[1] == Permission.Granted))
            {
                StartVideoCapture();
            }
            else if ((requestCode == PermissionCodeBarcodeCapture) && (grantResults[0] == Permission.Granted))
            {
                StartBarcodeScanner();
            }
        }

        #endregion

        #region Permission Handlers (Result)

        /// <summary>
        /// Dispatches capture results by request code, and a cancelled activity returns early. Each
        /// result is filed under the current project and the respondent taken from the web view.
        /// </summary>
        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (resultCode == Result.Canceled)
            {
                return;
            }

            try
            {
                // Photo capture needs no result intent because the image was written to the
                // temporary uri prepared in StartImageCapture. The other branches require data.
                if (requestCode == RequestCodeCaptureImage)
                {
                    _imageUploadManager.HandleCapturedPicture(Presenter.CurrentProjectId, _surveyEngineWebView.CurrentRespondentInfo.RespondentId);
                }

                if (requestCode == RequestCodeSelectImage && data != null)
                {
                    _imageUploadManager.HandleSelectedPicture(Presenter.CurrentProjectId, _surveyEngineWebView.CurrentRespondentInfo.RespondentId, data.Data);
                }

                if (requestCode == RequestCodeCaptureAudio && data != null)
                {
                    // The length comes from the Length extra and defaults to 0 when it is absent.
                    // The question and media id are the values stored when the capture started.
                    _audioUploadManager.HandleActiveCapturedAudio(
                        Presenter.CurrentProjectId,
                        _audioUploadManager.QuestionId,
                        _audioUploadManager.LoopContext,
                        _surveyEngineWebView.CurrentRespondentInfo.RespondentId,
                        data.GetIntExtra("Length", 0),
                        _audioUploadManager.MediaId);
                }

                if (requestCode == RequestCodeCaptureVideo && data != null)
                {
                    _videoUploadManager.HandleCapturedVideo(
                        Presenter.CurrentProjectId,
                        _videoUploadManager.QuestionId,
                        _videoUploadManager.LoopContext,
                        _surveyEngineWebView.CurrentRespondentInfo.RespondentId,
                        data.GetIntExtra("Length", 0));
                }

                if (requestCode == RequestCodeCaptureBarcode && data != null)
                {
                    SetBarcodeResult(data.GetStringExtra("Result"));
                }
            }
            catch (Exception e)
            {
                AndroidUtils.ShowAlert(Activity, Presenter.GetString(Resource.String.Image_Upload_Notification_Permissions_Error));
                EventLogger.AppError("Media capture failed", e);
            }
        }

        #endregion

        #region VideoUpload Handling

        private void OnVideoUpload(VideoUploadEventArgs args)
        {
            // Disposes any background recorder before video capture, since the capture also
            // requests the microphone.
            CleanupAudioRecordManager();

            _videoUploadManager.SetCurrentVideoQuestion(args.QuestionId, args.LoopContext, args.MaxDurationInSeconds, args.MinDurationInSeconds);

            if (AndroidUtils.CheckPermission(this, Manifest.Permission.Camera) && AndroidUtils.CheckPermission(this, Manifest.Permission.RecordAudio))
            {
                StartVideoCapture();
            }
            else
            {
                AndroidUtils.RequestPermission(this, PermissionCodeVideoCapture, Manifest.Permission.Camera, Manifest.Permission.RecordAudio);
            }
        }

        private void StartVideoCapture()
        {
            // Parameters come from the limits stored by SetCurrentVideoQuestion. The result
            // returns under RequestCodeCaptureVideo.
            Bundle bundle = MediaCaptureUtils.CreateVideoBundle(
                _videoUploadManager.MaxDuration,
                _videoUploadManager.MinDuration,
                _videoUploadManager.Bitrate,
                _videoUploadManager.FrameRate,
                _videoUploadManager.GetTempFilePath(true),
                _videoUploadManager.Resolution.Width,
                _videoUploadManager.Resolution.Height,
                (int) _videoUploadManager.SupportAudioSamplingRate,
                _videoUploadManager.SupportAudioChannel);

            Intent intent = _videoUploadManager.GetVideoCaptureActivity();
            intent.PutExtras(bundle);
            StartActivityForResult(intent, RequestCodeCaptureVideo);
        }

        #endregion

        #region MediaUpload Events

        /// <summary>
        /// Manager events deliver finished media, and each handler passes the question, media id,
        /// file path and, for audio and video, the length into the page.
        /// </summary>
        private void OnImageReady(ImageUploadData imageUploadData)
        {
            _surveyEngineWebView.SetUploadedImage(
                imageUploadData.QuestionId,
                imageUploadData.ImageId,
                imageUploadData.ImageFilePath);
        }

        private void OnAudioReady(AudioUploadData audioUploadData)
        {
            _surveyEngineWebView.SetUploadedAudio(
                audioUploadData.QuestionId,
                audioUploadData.AudioId,
                audioUploadData.TargetFilePath,
                audioUploadData.Length);
        }

        private void OnVideoReady(VideoUploadData videoUploadData)
        {
            _surveyEngineWebView.SetUploadedVideo(
                videoUploadData.QuestionId,
                videoUploadData.VideoId,
                videoUploadData.TargetFilePath,
                videoUploadData.VideoLength);
        }

        /// <summary>
        /// Manager errors are shown to the user as plain alerts.
        /// </summary>
        private void OnMediaUploadError(string errorMessage)
        {
            AndroidUtils.ShowAlert(Activity, errorMessage);
        }

        #endregion

        #region Survey Events

        /// <summary>
        /// Runs teardown at most once per instance. The flag is checked and set under the static
        /// lock, so a second caller returns immediately, for example a timeout firing while the
        /// interview-end handler is quitting.
        /// </summary>
        public void QuitInterview(bool autoRestart)
        {
            lock (_quitLock)
            {
                if (_isQuittingSurvey)
                {
                    return;
                }
                _isQuittingSurvey = true;

                if (_audioUploadManager != null)
                {
                    // Stops any passive recording that matches the manager's current media id
                    // before leaving.
                    StopAudioCapture(_audioUploadManager.MediaId);
                }

                Presenter.ClearResponsesCache();

                SelfCompMobile.Instance.GetService<BaseGeolocationService>().ResetService();
                // When a timeout is configured, SetScreenOff pairs with the SetScreenOn call made
                // in OnResume.
                if (Presenter.HasTimeout)
                {
                    SelfCompMobile.Instance.GetService<IScreenLockService>().SetScreenOff(true);
                }

                // With autoRestart set, a background sync is queued and a new SurveyActivity
                // opens. Otherwise the ConsoleActivity opens.
                if (autoRestart)
                {
                    // Trigger a new publication check even if there's no internet connection
                    // (the sync will be run as soon as there is a connection).
                    SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new BackgroundSyncTask());

                    AndroidUtils.StartNewActivity(Activity, typeof(SurveyActivity), Animate.None, true);
                }
                else
                {
                    AndroidUtils.StartNewActivity(Activity, typeof(ConsoleActivity), Animate.None, true);
                    
                }
            }
        }

        private void OnSurveyAlarmTriggered(object sender, SurveyViewPresenter.SurveyAlarmTriggeredArgs e)
        {
            // Hands the alarm to the activity, overwrites the stored alarm notification id
            // preference with an empty value, and quits with autoRestart so that a new survey
            // activity starts.
            PostUi(() =>
            {
                ((SurveyActivity) Activity).HandleSurveyAlarmNotificationTriggered(e.notificationId, Presenter.CurrentSurveyEntryId);
                new AppPrefDataManager().SetPref(new AppPref() { Key = "appprefkeys_alarmnotificationid", Value = "" });
                QuitInterview(true);
            });
        }

        private void OnShowErrorDialog(object sender, MobileOfflineAppNotifications.OfflineAppNotificationsErrorArgs e)
        {
            PostUi(() =>
            {
                // Hides any progress modal before showing the engine's error, so the alert is not
                // left behind the modal.
                HideProgressModal();
                AndroidUtils.ShowAlert(Activity, e.ErrorMessage);
            });
        }

        private void OnShowNotificationSettingDialog(object sender, EventArgs e)
        {
            // Confirming this dialog leads to OnNotificationSettingContinueClicked, which opens
            // the system settings.
            ConfirmDialog notificationSettingDialog = new ConfirmDialog(Resource.String.appNotifications, Resource.String.appNotificationsSettingsMessageEuroRV2, Resource.String.continueBtn);
            notificationSettingDialog.Ok += OnNotificationSettingContinueClicked;
            notificationSettingDialog.Show(FragmentManager, "ShowAppNotificationSettigs");
        }

        private void OnNotificationSettingContinueClicked(object sender, EventArgs e)
        {
			// Opens the app's notification settings. The package is passed under both the
			// app_package and app_uid extras and the provider extra key, and the intent starts
			// only when some activity resolves it.
			Android.Content.Intent intent = new Android.Content.Intent();
        	intent.AddFlags(Android.Content.ActivityFlags.NewTask);
			intent.SetAction("android.settings.APP_NOTIFICATION_SETTINGS");
			intent.PutExtra("app_package", Activity.PackageName);
			intent.PutExtra("app_uid", Activity.ApplicationInfo.Uid);
        	intent.PutExtra("android.provider.extra.APP_PACKAGE", Activity.PackageName);
 
        	if (intent.ResolveActivity(Activity.PackageManager) != null)
			{
				Activity.StartActivity(intent);
        	}
		}
        #endregion

		#region Audio Passive Recording

		/// <summary>
        /// Cleans up the background AudioRecordManager.
        /// </summary>
        private void CleanupAudioRecordManager()
        {
            // Lets the recorder finish any pending cleanup before it is disposed. The field is
            // cleared, so later null checks treat background recording as stopped.
            if (_audioRecordManager != null)
            {
                _audioRecordManager.HandleRecordingCleanupIfRequired();
                _audioRecordManager.Dispose();
                _audioRecordManager = null;
            }
        }

        /// <summary>
        /// Starts the audio capturing, by creating an instance of an AudioRecordManager. 
        /// <para>Note that the AudioRecordManager is silent-recording (without any user-interface), and the recording may be stopped by the user by accepting the prompt. 
        /// To stop the recording programmatically, one may call <see cref="StopAudioCapture"/>.</para>
        /// <para>The given duration parameter will be used as maximum duration, if the minimum was larger then use that value as a maximum.</para>
        /// </summary>
        /// <see cref="AudioRecordManager"/>
        /// <see cref="StopAudioCapture"/>
        /// <param name="minDuration">The minimum duration of the recording. Overrides the duration config value for the brand if the value is larger then maxDuration.</param>
        /// <param name="maxDuration">The maximum duration of the recording. Overrides the duration config value for the brand.</param>
        public string StartAudioCapture(int minDuration, int maxDuration)
        {
            // The returned MediaId identifies this recording even while the permission prompt is
            // pending. StopAudioCapture stops the recording only when it is given this same id.
            CleanupAudioRecordManager();
            _isPassiveRecording = true;
            _audioUploadManager.SetCurrentAudioQuestion("", "", maxDuration, minDuration);

            if (AndroidUtils.CheckPermission(this, Manifest.Permission.RecordAudio))
            {
                StartBackgroundAudioCapture();
            }
            else
            {
                AndroidUtils.RequestPermission(this, PermissionCodeAudioCapture, Manifest.Permission.RecordAudio);
            }

            return _audioUploadManager.MediaId;
        }

        /// <summary>
        /// Builds the same parameter bundle as foreground capture, but hands the intent to an
        /// AudioRecordManager instead of launching it, so recording runs without a capture screen.
        /// Failures are only logged, and the banner stays hidden.
        /// </summary>
        private void StartBackgroundAudioCapture()
        {
            try
            {
                Bundle parameters = MediaCaptureUtils.CreateAudioBundle(
                    _audioUploadManager.MaxDuration,
                    _audioUploadManager.MinDuration,
                    _audioUploadManager.Bitrate,
                    _audioUploadManager.GetTempFilePath(true),
                    (int) _audioUploadManager.SupportAudioSamplingRate,
                    _audioUploadManager.SupportAudioChannel);

                Intent intent = _audioUploadManager.GetAudioCaptureActivity();
                intent.PutExtras(parameters);

                _audioRecordManager = new AudioRecordManager(intent);
                _audioRecordManager.HandleRecordingError += OnHandleRecordingError;
                _audioRecordManager.RecordingStopped += OnRecordingStopped;

                _audioRecordManager.StartRecord();
                AnimateShowActiveRecordingView();
            }
            catch (Exception e)
            {
                EventLogger.AppError("Failed to initialize background audio recorder.", e);
            }
        }

        /// <summary>
        /// Stops the current audio capturing and logs the result in the audio upload manager.
        /// </summary>
        /// <param name="mediaId">the id of the audio recording to stop</param>
        /// <see cref="AudioRecordManager"/>
        /// <see cref="StartAudioCapture"/>
        public void StopAudioCapture(string mediaId)
        {
            _isPassiveRecording = false;
            try
            {
                // Recording stops only when a recorder exists and mediaId equals the manager's
                // current MediaId. A null id, a missing recorder or a different id is logged at
                // info level, and the passive flag is cleared in every case.
                if (mediaId == null)
                {
                    EventLogger.AppInfo("StopAudioCapture mediaId is null");
                }
                else if(_audioRecordManager != null && mediaId.Equals(_audioUploadManager.MediaId))
                {
                    _audioRecordManager.StopRecord();
                    AnimateHideActiveRecordingView();
                }
                else if(_audioRecordManager == null)
                {
                    EventLogger.AppInfo("AudioRecordManager is null");
                }
                else if (!mediaId.Equals(_audioUploadManager.MediaId))
                {
                    EventLogger.AppInfo("AudioRecorderManager won't stop, wrong mediaId");
                }
            }
            catch (Exception e)
            {
                EventLogger.AppError("Failed to stop background audio capture", e);
            }
        }

        private void OnRecordingStopped(object sender, EventArgs args)
        {
            // Hides the banner and hands the audio to the manager under the current media id. The
            // finished file reaches the page through AudioReady and OnAudioReady.
            AnimateHideActiveRecordingView();
            _audioUploadManager.HandlePassiveCapturedAudio(
                Presenter.CurrentProjectId,
                _surveyEngineWebView.CurrentRespondentInfo.RespondentId,
                _audioUploadManager.MediaId);
        }

        private void OnHandleRecordingError(object sender, EventArgs args)
        {
            // Recording errors are shown with the same message used for media permission errors.
            AndroidUtils.ShowAlert(Activity, SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.Image_Upload_Notification_Permissions_Error));
        }

        private void SetupActiveRecordingView(LinearLayout rootView)
        {
            // The LayoutTransition animates the banner's change between Gone and Visible, which is
            // why the show and hide methods only switch visibility.
            rootView.LayoutTransition = new LayoutTransition();
            recordingView = new RelativeLayout(Activity);
            RelativeLayout.LayoutParams recordingViewLayoutParam = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            recordingView.LayoutParameters = recordingViewLayoutParam;
            recordingView.SetBackgroundColor(Color.Red);

            TextView recordingTextView = new TextView(Activity);
            recordingTextView.Text = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.Audio_Recording_Active_Description);
            recordingTextView.SetPadding(0, 10, 0, 10);
            recordingTextView.SetTextColor(Color.White);
            RelativeLayout.LayoutParams recordingLayoutParam = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            recordingLayoutParam.AddRule(LayoutRules.CenterInParent);
            recordingTextView.LayoutParameters = recordingLayoutParam;
            
            recordingView.AddView(recordingTextView);
            rootView.AddView(recordingView);
            // The banner is added to the layout but starts hidden until background recording
            // begins.
            recordingView.Visibility = ViewStates.Gone;
        }

        private void AnimateShowActiveRecordingView()
        {
            // Visibility changes are posted to the UI thread because they are triggered from
            // StopAudioCapture and from recorder callbacks as well as from UI code.
            PostUi(() => { recordingView.Visibility = ViewStates.Visible; });
        }

        private void AnimateHideActiveRecordingView()
        {
            PostUi(() => { recordingView.Visibility = ViewStates.Gone; });
        }

		#endregion

		#region Implement IOfflineAppScriptingActions
        public void PostponeInterview(string description, bool removeOnSync)
        {
            // When the presenter disallows pause and resume, the request is ignored. Otherwise the
            // survey is marked paused and quits to the console.
            if (Presenter.DisallowPauseAndResume) { return;}
            Presenter.SurveyPaused();
            QuitInterview(false);
        }

        public void NotifyNativeApp(string provider, string eventName, object customData)
        {
            // An empty provider or event name does nothing, and so does any provider or event name
            // that is not matched below.
            if (string.IsNullOrEmpty(provider) || string.IsNullOrEmpty(eventName))
            {
                return;
            }

            switch (provider)
            {
                // For the branch provider, the event name and custom data are forwarded only when
                // deep linking is enabled.
                case "branch":
                    var branchPushHandler = SelfCompMobile.Instance.GetService<IBranchManager>();
                    if (!branchPushHandler.IsBranchDeepLinkEnabled())
                    {
                        return;
                    }

                    branchPushHandler.SendCustomEvent(eventName, customData);
                    break;
                
                case "app":
                    switch (eventName)
                    {
                        // Both review event names lead to the same prompt, and the event name is
                        // passed along to it.
                        case "requestStoreReview":
                        case "requestStoreRating":
                            AndroidStoreReviewUtils.PromptForStoreRating(Activity, eventName);
                            break;
                        
                        case "inviteSurvey":
                            // Allow inviting other people to the current survey, to be delivered with a Branch.io invite
                            string invitedProjectId;
                            // projectId is read from the custom data after it is converted to a
                            // dictionary. If the key is missing, TryGetValue leaves
                            // invitedProjectId null and that null is passed on.
                            var customDataConverted = MobileUtils.ConvertToDictionary<string>(customData);
                            customDataConverted.TryGetValue("projectId", out invitedProjectId);

                            DeepLinkSurveyInviteUtils.StartDeepLinkForSurveyInvite(Presenter.CurrentServerInfoId, invitedProjectId);
                            break;
                    }
                    break;
            }
        }
		#endregion
    }
}
