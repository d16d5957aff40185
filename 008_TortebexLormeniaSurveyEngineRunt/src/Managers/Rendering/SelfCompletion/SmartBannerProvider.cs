/*
 * Decides whether to show a mobile-app smart banner on a self-completion survey and builds the
 * links the banner uses. The constructor captures the request, the respondent, the channels and
 * the app id, defaulting an empty app id to "askme". It reads the language from the "l" query
 * parameter and resolves an ISmartBannerDataAccess from the service locator. Banner settings are
 * fetched from that data access by app id. The open-app, iOS install and Android install URLs all
 * carry the same server host and an encrypted SelfCompletionToken built from project, respondent,
 * language and multi-complete settings.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using SmartBannerInfo = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SmartBannerInfo;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.SelfCompletion
{
    /// <summary>
    /// Copies five display fields out of SmartBannerInfo. A null info throws in the constructor, so
    /// callers pass a non-null value.
    /// </summary>
    public class SmartBannerViewModel
    {
        public SmartBannerViewModel(SmartBannerInfo info)
        {
            AppLabel = info.SmartBannerAppLabel;
            CompanyLabel = info.SmartBannerCompanyLabel;
            ButtonBackgroundColor = info.SmartBannerButtonBackgroundColor;
            ButtonTextColor = info.SmartBannerButtonTextColor;
            AppIconUrl = info.SmartBannerAppIconUrl;
        }

        public string AppLabel { get; set; }
        public string CompanyLabel { get; set; }
        public string ButtonBackgroundColor { get; set; }
        public string ButtonTextColor { get; set; }
        public string AppIconUrl { get; set; }
    }

    public class SmartBannerProvider
    {
        private const string AppCode = "your-app-code";

        private readonly IFormInfo _request;
        private readonly ISmartBannerDataAccess _dataAccess;

        private readonly SurveyChannels _availableSurveyChannels;
        private readonly string _selfCompletionAppId;
        private readonly bool _allowMultiCompletes;
        private readonly string _projectId;
        private readonly int _languageId;
        
        /// <summary>
        /// These defaults of -1 and an empty sid stay in place when no respondent is given. A
        /// respondent id of -1 makes ShouldRenderSmartBanner return false.
        /// </summary>
        private readonly int _respondentId = -1;
        private readonly string _respondentSid = "";

        public SmartBannerProvider(IFormInfo request, IRespondent respondent, SurveyChannels availableSurveyChannels, string selfCompletionAppId, bool allowMultiCompletes)
        {
            _request = request;
            _availableSurveyChannels = availableSurveyChannels;
            // A null or empty app id falls back to "askme", so _selfCompletionAppId is never empty
            // after construction.
            if (string.IsNullOrEmpty(selfCompletionAppId))
            {
                selfCompletionAppId = "askme";
            }

            _selfCompletionAppId = selfCompletionAppId;
            _allowMultiCompletes = allowMultiCompletes;
            _projectId = request.ProjectId;
            _dataAccess = ServiceLocator.Locator.GetService<ISmartBannerDataAccess>("");
            _languageId = GetLanguageIdFromQueryString();
            if (respondent != null)
            {  
                // A respondent whose RespondentId is null is treated like a missing respondent and
                // gets id -1.
                _respondentId = respondent.RespondentId ?? -1;
                _respondentSid = respondent.Sid;
            }
        }

        private int GetLanguageIdFromQueryString()
        {
            int languageId;
            // A missing query collection, a missing "l", or a non-numeric "l" all give -1. For
            // example "?l=9" gives 9 and "?l=en" gives -1.
            if (!int.TryParse((_request.GetQueryParameters() ?? new NameValueCollection())["l"],out languageId))
            {
                return -1;
            }
            else
            {
                return languageId;
            }
        }

        private Lazy<SmartBannerInfo> SmartBannerInfo => new Lazy<SmartBannerInfo>(() =>
        {
            return _dataAccess.GetSmartBannerInfo(_selfCompletionAppId);
        });

        public SmartBannerViewModel SmartBannerViewModel
        {
            get
            {
                var smartBannerInfo = SmartBannerInfo.Value;
                return smartBannerInfo == null ? null : new SmartBannerViewModel(SmartBannerInfo.Value);
            }
        }

        public bool ShouldRenderSmartBanner
        {
            get
            {
                // The banner shows only when all of these hold: a non-negative respondent id, live
                // execution mode, an initial page request or login redirect, the smartphone-app
                // channel flag, and an app id. Banner info must also exist for that app id.
                if ((_respondentId >= 0) && (_request.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Live) &&
                    (_request.RequestType == RequestType.InitialPageRequest || _request.IsLoginPageRedirect) &&
                    (_availableSurveyChannels.HasFlag(SurveyChannels.SelfCompletionSmartPhoneApp)) &&
                      !string.IsNullOrEmpty(_selfCompletionAppId))
                {
                    return SmartBannerInfo.Value != null;
                }
                return false;
            }
        }

        /// <summary>
        /// These three properties dereference SmartBannerInfo.Value without a null check, so they
        /// need banner info to exist.
        /// </summary>
        private string AppStoreId => SmartBannerInfo.Value.AppleStoreAppId;
        private string IosBundleId => SmartBannerInfo.Value.IosBundleId;
        private string AndroidPackageName => SmartBannerInfo.Value.GoogleStoreAppId;
        /// <summary>
        /// Minimum OS versions are exposed as plain doubles, for example 4.1 for Android.
        /// </summary>
        public double MinAndroidVersion => 4.1;
        public double MinIosVersion => 9.0;
        // iPads in desktop mode report themselves as Mac OS X 10.15.
        public double MinMacVersion => 10.15;

        public string OpenAppUrl => BuildOpenAppUrl(OpenAppScheme, Server, EncryptedToken);
        
        private static string BuildOpenAppUrl(string openAppUrlPrefix, string server, string encryptedToken)
        {
            return openAppUrlPrefix + "?server=" + HttpUtil.UrlEncode(server) + "&selfcompletetoken=" + HttpUtil.UrlEncode(encryptedToken);
        }

        public string IosInstallUrl
        {
            get
            {

                // The whole deep link is URL-encoded again so that it fits inside the single link=
                // parameter. Its inner server and token values therefore end up encoded twice.
                var deepLinkURl = HttpUtil.UrlEncode(BuildOpenAppUrl(@"https://deeplink.example/mobiledeeplink", Server, EncryptedToken));
                var googleUrl = new StringBuilder();
                googleUrl.Append("link=" + deepLinkURl);
                // The bundle id, store id and package name are appended without URL encoding.
                googleUrl.Append("&ibi=" + IosBundleId);
                googleUrl.Append("&isi=" + AppStoreId);
                googleUrl.Append("&apn=" + AndroidPackageName);

                googleUrl.Append("&efr=1");
                // The fixed AppCode constant becomes the subdomain of the goo.gl host.
                return $"https://{AppCode}.app.goo.gl/?{googleUrl}";
            }
        }

        /// <summary>
        /// The referrer is a small JSON object holding server and token, URL-encoded as one value.
        /// Server and token are placed inside the JSON quotes as they are.
        /// </summary>
        public string AndroidInstallUrl => $"https://play.google.com/store/apps/details?id={HttpUtil.UrlEncode(AndroidPackageName)}&referrer={HttpUtil.UrlEncode($"{{\"server\":\"{Server}\",\"selfcompletetoken\":\"{EncryptedToken}\"}}")}";

        private string OpenAppScheme => SmartBannerInfo.Value.AppUrlSchema;

        private string Server
        {
            get
            {
                string server = new Uri(global::Lormenia.Configuration.LormeniaConfiguration.RestApiUrl).Host;
                if (new DebugInfo().IsDebug)
                {
                    return "http://" + server;
                }

                return server;
            }
        }
        /// <summary>
        /// A new token object is built and encrypted on every read of this property.
        /// </summary>
        private string EncryptedToken => new SelfCompletionToken {ProjectId = _projectId, RespondentId = _respondentId, RespondentSid = _respondentSid, AllowMultiCompletes = _allowMultiCompletes, LanguageId = _languageId }.Encrypt();
    }
}
