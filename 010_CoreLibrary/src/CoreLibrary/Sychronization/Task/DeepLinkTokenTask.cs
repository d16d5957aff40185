/*
 * Fetches a deep link token for one project from a server and keeps it, so the caller can read it
 * through GetDeepLinkToken after the task runs. ProjectId and ServerHost must be set before the
 * run, because ProcessSync passes them straight to the request factory. A non-OK status clears the
 * token, raises a GetToken deep link error, logs the server's reply and broadcasts a deep link
 * sync error message. The TaskErrored handler raises the same error type and logs through
 * EventLogger.SyncError.
 */
using System.Net;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task
{
    public class DeepLinkTokenTask : BaseSyncTask
    {
        private string _token;
        public override DeepLinkStage DeepLinkStage => DeepLinkStage.GetToken;
        public string ProjectId { get; set; }

        public string ServerHost { get; set; }

        public DeepLinkTokenTask()
        {
            TaskErrored += OnTaskErrored;
        }

        public string GetDeepLinkToken()
        {
            return _token;
        }

        protected override void Initialize()
        {
            ResponseOptions = new HttpResponseOptions()
            {
                InfoDictionary = GetInfoDictionary(),
                SeeOtherAsOk = true,
                ErrorMessage = "Failed to get project deep link token",
                SuccessMessage = "Project deep link token successful"
            };
        }
        
        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            RaiseDeepLinkError(DeepLinkFailType.GetTokenFail);
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
        }

        protected override void ProcessSync()
        {
            using (var request = HttpRequestFactory.GetDeepLinkToken(ServerHost, ProjectId))
            {
                var msg = request.GetHttpResponse();

                var responseCode = msg.StatusCode;
                // Quote characters are stripped from the body, so a JSON string reply such as
                // "abc" (with its quotes) becomes abc.
                var response = msg.ReadAsString().Replace("\"", string.Empty);

                if (responseCode == HttpStatusCode.OK)
                {
                    _token = response;
                }
                else
                {
                    // Clearing _token means GetDeepLinkToken returns null after a failed request,
                    // even if an earlier run had stored a token.
                    _token = null;
                    RaiseDeepLinkError(DeepLinkFailType.GetTokenFail);
                    var result = $"{ResponseOptions.ErrorMessage}: {response}";
                    EventLogger.AppError(result);
                    MessageHub.Open.Send(MessageFactory.CreateDeepLinkSyncErrored(DeepLinkStage.GetToken, DeepLinkFailType.GetTokenFail));
                }
            }
        }
    }
}
