/*
 * Picks how a request's respondent data is obtained. The factory checks IFormInfo flags in a fixed
 * order (router creation, then generic SSO, then external respondent) and returns the matching
 * provider. If none of these flags is set, it falls back to a provider that yields empty info.
 * ExternalRespondentInfo is the result that every provider shares.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support.ExternalRespondent
{
    public class ExternalRespondentInfo
    {
        public string UserId { get; set; }
        public string Url { get; set; }
        public Dictionary<string, string> BackgroundVariables { get; set; }
        public bool IsValid { get; set; }

        public ExternalRespondentInfo()
        {
            // Starting with an empty dictionary lets providers call Add on it without a null
            // check.
            BackgroundVariables = new Dictionary<string, string>();
        }

    }

    public class ExternalRespondentInfoFactory
    {
        private readonly ISsoService _ssoService;

        public ExternalRespondentInfoFactory()
        {
            // The parameterless constructor resolves the SSO service through the service locator,
            // and the other constructor takes it injected.
            _ssoService = ServiceLocator.Locator.GetService<ISsoService>();
        }

        public ExternalRespondentInfoFactory(ISsoService ssoService)
        {
            _ssoService = ssoService;
        }

        public IExternalRespondentInfoProvider CreateExternalRespondentInfoProvider(IFormInfo requestInfo, string companyAesKey)
        {
            // The first matching flag wins. For example, a request with both
            // IsRouterRespondentCreation and GenericSso set gets the router provider.
            if (requestInfo.IsRouterRespondentCreation)
                return new RouterRespondentInfoProvider(requestInfo);

            if (requestInfo.GenericSso)
                return new GenericSsoRespondentInfoProvider(_ssoService);

            if (requestInfo.ExternalRespondent)
                return new ExternalRespondentInfoProvider(_ssoService, requestInfo, companyAesKey);

            return new QuasiRespondentInfoProvider();
        }
    }
}
