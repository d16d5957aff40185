/*
 * Bridges incoming app messages and the console screen: ProcessMessage turns each handled message
 * type into a presenter event, a throttled background sync, or a survey start. Survey starts from
 * a reminder, an alarm notification or the UI all go through StartSurvey. StartSurvey may first
 * run a package update on a background task, and then hands off to NavigateToSurvey.
 * NavigateToSurvey records the opened entry in app prefs and then runs the caller's navigation
 * callback. Two pieces of per-instance state shape this flow: the time a background sync was last
 * queued, and a guard flag that blocks a second survey start.
 */
using CoreLibrary.App.Logging;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.App.NotificationManagers;
using CoreLibrary.App.Presenters.Domain;
using CoreLibrary.App.Presenters.Model;
using CoreLibrary.Data;
using CoreLibrary.Sychronization;
using CoreLibrary.Sychronization.Task;
using System;
using System.Collections.Generic;
using System.Linq;
using Task = System.Threading.Tasks.Task;

namespace CoreLibrary.App.Presenters
{
    public class ConsolePresenter : BasePresenter
    {
        #region Events

        /// <summary>
        /// Carries the message's ShowMandatoryAppUpdateRequiredModal flag to subscribers; this
        /// presenter raises the event whether the flag is true or false.
        /// </summary>
        public class MandatoryAppUpdateRequiredArgs : EventArgs
        {
            public bool ShowBlockingModal { get; set; }
        }

        public event EventHandler<MandatoryAppUpdateRequiredArgs> MandatoryAppUpdateRequired;

        public event EventHandler NotificationSurveyReminderReady;

        public event EventHandler UpdateSurveyPackageErrored;

        public event EventHandler UpdateSurveyPackageStarted;

        /// <summary>
        /// Carries the progress increment read from a PackageSyncAddProgress message, passed
        /// through unchanged.
        /// </summary>
        public class PackageUpdateAddProgressArgs : EventArgs
        {
            public int AdditionalProgress { get; set; }
        }

        public event EventHandler<PackageUpdateAddProgressArgs> PackageUpdateAddProgress;

        public event EventHandler SurveyEntryClosed;

        #endregion

        /// <summary>
        /// Time a background sync was last queued. It starts at construction, so the first sync is
        /// queued no earlier than three minutes after the presenter is created.
        /// </summary>
        private DateTime _lastQueuedBackgroundSync;
        /// <summary>
        /// Guards against starting a survey twice. StartSurvey sets it, and within this class it is
        /// cleared only when the package update task errors, so after a successful start, later
        /// StartSurvey calls on this instance are ignored.
        /// </summary>
        private bool _surveyHasBeenStarted;

        public ConsolePresenter()
        {
            _lastQueuedBackgroundSync = DateTime.Now;
            _surveyHasBeenStarted = false;
        }

        public override void InitializePresenter()
        {
        }

        public override void ProcessMessage(Message param)
        {
            switch (param.MessageType)
            {
                case MessageType.MandatoryAppUpdateRequired:
                    if (MandatoryAppUpdateRequired != null)
                    {
                        var eventArg = new MandatoryAppUpdateRequiredArgs
                        {
                            ShowBlockingModal = param.Get<bool>(MessageParamKey.ShowMandatoryAppUpdateRequiredModal)
                        };
                        MandatoryAppUpdateRequired.Invoke(this, eventArg);
                    }
                    break;

                case MessageType.ConnectionStatusUpdated:
                    // Throttles background syncs: the connection result must be true and at least
                    // three minutes must have passed since the last queued sync. Example: with a
                    // sync queued at minute 0, an update at minute 2 is ignored, and one at minute
                    // 3 queues a sync and moves the timestamp to minute 3.
                    if (param.Get<bool>(MessageParamKey.BooleanResult) && DateTime.Now - _lastQueuedBackgroundSync >= TimeSpan.FromMinutes(3))
                    {
                        SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new BackgroundSyncTask());
                        _lastQueuedBackgroundSync = DateTime.Now;
                    }
                    break;

                case MessageType.NotificationSurveyReminder:
                    // Takes the first live entry that is in progress; when none is, the reminder
                    // is dropped without raising any event.
                    var entry = GetSurveyEntry();
                    if (entry != null)
                    {
                        StartSurvey(entry, () =>
                        {
                            NotificationSurveyReminderReady?.Invoke(this, new EventArgs());
                        });
                    }
                    break;

                case MessageType.PackageSyncAddProgress:
                    if (PackageUpdateAddProgress != null)
                    {
                        var packageUpdateAddProgressArgs = new PackageUpdateAddProgressArgs
                        {
                            AdditionalProgress = param.Get<int>(MessageParamKey.AdditionalProgress)
                        };
                        PackageUpdateAddProgress.Invoke(this, packageUpdateAddProgressArgs);
                    }
                    break;

                case MessageType.SurveyAlarmTriggered:
                    HandleSurveyAlarmTriggered(param);
                    break;
            }
        }

