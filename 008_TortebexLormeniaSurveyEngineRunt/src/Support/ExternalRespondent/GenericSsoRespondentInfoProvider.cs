/*
 * Builds respondent info from SSO parameters that the SSO service itself decrypts and validates.
 * The user id comes from the "id" entry and the url from the optional "url" entry. Unlike the
 * encrypted-sid provider, it copies no background variables.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support.ExternalRespondent
{
    public class GenericSsoRespondentInfoProvider : IExternalRespondentInfoProvider
    {
        private readonly ISsoService _ssoService;

        public GenericSsoRespondentInfoProvider(ISsoService ssoService)
        {
            _ssoService = ssoService;
        }

        public ExternalRespondentInfo GetExternalRespondentInfo()
        {
            var externalRespondentInfo = new ExternalRespondentInfo();

            var decryptedSsoParams = _ssoService.GetDecryptedSsoParameters();
            externalRespondentInfo.IsValid = _ssoService.ValidateGenericSsoParams(decryptedSsoParams);
            // An invalid result comes back with IsValid false and no UserId or Url.
            if (!externalRespondentInfo.IsValid)
                return externalRespondentInfo;

            externalRespondentInfo.UserId = decryptedSsoParams["id"].ToString();

            if (decryptedSsoParams.ContainsKey("url"))
                externalRespondentInfo.Url = decryptedSsoParams["url"].ToString();

            return externalRespondentInfo;
        }
    }
}
