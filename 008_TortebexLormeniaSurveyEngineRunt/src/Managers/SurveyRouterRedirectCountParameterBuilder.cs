/*
 * Builds the redirect-count query parameter for the next router hop, throwing once the incremented
 * count exceeds the allowed maximum.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    internal static class SurveyRouterRedirectCountParameterBuilder
    {
        public static string GetQueryParameter(int? currentRedirectCount, int maxRedirectCount)
        {
            int? redirectCount = currentRedirectCount == null
                ? 1
                : currentRedirectCount + 1;
            // For example, with a maximum of 3, a count of 2 gives __rc=3 and a count of 3 throws.
            if (redirectCount > maxRedirectCount)
                throw new UserCodeException("Survey router max chain length limited.");

            return string.Format("__rc={0}",
                redirectCount);
        }
    }
}