        /// <summary>
        /// Lists exactly the message types ProcessMessage has a case for; a new list is built on
        /// each read.
        /// </summary>
        public override List<MessageType> ReceiveTypes
        {
            get
            {
                List<MessageType> MessageTypes = new List<MessageType>();
                MessageTypes.Add(MessageType.MandatoryAppUpdateRequired);
                MessageTypes.Add(MessageType.ConnectionStatusUpdated);
                MessageTypes.Add(MessageType.NotificationSurveyReminder);
                MessageTypes.Add(MessageType.SurveyAlarmTriggered);
                MessageTypes.Add(MessageType.PackageSyncAddProgress);
                return MessageTypes;
            }
        }

        /// <summary>
        /// Unpacks the notification id and delegates to the string overload.
        /// </summary>
        private void HandleSurveyAlarmTriggered(Message param)
        {
            var notificationId = param.Get<string>(MessageParamKey.NotificationId);

            HandleSurveyAlarmTriggered(notificationId);
        }

        private void HandleSurveyAlarmTriggered(string notificationId)
        {
            var entry = GetSurveyEntryForAlarmNotification(notificationId);

            // A closed or completed entry is not started; subscribers are told it closed instead,
            // with a null sender.
            if (entry.IsClosed || entry.Status == SurveyProgressStatus.Complete)
            {
                SurveyEntryClosed?.Invoke(null, new EventArgs());
            }
            else
            {
                StartSurvey(entry, () =>
                {
                    NotificationSurveyReminderReady?.Invoke(this, new EventArgs());
                });
            }
        }

        /// <summary>
        /// When a package update is available, the update runs on a newly started background task
        /// and navigation waits for that task's TaskEnded event. Otherwise navigation happens at
        /// once on the caller's thread. navigateToSurvey is the step NavigateToSurvey runs last.
        /// </summary>
        public void StartSurvey(CoreLibrary.App.Presenters.Model.SurveyEntry surveyEntry, Action navigateToSurvey)
        {
            if (_surveyHasBeenStarted)
            {
                ConsoleLogger.Info("Start Survey button clicked multiple times. Ignore.");
            }
            else
            {
                _surveyHasBeenStarted = true;
                if (surveyEntry.IsSurveyUpdateAvailable)
                {
                    new Task(() =>
                    {
                        var updateSurveyPackageTask = new UpdateSurveyPackageTask
                        {
                            ServerInfoId = surveyEntry.ServerInfoId,
                            ProjectId = surveyEntry.ProjectId,
                            SendNotificationOnNestedError = true
                        };
                        // Handlers are attached before Sync so that events raised during the sync
                        // reach them. TaskErrored also clears the guard so a later StartSurvey
                        // call can try again.
                        updateSurveyPackageTask.TaskEnded += (object sender, SyncTaskEventArgs args) =>
                        {
                            NavigateToSurvey(surveyEntry, navigateToSurvey);
                        };
                        updateSurveyPackageTask.TaskStarted += (object sender, SyncTaskEventArgs args) =>
                        {
                            UpdateSurveyPackageStarted?.Invoke(this, null);
                        };
                        updateSurveyPackageTask.TaskErrored += (object sender, SyncTaskEventArgs args) =>
                        {
                            UpdateSurveyPackageErrored?.Invoke(this, null);
                            _surveyHasBeenStarted = false;
                        };
                        updateSurveyPackageTask.Sync();
                    }).Start();
                }
                else
                {
                    NavigateToSurvey(surveyEntry, navigateToSurvey);
                }
            }
        }

