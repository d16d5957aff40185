using Lormenia.SurveyEngine.Mobile.Data.Model;
using Tortebex.Lormenia;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;

namespace Lormenia.SurveyEngine.Mobile
{
    public class InprocFormInfo : FormInfoBase, IFormInfo
    {
        /// <summary>
        /// Keys compare case-insensitively under the current culture, so "R" and "r" name one entry
        /// and the later insert replaces the earlier one. Values may be null.
        /// </summary>
        private readonly Dictionary<string, string> _requestInfo = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);

        private readonly string _projectId;
        private readonly int _appLangId;
        private readonly LormeniaConstants.SurveyExecutionMode _executionMode;
        private readonly bool _forward;
        private readonly int _interviewerId;

        /// <summary>
        /// May be null. When set, RespondentId and Sid are taken from it instead of from the "r"
        /// and "s" request values.
        /// </summary>
        private readonly Respondent _openedRespondent;

        /// <summary>
        /// Both modes start as Desktop until SetPageRenderingMode or the SurveyPageRenderingMode
        /// setter changes them.
        /// </summary>
        private LormeniaConstants.SurveyPageRenderingMode _surveyPageRenderingMode = LormeniaConstants.SurveyPageRenderingMode.Desktop;
        private LormeniaConstants.SurveyPageRenderingMode _initialRenderingMode = LormeniaConstants.SurveyPageRenderingMode.Desktop;

        public Respondent OpenedRespondent
        {
            get { return _openedRespondent; }
        }
        
        public int AppLangId
        {
            get { return _appLangId; }
        }

        /// <summary>
        /// The address is built from the project id. For example, projectId "p1" gives Url
        /// "/wix/p1.aspx", and Uri is that same string as a relative URI.
        /// </summary>
        public InprocFormInfo(string projectId, LormeniaConstants.SurveyExecutionMode executionMode, RequestType requestType, int appLangId, int langId, bool forward, int interviewerId, Respondent openedRespondent)
        {
            _projectId = projectId;
            _appLangId = appLangId;
            _executionMode = executionMode;
            RequestType = requestType;
            _forward = forward;
            _interviewerId = interviewerId;
            _openedRespondent = openedRespondent;

            SetRespondentLangId(langId);

            Url = "/wix/" + projectId + ".aspx";
            // Uri is assigned from Url only here.
            Uri = new Uri(Url, UriKind.Relative);
        }

        /// <summary>
        /// Both modes go through the same check against the loaded survey package. For example,
        /// requesting Touch for both on a responsive survey stores Desktop twice.
        /// </summary>
        public void SetPageRenderingMode(LormeniaConstants.SurveyPageRenderingMode surveyPageRenderingMode, LormeniaConstants.SurveyPageRenderingMode initialRenderingMode)
        {
            // The public SurveyPageRenderingMode setter assigns its value directly, without this
            // check.
            _surveyPageRenderingMode = ValidateSurveyPageRenderingMode(surveyPageRenderingMode);
            _initialRenderingMode = ValidateSurveyPageRenderingMode(initialRenderingMode);
        }

        public void SetSearchableMultiUrl()
        {
            // Only Url is replaced here, and Uri keeps the value set in the constructor. With
            // projectId "p1" this gives "/wix/p1/searchablemulti/".
            Url = "/wix/" + _projectId + "/searchablemulti/";
        }

        private LormeniaConstants.SurveyPageRenderingMode ValidateSurveyPageRenderingMode(LormeniaConstants.SurveyPageRenderingMode surveyPageRenderingMode)
        {
            // Reads the static survey package, so a package must be loaded before this runs.
            // Example: a non-responsive layout with TouchPhoneEnabled true and Touch requested
            // returns Touch unchanged.
            var surveyInfo = SurveyPackageEntry.SurveyPackage.SurveyInfo;
            // Responsive layouts always render as Desktop, whatever mode is requested. Touch is also
            // replaced by Desktop when the survey does not enable touch phones; any other mode passes
            // through unchanged.
            if (SurveyPackageEntry.SurveyPackage.SurveyLayout.Responsive
                || !surveyInfo.TouchPhoneEnabled && surveyPageRenderingMode == LormeniaConstants.SurveyPageRenderingMode.Touch)
            {
                surveyPageRenderingMode = LormeniaConstants.SurveyPageRenderingMode.Desktop;
            }

            return surveyPageRenderingMode;
        }

