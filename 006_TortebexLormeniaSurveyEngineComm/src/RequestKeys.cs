namespace Tortebex.Lormenia.SurveyEngine.Common
{
	/// <summary>
	/// All exist request key are stored as constans here.
	/// </summary>
	public static class RequestKeys
	{
		/// <summary>
		/// Contains name of the dynamic question, which has to be re-displayed as a result of inner recalculations
		/// occurred while processing and validating the page.
		/// </summary>
		public const string DynamicQuestionTrigger = "__dqtrigger";

		/// <summary>
		/// The key indicate that the current request is request for searchable multi's "search API".
		/// </summary>
		public const string IsListSearch = "__islistsearch";

		/// <summary>
		/// boolean value added to url when a question has updated during script execution
		/// </summary>
		public const string TriggerHasUpdated = "__triggerhasupdated";

		/// <summary>
		/// Contains id of the question, to which respondent must be returned.
		/// </summary>
		public const string GoToQuestionId = "__qid";

		/// <summary>
		/// Contains id of the question, to which respondent wants go to.
		/// </summary>
		public const string GoTo = "__goto";

		/// <summary>
		/// Contains id of callStatement, which needs to be processed.
		/// </summary>
		public const string GoToCallBlock = "__gotoCallBlock";

		/// <summary>
		/// Indicates that survey has at least one dynamic question either in ocup for CAPI
		/// or in the ocup context in the current interview mode.
		/// Used for differentiation between "dynamic questions case" and clean user-attributes-only survey.
		/// </summary>
		public const string HasDynamicQuestions = "__hasdq";

		/// <summary>
		/// Indicates, that respondent is allowed to look through already answered questions.
		/// </summary>
		public const string IsInReviewingMode = "__reviewing";

		/// <summary>
		/// FastForward flag
		/// </summary>
		public const string IsFastForward = "__fastforward";

		/// <summary>
		/// survey theme name
		/// </summary>
		public const string CurrentDefaultTheme = "__theme";

		/// <summary>
		/// Master Entity Id selected for rendering page.
		/// </summary>
		public const string CurrentPageMasterEntityId = "__pagemasterid";

		/// <summary>
		/// Indicates, that respondent is "answering" the question for the second time.
		/// </summary>
		public const string RedoingQuestion = "__redoing";

		/// <summary>
		/// The loopId-count string.
		/// Contains id of the loop operator and count of the loop iteration.
		/// </summary>
		public const string Loop = "__loop";

		/// <summary>
		/// Call block state key
		/// </summary>
		public const string CallBlockState = "__callblockstate";

		/// <summary>
		/// Contains info about skip that was evaluated to true on previous survey page.
		/// CAPI only.
		/// </summary>
		public const string SkipState = "__skipstate";

		/// <summary>
		/// survey theme's pagemaster name
		/// </summary>
		public const string OverridePageMasterName = "__pagemastername";

		/// <summary>
		/// survey theme's QuestionLayout property
		/// </summary>
		public const string OverrideQuestionLayoutName = "__questionlayoutname";

		/// <summary>
		/// survey theme id for overriding
		/// </summary>
		public const string OverrideTemplateId = "templateid";

		/// <summary>
		/// return to page url after clicking Resume button on panel
		/// </summary>
		public const string PanelPageReturnUrl = "__returnurl";

		/// <summary>
		/// respondent's UserId
		/// </summary>
		public const string UserId = "__userid";

		/// <summary>
		/// respondent's password, used in email invitations
		/// </summary>
		public const string Passwd = "__passwd";

		/// <summary>
		/// Contains the ID of active survey page panel.
		/// </summary>
		public const string PoetId = "__poetid";

		/// <summary>
		/// Contains the last request sequence number.
		/// </summary>
		public const string SequenceNumber = "__seqno";

		/// <summary>
		/// Key, which stored the whole state of the survey page for the respondent.
		/// State here is the metadata allowing to reproduce the rendering of the page
		/// in the certain state.
		/// Used at redirect to defend from direct links flood.
		/// </summary>
		public const string State = "__state";

		/// <summary>
		/// Redirect counter.
		/// Used at redirect.
		/// </summary>
		public const string RedirectCount = "__rc";

		/// <summary>
		/// Contains stack of progress on survey pages
		/// </summary>
		public const string ProgressFractionStack = "__progressfraction";

		/// <summary>
		/// Key of the value, which stored the survey's sid.
		/// </summary>
		public const string Sid = "__sid__";

		/// <summary>
		/// Force desktop rendering flag
		/// </summary>
		public const string ForceDesktopRendering = "__fdr";

		/// <summary>
		/// rendering mode setting
		/// </summary>
		public const string RenderingMode = "__rm";

		/// <summary>
		/// Language switching key.
		/// </summary>
		public const string Language = "l";

		/// <summary>
		/// User's browser screen resolution
		/// </summary>
		public const string ScreenResolution = "__sres";

		/// <summary>
		/// Key of the value, used to store external test key.
		/// </summary>
		public const string ExternalQuickTestKey = "__qtkey";

		/// <summary>
		/// survey theme id
		/// </summary>
		public const string ThemeId = "__themeId";

		/// <summary>
		/// starting context for WI sessions
		/// </summary>
		public const string StartContext = "__startcontext";

		/// <summary>
		/// The survey page content type, which is getting from the SurveyPageContentType enumeration.
		/// </summary>
		public const string SurveyPageContentType = "__ContentType";

		/// <summary>
		/// Key for external SID
		/// </summary>
		public const string ExternalRespondentSid = "__extsid__";

		/// <summary>
		/// Respondent Id
		/// </summary>
		public const string RespondentId = "r";

		/// <summary>
		/// Respondent Sid
		/// </summary>
		public const string RespondentSid = "s";

		/// <summary>
		/// Interviewer id (CAPI).
		/// </summary>
		public const string CapiInterviewerId = "__capiinterviewerid";

		/// <summary>
		/// Interviewer id (CATI).
		/// </summary>
		public const string CatiInterviewerId = "__catiinterviewerid";

		/// <summary>
		/// Interview timestamp.
		/// </summary>
		public const string Its = "__its";

		/// <summary>
		/// Exit button clicked flag
		/// </summary>
		public const string ExitButton = "__btnexit";

		/// <summary>
		/// Status code for exit button
		/// </summary>
		public const string ExitConsole = "__consoleExit";

		/// <summary>
		/// dial status for CATI interviews
		/// </summary>
		public const string DialStatus = "__dialstatus";

		/// <summary>
		/// Accessibility theme parameter
		/// </summary>
		public const string AccessibilityOverrideTheme = "__accoverride";

		/// <summary>
		/// Accessible rendering flag
		/// </summary>
		public const string UseAccessibleRendering = "__acc";

		/// <summary>
		/// Key for the client-side scripting state flag
		/// </summary>
		public const string ScriptEnabled = "script__enabled__";

		/// <summary>
		/// Sample only state
		/// </summary>
		public const string SampleOnlyState = "__sampleonlystate";

		/// <summary>
		/// Package version
		/// </summary>
		public const string SurveyPackageVersion = "__version";

		/// <summary>
		/// Name of the method called in the last request
		/// </summary>
		public const string RequiredMethod = "__requiredmethod";

		/// <summary>
		/// Last loop iteration when ocup.
		/// </summary>
		public const string LoopOptimized = "__loopoptimized";

		/// <summary>
		/// Previous page's progress fraction
		/// </summary>
		public const string PrevPageProgress = "__prevPageProgress";

		/// <summary>
		/// Loop's progress fraction stack
		/// </summary>
		public const string LoopProgress = "__loopProgress";

		/// <summary>
		/// Navigation button's stack
		/// </summary>
		public const string NavigationButtonStack = "__navigationButtonStack";

		/// <summary>
		/// Fixed time values of respondent's Properties
		/// </summary>
		public const string InitialRespondentValues = "__initialRespondentValues";

		/// <summary>
		/// Fixed time values of respondent's Response Properties
		/// </summary>
		public const string InitialResponseValues = "__initialResponseValues";

		/// <summary>
		/// Fixed time values of respondent's Response Control Properties
		/// </summary>
		public const string InitialResponseControlValues = "__initialResponseControlValues";

		/// <summary>
		/// Initial ResponseId of interview (used when persisting ResponseId is disabled)
		/// </summary>
		public const string InitialResponseId = "__initialResponseId";

		/// <summary>
		/// Every key in this class is a const, so its string is compiled into each calling
		/// assembly. Changing a value means rebuilding those assemblies, and it changes the
		/// parameter name that requests must carry. Most keys start with "__", but Language,
		/// RespondentId, RespondentSid, OverrideTemplateId, TemporaryMobileLayoutSettings and
		/// ScriptEnabled do not. A check for that prefix alone therefore misses some engine keys.
		/// </summary>
		public const string PanelistId = "__panelistid";

		/// <summary>
		/// interview channel specifying the channel the respondent are using right now.
		/// </summary>
		public const string Channel = "__channel";

		/// <summary>
		/// force appointment
		/// </summary>
		public const string ForceAppointment = "__forceappointment";

		/// <summary>
		/// Call transfer configuration for CATI interviews
		/// </summary>
		public const string CatiCallTransferConfiguration = "__catiCallTransferConfiguration";

		/// <summary>
		/// Indicates that XWA is in end block processing..
		/// </summary>
		public const string IsInEndBlock = "__isInEndBlock";

		/// <summary>
		/// Sound file name for CATI and WI interviews.
		/// must refer to full filename
		/// </summary>
		public const string SoundFileName = "__soundFileName";

		/// <summary>
		/// For CATI and WI
		/// true = sound should start playing automatically
		/// false = sound should not start playing automatically
		/// </summary>
		public const string AutoStartPlaying = "__autoStartPlaying";

		/// <summary>
		/// login token
		/// </summary>
		public const string LoginCredentials = "__loginCredentials";

		/// <summary>
		/// cookie expiration.
		/// </summary>
		public const string Expires = "__expires";

		/// <summary>
		/// Resume, Enter and Exit are three separate parameters. Requests are read by name, so no
		/// two keys in this class may share a string.
		/// </summary>
		public const string Resume = "__resume";

		/// <summary>
		/// Whether survey to be opened in review mode or not.
		/// </summary>
		public const string Enter = "__enter";

		/// <summary>
		/// This key is not ExitButton ("__btnexit") or ExitConsole ("__consoleExit"). Each of the
		/// three is read under its own name.
		/// </summary>
		public const string Exit = "__exit";

		public const string UserParams = "__userparams";

		/// <summary>
		/// Request came from `next` button.
		/// </summary>
		public const string Forward = "__fwd";

		/// <summary>
		/// Request to go back pressed.
		/// </summary>
		public const string Back = "__bck";

		/// <summary>
		/// This string differs from IsFastForward ("__fastforward"). The two keys are not
		/// interchangeable, and renaming one leaves the other untouched.
		/// </summary>
		public const string FastForward = "__fafwd";

		public const string InMemoryTest = "__inmemorytest";

		public const string InlineSurvey = "__inline_survey";

		public const string RegenerateInMemory = "__regenerateinmemory";

		/// <summary>
		/// The matching IFormInfo member is IsFromTranslator.
		/// </summary>
		public const string FromTranslator = "__ft";

		/// <summary>
		/// These three test-mode keys have the same names as the IFormInfo flags that expose them.
		/// </summary>
		public const string HideBackgroundVariablesInTestMode = "__hideBackgroundInTestMode";

		public const string HidePanelVariablesInTestMode = "__hidePanelInTestMode";

		public const string HideHiddenVariablesInTestMode = "__hideHiddenInTestMode";

		/// <summary>
		/// External test key.
		/// </summary>
		public const string ExternalTestKey = "__etk";

		/// <summary>
		/// Parameter containing mobile layout settings stored in serialized form at client-side
		/// </summary>
		public const string TemporaryMobileLayoutSettings = "tml";

		/// <summary>
		/// FinalItsValue for CATI
		/// </summary>
		public const string ItsFinal = "__itsFinal";

		/// <summary>
		/// FinalStatusValue for CATI
		/// </summary>
		public const string StatusFinal = "__statusFinal";

		/// <summary>
		/// FinalInterviewDuration for CATI
		/// </summary>
		public const string InterviewDurationFinal = "__interviewDurationFinal";

		public const string SinglePage = "__singlePage";

		/// <summary>
		/// Digital Feedback flag parameter
		/// </summary>
		public const string DigitalFeedback = "__digital_feedback";

		/// <summary>
		/// Digital Feedback context parameter
		/// </summary>
		public const string DigitalFeedbackContext = "__digital_feedback_ctx";

		/// <summary>
		/// These keys use mixed case after the prefix, like "__consoleExit" and "__themeId". Keep
		/// the exact casing wherever they are looked up by name.
		/// </summary>
		public const string CatiScreenRecordingEnabled = "__catiScreenRecordingEnabled";

		public const string ReadRespondentFromCookie = "__readRespondentFromCookie";

		/// <summary>
		/// Same name as IFormInfo.DomainOverride, which is documented for Digital Feedback surveys.
		/// </summary>
		public const string DomainOverride = "__domainOverride";

		public const string CatiReload = "__catiReload";
	}
}
