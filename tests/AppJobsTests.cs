/*
 * Drives the app's background jobs, alarms, settings screens and debug tools in-process, through
 * its activities, presenters, data managers and emulated Android system services. Each test stores
 * its own rows (survey entries, respondents, images, prefs) through AddSurveyEntry and the data
 * managers, triggers the path the app would take (a view click, a due alarm or job, a receiver
 * call) and checks what was stored or shown. The constructor gives each test a fresh data folder,
 * and Dispose ends every console activity the test started and stops the sync-task and
 * scheduled-job services. Clicks often post work to the main thread, so tests drain it with
 * AndroidHost.RunMainThreadWork before asserting on views.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.App.Job;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.App;
using com.lormenia.selfcompapp;
using com.lormenia.selfcompapp.activities;
using com.lormenia.selfcompapp.fragments;
using com.lormenia.selfcompapp.receivers;
using com.lormenia.selfcompapp.services;
using com.lormenia.selfcompapp.testutils;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.App.Presenters;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Scheduler;
using CoreLibrary.Sychronization;
using CoreLibrary.Sychronization.Http;
using CoreLibrary.Sychronization.Task;
using Lormenia.SurveyEngine.Mobile.Data;
using SelfCompApp.Core;
using SurveyServer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The app's own jobs that need no survey server, each started where the app starts it: the
    /// scheduled jobs, removing a survey, the settings and developer options, the activity log,
    /// survey alarms and their rescheduling at boot, the survey idle timeout and the query pad.
    /// The application is created once (as the phone does); every test then starts the app's core
    /// again on a fresh data folder. The app is process-wide, so these tests share Part010's
    /// collection.
    /// </summary>
    [Collection("Part010")]
    public class AppJobsTests : IDisposable
    {
        /// <summary>
        /// Static, so one unique temp folder serves every test in the run; only the package-update
        /// test puts server folders under it.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "appjobs_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Consoles started by StartConsole, so Dispose can end them. The SurveyActivity in the
        /// timeout test is not added here and is ended in that test's own finally block.
        /// </summary>
        private readonly List<Activity> _activities = new List<Activity>();

        public AppJobsTests()
        {
            // xUnit builds a new instance for each test, so each test gets its own data folder.
            TestApp.StartOnNewDataFolder();
        }

        public void Dispose()
        {
            // Each console is paused, stopped and destroyed in that order, the reverse of how
            // StartConsole brought it up.
            foreach (var activity in _activities)
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
            }

            // Stop is called without waiting; the scheduled-jobs test calls StopAndWait itself,
            // because it needs the services fully stopped before it turns the network back on.
            SelfCompMobile.Instance.GetService<ISyncTaskService>().Stop();
            SelfCompMobile.Instance.GetService<IScheduledJobService>().Stop();
        }

        /// <summary>
        /// An explicit cast, so a service of another type throws InvalidCastException rather than
        /// yielding null.
        /// </summary>
        private static T SystemService<T>(string name) where T : class => (T)MainApplication.AppContext.GetSystemService(name);

        private ConsoleActivity StartConsole()
        {
            var console = new ConsoleActivity();
            // Added before PerformCreate, so Dispose still tears the console down if a later
            // lifecycle step throws.
            _activities.Add(console);
            console.PerformCreate(null);
            console.PerformStart();
            console.PerformResume();
            // Lifecycle steps post fragment and list work to the main thread; draining it here
            // means the console's views exist when the caller looks them up.
            AndroidHost.RunMainThreadWork();
            return console;
        }

        /// <summary>
        /// Only the child views the list has laid out, not every adapter item. A row's child index
        /// is later used as its item position, which holds while the first item is shown at the
        /// top.
        /// </summary>
        private static IEnumerable<View> Rows(ListView list) => Enumerable.Range(0, list.ChildCount).Select(list.GetChildAt);

        /// <summary>
        /// Depth-first, parent before children, and lazy. For a layout holding a TextView and a
        /// FrameLayout with a Button, it yields layout, TextView, FrameLayout, Button.
        /// </summary>
        private static IEnumerable<View> Views(View view)
        {
            yield return view;
            // The loop condition re-tests the type on every pass, so a view that is not a
            // ViewGroup yields only itself.
            for (var i = 0; view is ViewGroup group && i < group.ChildCount; i++)
            {
                foreach (var inner in Views(group.GetChildAt(i)))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>
        /// Button derives from TextView, so button captions are included with labels.
        /// </summary>
        private static IEnumerable<string> Texts(View view) => Views(view).OfType<TextView>().Select(t => t.Text);

        private static void TapRow(ListView list, string text)
        {
            var rows = Rows(list).ToList();
            // A row matches only when one of its texts equals the given text exactly; a partial
            // match does not count.
            var index = rows.FindIndex(r => Texts(r).Contains(text));
            Assert.True(index >= 0, "no row \"" + text + "\"");
            // The child index is passed as both position and id.
            list.PerformItemClick(rows[index], index, index);
            // Drains the click's posted work, so the fragment or dialog it opens is showing before
            // the caller goes on.
            AndroidHost.RunMainThreadWork();
        }

        /// <summary>
        /// Polls every 50 ms and returns false at the deadline instead of throwing, so callers
        /// assert on the result. The condition runs at least once, and a negative check such as
        /// Assert.False(WaitFor(Shown, 2)) always takes the full time.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int seconds = 10)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until)
                {
                    return false;
                }

                Thread.Sleep(50);
            }

            return true;
        }

        /// <summary>A downloaded survey with one entry, as the app stores them.</summary>
        private static MobileSurveyEntry AddSurveyEntry(string projectId, int timeoutCount = 0, int currentRespondentId = -1, string serverHost = "survey.test")
        {
            // The entry, its MobileSurvey row and the project database all hang off this server
            // record's Id.
            var serverInfoId = MultiServerManager.Instance.InitializeServer(serverHost).Id;
            // The project's own database is created under that server's paths before any row
            // refers to the project.
            new AppDatabaseManager(MultiServerManager.Instance.GetPathProvider(serverInfoId)).CreateProjectDatabase(projectId);
            // CurrentRespondentId defaults to -1; the reminder and timeout tests pass 1 so the
            // entry has a current respondent.
            var entry = new MobileSurveyEntry { ServerInfoId = serverInfoId, ProjectId = projectId, CurrentRespondentId = currentRespondentId, Created = DateTime.Now };
            // The completed-respondent list is set empty, not left unset, before the row is
            // stored.
            entry.SetCompletedRespondentIdList(new List<int>());
            // Both rows go in through one Perform call. The survey name "Survey " + projectId is
            // what the query-pad test reads back, and Version and ServerVersion both start at 1.
            new CoreDatabaseManager().Perform(connection =>
            {
                connection.Insert(new MobileSurvey
                {
                    ServerInfoId = serverInfoId,
                    ProjectId = projectId,
                    SurveyName = "Survey " + projectId,
                    SyncStatus = SurveySyncStatus.Ready,
                    Version = 1,
                    ServerVersion = 1,
                    MaxCompletionCount = 1,
                    TimeoutCount = timeoutCount
                });
                connection.Insert(entry);
            });
            return entry;
        }

        [Fact]
        public void ScheduledJobsAreRegisteredAtStartAndRunByTheirServicesWhenDue()
        {
            var jobs = new ScheduledJobDataManager();
            // Sorted by enum value, so registration order does not matter; the expected array must
            // be written in that sorted order.
            Assert.Equal(new[] { ScheduledJobId.RespondentDeletion, ScheduledJobId.UploadEventLog, ScheduledJobId.UploadAllRespondentData }, jobs.GetJobInfos().Select(j => j.JobId).OrderBy(id => id));
            // Only these two jobs get a new next run time, and the check at the end shows that
            // UploadEventLog's is still more than an hour ahead.
            jobs.UpdateJobInfoNextRunTime(ScheduledJobId.UploadAllRespondentData, -1);
            jobs.UpdateJobInfoNextRunTime(ScheduledJobId.RespondentDeletion, -1);
            // The checks below compare next run times with this instant: a run must move
            // UploadAllRespondentData past 29 minutes and RespondentDeletion past 59 minutes from
            // it.
            var started = DateTime.UtcNow;
            // Offline, so the sync the jobs queue is skipped instead of calling the brand's server.
            AndroidHost.NetworkConnected = false;
            MainApplication.NetworkManager.UpdateConnectionInfo();

            // Registers the periodic sync job with the emulated JobScheduler; exactly one pending
            // job with its id must follow.
            SyncJobService.ScheduleSyncJobService(MainApplication.AppContext);

            try
            {
                var scheduler = SystemService<JobScheduler>(Context.JobSchedulerService);
                var syncJob = Assert.Single(scheduler.AllPendingJobs, j => j.Id == JobIntentServiceId.SyncJobServiceId);
                Assert.Equal(typeof(SyncJobService), syncJob.Service.Type);
                // The interval is held in seconds and the scheduler reports milliseconds; the long
                // literal keeps the product in 64 bits.
                Assert.Equal(SchedulingTimes.BackgroundSyncJobService * 1000L, syncJob.IntervalMillis);
                // Running everything due 16 minutes ahead must start at least one job, and the
                // periodic sync job must still be pending afterwards.
                Assert.True(scheduler.RunDue(DateTime.Now.AddMinutes(16)) >= 1);
                Assert.Contains(scheduler.AllPendingJobs, j => j.Id == JobIntentServiceId.SyncJobServiceId);
                // The due jobs run on the service's own thread, so the test polls until both next
                // run times have moved.
                Assert.True(WaitFor(() => jobs.GetJobInfo(ScheduledJobId.UploadAllRespondentData).NextRunTime > started.AddMinutes(29)
                    && jobs.GetJobInfo(ScheduledJobId.RespondentDeletion).NextRunTime > started.AddMinutes(59)), "the due jobs did not run");
                Assert.True(jobs.GetJobInfo(ScheduledJobId.UploadEventLog).NextRunTime > started.AddMinutes(59));
            }
            finally
            {
                // Waits for both services to stop before the network comes back on, so nothing
                // queued here runs online.
                SelfCompMobile.Instance.GetService<ISyncTaskService>().StopAndWait();
                SelfCompMobile.Instance.GetService<IScheduledJobService>().StopAndWait();
                AndroidHost.NetworkConnected = true;
                MainApplication.NetworkManager.UpdateConnectionInfo();
            }
        }

        [Fact]
        public void BackgroundSyncChecksForAPackageUpdateThatTheSurveyTileThenOffers()
        {
            // The server holds version 2 of the survey.
            var serverFolder = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            var server = TestApp.StartServer(serverFolder, out var serverUrl);
            var questionnaire = File.ReadAllText(Path.Combine(serverFolder, "surveys", "p1000001.json"));
            // The server's copy of the survey is the sample questionnaire with version 2 and its
            // own link token; the replacements only take effect where the text matches exactly.
            File.WriteAllText(Path.Combine(serverFolder, "surveys", "update_p.json"), questionnaire.Replace("\"Version\": 1", "\"Version\": 2").Replace("example-link-token", "update-token"));
            // The local entry holds version 1 and points at this server, so the server's copy is
            // newer.
            var entry = AddSurveyEntry("update_p", serverHost: serverUrl);
            var tokens = new DeepLinkTokenDataManager();
            // A deep link token with the same text as the server's copy, tied to this project and
            // respondent 1.
            tokens.UpdateProjectIdAndServerRespondentId(tokens.CreateDeepLinkToken(entry.ServerInfoId, "update-token"), "update_p", 1);
            try
            {
                // One background sync pass must queue exactly one package check, and RunAll then
                // runs every queued task until the queue is empty.
                new BackgroundSyncTask().Sync();
                Assert.Equal(1, new SyncTaskInfoDataManager().GetCountForReadySyncTaskInfos(SyncTaskType.CheckSurveyPackage));
                new SyncTaskRunner().RunAll(() => true);
            }
            finally
            {
                // The server is stopped whether or not the sync steps fail.
                server.StopAsync().Wait();
            }

            var presenter = new SurveyListPresenter();
            presenter.PopulateSurveyEntryList();
            // The check's result shows up in the tile list as an update being available for this
            // entry.
            Assert.True(presenter.GetSurveyEntryList().Single(e => e.Id == entry.Id).IsSurveyUpdateAvailable);

            // Starting it from its tile updates the package first, under the progress dialog; this
            // server has none of the survey's files, so the update fails, the user is told and the
            // tile can start it again.
            var console = StartConsole();
            // The started handler releases startedUpdate and then blocks until goOn, holding the
            // update open so the progress dialog can be checked while it runs.
            var startedUpdate = new SemaphoreSlim(0);
            var goOn = new SemaphoreSlim(0);
            var errored = new ManualResetEventSlim();
            console.Presenter.UpdateSurveyPackageStarted += (sender, e) => { startedUpdate.Release(); goOn.Wait(); };
            console.Presenter.UpdateSurveyPackageErrored += (sender, e) => errored.Set();
            // Untitled dialogs are identified by the joined texts of their content view.
            Func<IEnumerable<string>> dialogs = () => AndroidHost.ShowingDialogs.Select(d => string.IsNullOrEmpty(d.Title) ? string.Join("|", Texts(d.ContentView)) : d.Title);
            var progressTitle = console.Presenter.GetStringWithProgress(Resource.String.surveyLoading);
            // Cleared so the final check can show that no attempt opened another activity.
            AndroidHost.StartedActivities.Clear();
            // Two rounds show that the tile starts the update again after a failure.
            for (var attempt = 1; attempt <= 2; attempt++)
            {
                // Reset so the second round waits for its own error, not the first round's.
                errored.Reset();
                // The presenter lets the survey be started again just after it tells of the failure.
                Assert.True(WaitFor(() =>
                {
                    // Each pass clicks again and waits 100 ms for the update to start, for up to
                    // WaitFor's default 10 seconds.
                    Views(console.Window.DecorView).OfType<Button>().Single(b => b.Id == Resource.Id.btnStart).PerformClick();
                    return startedUpdate.Wait(100);
                }));
                AndroidHost.RunMainThreadWork();
                Assert.Contains(progressTitle, dialogs());
                // Lets the held update go on, so it can fail.
                goOn.Release();
                Assert.True(errored.Wait(10000));
                // The error is raised off the main thread; draining main-thread work lets the
                // progress dialog close and the failure dialog show.
                AndroidHost.RunMainThreadWork();

                Assert.DoesNotContain(progressTitle, dialogs());
                Assert.Contains(dialogs(), d => d.Contains(console.Presenter.GetString(Resource.String.surveyFailedToLoad)));
                // Dismisses from a copied list, so the collection being looped over is not the one
                // Dismiss changes.
                AndroidHost.ShowingDialogs.ToList().ForEach(d => d.Dismiss());
            }

            Assert.Empty(AndroidHost.StartedActivities);
        }

        [Fact]
        public void SurveyListPulledOfflineStopsRefreshingWhenTheSkippedSyncEnds()
        {
            var console = StartConsole();
            // The console's only SwipeRefreshLayout, the pull-to-refresh around the survey list.
            var list = Views(console.Window.DecorView).OfType<AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout>().Single();
            AndroidHost.NetworkConnected = false;
            MainApplication.NetworkManager.UpdateConnectionInfo();
            try
            {
                // The pull queues a sync, which RunAll then skips because the network is down; the
                // drain lets the end of that sync reach the UI.
                list.Pull();
                new SyncTaskRunner().RunAll(() => true);
                AndroidHost.RunMainThreadWork();
            }
            finally
            {
                // Restored in finally, so a failed assertion cannot leave later tests offline.
                AndroidHost.NetworkConnected = true;
                MainApplication.NetworkManager.UpdateConnectionInfo();
            }

            Assert.False(list.Refreshing);
        }

        [Fact]
        public void RemovedSurveyLeavesTheListAndTheDeletionJobDeletesItsRespondentsAndImages()
        {
            // Same host as AddSurveyEntry's default, so respondents and images below are stored
            // under the entry's server paths.
            var pathProvider = MultiServerManager.Instance.GetPathProvider(MultiServerManager.Instance.InitializeServer("survey.test").Id);
            AddSurveyEntry("remove_p");
            var respondents = new AppRespondentDataManager(pathProvider);
            var respondent = respondents.CreateMultiCompletionRespondent("remove_p", new RespondentTemplate { ColumnValues = "[]" });
            // Marked uploaded, so the survey has no upload pending when it is removed.
            respondents.SetRespondentUploaded("remove_p", respondent.RespondentId);
            var images = new ImageUploadDataManager(pathProvider);
            images.InsertImage("remove_p", "photo", respondent.RespondentId, "q1", null, false);
            // Both the image and its thumbnail file exist on disk, so the check after the job
            // shows that it deletes the files as well as the row.
            images.UpdateImage("remove_p", "photo", true);
            var imageFile = pathProvider.GetImageUploadPath("remove_p", "photo");
            var thumbFile = pathProvider.GetImageUploadThumbPath("remove_p", "photo");
            Directory.CreateDirectory(Path.GetDirectoryName(thumbFile));
            File.WriteAllText(imageFile, "jpeg");
            File.WriteAllText(thumbFile, "jpeg");
            var entries = new MobileSurveyEntryDataManager();
            var entry = entries.GetLiveEntries().Single(e => e.ProjectId == "remove_p");
            // The respondent is recorded as completed on the entry and saved in the core database
            // before removal.
            entry.SetCompletedRespondentIdList(new List<int> { respondent.RespondentId });
            new CoreDatabaseManager().Perform(connection => connection.Update(entry));
            var presenter = new SurveyListPresenter();
            // Records which refusal callback ran; the first two callbacks are refusals and the
            // third confirms and removes.
            string refused = null;

            // An unfinished survey is removed once the user confirms, as its tile does.
            presenter.RemoveSurveyIfEligible(entry.Id, () => refused = "in progress", () => refused = "upload pending", () => presenter.RemoveSurvey(entry.Id));

            Assert.Null(refused);
            presenter.PopulateSurveyEntryList();
            Assert.DoesNotContain(presenter.GetSurveyEntryList(), e => e.Id == entry.Id);
            // Removal only takes the survey off the list; the respondent stays until the deletion
            // job runs.
            Assert.NotNull(respondents.GetRespondent("remove_p", respondent.RespondentId));

            // The job is built and processed directly, without waiting for the scheduler.
            ScheduledJobInfoFactory.CreateRespondentDeletionJob().Process();

            Assert.Null(entries.GetSurveyEntry(entry.Id));
            Assert.Null(respondents.GetRespondent("remove_p", respondent.RespondentId));
            Assert.False(File.Exists(imageFile) || File.Exists(thumbFile));
            Assert.Null(images.GetImage("remove_p", "photo"));
        }

        [Fact]
        public void SettingsTurnCellularDataOffAndDeveloperOptionsSwitchToLegacyGps()
        {
            // Both values are saved here and restored in finally, since the network type and the
            // GPS flag are shared with later tests.
            var networkType = AndroidHost.NetworkType;
            var legacyGps = AndroidGeolocationService.ForceUseLegacyCapture;
            try
            {
                // With a cellular connection, turning cellular data off must take the device
                // offline.
                AndroidHost.NetworkType = Android.Net.ConnectivityType.Mobile;
                MainApplication.NetworkManager.UpdateConnectionInfo();
                var device = SelfCompMobile.Instance.GetService<IDeviceManager>();
                Assert.True(device.ConnectionStatus.IsOnline);
                var console = StartConsole();

                console.FindViewById<View>(Resource.Id.fab_settings).PerformClick();
                AndroidHost.RunMainThreadWork();
                var settings = console.FindViewById<ListView>(Android.Resource.Id.List);
                // The only settings row with a toggle is cellular data; it starts checked.
                var toggle = Rows(settings).Select(r => r.FindViewById<SwitchCompat>(Resource.Id.toggle)).Single(t => t != null);
                Assert.True(toggle.Checked);
                toggle.PerformClick();

                // The preference is stored as the text "False".
                Assert.Equal("False", new DevicePrefDataManager().GetPref(DevicePrefKeys.CellularData).Value);
                Assert.False(device.ConnectionStatus.IsOnline);
                // The settings list shows the app's version as 1.0.0.
                Assert.Contains("1.0.0", Rows(settings).SelectMany(Texts));

                TapRow(settings, "Attribution");
                Assert.Contains("Json.NET (Newtonsoft.Json), James Newton-King: MIT License", console.FindViewById<Android.Webkit.WebView>(Resource.Id.wvAttributions).PageText);
                console.OnBackPressed();
                AndroidHost.RunMainThreadWork();
                // Looked up again after going back, since the settings list is rebuilt when its
                // screen shows again.
                settings = console.FindViewById<ListView>(Android.Resource.Id.List);
                TapRow(settings, "Developer options");
                var developerOptions = console.FindViewById<ListView>(Android.Resource.Id.List);
                // The row shows the flag's current value, so with legacyGps false the row reads
                // "Force using legacy GPS capture - False" and the tap sets it to true.
                TapRow(developerOptions, "Force using legacy GPS capture - " + legacyGps);
                Assert.Equal(!legacyGps, AndroidGeolocationService.ForceUseLegacyCapture);
            }
            finally
            {
                AndroidHost.NetworkType = networkType;
                AndroidGeolocationService.ForceUseLegacyCapture = legacyGps;
                MainApplication.NetworkManager.UpdateConnectionInfo();
            }
        }

        [Fact]
        public void SettingsLanguageDeutschTranslatesTheScreensAndIsAppliedAgainAtTheNextStart()
        {
            var resources = MainApplication.AppContext.Resources;
            // A copy, so the device's settings can be put back after the language change has
            // altered the live configuration.
            var deviceConfiguration = new Android.Content.Res.Configuration(resources.Configuration);
            var deviceLocale = Java.Util.Locale.Default;
            try
            {
                var console = StartConsole();
                console.FindViewById<View>(Resource.Id.fab_settings).PerformClick();
                AndroidHost.RunMainThreadWork();
                TapRow(console.FindViewById<ListView>(Android.Resource.Id.List), "Language");
                // The last dialog shown is the language picker, with a single list.
                TapRow(Views(AndroidHost.ShowingDialogs.Last().Window.DecorView).OfType<ListView>().Single(), "Deutsch");
                // A console started after the choice shows the German caption.
                Assert.Equal("Umfrage ansehen", StartConsole().FindViewById<Button>(Resource.Id.view_default_survey_button).Text);

                // The next start begins in the device's language; the app applies the chosen one again.
                resources.UpdateConfiguration(deviceConfiguration, resources.DisplayMetrics);
                // Resetting and initializing again is the next start; only the stored choice can
                // bring German back.
                SelfCompMobile.Instance.ResetInitialized();
                SelfCompMobileInitializer.Initialize();
                var restarted = StartConsole();
                Assert.Equal("Umfrage ansehen", restarted.FindViewById<Button>(Resource.Id.view_default_survey_button).Text);
                restarted.FindViewById<View>(Resource.Id.fab_settings).PerformClick();
                AndroidHost.RunMainThreadWork();
                Assert.Contains("Entwickleroptionen", Rows(restarted.FindViewById<ListView>(Android.Resource.Id.List)).SelectMany(Texts));
            }
            finally
            {
                // Puts back the device configuration and default locale, and clears the default
                // locale list, so later tests see the device language.
                resources.UpdateConfiguration(deviceConfiguration, resources.DisplayMetrics);
                Java.Util.Locale.Default = deviceLocale;
                Android.OS.LocaleList.Default = null;
            }
        }

        [Fact]
        public void ActivityLogScreenListsTheLoggedEventsNewestFirst()
        {
            EventLogger.AppInfo("survey list opened");
            // The pause keeps the two events' timestamps apart, so their order in the list is
            // decided.
            Thread.Sleep(20);
            EventLogger.AppError("upload failed", new InvalidOperationException("server gone"));
            var console = StartConsole();

            console.AddFragment(new ActivityLogFragment(), Animate.None);
            AndroidHost.RunMainThreadWork();

            var rows = Rows(console.FindViewById<ListView>(Resource.Id.activity_log_fragment_log_list)).Select(r => string.Join("|", Texts(r))).ToList();
            var error = rows.FindIndex(r => r.Contains("upload failed"));
            var info = rows.FindIndex(r => r.Contains("survey list opened"));
            // Newest first means the error row comes before the info row; the message lists all
            // rows when it fails.
            Assert.True(error >= 0 && info > error, string.Join("\n", rows));
            // The error row also shows the exception's message.
            Assert.Contains("server gone", rows[error]);
        }

        [Fact]
        public void SurveyAlarmPostsItsNotificationWhenDueAndIsScheduledAgainAfterBoot()
        {
            var entry = AddSurveyEntry("alarm_job");
            // The opened-survey pref is set to -1 here, whereas the timeout test sets it to the
            // entry's id.
            new AppPrefDataManager().SetPref(AppPrefKeys.CurrentOpenedSurveyEntryId, -1);
            var alarms = SystemService<AlarmManager>(Context.AlarmService);
            var notifications = SystemService<NotificationManager>(Context.NotificationService);
            // The alarm's intent category and the posted notification's tag are both the entry id
            // plus the label, e.g. "7_reminder" for entry 7.
            var tag = entry.Id + "_reminder";
            // Null when no alarm has the category; throws if more than one does.
            Func<ScheduledAlarm> alarmOfEntry = () => alarms.Alarms.SingleOrDefault(a => a.Operation.Intent.HasCategory(tag));

            var notifier = new MobileOfflineAppNotifications(entry.ServerInfoId, entry.Id);
            string failure = null;
            notifier.OnShowErrorDialog += (sender, args) => failure = args.ErrorMessage;
            notifier.SetSurveyNotification("alarm_job", "reminder", "Time for your survey", DateTime.Now.AddMinutes(5));

            Assert.Null(failure);
            Assert.NotNull(alarmOfEntry());
            // The alarm was set 5 minutes ahead, so firing everything due at 6 minutes posts it.
            alarms.FireDue(DateTime.Now.AddMinutes(6));
            var posted = Assert.Single(notifications.Posted, p => p.Tag == tag);
            Assert.Equal("Time for your survey", posted.Notification.Text);
            // Cleared so the second half starts with no posted notification.
            notifications.Cancel(posted.Tag, posted.Id);

            // Scheduled again, then a reboot loses it; the boot receiver schedules the stored alarms again.
            notifier.SetSurveyNotification("alarm_job", "reminder", "Time for your survey", DateTime.Now.AddMinutes(5));
            // Cancelling the alarm leaves its stored record behind, as a reboot would.
            alarms.Cancel(alarmOfEntry().Operation);
            new BootReceiver().OnReceive(MainApplication.AppContext, new Intent(Intent.ActionBootCompleted));
            // The receiver hands its work to a JobIntentService, so the test waits for that work
            // before checking.
            JobIntentService.WaitForWork();

            Assert.NotNull(alarmOfEntry());
            // Still exactly one stored alarm with this tag, so scheduling again after boot did not
            // add another record.
            Assert.Equal(new[] { tag }, new SurveyAlarmDataManager().GetSurveyAlarmsBySurveyEntryId(entry.Id).Select(a => a.NotificationId));
        }

        [Fact]
        public void SurveyInProgressLeftInTheBackgroundGetsAReminderNotification()
        {
            AddSurveyEntry("reminder_p", currentRespondentId: 1);
            var alarms = SystemService<AlarmManager>(Context.AlarmService);
            var notifications = SystemService<NotificationManager>(Context.NotificationService);
            try
            {
                // Going to the background with a survey that has a current respondent schedules
                // the SurveyReminder alarm.
                AndroidX.Lifecycle.ProcessLifecycleOwner.MoveToBackground();

                Assert.Contains(alarms.Alarms, a => a.Operation.Intent.HasCategory("SurveyReminder"));
                // SurveyReminder is in seconds; integer division gives minutes, plus one so it is
                // past due. For 300 seconds that is 6 minutes.
                alarms.FireDue(DateTime.Now.AddMinutes(SchedulingTimes.SurveyReminder / 60 + 1));
                Assert.Contains(notifications.Posted, p => p.Id == (int)LocalNotificationType.SurveyResume);
            }
            finally
            {
                // Back to the foreground and the notification removed even on failure, so later
                // tests start clean.
                AndroidX.Lifecycle.ProcessLifecycleOwner.MoveToForeground();
                notifications.Cancel((int)LocalNotificationType.SurveyResume);
            }
        }

        [Fact]
        public void MonthlySurveyAlarmRepeatsMonthly()
        {
            var entry = AddSurveyEntry("alarm_monthly");
            var alarms = SystemService<AlarmManager>(Context.AlarmService);

            new MobileOfflineAppNotifications(entry.ServerInfoId, entry.Id).SetRepeatingSurveyNotification("alarm_monthly", "monthly", "Monthly survey", 30, 9, null, 15);

            var alarm = alarms.Alarms.Single(a => a.Operation.Intent.HasCategory(entry.Id + "_monthly"));
            // The 30 passed here gives a 30-day interval, 2,592,000,000 ms.
            Assert.Equal(TimeSpan.FromDays(30).TotalMilliseconds, alarm.IntervalMillis);
        }

        [Fact]
        public void RepeatingSurveyAlarmWithoutAnHourIsReportedAsAnError()
        {
            var entry = AddSurveyEntry("alarm_nohour");
            var alarms = SystemService<AlarmManager>(Context.AlarmService);
            var notifier = new MobileOfflineAppNotifications(entry.ServerInfoId, entry.Id);
            string failure = null;
            notifier.OnShowErrorDialog += (sender, args) => failure = args.ErrorMessage;

            // A survey script's SetRepeatingSurveyNotification(name, label, minute) passes no hour.
            notifier.SetRepeatingSurveyNotification("alarm_nohour", "nohour", "Survey", 30, null, null, null);

            // The null hour shows in the message as empty parentheses.
            Assert.Equal("SetRepeatingSurveyNotification() failed. Error Reason: HourOfDay () is not valid", failure);
            // After the error, no alarm exists for this label.
            Assert.DoesNotContain(alarms.Alarms, a => a.Operation.Intent.HasCategory(entry.Id + "_nohour"));
        }

        [Fact]
        public void IdleSurveyTimesOutOnlyWhileTheSurveyScreenIsShowing()
        {
            // A timeout count of 1 and a current respondent, and the pref marks this entry as the
            // opened survey.
            var entry = AddSurveyEntry("timeout_p", timeoutCount: 1, currentRespondentId: 1);
            new AppPrefDataManager().SetPref(AppPrefKeys.CurrentOpenedSurveyEntryId, entry.Id);
            // Its package, as the server stand-in builds it, and the resource files the app downloads beside it.
            var pathProvider = MultiServerManager.Instance.GetPathProvider(entry.ServerInfoId);
            var questionnaireFile = Path.Combine(pathProvider.GetProjectPath("timeout_p"), "timeout_p.json");
            File.WriteAllText(questionnaireFile, "{ \"SurveyInfo\": { \"SurveyName\": \"Timeout\", \"LanguageId\": 9 }, \"Questions\": [ { \"Id\": \"q1\", \"Type\": \"open\", \"Title\": \"Anything to add?\" } ] }");
            // The package files are built from the questionnaire just written and put in the
            // project folder.
            foreach (var file in new SurveyPackageBuilder(Questionnaire.Load(questionnaireFile)).Build())
            {
                File.WriteAllBytes(Path.Combine(pathProvider.GetProjectPath("timeout_p"), file.Key), file.Value);
            }

            // Shared resource files go in the surveys root, beside the project folders.
            foreach (var file in ResourceFilesBuilder.Build())
            {
                File.WriteAllBytes(Path.Combine(pathProvider.SurveysRoot, file.Key), file.Value);
            }

            // The script wrappers are copied from the repository, overwriting any earlier copy.
            File.Copy(Path.Combine(SyncJobsTests.RepositoryRoot(), "010_CoreLibrary", "Assets", "StandardCodeWrappers.js"), Path.Combine(pathProvider.SurveysRoot, "StandardCodeWrappers.js"), true);
            // Cleared so resources cached by an earlier test are not reused for this folder.
            Tortebex.Lormenia.SurveyEngine.Common.ResourceCache.Clear();
            var survey = new SurveyActivity();
            survey.PerformCreate(null);
            survey.PerformStart();
            survey.PerformResume();
            DialogFragment timerDialog = null;
            // Drains main-thread work on each poll, since the dialog is shown from posted work,
            // and keeps the found fragment for the checks that follow.
            bool Shown()
            {
                AndroidHost.RunMainThreadWork();
                return (timerDialog = (DialogFragment)survey.FragmentManager.FindFragmentByTag("SurveyTimeoutDialog")) != null;
            }

            try
            {
                // Left alone after a tap, the survey asks whether the respondent is still there.
                survey.OnUserInteraction();
                Assert.True(WaitFor(Shown, 5));
                Assert.Contains(timerDialog.Dialog, AndroidHost.ShowingDialogs);

                // Leaving the screen dismisses the question and stops the timeout until the screen shows again.
                survey.PerformPause();
                Assert.Null(survey.FragmentManager.FindFragmentByTag("SurveyTimeoutDialog"));
                Assert.DoesNotContain(timerDialog.Dialog, AndroidHost.ShowingDialogs);
                // A negative check: the dialog must stay away for the whole two seconds while
                // paused.
                Assert.False(WaitFor(Shown, 2));

                survey.PerformResume();
                Assert.True(WaitFor(Shown, 5));
                // Paused before the finally block, so the activity is stopped and destroyed only
                // after a pause.
                survey.PerformPause();
            }
            finally
            {
                survey.PerformStop();
                survey.PerformDestroy();
            }
        }

        [Fact]
        public void QueryPadRunsATypedQueryOnTheAppDatabase()
        {
            AddSurveyEntry("query_p");
            // A second survey, so the WHERE argument is shown to pick one row.
            AddSurveyEntry("query_other");
            var console = StartConsole();

            // The debug overlay's button, held, offers the query pad.
            Views(console.Window.DecorView).OfType<Button>().Single(b => b.Text == "debug_overlay").PerformLongClick();
            // The last dialog shown is the overlay's action list; its first item opens the query
            // pad.
            var actions = Views(AndroidHost.ShowingDialogs.Last().Window.DecorView).OfType<ListView>().Single(l => l.Visibility == ViewStates.Visible);
            actions.PerformItemClick(actions.GetChildAt(0), 0, 0);
            AndroidHost.RunMainThreadWork();
            var queryPad = (QueryPadFragment)console.FragmentManager.FindFragmentByTag("QueryPadFragment");
            queryPad.View.FindViewById<EditText>(Resource.Id.devoption_querypad_txt_query).Text = "SELECT ProjectId, SurveyName FROM MobileSurvey WHERE ProjectId = ?";
            queryPad.View.FindViewById<EditText>(Resource.Id.devoption_querypad_txt_args).Text = "query_p";
            // Names the columns the result shows, in that order.
            queryPad.View.FindViewById<EditText>(Resource.Id.devoption_querypad_txt_fields).Text = "ProjectId, SurveyName";
            queryPad.View.FindViewById<Button>(Resource.Id.devoption_querypad_btn_query).PerformClick();

            // The result is a JSON array with one object per row, keyed by the listed fields.
            Assert.Equal("[{\"ProjectId\":\"query_p\",\"SurveyName\":\"Survey query_p\"}]", queryPad.View.FindViewById<EditText>(Resource.Id.devoption_querypad_txt_result).Text);
        }
    }
}
