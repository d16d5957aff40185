/*
 * Drives opening a project from a deep link. StartDeepLink clears the sync queue and enqueues a
 * deep linking sync task. The progress, finish and failure messages that ProcessMessage receives
 * are re-raised as presenter events. Completion and success are read back from app prefs. Once the
 * sync is done, StartSurvey looks up the survey entry named by the deep link prefs and either
 * opens it or records a failure and returns to the console.
 */
using CoreLibrary.App.Logging;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.App.Presenters.Domain;
using CoreLibrary.App.Presenters.Model;
using CoreLibrary.Data;
using CoreLibrary.Sychronization;
using CoreLibrary.Sychronization.DeepLink;
using CoreLibrary.Sychronization.Task;
using System;
using System.Collections.Generic;


namespace CoreLibrary.App.Presenters
{
    public class DeepLinkPresenter : BasePresenter
    {
        #region Events

        public event EventHandler<DeepLinkAddProgressArgs> DeepLinkProjectAddProgress;

        public event EventHandler<EventArgs> DeepLinkProjectSyncFinished;

        public event EventHandler<DeepLinkSyncErroredArgs> DeepLinkProjectSyncErrored;

        public event EventHandler<EventArgs> MandatoryAppUpdateRequired;

        #endregion

        #region Public Methods

        /// <summary>
        /// Progress increment copied from a DeepLinkSyncAddProgress message.
        /// </summary>
        public class DeepLinkAddProgressArgs : EventArgs
        {
            public int AdditionalProgress { get; set; }
        }

        /// <summary>
        /// Failure kind copied from a DeepLinkSyncFailed message.
        /// </summary>
        public class DeepLinkSyncErroredArgs : EventArgs
        {
            public DeepLinkFailType FailType { get; set; }
        }

        /// <summary>
        /// Reads the DeepLinkCompleted pref as a boolean. Boolean.Parse accepts only "true" or
        /// "false" (case-insensitive, surrounding whitespace ignored) and throws on any other
        /// value, including null.
        /// </summary>
        public bool IsDeepLinkCompleted()
        {
            return Boolean.Parse(new AppPrefDataManager().GetPref(AppPrefKeys.DeepLinkCompleted).Value);
        }

        /// <summary>
        /// Same parsing rules as IsDeepLinkCompleted, applied to the DeepLinkSuccess pref.
        /// </summary>
        public bool IsDeepLinkSuccess()
        {
            return Boolean.Parse(new AppPrefDataManager().GetPref(AppPrefKeys.DeepLinkSuccess).Value);
        }

        /// <summary>
        /// Cancels queued sync tasks before adding the deep link task, so it is not queued behind
        /// tasks that were already waiting. selfcompleteToken defaults to an empty string.
        /// </summary>
        public void StartDeepLink(string selfcompleteServer, string projectId, string selfcompleteToken = "")
        {
            var deepLinkingSyncTask = new DeepLinkingSyncTask() { ServerHost = selfcompleteServer, ProjectId = projectId, SelfCompleteToken = selfcompleteToken };

            SelfCompMobile.Instance.GetService<ISyncTaskService>().CancelQueuedSyncTasks();
            SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(deepLinkingSyncTask);
        }

        public override void InitializePresenter()
        {
        }

        #endregion

        /// <summary>
        /// Lists exactly the message types ProcessMessage has a case for; a new list is built on
        /// each read.
        /// </summary>
        public override List<MessageType> ReceiveTypes
        {
            get
            {
                List<MessageType> MessageTypes = new List<MessageType>();
                MessageTypes.Add(MessageType.DeepLinkSyncAddProgress);
                MessageTypes.Add(MessageType.DeepLinkSyncFinished);
                MessageTypes.Add(MessageType.DeepLinkSyncFailed);
                MessageTypes.Add(MessageType.MandatoryAppUpdateRequired);

                return MessageTypes;
            }
        }

        public override void ProcessMessage(Message param)
        {
            switch (param.MessageType)
            {
                case MessageType.DeepLinkSyncAddProgress:
                    if (DeepLinkProjectAddProgress != null)
                    {
                        var deepLinkAddProgressArg = new DeepLinkAddProgressArgs
                        {
                            AdditionalProgress = param.Get<int>(MessageParamKey.AdditionalProgress)
                        };
                        DeepLinkProjectAddProgress.Invoke(this, deepLinkAddProgressArg);
                    }
                    break;

                case MessageType.DeepLinkSyncFinished:
                    if (DeepLinkProjectSyncFinished != null)
                    {
                        DeepLinkProjectSyncFinished.Invoke(this, new EventArgs());
                    }
                    break;
                case MessageType.DeepLinkSyncFailed:
                    if (DeepLinkProjectSyncErrored != null)
                    {
                        DeepLinkProjectSyncErrored.Invoke(this, new DeepLinkSyncErroredArgs { FailType = param.Get<DeepLinkFailType>(MessageParamKey.DeepLinkFailType) });
                    }
                    break;
                case MessageType.MandatoryAppUpdateRequired:
                    // Unlike ConsolePresenter, this presenter raises MandatoryAppUpdateRequired
                    // only when the message asks for the modal, and it passes no flag on.
                    if (MandatoryAppUpdateRequired != null && param.Get<bool>(MessageParamKey.ShowMandatoryAppUpdateRequiredModal))
                    {
                        MandatoryAppUpdateRequired.Invoke(this, new EventArgs());
                    }
                    break;
            }
        }

        /// <summary>
        /// Looks up the survey entry from the server info, project and respondent ids stored in
        /// deep link prefs, then calls exactly one of the two navigation callbacks.
        /// </summary>
        public void StartSurvey(Action navigateToSurvey, Action navigateToConsole)
        {
            var prefsManager = new AppPrefDataManager();
            var serverInfoId = prefsManager.GetPrefInt(AppPrefKeys.DeepLinkServerInfoId);
            var projectId = prefsManager.GetPrefString(AppPrefKeys.DeepLinkProjectId);
            var respondentId = prefsManager.GetPrefInt(AppPrefKeys.DeepLinkRespondentId);

            var deepLinkSurveyEntry = new MobileSurveyEntryDataManager().GetSurveyEntry(serverInfoId, projectId, respondentId);
            // A missing entry is logged, the deep link is marked failed at the DeepLink stage with
            // GeneralError, and the user is sent to the console instead of the survey.
            if (deepLinkSurveyEntry == null)
            {
                EventLogger.AppError($"Deep link failed. Survey entry is not available for ServerInfoId {serverInfoId}, ProjectId {projectId}, RespondentId {respondentId}");
                DeepLinkSyncUtils.SetDeepLinkFail(DeepLinkStage.DeepLink, DeepLinkFailType.GeneralError);
                navigateToConsole();
            }
            else
            {
                // On success the entry becomes the currently opened one and the deep link prefs
                // are reset before navigateToSurvey runs.
                prefsManager.SetPref(AppPrefKeys.CurrentOpenedSurveyEntryId, deepLinkSurveyEntry.Id);
                DeepLinkSyncUtils.ResetDeepLinkPrefs();
                navigateToSurvey();
            }
        }
    }
}