        /// <summary>
        /// Chooses the language in three steps: the app language if the survey offers it, then that
        /// language's primary language, then the survey default. An app language of -1 skips
        /// straight to the default.
        /// </summary>
        protected override int GetDefaultLanguageId()
        {
            var surveyInfo = SurveyPackageEntry.SurveyPackage.SurveyInfo;

            if (_appLangId != -1)
            {
                if (surveyInfo.Languages.Contains(_appLangId))
                {
                    return _appLangId;
                }

                // A primary id of -1 counts as no result, and resolution falls through to the
                // survey default. Example: the app language is absent from the survey but its
                // primary language is listed, so the primary is returned.
                var primaryLangId = LangObj.PrimLangID(_appLangId);
                if (primaryLangId != -1 && surveyInfo.Languages.Contains(primaryLangId))
                {
                    return primaryLangId;
                }
            }

            return SurveyPackageEntry.SurveyPackage.SurveyInfo.DefaultLang;
        }

        /// <summary>
        /// Insert or update request info by key-value pair
        /// </summary>
        /// <param name="key">Request key (could not be null)</param>
        /// <param name="value">request value (could be null)</param>
        public void InsertRequestInfo(string key, string value)
        {
            // A null key is ignored without error, since the dictionary would reject it.
            if (key == null)
            {
                return;
            }

            // The indexer both adds and overwrites, so inserting a key twice keeps only the last
            // value.
            _requestInfo[key] = value;
        }

        /// <summary>
        /// Always has a value: the interviewer id given to the constructor.
        /// </summary>
        public int? CapiInterviewerId
        {
            get { return _interviewerId; }
        }

        /// <summary>
        /// Always 0.
        /// </summary>
        public int? CatiInterviewerId
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets redirect url on CATI side after full interview
        /// </summary>
        /// <value>The external redirect URL.</value>
        public string ExternalRedirectUrl
        {
            get { return ""; }
        }

        public bool ExternalRespondent
        {
            get { return false; }
        }

        public string ExternalRespondentSid
        {
            get { return ""; }
        }

        public bool GenericSso
        {
            get { return false; }
        }

        public bool FallbackToDefaultLang
        {
            get { return fallbackToDefaultLang; }
        }

        public bool Forward
        {
            get { return _forward; }
        }

        /// <summary>
        /// Gets request value by query string key value
        /// </summary>
        /// <param name="key">Request key string</param>
        /// <returns>Return query string value or <c>null</c> if value was not found</returns>
        public override string GetString(string key)
        {
            string value;
            // A missing key leaves value at its default of null, which is returned. A null key
            // makes TryGetValue throw ArgumentNullException.
            _requestInfo.TryGetValue(key, out value);

            return value;
        }

        public void SetAccessibleOverrideMaster()
        {
        }

        public override string[] GetKeys()
        {
            // The array is sized to the key count, so it is filled exactly, in the dictionary's
            // enumeration order.
            int len = 0;
            var keys = new string[_requestInfo.Keys.Count];
            foreach (var key in _requestInfo.Keys)
            {
                keys[len++] = key;
            }

            return keys;
        }

        public NameValueCollection GetQueryParameters()
        {
            // Returns a new, empty collection on each call, regardless of what InsertRequestInfo
            // has stored. RequestForm is the view that carries the stored values.
            return new NameValueCollection();
        }

