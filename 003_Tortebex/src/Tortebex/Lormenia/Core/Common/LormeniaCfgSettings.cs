/*
 * Holds process-wide settings as static properties on a LormeniaConfiguration subclass, so every
 * reader sees the same values.
 */
using System;
using Lormenia.Configuration;

namespace Tortebex.Lormenia.Core.Common
{
    /// <summary>
    /// Used where too small use to move it to cfg file or to keep in in webconfig
    /// according to cognitive complexity
    /// </summary>
    public class LormeniaCfgSettings : LormeniaConfiguration

    {
        /// <summary>
        /// Private setters: only code in this class can assign these, while any code can read them.
        /// </summary>
        public static bool HtmlEncode { get; private set; }
        public static int DefaultOptimisticQuotaTimeout { get; private set; }
        public static string Build { get; private set; }
        public static string UserAgentRegExDesktop { get; private set; }
        public static string UserAgentRegExTouchDevice { get; private set; }
        public static bool PDIEnabled { get; private set; }
        public static string SharedData { get; private set; }
        public static bool SingleSignOn { get; private set; }
        public static string GoogleAnalyticsExternalAccountId { get; private set; }
        public static string EmailRecipient { get; private set; }
        public static int SurveyRouterMaxChainLength { get; private set; }
        public static int SurveyPageCPULimit { get; private set; }

        /// <summary>
        /// These have public setters, so any code can change them at run time and every later
        /// reader sees the change; the TimeSpan is zero until set.
        /// </summary>
        public static TimeSpan SurveyPackageSlidingExpiration { get; set; }
        public static int ImageUploadMaxFileSize { get; set; }
        public static int ImageUploadMaxWidth { get; set; }
        public static int ImageUploadMaxHeight { get; set; }
        public static bool DisplayEndLinkRedirectInformation { get; set; }
        public static bool SurveyDeploymentThroughDatabase { get; set; }
        public static bool SslAcceleratorMode { get; set; }
        /// <summary>
        /// The port is a decimal, unlike the int limits around it.
        /// </summary>
        public static decimal SslAcceleratorPort { get; set; }
        public static int SurveyPageJavaScriptCPULimit { get; set; }
        public static string HMACSecretKeys { get; set; }
        public static string SharedSurveyDeploymentPath { get; set; }
        public static bool SendErrorEmailsToUsers { get; set; }
        public static bool SendErrorEmailsToSiteAdmins { get; set; }
    }
}
