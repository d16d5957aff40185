/*
 * Builds respondent info from the encrypted SSO parameter string carried in the request's
 * ExternalRespondentSid. It decrypts that string with the company AES key and an initialization
 * vector taken from the SSO service. It then validates the resulting Hashtable and copies the
 * respondent id and the remaining parameters into the result.
 */
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support.ExternalRespondent
{
    public class ExternalRespondentInfoProvider : IExternalRespondentInfoProvider
    {
        private readonly ISsoService _ssoService;
        private readonly IFormInfo _requestInfo;
        private readonly string _companyAesKey;

        public ExternalRespondentInfoProvider(ISsoService ssoService, IFormInfo requestInfo, string companyAesKey)
        {
            _ssoService = ssoService;
            _requestInfo = requestInfo;
            _companyAesKey = companyAesKey;
        }

        public ExternalRespondentInfo GetExternalRespondentInfo()
        {
            var externalRespondentInfo = new ExternalRespondentInfo();

            var encryptedSsoParams = _requestInfo.ExternalRespondentSid;
            var initializationVector = _ssoService.GetGenericSsoInitializationVectorParameterValue();
            var decryptedSsoParams = _ssoService.DecryptGenericSsoParams(_companyAesKey, encryptedSsoParams, initializationVector);

            // On failure the result keeps a null UserId and empty BackgroundVariables.
            externalRespondentInfo.IsValid = ValidateExternalRespondentRequestParameters(decryptedSsoParams);
            if (!externalRespondentInfo.IsValid)
                return externalRespondentInfo;

            externalRespondentInfo.UserId = decryptedSsoParams["externalrespondentid"].ToString();

            // Every key except the respondent id and the project id becomes a background variable.
            // For example, {externalrespondentid=7, projectid=P1, age=30} yields UserId "7" and
            // variables {age: "30"}.
            foreach (string key in decryptedSsoParams.Keys)
            {
                if (key != "externalrespondentid" && key != "projectid")
                    externalRespondentInfo.BackgroundVariables.Add(key.ToString(), decryptedSsoParams[key].ToString());
            }

            return externalRespondentInfo;
        }

        private bool ValidateExternalRespondentRequestParameters(Hashtable decryptedParams)
        {
            // A null or empty decryption result counts as invalid.
            if (decryptedParams == null || decryptedParams.Keys.Count == 0)
                return false;

            if (!decryptedParams.ContainsKey("externalrespondentid"))
                return false;

            // The project id is optional. When it is present it must equal the request's ProjectId
            // by case-sensitive ordinal comparison, so "p1" against "P1" fails.
            if (decryptedParams.ContainsKey("projectid"))
            {
                var projectId = decryptedParams["projectid"].ToString();
                if (_requestInfo.ProjectId != projectId)
                    return false;
            }

            return true;
        }
    }
}