        public IDeviceInfo DeviceInfo
        {
            // A new DeviceInfo is created on every read, always with the same three fixed
            // arguments.
            get { return new DeviceInfo("capi", "capi", "iphone"); }
        }

        public LormeniaConstants.SurveyPageRenderingMode InitialRenderingMode
        {
            get { return _initialRenderingMode; }
        }

        public LormeniaConstants.SurveyPageRenderingMode SurveyPageRenderingMode
        {
            get { return _surveyPageRenderingMode; }
            set { _surveyPageRenderingMode = value; }
        }

        public override bool DynamicQuestionsEnabled
        {
            get { return true; }
        }

        public bool IsInMemoryGeneratedSurvey
        {
            get { return false; }
        }

        public bool IsConsoleExit
        {
            get { return false; }
        }

        public int? Its
        {
            get { return null; }
        }

        public bool IsPreview
        {
            get { return false; }
        }

        public bool TriggerHasUpdated
        {
            get { return false; }
        }

        public bool HideBackgroundVariablesInTestMode
        {
            get { return false; }
        }

        public bool HidePanelVariablesInTestMode
        {
            get { return false; }
        }

        public bool HideHiddenVariablesInTestMode
        {
            get { return false; }
        }
                      
        public bool IsTest
        {
            // Follows from the execution mode passed to the constructor.
            get { return SurveyExecutionMode.IsTest(); }
        }

        public Encoding PageEncoding
        {
            get { return Encoding.Unicode; }
        }

        public override string ProjectId
        {
            get { return _projectId; }
        }

        public string QueryString
        {
            get { return null; }
        }

        public string FormString
        {
            get { return null; }
        }

        public RequestType RequestType { get; private set; }

        public int? RespondentId
        {
            // The opened respondent takes precedence. Without one, the id is read from the "r"
            // request value through the inherited GetInt.
            get { return _openedRespondent == null ? GetInt("r") : _openedRespondent.RespondentId; }
        }

        /// <summary>
        /// Reads and writes the inherited langId field directly.
        /// </summary>
        public int RespondentLangId { get { return langId; } set { langId = value; } }

        public override ClientScriptSetting ScriptEnabled
        {
            get { return ClientScriptSetting.SCRIPT_ENABLED_YES; }
        }

        public override bool TouchEnabled
        {
            get { return false; }
        }

        public override bool GenericEnabled
        {
            get { return false; }
        }
        
        public override bool IsHierarchyApiRequest
        {
            get { return false; }
        }

        public override bool IsSafari2
        {
            get { return false; }
        }

        public override bool IsIE
        {
            get { return false; }
        }

        public override int BrowserMajorVersion
        {
            get { return 0; }
        }

        public string Sid
        {
            // Same precedence as RespondentId, but using the "s" request value.
            get { return _openedRespondent == null ? GetString("s") : _openedRespondent.Sid; }
        }

        public string Url { get; private set; }

        public string getAll()
        {
            var sb = new StringBuilder();

            foreach (var key in _requestInfo.Keys)
            {
                // Writes one "key=value" line per entry using the invariant culture, and a null
                // value formats as empty. For example, entries r=5 and s=null produce "r=5\ns=\n".
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0}={1}\n", key, _requestInfo[key]);
            }

