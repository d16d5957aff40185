/*
 * Checks that two projects are registered in the same survey router by looking up each one's
 * router id through the injected service and throwing a user-facing exception at the first failed
 * check.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    public class SurveyRouterValidator
    {
        private readonly ISurveyRouterService _routerService;

        public SurveyRouterValidator(ISurveyRouterService routerService)
        {
            _routerService = routerService;
        }

        public void ValidateSurveyAccess(string sourceProjectId, string targetProjectId)
        {
            // The source is looked up first, so an unregistered source is reported before the
            // target is ever queried.
            int? sourceRouterId = _routerService.GetRouterIdSurveyRegisteredIn(sourceProjectId);
            if (sourceRouterId == null)
                throw new UserCodeException("The source survey is not registered in the router.");

            int? targetRouterId = _routerService.GetRouterIdSurveyRegisteredIn(targetProjectId);
            if (targetRouterId == null)
                throw new UserCodeException("The source survey and target survey are registered in the different routers.");

            // Both ids are non-null here, so this compares two actual router ids.
            if (sourceRouterId != targetRouterId)
                throw new UserCodeException("Project is not registered in same router.");
        }
    }
}
