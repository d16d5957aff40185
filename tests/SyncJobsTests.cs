using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using com.lormenia.selfcompapp.activities;
using com.lormenia.selfcompapp.ui;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.App.Presenters;
using CoreLibrary.Data;
using CoreLibrary.Scheduler.Job;
using CoreLibrary.Sychronization;
using CoreLibrary.Sychronization.Http;
using CoreLibrary.Sychronization.Task;
using Host;
using Lormenia.Capi.Mobile.Common;
using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Lormenia.SurveyEngine.Mobile.Handlers;
using Lormenia.SurveyEngine.Platform.Android;
using Lormenia.SurveyEngine.Mobile.Services;
using Microsoft.AspNetCore.Builder;
using Tortebex.Lormenia;
using Tortebex.Lormenia.SurveyEngine.Common;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Upload and deep link through the app's own sync tasks against the survey server
    /// stand-in on a free loopback port, each test with a fresh app data folder and server folder.
    /// SelfCompMobile and MultiServerManager are process-wide, so these share Part010's collection.
    /// </summary>
    [Collection("Part010")]
    public class SyncJobsTests : IDisposable
    {
        private const string ProjectId = "p1000001";
        private const string LinkToken = "example-link-token";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "syncjobs_" + Guid.NewGuid().ToString("N"));
        private readonly string _serverFolder;
        private readonly string _serverUrl;
        private WebApplication _server;

        public SyncJobsTests()
        {
            _serverFolder = Path.Combine(_root, "server");
            _server = TestApp.StartServer(_serverFolder, out _serverUrl);
            StartApp(Path.Combine(_root, "app"));
        }

        /// <summary>
        /// The app's data folder stays, as the process-wide app keeps pointing at it; the next start
        /// of the app initialises it afresh.
        /// </summary>
        public void Dispose()
        {
            StopServer();
            Directory.Delete(_serverFolder, true);
            SelfCompMobile.Instance.ResetInitialized();
        }

        /// <summary>
        /// The link opens the activity its intent filter names, which shows the download's
        /// progress dialog, then opens the survey. A link with a token the server does not know
        /// tells the user before the list shows.
        /// </summary>
        [Fact]
        public void DeepLinkActivityDownloadsTheSurveyAndOpensIt()
        {
            var activity = OpenLink(LinkToken);
            Assert.True(activity.FragmentManager.Fragments.OfType<DurationProgressDialog>().Single().Dialog.IsShowing);
            RunQueuedSyncTasks();
            AndroidHost.RunMainThreadWork();
            activity.PerformStop();
            activity.PerformDestroy();
            Assert.Equal(typeof(SurveyActivity), Assert.Single(AndroidHost.StartedActivities).Intent.Component.Type);
            var entry = new MobileSurveyEntryDataManager().GetSurveyEntry(new AppPrefDataManager().GetPrefInt(AppPrefKeys.CurrentOpenedSurveyEntryId));
            Assert.Equal(ProjectId, entry.ProjectId);

            activity = OpenLink("unknown-token");
            RunQueuedSyncTasks();
            AndroidHost.RunMainThreadWork();
            Assert.Empty(AndroidHost.StartedActivities);
            var alert = AndroidHost.ShowingDialogs.OfType<AlertDialog>().Last();
            Assert.Contains(com.lormenia.selfcompapp.MainApplication.AppContext.GetString(com.lormenia.selfcompapp.Resource.String.deeplink_notification_failure), Texts(alert.Window.DecorView));
            alert.GetButton((int)DialogButtonType.Positive).PerformClick();
            activity.PerformStop();
            activity.PerformDestroy();
            Assert.Equal(typeof(ConsoleActivity), Assert.Single(AndroidHost.StartedActivities).Intent.Component.Type);
        }

        /// <summary>
        /// A link to a closed survey fails at the survey info; the list, opened afterwards as from
        /// the failure notification, says the invitation is no longer available.
        /// </summary>
        [Fact]
        public void DeepLinkToAClosedSurveyIsToldByTheListAsNoLongerAvailable()
        {
            var questionnaire = Path.Combine(_serverFolder, "surveys", ProjectId + ".json");
            File.WriteAllText(questionnaire, File.ReadAllText(questionnaire).Replace("\"SurveyInfo\": {", "\"SurveyInfo\": { \"IsClosed\": true,"));
            new DeepLinkPresenter().StartDeepLink(_serverUrl, ProjectId, LinkToken);
            RunQueuedSyncTasks();

            var console = new ConsoleActivity();
            console.PerformCreate(null);
            console.PerformStart();
            console.PerformResume();
            AndroidHost.RunMainThreadWork();
            var alert = AndroidHost.ShowingDialogs.OfType<AlertDialog>().Last();
            var texts = Texts(alert.Window.DecorView).ToList();
            alert.Dismiss();
            console.PerformPause();
            console.PerformStop();
            console.PerformDestroy();
            Assert.Contains(console.GetString(com.lormenia.selfcompapp.Resource.String.surveyInvitationIsNotAvailable), texts);
        }

        [Fact]
        public void SurveyPackageWithFolderEntriesUnzipsItsFiles()
        {
            // Zip tools list a folder as an entry of its own, with an empty name.
            var zip = Path.Combine(_root, "package.zip");
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                archive.CreateEntry("content/");
                using (var writer = new StreamWriter(archive.CreateEntry("content/logo.txt").Open()))
                {
                    writer.Write("logo");
                }
            }

            var destination = Path.Combine(_root, "unzipped");
            SelfCompMobile.Instance.GetService<IFileManager>().UnZipFile(zip, destination);
            Assert.Equal("logo", File.ReadAllText(Path.Combine(destination, "content", "logo.txt")));
        }

        private Activity OpenLink(string token)
        {
            var intent = Phone.LinkIntent("selfcomp://survey?server=" + Uri.EscapeDataString(_serverUrl) + "&projectid=" + ProjectId + "&selfcompletetoken=" + token);
            var activity = (Activity)Activator.CreateInstance(Phone.FilterMatch(typeof(DeepLinkActivity).Assembly, intent));
            activity.Intent = intent;
            AndroidHost.StartedActivities.Clear();
            activity.PerformCreate(null);
            activity.PerformStart();
            return activity;
        }

        private static IEnumerable<string> Texts(View view) => (view is TextView text ? new[] { text.Text } : new string[0])
            .Concat(view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).SelectMany(i => Texts(group.GetChildAt(i))) : new string[0]);

        [Fact]
        public void SyncUploadsRespondentMediaEmailsEventLogsAndBugReports()
        {
            // The survey has a script that fails when q1 is answered No.
            var questionnaire = Path.Combine(_serverFolder, "surveys", ProjectId + ".json");
            File.WriteAllText(questionnaire, File.ReadAllText(questionnaire).Replace("{ \"Id\": \"q2\"", "{ \"Id\": \"s1\", \"Type\": \"script\", \"Script\": \"if (f('q1').get() == '2') noSuchFunction();\" }, { \"Id\": \"q2\""));
            var (serverInfoId, respondentId) = DownloadSurveyByDeepLink();
            StoreCompletedInterview(serverInfoId, respondentId);
            EventLogger.AppInfo("sync test event");

            // An interview in the mode the survey screen runs it: the script's error ends it, and the
            // engine keeps its bug report on the device.
            var pathProvider = MultiServerManager.Instance.GetPathProvider(serverInfoId);
            File.Copy(Path.Combine(RepositoryRoot(), "010_CoreLibrary", "Assets", "StandardCodeWrappers.js"), Path.Combine(pathProvider.SurveysRoot, "StandardCodeWrappers.js"), true);
            SurveyEngineInitializer.Initialize(TimeSpan.FromMinutes(6), SurveyChannels.Mobile);
            var respondent = new RespondentDataManager(pathProvider).InsertRespondent(ProjectId, Respondent.CreateMultiCompletion("[]"));
            var handler = new SurveyPageHandler(new SurveyEngineWebViewParameters(ProjectId, -1, -1, LormeniaConstants.SurveyExecutionMode.Capi, -1, respondent, RespondentStatus.NotStarted), null);
            string page = null;
            InterviewEndReason? end = null;
            handler.SurveyPageReady += (html, navigation) => page = html;
            handler.InterviewEnd += reason => end = reason;
            handler.RenderFirstPage(LormeniaConstants.SurveyPageRenderingMode.SingleColumn);
            handler.ProcessUrl(SurveyJobsTests.Submit(ProjectId, page, "q1=2&__fwd=1"));
            Assert.Equal(InterviewEndReason.InternalError, end);
            Assert.Single(new BugReportDataManager(pathProvider).GetPackedBugReports());

            SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new BackgroundSyncTask());
            new UploadEventLogJob().Process();
            RunQueuedSyncTasks();

            var received = Directory.GetFiles(Path.Combine(_serverFolder, "received")).Select(Path.GetFileName).ToList();
            var kinds = new[] { "respondentdata-" + ProjectId, "image-" + ProjectId, "audio-" + ProjectId, "video-" + ProjectId, "email", "eventlog", "bugreport" };
            Assert.Empty(kinds.Where(kind => !received.Any(name => name.Contains(kind))));
            Assert.True(new AppRespondentDataManager(pathProvider).IsFullyUploadedOrUnassigned(ProjectId, respondentId));
            Assert.Empty(new EmailDataManager(pathProvider).GetEmails(ProjectId));
            Assert.Empty(new BugReportDataManager(pathProvider).GetPackedBugReports());
        }

        [Fact]
        public void FailedUploadKeepsTheRespondentForRetry()
        {
            var (serverInfoId, respondentId) = DownloadSurveyByDeepLink();
            StoreCompletedInterview(serverInfoId, respondentId);
            StopServer();

            SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new BackgroundSyncTask());
            RunQueuedSyncTasks();

            var pathProvider = MultiServerManager.Instance.GetPathProvider(serverInfoId);
            var pending = new AppRespondentDataManager(pathProvider).GetPendingUploadRespondents(ProjectId, new List<int>());
            Assert.Contains(pending, r => r.RespondentId == respondentId);
            Assert.True(new UploadFailedRespondentDataManager().CheckFailedRespondentExist(serverInfoId, ProjectId, new List<int> { respondentId }));
            Assert.Single(new ImageUploadDataManager(pathProvider).GetValidImages(ProjectId, respondentId), i => !i.IsUploaded);
            Assert.Single(new EmailDataManager(pathProvider).GetEmails(ProjectId));
        }

        /// <summary>
        /// The survey and its respondent come from the server, as a deep link brings them.
        /// </summary>
        private (int serverInfoId, int respondentId) DownloadSurveyByDeepLink()
        {
            new DeepLinkPresenter().StartDeepLink(_serverUrl, ProjectId, LinkToken);
            RunQueuedSyncTasks();
            var prefs = new AppPrefDataManager();
            Assert.True(bool.Parse(prefs.GetPref(AppPrefKeys.DeepLinkSuccess).Value));
            return (prefs.GetPrefInt(AppPrefKeys.DeepLinkServerInfoId), prefs.GetPrefInt(AppPrefKeys.DeepLinkRespondentId));
        }

        /// <summary>
        /// What an ended interview leaves in the survey's stores: a complete status, an image, an
        /// audio and a video file, and through the engine's e-mail service a survey e-mail.
        /// </summary>
        private void StoreCompletedInterview(int serverInfoId, int respondentId)
        {
            var pathProvider = MultiServerManager.Instance.GetPathProvider(serverInfoId);
            new AppResponseSetDataManager(pathProvider).InsertResponseControl(ProjectId, 1, respondentId, new Hashtable { { "status", "complete" }, { "interview_start", DateTime.Now.ToString("o") } });

            new ImageUploadDataManager(pathProvider).InsertImage(ProjectId, "img1", respondentId, "q7", "", false);
            WriteFile(pathProvider.GetImageUploadPath(ProjectId, "img1"), 3000);
            var media = new MediaUploadDataManager(pathProvider);
            media.InsertMediaUpload(ProjectId, "aud1", respondentId, "q8", "", MediaUploadType.Audio, false);
            WriteFile(pathProvider.GetAudioUploadPath(ProjectId, "aud1"), 5000);
            media.InsertMediaUpload(ProjectId, "vid1", respondentId, "q9", "", MediaUploadType.Video, false);
            WriteFile(pathProvider.GetVideoUploadPath(ProjectId, "vid1"), 7000);

            SurveyEnginePathProvider.SetCurrentPathProvider(pathProvider);
            var emailService = new EmailService();
            emailService.SendMailMessage(ProjectId, 0, new MailMessage("survey@example.org", "someone@example.org", "Thanks", "Thank you"), 0, null, SurveyChannels.Mobile);
        }

        private static void WriteFile(string path, int length)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, Enumerable.Range(0, length).Select(i => (byte)i).ToArray());
        }

        /// <summary>
        /// Drains the app's persisted sync queue on this thread, as the sync service's worker does.
        /// </summary>
        private static void RunQueuedSyncTasks()
        {
            new SyncTaskRunner().RunAll(() => true);
        }

        private void StopServer()
        {
            _server?.StopAsync().Wait();
            _server = null;
        }

        /// <summary>
        /// A freshly installed app: the app's own start sequence over a new data folder, with the
        /// brand's server setting pointing at the stand-in.
        /// </summary>
        private static void StartApp(string dataFolder)
        {
            TestApp.StartOnNewDataFolder(dataFolder);
        }

        /// <summary>
        /// The work tree the tests were built from (the test output may lie elsewhere).
        /// </summary>
        internal static string RepositoryRoot([CallerFilePath] string testFile = "")
        {
            return Path.GetDirectoryName(Path.GetDirectoryName(testFile));
        }
    }
}
