/*
 * Holds the request and respondent settings for one survey page, together with the questions
 * placed on it, behind the IFormInfo interface. A form can be built empty, seeded with a few
 * defaults from a project id, test flag and language, or cloned from another IFormInfo through
 * CopyProperties. In the cloned case the source is kept, and answer lookups go to it. Questions
 * are added one at a time with AddQuestion, which links each one back to this form. They can then
 * be found by id, or read as strings through GetString, which walks answer lists and nested grid
 * questions. Several request-facing members return fixed or empty values instead of reading a live
 * request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using Tortebex.Framework.Node;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;

public class PageForm : IFormInfo {
    /// <summary>
    /// Filled by CopyProperties or created on the first read of DeviceInfo; it is null until one of
    /// those happens.
    /// </summary>
    private IDeviceInfo _deviceInfo;
    /// <summary>
    /// Set only by the copy constructor; when it is non-null, GetString answers from this source
    /// instead of from the questions added here.
    /// </summary>
    private readonly IFormInfo _previousFormInfo;

    /// <summary>
    /// Assigns the source's values to this form's properties one by one. IdentityProviderUsername,
    /// UserAgent, IsRouterRespondentCreation and IsLoginPageRedirect are not assigned here and keep
    /// whatever this form already held. The question list, ErrorMessages and InternalError are not
    /// taken over either.
    /// </summary>
    public void CopyProperties(IFormInfo pageForm) {
        // Reads through the source's DeviceInfo getter, so a PageForm source with no device info
        // yet creates and caches a default one at this point.
        _deviceInfo = pageForm.DeviceInfo;
        Sid = pageForm.Sid;
        State = pageForm.State;
        CallBlockState = pageForm.CallBlockState;
        SkipState = pageForm.SkipState;
        RespondentId = pageForm.RespondentId;
        ProjectId = pageForm.ProjectId;
        IsTest = pageForm.IsTest;
        Forward = pageForm.Forward;
        Backward = pageForm.Backward;
        Its = pageForm.Its;
        IsConsoleExit = pageForm.IsConsoleExit;
        DialStatus = pageForm.DialStatus;
        Loop = pageForm.Loop;
        RespondentLangId = pageForm.RespondentLangId;
        SequenceNumber = pageForm.SequenceNumber;
        IsFastForward = pageForm.IsFastForward;
        SuppressInterviewHistoryInvalidBackTo = pageForm.SuppressInterviewHistoryInvalidBackTo;
        GoToQuestionId = pageForm.GoToQuestionId;
        PoetId = pageForm.PoetId;
        Url = pageForm.Url;
        UserId = pageForm.UserId;
        Passwd = pageForm.Passwd;
        RequestType = pageForm.RequestType;
        PageEncoding = pageForm.PageEncoding;
        SurveyExecutionMode = pageForm.SurveyExecutionMode;
        IsInMemoryGeneratedSurvey = pageForm.IsInMemoryGeneratedSurvey;
        IsInReviewingMode = pageForm.IsInReviewingMode;

        // RedoingQuestion is taken over only when the source is fast-forwarding; otherwise this
        // form keeps its own value, which is null on a newly constructed instance.
        if (pageForm.IsFastForward) {
            RedoingQuestion = pageForm.RedoingQuestion;
        }

        SampleOnlyState = pageForm.SampleOnlyState;
        SurveyPackageVersion = pageForm.SurveyPackageVersion;
        IsScriptSupported = pageForm.IsScriptSupported;
        AdvancedWIFeaturesEnabled = pageForm.AdvancedWIFeaturesEnabled;
        HideBackgroundVariablesInTestMode = pageForm.HideBackgroundVariablesInTestMode;
        HidePanelVariablesInTestMode = pageForm.HidePanelVariablesInTestMode;
        HideHiddenVariablesInTestMode = pageForm.HideHiddenVariablesInTestMode;
        IsDynamicQuestionCallback = pageForm.IsDynamicQuestionCallback;
        IsInlineSurveyCallback = pageForm.IsInlineSurveyCallback;
        UseAccessibleRendering = pageForm.UseAccessibleRendering;
        AccessibilityOverrideTheme = pageForm.AccessibilityOverrideTheme;
        IsAccessibleRenderingSet = pageForm.IsAccessibleRenderingSet;
        IsLegacyDynamicListSearchRequest = pageForm.IsLegacyDynamicListSearchRequest;
        HasDynamicQuestions = pageForm.HasDynamicQuestions;
        TriggerHasUpdated = pageForm.TriggerHasUpdated;
        DynamicQuestionTrigger = pageForm.DynamicQuestionTrigger;
        Host = pageForm.Host;
        RedirectCount = pageForm.RedirectCount;
        IsSecureConnection = pageForm.IsSecureConnection;
        GoTo = pageForm.GoTo;
        GoToCallBlock = pageForm.GoToCallBlock;
        UserParameters = pageForm.UserParameters;
        ScriptEnabled = pageForm.ScriptEnabled;
        PanelPageReturnUrl = pageForm.PanelPageReturnUrl;
        FallbackToDefaultLang = pageForm.FallbackToDefaultLang;
        IsPreview = pageForm.IsPreview;
        OverridePageMasterName = pageForm.OverridePageMasterName;
        OverrideTemplateId = pageForm.OverrideTemplateId;
        CurrentDefaultTheme = pageForm.CurrentDefaultTheme;
        CurrentPageMasterEntityId = pageForm.CurrentPageMasterEntityId;
        OverrideQuestionLayoutName = pageForm.OverrideQuestionLayoutName;
        CapiInterviewerId = pageForm.CapiInterviewerId;
        CatiInterviewerId = pageForm.CatiInterviewerId;
        QueryString = pageForm.QueryString;
        FormString = pageForm.FormString;
        ExternalRespondentSid = pageForm.ExternalRespondentSid;
        ExternalRedirectUrl = pageForm.ExternalRedirectUrl;
        GenericSso = pageForm.GenericSso;
        ExternalRespondent = pageForm.ExternalRespondent;
        IPAddress = pageForm.IPAddress;
        IsUpLevelBrowser = pageForm.IsUpLevelBrowser;
        DynamicQuestionsEnabled = pageForm.DynamicQuestionsEnabled;
        IsSafari2 = pageForm.IsSafari2;
        IsIE = pageForm.IsIE;
        BrowserMajorVersion = pageForm.BrowserMajorVersion;
        ExternalQuickTestKey = pageForm.ExternalQuickTestKey;
        ExternalTestKey = pageForm.ExternalTestKey;
        IsFromTranslator = pageForm.IsFromTranslator;
        ProgressFractionStack = pageForm.ProgressFractionStack;
        InlineSurveyCookieName = pageForm.InlineSurveyCookieName;
        SilverlightVersion = pageForm.SilverlightVersion;
        FlashVersion = pageForm.FlashVersion;
        TemporaryMobileLayoutSettings = pageForm.TemporaryMobileLayoutSettings;
        StartContext = pageForm.StartContext;
        IsYahooConnectionManagerRequest = pageForm.IsYahooConnectionManagerRequest;
        SingleSignOnUser = pageForm.SingleSignOnUser;
        ApplicationPath = pageForm.ApplicationPath;
        Uri = pageForm.Uri;
        InitialRenderingMode = pageForm.InitialRenderingMode;
        SurveyPageRenderingMode = pageForm.SurveyPageRenderingMode;
        TouchEnabled = pageForm.TouchEnabled;
        GenericEnabled = pageForm.GenericEnabled;
        OperatingSystem = pageForm.OperatingSystem;
        IsDigitalFeedbackRequest = pageForm.IsDigitalFeedbackRequest;
        DigitalFeedbackContext = pageForm.DigitalFeedbackContext;
        DomainOverride = pageForm.DomainOverride;

    }

    #region Constructors

    /// <summary>
    /// Leaves every auto-property at its type default: null strings and references, false flags,
    /// zero numbers, and an empty question list.
    /// </summary>
    public PageForm() {
    }

    /// <summary>
    /// Copies first and then records the source. Because _previousFormInfo is readonly it can only
    /// be set in a constructor, so this is the one way to get a form whose GetString delegates.
    /// </summary>
    public PageForm(IFormInfo formInfo) {
        CopyProperties(formInfo);
        _previousFormInfo = formInfo;
    }

    public PageForm(string projectId, bool isTest, int respondentLangId) {
        ProjectId = projectId;
        IsTest = isTest;
        RespondentLangId = respondentLangId;
        Forward = true;
        AccessibilityOverrideTheme = string.Empty;
        Host = string.Empty;
        ScriptEnabled = VisualElements.ClientScriptSetting.SCRIPT_ENABLED_NO;
        CapiInterviewerId = 0;
        ExternalRespondentSid = string.Empty;
        ExternalRedirectUrl = string.Empty;
        IPAddress = "127.0.0.1";
        SurveyExecutionMode = LormeniaConstants.SurveyExecutionMode.Unknown;
        InlineSurveyCookieName = string.Empty;
        InitialRenderingMode = LormeniaConstants.SurveyPageRenderingMode.ShowCurrentPageWithBackwardNavigation;
        SurveyPageRenderingMode = LormeniaConstants.SurveyPageRenderingMode.ShowCurrentPageWithBackwardNavigation;
    }

    #endregion

    #region Public properties

    /// <summary>
    /// These three request kinds are fixed to false for this form.
    /// </summary>
    public bool IsLegacySearchableMultiRequest => false;

    public bool IsSearchableAnswerListRequest => false;

    public bool IsHierarchyApiRequest => false;

    public LormeniaConstants.SurveyPageRenderingMode InitialRenderingMode { get; set; }

    public LormeniaConstants.SurveyPageRenderingMode SurveyPageRenderingMode { get; set; }

    /// <summary>
    /// Lazily builds a device descriptor from the literal platform "windows" and the desktop and
    /// touch user-agent patterns from configuration. It then caches it in _deviceInfo, so later
    /// reads return the same object.
    /// </summary>
    public IDeviceInfo DeviceInfo => _deviceInfo ?? (_deviceInfo = new DeviceInfo("windows", Core.Common.LormeniaCfgSettings.UserAgentRegExDesktop, Core.Common.LormeniaCfgSettings.UserAgentRegExTouchDevice));
    public string RedoingQuestion { get; set; }
    /// <summary>
    /// Has a private setter, so after construction it changes only via CopyProperties; the same
    /// holds for every property here declared with private set.
    /// </summary>
    public bool IsInReviewingMode { get; private set; }

    #endregion

    #region Public functions

    /// <summary>
    /// Sets the question's back-reference to this form before appending it. No duplicate-id check
    /// is made, so FindQuestion and GetString return whichever matching question was added first.
    /// </summary>
    public void AddQuestion(QuestionBase q) {
        q.PageForm = this;
        _questions.Add(q);
    }

    public bool HideBackgroundVariablesInTestMode { get; private set; }
    public bool HidePanelVariablesInTestMode { get; private set; }
    public bool HideHiddenVariablesInTestMode { get; private set; }
    public Exception InternalError { get; set; }
    /// <summary>
    /// True exactly when an exception has been stored in InternalError.
    /// </summary>
    public bool HasInternalError => InternalError != null;

    #endregion

    /// <summary>
    /// Non-generic list holding QuestionBase items in insertion order; AddQuestion is the only
    /// member that appends to it.
    /// </summary>
    private readonly ArrayList _questions = new();

    /// <summary>
    /// Scans top-level questions in order. For each one it first compares the question's own id; if
    /// that fails and the question is a Grid3dQuestion, it asks the grid for a nested question with
    /// that id. Returns null when nothing matches, including on an empty form.
    /// </summary>
    public QuestionBase FindQuestion(string questionId) {
        foreach (QuestionBase q in _questions) {
            if (q.QuestionId == questionId) {
                return (QuestionBase)q;
            }

            if (q is Grid3dQuestion g) {
                var sub = g.GetQuestion(questionId);
                if (sub != null) {
                    return sub;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Builds a new typed array from the list on every read, so callers get a snapshot that does
    /// not change when questions are added later.
    /// </summary>
    public QuestionBase[] Questions => (QuestionBase[])_questions.ToArray(typeof(QuestionBase));

    public ErrorMessage[] ErrorMessages { get; set; }

    /// <summary>
    /// False when ErrorMessages is null as well as when it is an empty array.
    /// </summary>
    public bool HasErrors => ErrorMessages != null && ErrorMessages.Length > 0;

    public bool IsDynamicQuestionCallback { get; set; }

    public bool IsInlineSurveyCallback { get; private set; }

    public virtual bool UseAccessibleRendering { get; set; }

    public string AccessibilityOverrideTheme { get; set; }

    public bool IsAccessibleRenderingSet { get; private set; }

    public bool IsLegacyDynamicListSearchRequest { get; private set; }

    public bool HasDynamicQuestions { get; private set; }

    public bool TriggerHasUpdated { get; private set; }

    public string DynamicQuestionTrigger { get; private set; }

    public bool IsTest { get; private set; }

    public string ProjectId { get; private set; }

    #region GetString

    /// <summary>
    /// With a source form recorded by the copy constructor, the lookup is passed to it and this
    /// form's own questions are ignored. Otherwise the recursive overload searches a snapshot of
    /// Questions. A miss is written to the trace output and returns null.
    /// </summary>
    public string GetString(string key) {

        if (_previousFormInfo != null) {
            return _previousFormInfo.GetString(key);
        }

        var found = false;
        var result = GetString(key, Questions, false, out found);

        if (!found) {
            Trace.WriteLine("Unknown key " + key);
        }
        return result;
    }

    /// <summary>
    /// Resolves a key to a string value. A question id yields the question's Value, an answer
    /// declarator id yields that answer's Value, and in other mode it yields the answer's
    /// OtherValue. Grid3dQuestion items are searched recursively through their sub-questions. The
    /// found flag tells a real null value apart from an unknown key.
    /// </summary>
    private static string GetString(string key, IEnumerable<QuestionBase> questions, bool isOther, out bool found) {
        // Throws for a null sequence; the public overload passes the array from Questions, which
        // is never null.
        if (questions == null) {
            throw new ArgumentNullException(nameof(questions));
        }

        found = true;

        // A key ending in _other is first tried as an other-text lookup on the key with the suffix
        // cut off. For example, "Q5_other" searches for declarator "Q5" and, if an answer with
        // that id exists, returns its OtherValue. If that fails, the full key is searched normally
        // below. The isOther guard stops a key like "a_other_other" from being stripped twice.
        if (!isOther && key.EndsWith("_other")) {
            var foundOther = false;
            var other = GetString(key.Substring(0, key.Length - "_other".Length), questions, true, out foundOther);
            if (foundOther) {
                return other;
            }
        }

        foreach (var q in questions) {
            // A matching question id ends the search at once. Only single, open and hierarchy
            // questions carry a direct value, so for any other type the key is reported as not
            // found, even if a later question could match it.
            if (key == q.QuestionId) {
                if (q is SingleQuestion sq) {
                    return sq.Value;
                }

                if (q is OpenQuestion oq) {
                    return oq.Value;
                }

                if (q is HierarchyQuestion hq) {
                    return hq.Value;
                }

                found = false;
                return null;
            }

            // In other mode a grid's own declarator ids are checked first, returning the
            // OtherValue. In either mode the grid's sub-questions are then searched with the same
            // mode, and the search moves on to the next question only if nothing was found inside.
            if (q is Grid3dQuestion g) {
                if (isOther && g.ContainsDeclaratorId(key)) {
                    return GetStringFromQuestion(g, key, true);
                }

                var recFound = false;
                var recValue = GetString(key, g.Questions, isOther, out recFound);
                if (recFound) {
                    return recValue;
                }
            } else {
                // Declarator ids of non-grid answer lists are matched here. ContainsDeclaratorId
                // is checked before the answer is fetched, so GetStringFromQuestion is reached
                // only for an existing declarator.
                if (q is QuestionWithAnswers qa) {
                    if (qa.ContainsDeclaratorId(key)) {
                        return GetStringFromQuestion(qa, key, isOther);
                    }
                }
            }
        }

        found = false;
        return null;
    }

    /// <summary>
    /// Picks the answer's main value or its other-text value according to isOther; both callers
    /// check first that the declarator id exists.
    /// </summary>
    private static string GetStringFromQuestion(QuestionWithAnswers qa, string key, bool isOther) {
        if (!isOther) {
            return qa.GetAnswerFromDeclaratorId(key).Value;
        }

        return qa.GetAnswerFromDeclaratorId(key).OtherValue;
    }
    #endregion

    public string Host { get; private set; }

    public bool IsSecureConnection { get; private set; }

    public int? RespondentId { get; set; }

    public int? State { get; set; }

    public bool Forward { get; private set; }

    public string PoetId { get; private set; }

    public string GoToQuestionId { get; set; }

    public NameValueCollection UserParameters { get; set; }

    public string GoTo { get; set; }

    public string GoToCallBlock { get; set; }

    public void SetAccessibleOverrideMaster() {
    }

    public string Loop { get; set; }

    public string CallBlockState { get; set; }

    public string SkipState { get; private set; }

    public VisualElements.ClientScriptSetting ScriptEnabled { get; private set; }

    public string Url { get; private set; }

    public string Sid { get; set; }

    public string PanelPageReturnUrl { get; private set; }

    public string UserId { get; private set; }

    public string Passwd { get; private set; }

    public string IdentityProviderUsername { get; set; }

    /// <summary>
    /// Returns an empty string regardless of form contents.
    /// </summary>
    public string getAll() {
        return "";
    }

    public int RespondentLangId { get; private set; }

    public bool FallbackToDefaultLang { get; private set; }

    public bool TouchEnabled { get; private set; }

    public bool GenericEnabled { get; private set; }

    /// <summary>
    /// True when either touch or generic mobile support is on.
    /// </summary>
    public bool MobileEnabled => TouchEnabled || GenericEnabled;

    public bool IsInMemoryGeneratedSurvey { get; private set; }

    public bool IsPreview { get; private set; }

    public System.Text.Encoding PageEncoding { get; private set; }

    public string OverridePageMasterName { get; private set; }

    public string OverrideTemplateId { get; private set; }

    public string CurrentDefaultTheme { get; private set; }

    public EntityId CurrentPageMasterEntityId { get; private set; }

    public string OverrideQuestionLayoutName { get; private set; }

    public int? CapiInterviewerId { get; private set; }

    public int? CatiInterviewerId { get; private set; }

    public int SequenceNumber { get; set; }

    public bool IsFastForward { get; private set; }

    public bool SuppressInterviewHistoryInvalidBackTo { get; set; }

    public RequestType RequestType { get; set; }

    public string QueryString { get; private set; }

    public string FormString { get; private set; }

    public string ExternalRespondentSid { get; set; }

    public string ExternalRedirectUrl { get; private set; }

    public bool GenericSso { get; private set; }

    public bool ExternalRespondent { get; set; }

    public string IPAddress { get; private set; }

    public string[] GetKeys() {
        // RequestForm is a new empty collection on each read, so this yields its AllKeys, which is
        // an empty array.
        return RequestForm.AllKeys;
    }

    /// <summary>
    /// Fixed to Html for every form.
    /// </summary>
    public SurveyPageContentType SurveyPageContentType => SurveyPageContentType.Html;

    public DataCarriers.Common.SampleOnlyStateType SampleOnlyState { get; private set; }

    public bool IsUpLevelBrowser { get; private set; }

    public bool DynamicQuestionsEnabled { get; set; }

    public bool IsSafari2 { get; private set; }

    public bool IsIE { get; private set; }

    public int BrowserMajorVersion { get; private set; }

    public bool AdvancedWIFeaturesEnabled { get; set; }

    public bool IsScriptSupported { get; private set; }

    public LormeniaConstants.SurveyExecutionMode SurveyExecutionMode { get; set; }

    public string ExternalQuickTestKey { get; private set; }

    public string ExternalTestKey { get; private set; }

    /// <summary>
    /// Returns a new, empty collection on every access, so values added to a returned instance are
    /// not seen by later reads.
    /// </summary>
    public NameValueCollection RequestForm => new();

    public bool IsFromTranslator { get; private set; }

    public int? Its { get; set; }

    public bool IsConsoleExit { get; set; }

    public int? DialStatus { get; private set; }

    public int? RedirectCount { get; private set; }

    public string ProgressFractionStack { get; private set; }

    public int? SurveyPackageVersion { get; private set; }

    public virtual string InlineSurveyCookieName { get; private set; }

    public string SilverlightVersion { get; private set; }

    public string FlashVersion { get; private set; }

    public string TemporaryMobileLayoutSettings { get; private set; }

    /// <summary>
    /// Likewise returns a fresh empty collection on each call.
    /// </summary>
    public NameValueCollection GetQueryParameters() {
        return new NameValueCollection();
    }

    public string StartContext { get; private set; }

    public bool IsYahooConnectionManagerRequest { get; private set; }

    public string SingleSignOnUser { get; private set; }

    public string ApplicationPath { get; set; }

    public Uri Uri { get; private set; }

    public bool Backward { get; private set; }

    public bool IsRouterRespondentCreation { get; set; }

    public string UserAgent { get; private set; }

    public OperatingSystemInfo OperatingSystem { get; private set; }

    public bool IsDigitalFeedbackRequest { get; set; }

    public string DigitalFeedbackContext { get; private set; }

    public bool IsLoginPageRedirect { get; set; }

    public string DomainOverride { get; private set; }
}
