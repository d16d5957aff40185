/*
 * Extends the self-complete sync task with a project id and resolves that project's self-complete
 * token. The token comes either project-wide through SyncTaskUtils or per respondent from stored
 * deep-link tokens. The per-respondent lookups check their inputs first and throw
 * SelfCompMobileSyncException rather than returning null, so callers can use the result directly.
 */
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data;

namespace CoreLibrary.Sychronization.Task
{
    public abstract class BaseProjectSyncTask : BaseSelfCompleteSyncTask
    {
        public string ProjectId { get; set; }

        protected override void Initialize()
        {
            base.Initialize();
            
            // Runs after the base setup, so the project id is added alongside the task's other
            // info entries.
            AddInfo("ProjectId", ProjectId);
        }

        protected string GetProjectSelfCompleteToken()
        {
            return SyncTaskUtils.GetProjectSelfCompleteToken(ServerInfoId, ProjectId);
        }

        protected string GetSelfCompleteTokenFromServerRespondentId(int serverRespondentId)
        {
            // An id of zero or below, or a null or empty ProjectId, fails before any lookup; for
            // example, serverRespondentId 0 throws here.
            if (ServerInfoId <= 0 || string.IsNullOrEmpty(ProjectId) || serverRespondentId <= 0)
                throw new SelfCompMobileSyncException("Unable to get self complete token. Invalid ServerInfoId or ProjectId or RespondentId");

            var deepLinkToken = new DeepLinkTokenDataManager().GetDeepLinkToken(ServerInfoId, ProjectId, serverRespondentId);

            // A stored row with an empty token counts as missing, so callers never receive an
            // empty string.
            if (deepLinkToken == null || string.IsNullOrEmpty(deepLinkToken.Token))
                throw new SelfCompMobileSyncException(
                    "Unable to get self complete token for requested ServerInfoId and ProjectId and RespondentId");

            return deepLinkToken.Token;
        }

        protected string GetSelfCompleteTokenFromLocalRespondentId(int localRespondentId)
        {
            if (ServerInfoId <= 0 || string.IsNullOrEmpty(ProjectId) || localRespondentId <= 0)
                throw new SelfCompMobileSyncException("Unable to get self complete token. Invalid ServerInfoId or ProjectId or RespondentId");

            // Same checks as the server-respondent variant, but the row is found by the device's
            // local respondent id.
            var deepLinkToken = new DeepLinkTokenDataManager().GetDeepLinkTokenFromLocalRespondentId(ServerInfoId, ProjectId, localRespondentId);

            if (deepLinkToken == null || string.IsNullOrEmpty(deepLinkToken.Token))
                throw new SelfCompMobileSyncException(
                    "Unable to get self complete token for requested ServerInfoId and ProjectId and RespondentId");

            return deepLinkToken.Token;
        }
    }
}
