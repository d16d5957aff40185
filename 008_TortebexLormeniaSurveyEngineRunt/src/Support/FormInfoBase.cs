/*
 * Subclasses supply the raw request through GetString and GetKeys, along with the browser and mode
 * flags, and most properties here are read afresh from those values on each access. A flag counts
 * as set when its value is non-empty, and numbers are parsed in the invariant culture. The survey
 * package entry is looked up from ProjectId and SurveyExecutionMode whenever it is used.
 * SetRespondentLangId uses that entry to fill langId and fallbackToDefaultLang, which subclasses
 * read.
 */
using System.Collections.Specialized;
using System.Globalization;
using System.Web;
using Tortebex.Framework.Node;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    /// <summary>
    /// Base of the form infos: answers the request-driven members of IFormInfo from the request
    /// values that GetString returns, under the names in RequestKeys, and resolves the respondent
    /// language against the survey package.
    /// </summary>
    public abstract class FormInfoBase
    {
        /// <summary>
        /// Language of the interview, set by SetRespondentLangId and zero until then.
        /// </summary>
        protected int langId;
        /// <summary>
        /// True when the requested language was not one of the survey's, in which case langId holds
        /// the default language instead.
        /// </summary>
        protected bool fallbackToDefaultLang;
        /// <summary>
        /// Override for RedoingQuestion; while it is null, the request value is used.
        /// </summary>
        private string _redoingQuestion;

        public abstract string GetString(string key);

        public abstract string[] GetKeys();

        public abstract string ProjectId { get; }

        public abstract LormeniaConstants.SurveyExecutionMode SurveyExecutionMode { get; }

        public abstract bool DynamicQuestionsEnabled { get; }

        public abstract ClientScriptSetting ScriptEnabled { get; }

        public abstract bool TouchEnabled { get; }

        public abstract bool GenericEnabled { get; }

        public abstract bool IsHierarchyApiRequest { get; }

        public abstract bool IsSafari2 { get; }

        public abstract bool IsIE { get; }

        public abstract int BrowserMajorVersion { get; }

        public abstract bool IsUpLevelBrowser { get; }

        public abstract string InlineSurveyCookieName { get; }

        public abstract bool IsLegacySearchableMultiRequest { get; }

        /// <summary>
        /// The language used when the requested one is not a language of the survey.
        /// </summary>
        protected virtual int GetDefaultLanguageId()
        {
            // A subclass may override this; the base reads DefaultLang from the cached package's
            // survey info.
            return SurveyPackageEntry.SurveyPackage.SurveyInfo.DefaultLang;
        }

        protected SurveyPackageCacheEntry SurveyPackageEntry
        {
            // Fetched from the cache on every access, keyed by project and execution mode.
            get { return SurveyPackageCache.GetSurveyPackageCacheEntry(ProjectId, SurveyExecutionMode); }
        }

        /// <summary>
        /// A language the survey does not have (such as -1 for none) is replaced by the default
        /// language, and FallbackToDefaultLang then lets the respondent's stored language win.
        /// </summary>
        protected void SetRespondentLangId(int respondentLangId)
        {
            // Example: with survey languages 9 and 7, a request for 12 sets the flag and takes
            // DefaultLang, while a request for 7 clears the flag and keeps 7.
            fallbackToDefaultLang = !SurveyPackageEntry.SurveyPackage.SurveyInfo.Languages.Contains(respondentLangId);
            langId = fallbackToDefaultLang ? GetDefaultLanguageId() : respondentLangId;
        }

        /// <summary>
        /// Null when the key is missing or its value is not a whole number.
        /// </summary>
        protected int? GetInt(string key)
        {
            int value;
            // Example: "42" gives 42, and " -42 " gives -42 because Integer allows surrounding
            // white space and a sign; "4.2", "1,000", values outside the int range and a missing
            // key all give null.
            return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : (int?)null;
        }

        private bool IsSet(string key)
        {
            // Any non-empty value counts as set, so "0" or "false" still reads as true.
            return !string.IsNullOrEmpty(GetString(key));
        }

        public bool HasDynamicQuestions
        {
            get { return IsSet(RequestKeys.HasDynamicQuestions); }
        }

        public bool IsInlineSurveyCallback
        {
            get { return IsSet(RequestKeys.InlineSurvey); }
        }

        public bool MobileEnabled
        {
            // A request is a mobile one if either touch or generic mobile rendering is on.
            get { return TouchEnabled || GenericEnabled; }
        }

        public bool IsInReviewingMode
        {
            get { return IsSet(RequestKeys.IsInReviewingMode); }
        }

        public string IdentityProviderUsername { get; set; }

        /// <summary>
        /// Only subclasses can set this; the base never changes it.
        /// </summary>
        public bool IsLoginPageRedirect { get; protected set; }

        public bool AdvancedWIFeaturesEnabled { get; protected set; }

        public string DynamicQuestionTrigger
        {
            get { return GetString(RequestKeys.DynamicQuestionTrigger); }
        }

        /// <summary>
        /// A dynamic question callback is the request a changed trigger question sends.
        /// </summary>
        public bool IsDynamicQuestionCallback
        {
            get { return IsSet(RequestKeys.DynamicQuestionTrigger); }
        }

        public bool IsLegacyDynamicListSearchRequest
        {
            get { return IsSet(RequestKeys.IsListSearch); }
        }

        public bool IsFastForward
        {
            // Two request keys can ask for fast forward, and either being set is enough.
            get { return IsSet(RequestKeys.FastForward) || IsSet(RequestKeys.IsFastForward); }
        }

        public string CallBlockState
        {
            get { return GetString(RequestKeys.CallBlockState); }
        }

        public string SkipState
        {
            get { return GetString(RequestKeys.SkipState); }
        }

        public string Loop
        {
            get { return GetString(RequestKeys.Loop); }
        }

        public string GoTo
        {
            get { return GetString(RequestKeys.GoTo); }
        }

        public string GoToCallBlock
        {
            get { return GetString(RequestKeys.GoToCallBlock); }
        }

        public string GoToQuestionId
        {
            get { return GetString(RequestKeys.GoToQuestionId); }
        }

        public string CurrentDefaultTheme
        {
            get { return GetString(RequestKeys.CurrentDefaultTheme); }
        }

        public EntityId CurrentPageMasterEntityId
        {
            get
            {
                var id = GetString(RequestKeys.CurrentPageMasterEntityId);
                // The id arrives URL-encoded and is decoded before the EntityId is built; an
                // absent or empty value gives null rather than an empty id.
                return string.IsNullOrEmpty(id) ? null : new EntityId(HttpUtility.UrlDecode(id));
            }
        }

        public string OverridePageMasterName
        {
            get { return GetString(RequestKeys.OverridePageMasterName); }
        }

        public string OverrideQuestionLayoutName
        {
            get { return GetString(RequestKeys.OverrideQuestionLayoutName); }
        }

        public string OverrideTemplateId
        {
            get { return GetString(RequestKeys.OverrideTemplateId); }
        }

        public string PanelPageReturnUrl
        {
            get { return GetString(RequestKeys.PanelPageReturnUrl); }
        }

        public string UserId
        {
            get { return GetString(RequestKeys.UserId); }
        }

        public string Passwd
        {
            get { return GetString(RequestKeys.Passwd); }
        }

        public string PoetId
        {
            get { return GetString(RequestKeys.PoetId); }
        }

        public string ProgressFractionStack
        {
            get { return GetString(RequestKeys.ProgressFractionStack); }
        }

        public int? RedirectCount
        {
            // Null when the value is absent or not a whole number, so callers can tell a missing
            // value from zero.
            get { return GetInt(RequestKeys.RedirectCount); }
        }

        public int? State
        {
            get { return GetInt(RequestKeys.State); }
        }

        public int SequenceNumber
        {
            // A missing or unparsable sequence number reads as 0.
            get { return GetInt(RequestKeys.SequenceNumber) ?? 0; }
        }

        /// <summary>
        /// A value set here wins over the one the request carries.
        /// </summary>
        public string RedoingQuestion
        {
            // Setting null makes the request value visible again.
            get { return _redoingQuestion ?? GetString(RequestKeys.RedoingQuestion); }
            set { _redoingQuestion = value; }
        }

        /// <summary>
        /// The parameters a script passed on a redirect, sent as one query string.
        /// </summary>
        public NameValueCollection UserParameters
        {
            get
            {
                var userParameters = GetString(RequestKeys.UserParams);
                // Example: "a=1&b=2" gives a=1 and b=2, and an empty or absent value gives an
                // empty collection rather than null.
                return string.IsNullOrEmpty(userParameters) ? new NameValueCollection() : HttpUtility.ParseQueryString(userParameters);
            }
        }

        public string SilverlightVersion
        {
            get { return null; }
        }

        public string FlashVersion
        {
            get { return null; }
        }
    }
}
