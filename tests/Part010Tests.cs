/*
 * Each test gets its own unique temp root, and the constructor starts an HTTPS server and the app
 * in subfolders of it. The private helpers write MobileSurvey and MobileSurveyEntry rows straight
 * into the core database. Each test then runs a presenter, a sync task or a data manager against
 * that state. The checks read back the event log, the ready sync task infos, the files the server
 * wrote under "received", and the events the presenters raise. Dispose stops whichever server is
 * running, which may be the one a test started in place of the first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using CoreLibrary.App;
using CoreLibrary.App.Configs;
using CoreLibrary.App.Logging;
using CoreLibrary.App.Presenters;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Dev;
using CoreLibrary.Sychronization;
using CoreLibrary.Sychronization.Http;
using CoreLibrary.Sychronization.Task;
using CoreLibrary.Utils;
using Lormenia.Capi.Mobile.Common;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The app's own rules under its jobs: the survey list built from the core database, the event
    /// log upload that keeps its batch until the server takes it, survey alarms, and the developer
    /// force failures. Each test starts the app on a fresh data folder with the survey server stand-in
    /// as its server; the app is process-wide, so these tests share one collection.
    /// </summary>
    [Collection("Part010")]
    public class Part010Tests : IDisposable
    {
        /// <summary>
        /// Guid format "N" gives 32 hex digits with no hyphens, so each instance gets a folder name
        /// no other test shares.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "part010_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A test may stop this server or put another one here; the field is null once stopped.
        /// </summary>
        private WebApplication _server;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts its own server and a
        /// fresh app data folder; the value StartServer returns through out is discarded.
        /// </summary>
        public Part010Tests()
        {
            _server = TestApp.StartServer(Path.Combine(_root, "server"), out _);
            TestApp.StartOnNewDataFolder(Path.Combine(_root, "app"));
        }

        /// <summary>
        /// xUnit calls Dispose after each test, which stops the server the test left running.
        /// </summary>
        public void Dispose()
        {
            StopServer();
        }

        /// <summary>
        /// Can run twice: the null-conditional call skips an already stopped server, and Wait
        /// blocks until shutdown ends.
        /// </summary>
        private void StopServer()
        {
            _server?.StopAsync().Wait();
            _server = null;
        }

        /// <summary>
        /// Joins the text of every file the server saved. Directory.GetFiles gives no set order, so
        /// callers only look for a substring.
        /// </summary>
        private static string Received(string serverFolder) => string.Concat(Directory.GetFiles(Path.Combine(serverFolder, "received")).Select(File.ReadAllText));

        /// <summary>
        /// Registers the host "survey.test" and inserts a survey row whose local Version is 1. A
        /// serverVersion above 1 makes the server copy newer. Entries use the returned server id.
        /// </summary>
        private static int AddSurvey(string projectId, SurveySyncStatus syncStatus, int serverVersion = 1)
        {
            int serverInfoId = MultiServerManager.Instance.InitializeServer("survey.test").Id;
            new CoreDatabaseManager().Perform(connection => connection.Insert(new MobileSurvey
            {
                ServerInfoId = serverInfoId,
                ProjectId = projectId,
                SurveyName = "Survey " + projectId,
                SyncStatus = syncStatus,
                Version = 1,
                ServerVersion = serverVersion,
                MaxCompletionCount = 5
            }));
            return serverInfoId;
        }

        /// <summary>
        /// Returns the inserted entry so the caller can match presenter tiles to it by Id or update
        /// it later.
        /// </summary>
        private static MobileSurveyEntry AddEntry(int serverInfoId, string projectId, int currentRespondentId, bool isRemoved = false)
        {
            var entry = new MobileSurveyEntry
            {
                ServerInfoId = serverInfoId,
                ProjectId = projectId,
                CurrentRespondentId = currentRespondentId,
                IsRemoved = isRemoved,
                Created = DateTime.Now,
                SurveyDescription = "from server"
            };
            new CoreDatabaseManager().Perform(connection => connection.Insert(entry));
            return entry;
        }

        [Fact]
        public void SurveyListPresenterBuildsTheTilesOfTheLiveEntries()
        {
            int serverInfoId = AddSurvey("list_ready", SurveySyncStatus.Ready, serverVersion: 2);
            var inProgress = AddEntry(serverInfoId, "list_ready", currentRespondentId: 7);
            // The device override is written back with Update, so the tile must show it in place
            // of the server description.
            inProgress.SurveyDescriptionOverride = "set on the device";
            new CoreDatabaseManager().Perform(connection => connection.Update(inProgress));
            var notStarted = AddEntry(serverInfoId, "list_ready", currentRespondentId: -1);
            var removed = AddEntry(serverInfoId, "list_ready", currentRespondentId: -1, isRemoved: true);
            AddSurvey("list_failed", SurveySyncStatus.Failed);
            var failed = AddEntry(serverInfoId, "list_failed", currentRespondentId: -1);

            var presenter = new SurveyListPresenter();
            presenter.PopulateSurveyEntryList();
            // Keeps only this test's surveys by their "list_" prefix and keys the tiles by entry
            // Id.
            var tiles = presenter.GetSurveyEntryList().Where(e => e.ProjectId.StartsWith("list_")).ToDictionary(e => e.Id);

            // A removed entry gets no tile; a respondent id of 7 counts as in progress, -1 as not
            // started, and a Failed survey as not downloaded.
            Assert.DoesNotContain(removed.Id, tiles.Keys);
            Assert.Equal(SurveyProgressStatus.InProgress, tiles[inProgress.Id].Status);
            Assert.Equal(SurveyProgressStatus.NotStarted, tiles[notStarted.Id].Status);
            Assert.Equal(SurveyProgressStatus.NotDownloaded, tiles[failed.Id].Status);
            Assert.Equal("set on the device", tiles[inProgress.Id].Description);
            Assert.Equal("from server", tiles[notStarted.Id].Description);
            // Server version 2 against local version 1 means an update is offered; the failed
            // survey has 1 and 1, so none is offered.
            Assert.True(tiles[inProgress.Id].IsSurveyUpdateAvailable);
            Assert.False(tiles[failed.Id].IsSurveyUpdateAvailable);
        }

        [Fact]
        public void EventLogUploadDeletesItsBatchOnlyWhenTheServerTakesItAndQueuesTheNextRun()
        {
            var eventLogDataManager = new EventLogDataManager();
            // Empties the event log first, so the uploaded batch holds just the messages this test
            // writes.
            eventLogDataManager.Perform(connection => connection.DeleteAll<EventLog>());
            EventLogger.AppInfo("first");
            EventLogger.AppInfo("second");

            new UploadEventLogsTask().Sync();

            // After a successful upload both messages are gone, the server got "second" as a JSON
            // string, and one ready UploadEventLogs run is queued.
            Assert.Equal(0, eventLogDataManager.GetEventLogs(0, int.MaxValue).Count(l => l.Message == "first" || l.Message == "second"));
            Assert.Contains("\"second\"", Received(Path.Combine(_root, "server")));
            Assert.Equal(1, new SyncTaskInfoDataManager().GetCountForReadySyncTaskInfos(SyncTaskType.UploadEventLogs));
        }

        [Fact]
        public void EventLogUploadThatFailsKeepsTheBatchAndRaisesTaskErrored()
        {
            // With the server stopped, the upload request cannot connect.
            StopServer();
            var eventLogDataManager = new EventLogDataManager();
            eventLogDataManager.Perform(connection => connection.DeleteAll<EventLog>());
            EventLogger.AppInfo("kept");
            var task = new UploadEventLogsTask();
            Exception failure = null;
            // The handler keeps the exception the task reports through FailedExcpetion.
            task.TaskErrored += (sender, args) => failure = args.FailedExcpetion;

            task.Sync();

            Assert.NotNull(failure);
            Assert.Contains(eventLogDataManager.GetEventLogs(0, int.MaxValue), l => l.Message == "kept");
            // A failed upload keeps its log and queues no next run.
            Assert.Equal(0, new SyncTaskInfoDataManager().GetCountForReadySyncTaskInfos(SyncTaskType.UploadEventLogs));
        }

        [Fact]
        public void EventLogUploadThatTheServerRejectsKeepsTheBatchAndQueuesNoRetry()
        {
            // The event log server answers the upload with False, on the stand-in's port and certificate.
            var port = new Uri(ProdServerManager.GetEventLogServerHost()).Port;
            StopServer();
            // Listens on loopback at the event log host's port, with HTTPS using the server.pfx
            // the first server wrote, loaded with a null password.
            var builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.ConfigureKestrel(options => options.Listen(IPAddress.Loopback, port, listen =>
                listen.UseHttps(X509CertificateLoader.LoadPkcs12FromFile(Path.Combine(_root, "server", "server.pfx"), null))));
            _server = builder.Build();
            // The lambda is a RequestDelegate, so this adds terminal middleware that answers every
            // request with the text "False"; Start then runs the host without blocking, and
            // Dispose stops it.
            _server.Run(context => context.Response.WriteAsync(bool.FalseString));
            _server.Start();
            var eventLogDataManager = new EventLogDataManager();
            EventLogger.AppInfo("rejected");

            new UploadEventLogsTask().Sync();

            // An upload the server answers with "False" keeps its log and queues no next run.
            Assert.Contains(eventLogDataManager.GetEventLogs(0, int.MaxValue), l => l.Message == "rejected");
            Assert.Equal(0, new SyncTaskInfoDataManager().GetCountForReadySyncTaskInfos(SyncTaskType.UploadEventLogs));
        }

        [Fact]
        public void SurveyAlarmIsUpdatedForTheSameEntryAndAddedForAnother()
        {
            var alarms = new SurveyAlarmDataManager();
            var first = new DateTime(2030, 1, 2, 9, 30, 0);
            var moved = new DateTime(2030, 1, 3, 18, 0, 0);

            // The same notification id and survey id (10) update the first alarm; survey id 11
            // adds a second one; the overload with 15 and 8 makes a daily alarm. That gives three
            // alarms for "alarm_p".
            alarms.Create("alarm_a", "reminder", 1, "alarm_p", 10, "body", first);
            alarms.Create("alarm_a", "reminder", 1, "alarm_p", 10, "new body", moved);
            alarms.Create("alarm_a", "reminder", 1, "alarm_p", 11, "other entry", first);
            alarms.Create("alarm_daily", "daily", 1, "alarm_p", 10, "every day", 15, 8);

            var ofProject = alarms.GetSurveyAlarms("alarm_p");
            var updated = alarms.GetSurveyAlarmBySurveyIdNotificationId(10, "alarm_a");
            var daily = alarms.GetSurveyAlarmByNotificationId("alarm_daily");
            Assert.Equal(3, ofProject.Count);
            Assert.Equal(moved, updated.StartDateTime);
            Assert.Equal("new body", updated.Body);
            Assert.False(updated.Repeating);
            Assert.True(daily.Repeating);
            // The daily overload takes the minute before the hour: 15, 8 gives 8:15.
            Assert.Equal((8, 15), (daily.Hour, daily.Minute));
            Assert.True(alarms.CheckNotificationIdExists("alarm_daily"));
            Assert.False(alarms.CheckNotificationIdExists("alarm_none"));
        }

        [Fact]
        public void DevForceFailureFailsOnlyTheMarkedStepsUntilCleared()
        {
            // Instance is one process-wide object, so the finally clears it to keep marked
            // failures out of later tests.
            var trigger = DevForceFailureTrigger.Instance;
            try
            {
                trigger.SetForceFailure(DevForceFailure.SurveyPackageError);
                trigger.SetForceFailure(DevForceFailure.UploadRespondentNetwork);
                trigger.SetForceFailure(DevForceFailure.UploadImageMobileInvalidChecksum);

                // Check with several kinds fails if any of them is marked. A package error throws
                // a sync exception, a network kind throws an HTTP exception with RequestTimeout,
                // and a checksum kind only returns true.
                Assert.Throws<SelfCompMobileSyncException>(() => DevForceFailureTrigger.Check(DevForceFailure.SurveyInfoError, DevForceFailure.SurveyPackageError));
                var network = Assert.Throws<SelfCompMobileHttpException>(() => DevForceFailureTrigger.Check(DevForceFailure.UploadRespondentNetwork));
                Assert.Equal(HttpStatusCode.RequestTimeout, network.ResponseCode);
                Assert.True(DevForceFailureTrigger.Check(DevForceFailure.UploadImageMobileInvalidChecksum));
                Assert.False(DevForceFailureTrigger.Check(DevForceFailure.SurveyInfoError, DevForceFailure.SettingsNetwork));
                // Marked failures come back as their names, in the order they were set.
                Assert.Equal(new[] { "SurveyPackageError", "UploadRespondentNetwork", "UploadImageMobileInvalidChecksum" }, trigger.GetSelectedForceFailures());
            }
            finally
            {
                trigger.Clear();
            }

            // After Clear, a kind that failed before passes.
            Assert.False(DevForceFailureTrigger.Check(DevForceFailure.SurveyPackageError));
            Assert.Empty(trigger.GetSelectedForceFailures());
        }

        [Fact]
        public void FullAndProjectSyncThatFailLogTheErrorAndStillTellTheSurveyList()
        {
            // No self-complete token is stored for the survey's server, so the settings download throws.
            int serverInfoId = AddSurvey("sync_no_token", SurveySyncStatus.Ready);
            AddEntry(serverInfoId, "sync_no_token", currentRespondentId: -1);
            // This task uses a server id other than the one AddSurvey returned.
            var projectSync = new ProjectSyncTask { ServerInfoId = int.MaxValue, ProjectId = "sync_no_token" };
            var presenter = new SurveyListPresenter();
            int finished = 0, listUpdates = 0;
            presenter.SurveyFullSyncFinished += (sender, args) => finished++;
            presenter.SurveyListUpdated += (sender, args) => listUpdates++;
            // Registering makes the presenter hear what the tasks report; the finally unregisters
            // it even if a sync throws.
            presenter.RegisterMessageSystem();
            try
            {
                new FullSyncTask().Sync();
                projectSync.Sync();
            }
            finally
            {
                presenter.UnregisterMessageSystem();
            }

            // The two failing syncs together raise one full-sync-finished event and one list
            // update. The project sync reports no success, and the token error reaches the event
            // log.
            Assert.Equal((1, 1), (finished, listUpdates));
            Assert.False(projectSync.DeepLinkResult.IsSuccess);
            Assert.Contains(new EventLogDataManager().GetEventLogs(0, int.MaxValue), l => l.Message.Contains("Unable to get self complete token"));
        }

        [Fact]
        public void SurveyListPresenterKeepsADeepLinkFailureThatNoScreenListensTo()
        {
            var presenter = new SurveyListPresenter();
            presenter.RegisterMessageSystem();
            try
            {
                // Skipped offline, the project sync reports a connection failure.
                new ProjectSyncTask { ServerInfoId = AddSurvey("skipped_p", SurveySyncStatus.Ready), ProjectId = "skipped_p" }.SkipSync(SyncSkipReason.NoConnection);
            }
            finally
            {
                presenter.UnregisterMessageSystem();
            }

            // The presenter was unregistered before this call, yet it still hands the stored
            // NoConnection skip to the callback as ConnectionFailure.
            DeepLinkFailType? told = null;
            presenter.ProcessDeepLinkFailure((stage, failType) => told = failType);
            Assert.Equal(DeepLinkFailType.ConnectionFailure, told);
        }

        [Fact]
        public void ConsolePresenterPassesOnThePackageUpdateProgress()
        {
            var presenter = new ConsolePresenter();
            int progress = 0;
            presenter.PackageUpdateAddProgress += (sender, args) => progress += args.AdditionalProgress;
            presenter.RegisterMessageSystem();
            try
            {
                // The already-downloaded step arrives at the registered presenter as a
                // PackageUpdateAddProgress event; the handler adds up the AdditionalProgress
                // values, which total 50.
                UiSyncUtils.AddPackageUpdateProgress(DeepLinkProgress.SurveyPackageAlreadyDownloaded);
            }
            finally
            {
                presenter.UnregisterMessageSystem();
            }

            Assert.Equal(50, progress);
        }
    }
}