            return sb.ToString();
        }

        public string IPAddress
        {
            get { return "127.0.0.1"; }
        }

        public bool IsScriptSupported
        {
            get { return true; }
        }

        public override LormeniaConstants.SurveyExecutionMode SurveyExecutionMode
        {
            get { return _executionMode; }
        }

        public string ExternalQuickTestKey
        {
            get { return null; }
        }

        public string ExternalTestKey
        {
            get { return null; }
        }

        public override bool IsUpLevelBrowser
        {
            get { return true; }
        }

        public NameValueCollection RequestForm
        {
            get
            {
                // Builds a fresh copy on every read, so changes made to the returned collection do
                // not reach the dictionary.
                var values = new NameValueCollection();

                foreach (var key in _requestInfo.Keys)
                {
                    values.Add(key, _requestInfo[key]);
                }

                return values;
            }
        }

        public bool IsFromTranslator
        {
            get { return false; }
        }

        public string Host
        {
            get { return string.Empty; }
        }

        public override string InlineSurveyCookieName
        {
            get { return string.Empty; }
        }

        public string TemporaryMobileLayoutSettings
        {
            get { return null; }
        }

        public string StartContext { get; private set; }

        public bool IsYahooConnectionManagerRequest { get; private set; }

        public string SingleSignOnUser { get; private set; }

        public string ApplicationPath
        {
            get { return "/wix"; }
        }

        public Uri Uri { get; set; }

        public bool Backward
        {
            // Always the opposite of Forward, as both come from the same constructor flag.
            get { return !_forward; }
        }

        public bool UseAccessibleRendering { get; set; }

        public bool IsAccessibleRenderingSet
        {
            // Simply reflects UseAccessibleRendering, so it is true only after that property has
            // been set to true.
            get { return UseAccessibleRendering; }
        }

        public bool IsSecureConnection
        {
            get { return false; }
        }

        public int? DialStatus
        {
            get { return null; }
        }

        public string AccessibilityOverrideTheme { get; set; }

        public SurveyPageContentType SurveyPageContentType
        {
            get
            {
                // The "__ContentType" value is compared ordinally, ignoring case. "xml" gives Xml
                // and "Json" gives Json, while a missing, empty or unrecognized value such as
                // "csv" gives Html.
                var contentType = GetString("__ContentType");
                if (!string.IsNullOrEmpty(contentType))
                {
                    if(contentType.Equals("XML", StringComparison.OrdinalIgnoreCase))
                    {
                        return SurveyPageContentType.Xml;
                    }
                    if (contentType.Equals("JSON", StringComparison.OrdinalIgnoreCase))
                    {
                        return SurveyPageContentType.Json;
                    }
                }

                return SurveyPageContentType.Html;
            }
        }

        public SampleOnlyStateType SampleOnlyState
        {
            get { return SampleOnlyStateType.None; }
        }

        public int? SurveyPackageVersion
        {
            get { return null; }
        }

        public bool IsRouterRespondentCreation
        {
            get { return false; }
        }

        public string UserAgent
        {
            get { return string.Empty; }
        }

        public OperatingSystemInfo OperatingSystem { get; }

        public bool IsDigitalFeedbackRequest
        {
            get { return false; }
        }

        public string DigitalFeedbackContext
        {
            get { return null; }
        }

        public bool SuppressInterviewHistoryInvalidBackTo { get; set; }

        public override bool IsLegacySearchableMultiRequest
        {
            get { return false; }
        }

        public bool IsSearchableAnswerListRequest
        {
            get { return false; }
        }

        public string DomainOverride
        {
            get { return null; }
        }
        
        #region IFormInfo

        /// <summary>
        /// These explicit IFormInfo members forward to the inherited members of the same name,
        /// exposing them through the interface.
        /// </summary>
        bool IFormInfo.HasDynamicQuestions
        {
            get { return HasDynamicQuestions; }
        }

        bool IFormInfo.IsInlineSurveyCallback
        {
            get { return IsInlineSurveyCallback; }
        }

        bool IFormInfo.MobileEnabled
        {
            get { return MobileEnabled; }
        }

        bool IFormInfo.IsInReviewingMode
        {
            get { return IsInReviewingMode; }
        }

        string IFormInfo.IdentityProviderUsername
        {
            get { return IdentityProviderUsername; }
            // The setter writes through to the inherited property, so a value set through
            // IFormInfo is read back by both views.
            set { IdentityProviderUsername = value; }
        }

        bool IFormInfo.IsLoginPageRedirect
        {
            get { return IsLoginPageRedirect; }
        }
        #endregion IFormInfo
    }
}
