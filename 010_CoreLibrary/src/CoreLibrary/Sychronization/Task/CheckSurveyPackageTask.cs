/*
 * Checks each live survey that needs no deep link sync for a newer survey package, using
 * DownloadSurveyPackageProvider and the survey's current version. When the provider says to
 * continue, it records the returned server version and refreshes the survey list view. Unlike the
 * tasks that subscribe in their constructors, this one subscribes its error and cancel handlers in
 * Initialize. Errors are logged with the info dictionary, and a cancel refreshes the survey list
 * view.
 */
using CoreLibrary.App;
using CoreLibrary.App.Dependencies;
using CoreLibrary.App.Logging;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data;
using CoreLibrary.Sychronization.Http;
using CoreLibrary.Sychronization.Task.Domain;
using CoreLibrary.Utils;
using Newtonsoft.Json;

namespace CoreLibrary.Sychronization.Task
{
    public class CheckSurveyPackageTask : BaseSyncTask
    {
        protected override void Initialize()
        {
            TaskErrored += OnTaskErrored;
            TaskCancelled += OnTaskCancelled;
            ResponseOptions = new HttpResponseOptions
            {
                InfoDictionary = GetInfoDictionary(),
                SeeOtherAsOk = true,
                ErrorMessage = "Survey Package check failed",
                NoContentMessage = "Survey Package has been deleted",
                NotModifiedMessage = "Local Survey Package is up to date"
            };
        }

        private void OnTaskCancelled(object sender, SyncTaskEventArgs args)
        {
            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
        }

        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
        }

        protected override void ProcessSync()
        {
            var dataRepo = new MobileSurveyDataManager();
            var dataRepo2 = new MobileSurveyDataManager();
            var liveSurveys = dataRepo.GetLiveSurveys();
            foreach (var survey in liveSurveys)
            {
                var shouldSync = new MobileSurveyEntryDataManager().IsDeepLinkSyncRequired(survey.ServerInfoId,
                    survey.ProjectId);
                if (shouldSync == false)
                {
                    // The survey's stored Version goes with the request. The NoContent and
                    // NotModified messages in ResponseOptions cover a deleted package and an
                    // unchanged package.
                    var downloadResult = new DownloadSurveyPackageProvider()
                        .DownloadSurveyPackage(survey.ProjectId, survey.ServerInfoId, survey.Version, ResponseOptions, true);

                    // The stored server version is replaced with downloadResult.Version, and the
                    // list view refreshed, only when the provider reports
                    // ShouldContinueProcessing. Both happen once per survey that passes.
                    if (downloadResult.ShouldContinueProcessing)
                    {
                        dataRepo2.UpdateSurveyServerVersion(survey.ServerInfoId, survey.ProjectId, downloadResult.Version);

                        MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
                    }
                }
            }
        }
    }
}
