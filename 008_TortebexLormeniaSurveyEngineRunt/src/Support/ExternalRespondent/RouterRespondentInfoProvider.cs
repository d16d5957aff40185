/*
 * Uses the request's ExternalRespondentSid directly as the user id, with no decryption or
 * validation. IsValid keeps its default false, and no url or background variables are set.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support.ExternalRespondent
{
    public class RouterRespondentInfoProvider : IExternalRespondentInfoProvider
    {
        private readonly IFormInfo _requestInfo;

        public RouterRespondentInfoProvider(IFormInfo requestInfo)
        {
            _requestInfo = requestInfo;
        }

        public ExternalRespondentInfo GetExternalRespondentInfo()
        {
            return new ExternalRespondentInfo {UserId = _requestInfo.ExternalRespondentSid};
        }
    }
}
