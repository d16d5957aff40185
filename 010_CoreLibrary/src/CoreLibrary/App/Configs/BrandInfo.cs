/*
 * Holds the brand settings that ConfigService fills from brand.json through a camel-case contract
 * resolver. An empty URL or key here turns the matching feature off through ConfigService's Show
 * and Is checks.
 */
using System.Collections.Generic;

namespace CoreLibrary.App.Configs
{
    public class BrandInfo
    {
        public string PolicyUrl { get; set; }

        public string TermsAndConditionUrl { get; set; }

        public string InformationUrl { get; set; }
        
        public string DeepLinkScheme { get; set; }

        public string DefaultSurveyServerHost { get; set; }

        public string DefaultSurveyProjectId { get; set; }

        public string DefaultSurveyToken { get; set; }

        public string ColorDownloadIndicator { get; set; }

        public string ColorPrimary { get; set; }

        public bool VisibilityCopyright { get; set; }

        public bool EnableTaskSwitcherViewBlocker { get; set; }

        public string RestrictedDomainName { get; set; }

        public bool EnableWebViewLocalStorage { get; set; }
        
        public bool SupportVisibility { get; set; }
        
        /// <summary>
        /// Contact support is offered only when SupportVisibility is true and this list is non-null
        /// with at least one entry.
        /// </summary>
        public List<string> SupportEmail { get; set; }

        public string DeepLinkBranchKey { get; set; }

        public bool HideCompletedCount { get; set; }

        public bool EnableStoreRating { get; set; }

        public string IosStoreId { get; set; }
    }
}
