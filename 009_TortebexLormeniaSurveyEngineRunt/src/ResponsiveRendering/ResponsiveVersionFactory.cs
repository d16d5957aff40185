/*
 * Maps a bundle version string to an IResponsiveVersion, returning a new instance on every call
 * and throwing for any other value.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
    public static class ResponsiveVersionFactory
    {
        public static IResponsiveVersion CreateResponsiveVersion(string version)
        {
            // The string match is case-sensitive. For example "V1", an empty string or null
            // matches no case and reaches the exception.
            switch (version)
            {
                case "v1":
                    return new ResponsiveVersionV1();
                case "v2":
                    return new ResponsiveVersionV2();
            }

            throw new InvalidOperationException($"Unknown bundle version '{version}'");
        }
    }
}