        /// <summary>
        /// Lets both the reminder manager and the survey alarm manager react to the app being
        /// opened from a survey notification.
        /// </summary>
        public void HandleAppLaunchBySurveyNotification()
        {
            SelfCompMobile.Instance.GetService<IReminderManager>().OnNotificationAppLaunch();
            SelfCompMobile.Instance.GetService<ISurveyAlarmManager>().OnNotificationAppLaunch();
        }

        /// <summary>
        /// For entries that disallow pause and resume, the current respondent is processed with
        /// autoStart first. The entry id is then stored as CurrentOpenedSurveyEntryId before
        /// navigateToSurvey is invoked.
        /// </summary>
        private void NavigateToSurvey(CoreLibrary.App.Presenters.Model.SurveyEntry surveyEntry, Action navigateToSurvey)
        {
            if (surveyEntry.DisallowPauseAndResume)
            {
                new CurrentRespondentHandler(surveyEntry.Id).ProcessCurrentRespondent(autoStart: true);
            }

            var prefsManager = new AppPrefDataManager();
            prefsManager.SetPref(AppPrefKeys.CurrentOpenedSurveyEntryId, surveyEntry.Id);

            navigateToSurvey();
        }

        /// <summary>
        /// Builds a dashboard model for every live entry by pairing it with its survey. It returns
        /// the first one whose status is InProgress, or null if none is.
        /// </summary>
        private Model.SurveyEntry GetSurveyEntry()
        {
            var surveyEntryDataManager = new MobileSurveyEntryDataManager();
            var surveyEntries = surveyEntryDataManager.GetLiveEntries();

            var surveyDataManager = new MobileSurveyDataManager();
            var dashboardSurveyEntries = new List<Model.SurveyEntry>();
            foreach (var surveyEntry in surveyEntries)
            {
                var survey = surveyDataManager.GetSurvey(surveyEntry.ServerInfoId, surveyEntry.ProjectId);
                var dashboardSurveyEntry = new Model.SurveyEntry(survey, surveyEntry);
                dashboardSurveyEntries.Add(dashboardSurveyEntry);
            }
            return dashboardSurveyEntries.FirstOrDefault(surveyEntry => surveyEntry.Status == SurveyProgressStatus.InProgress);
        }

        /// <summary>
        /// Resolves the notification id to its alarm, then to the survey entry the alarm points at,
        /// and marks that entry as the current respondent with notificationTapped set. This happens
        /// before the caller checks whether the entry is closed or complete. The survey itself is
        /// looked up by the alarm's server info and project ids.
        /// </summary>
        private CoreLibrary.App.Presenters.Model.SurveyEntry GetSurveyEntryForAlarmNotification(string notificationId)
        {
            var surveyAlarmDataManager = new SurveyAlarmDataManager();
            var surveyAlarm = surveyAlarmDataManager.GetSurveyAlarmByNotificationId(notificationId);

            var surveyEntryDataManager = new MobileSurveyEntryDataManager();
            var surveyEntry = surveyEntryDataManager.GetSurveyEntry(surveyAlarm.SurveyEntryId);

            var currentRespondentHandler = new CurrentRespondentHandler(surveyEntry);

            //Set the survey entry to be the current respondent
            currentRespondentHandler.ProcessCurrentRespondent(notificationTapped: true);

            var surveyDataManager = new MobileSurveyDataManager();
            var survey = surveyDataManager.GetSurvey(surveyAlarm.ServerInfoId, surveyAlarm.ProjectId);

            var dashboardSurveyEntry = new Model.SurveyEntry(survey, surveyEntry);

            return dashboardSurveyEntry;
        }
    }
}
