using System;
using System.Collections.Specialized;
using System.Text;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Framework.Node;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	/// <summary>
	/// Used for contain information about request.
	/// </summary>
	public interface IFormInfo
	{
		/// <summary>
		/// Indicates that current request is the searchable multi's result part request
		/// </summary>
		bool IsLegacySearchableMultiRequest { get; }

		/// <summary>
		/// Indicate if the request is a specified for dynamic lists search request
		/// </summary>
		bool IsLegacyDynamicListSearchRequest { get; }

		/// <summary>
		/// Indicate if the request is a specified for requesting search results by HTTP API methods
		/// </summary>
		bool IsSearchableAnswerListRequest { get; }

		/// <summary>
		/// Indicate if the request is a result for hierarchy API methods
		/// </summary>
		bool IsHierarchyApiRequest { get; }

		/// <summary>
		/// Device Information parsed from user agent string
		/// </summary>
		IDeviceInfo DeviceInfo { get; }

		/// <summary>
		/// Survey page rendering mode.
		/// </summary>
		SurveyPageRenderingMode InitialRenderingMode { get; }

		/// <summary>
		/// Chosen survey page rendering mode.
		/// This setting is used for choice of appropriate survey page scripts (with or without  desktop/touch plug-ins).
		/// Available rendering modes:
		///		<c>SurveyPageRenderingMode.Desktop</c>
		///		<c>SurveyPageRenderingMode.Touch</c>
		///		<c>SurveyPageRenderingMode.Mobile</c> (legacy, currently setting a touch)
		/// </summary>
		SurveyPageRenderingMode SurveyPageRenderingMode { get; }

		/// <summary>
		/// Indicates that survey has at least one dynamic question either in ocup for CAPI
		/// or in the ocup context in the current interview mode.
		/// Used for differentiation between "dynamic questions case" and clean user-attributes-only survey.
		/// </summary>
		bool HasDynamicQuestions { get; }

		/// <summary>
		/// Indicates that a question has updated during script execution
		/// </summary>
		bool TriggerHasUpdated { get; }

		/// <summary>
		/// Indicate that current request is dynamic question callback.
		/// </summary>
		bool IsDynamicQuestionCallback { get; }

		/// <summary>
		/// Indicate that current request is from inline survey page.
		/// </summary>
		bool IsInlineSurveyCallback { get; }

		/// <summary>
		/// Indicate that accessibility usage is in effect.
		/// </summary>
		bool UseAccessibleRendering { get; set; }

		/// <summary>
		/// Indicate that accessibility usage is set
		/// </summary>
		bool IsAccessibleRenderingSet { get; }

		/// <summary>
		/// Provide name of dq trigger question.
		/// </summary>
		string DynamicQuestionTrigger { get; }

		/// <summary>
		/// Indicate that current request is part from TEST-interview.
		/// </summary>
		bool IsTest { get; }

		/// <summary>
		/// Id of project. (null if it is not Oslo project)
		/// </summary>
		string ProjectId { get; }

		/// <summary>
		/// Obtain HTML-encoded value of any request of client by name.
		/// </summary>
		/// <param name="key">Name of value to retrieve.</param>
		/// <returns>HTML-encoded value.</returns>
		string GetString(string key);

		/// <summary>
		/// Obtain HTML-encoded value of any request of client.
		/// </summary>
		/// <returns>HTML-encoded value.</returns>
		string getAll();

		/// <summary>
		/// Respondent language id.
		/// </summary>
		int RespondentLangId { get; }
		/// <summary>
		/// Independent of RespondentLangId; the interface does not derive one from the other.
		/// </summary>
		bool FallbackToDefaultLang { get; }

		/// <summary>
		/// Gets a value indicating whether [touch enabled].
		/// </summary>
		/// <value><c>true</c> if [touch enabled]; otherwise, <c>false</c>.</value>
		bool TouchEnabled { get; }

		/// <summary>
		/// Gets a value indicating whether [generic enabled].
		/// </summary>
		/// <value><c>true</c> if [generic enabled]; otherwise, <c>false</c>.</value>
		bool GenericEnabled { get; }

		/// <summary>
		/// Gets a value indicating whether [mobile enabled].
		/// </summary>
		/// <value><c>true</c> if [mobile enabled]; otherwise, <c>false</c>.</value>
		bool MobileEnabled { get; }

		/// <summary>
		/// Redirect URL contained in GET or POST request 
		/// for external system.
		/// Only for WI.
		/// </summary>
		string ExternalRedirectUrl { get; }

		/// <summary>
		/// Gets a value indicating whether [generic SSO].
		/// </summary>
		/// <value><c>true</c> if [generic SSO]; otherwise, <c>false</c>.</value>
		bool GenericSso { get; }

		/// <summary>
		/// Gets a value indicating whether [external respondent].
		/// </summary>
		/// <value><c>true</c> if [external respondent]; otherwise, <c>false</c>.</value>
		bool ExternalRespondent { get; }

		/// <summary>
		/// Gets the external respondent SID.
		/// </summary>
		/// <value>The external respondent SID.</value>
		string ExternalRespondentSid { get; }

		/// <summary>
		/// Get amount of redirects unitll current moment.
		/// </summary>
		int? RedirectCount { get; }

		/// <summary>
		/// Respondent's unique id.
		/// </summary>
		int? RespondentId { get; }

		/// <summary>
		/// Whole state of the current survey page
		/// </summary>
		int? State { get; }

		/// <summary>
		/// Whether survey was opened in review mode.
		/// </summary>
		bool Forward { get; }

		/// <summary>
		/// Unique id of interview.
		/// </summary>
		int? Its { get; }

		/// <summary>
		/// Indicates that exit button on CATI client was pressed.
		/// </summary>
		bool IsConsoleExit { get; }

		/// <summary>
		/// the status number of an 'Exit' action from the CATI client
		/// </summary>
		int? DialStatus { get; }

		/// <summary>
		/// Already existed poet id if exist or null.
		/// </summary>
		string PoetId { get; }

		/// <summary>
		/// Current default theme for respondent. Can change from page to page. 
		/// Use SetAccessibleOverrideMaster to do it.
		/// </summary>
		string CurrentDefaultTheme { get; }

		/// <summary>
		/// Current page Master entity id.
		/// Used for the page layouts selection and page rendering.
		/// </summary>
		EntityId CurrentPageMasterEntityId { get; }

		/// <summary>
		/// Identifier of current web site accessibility theme
		/// </summary>
		string AccessibilityOverrideTheme { get; set; }

		/// <summary>
		/// Configure survey theme variable for using survey page accessible or normal mode
		/// </summary>
		void SetAccessibleOverrideMaster();

		/// <summary>
		/// Index of current loop iteration,
		/// </summary>
		string Loop { get; }

		/// <summary>
		/// Called block state for managing valid routing.
		/// </summary>
		string CallBlockState { get; }

		/// <summary>
		/// Skip state for managing valid routing.
		/// </summary>
		string SkipState { get; }

		/// <summary>
		/// Client-side scripting state flag
		/// </summary>
		ClientScriptSetting ScriptEnabled { get; }

		/// <summary>
		/// Current URL.
		/// </summary>
		string Url { get; }

		/// <summary>
		/// Current respondent's sid.
		/// </summary>
		string Sid { get; }

		/// <summary>
		/// Indicate that this is page in reviewing mode.
		/// </summary>
		bool IsInReviewingMode { get; }

		/// <summary>
		/// Encoding which must be used for all generated HTML output. This allows to send all encoded texts
		/// directly to the output without additional processing.
		/// All other HTML-related data must be either converted in to the outoput charset manually
		/// (see <see cref="TextEncoder.UTF8StringToEncoding"/>) or re-encoded into the utf-8 in order to be processed correctly.
		/// </summary>
		Encoding PageEncoding { get; }

		/// <summary>
		/// Contains URL for return to panel if UoI will be started from widget.
		/// </summary>
		string PanelPageReturnUrl { get; }

		/// <summary>
		/// safely-wrapped UserId
		/// </summary>
		string UserId { get; }

		/// <summary>
		/// Raw text representation of client password, usually obtained from `__passwd=xxx` parameter in the URL or from LoginEve.
		/// Attention: may contain any characters, please apply SafeGuard or manual checks for XSS depending on the context.
		/// </summary>
		string Passwd { get; }

		/// <summary>
		/// Identity provider username, used when Identity Provider is responsible for authentication.
		/// Identity Provider returns encrypted username that must be decrypted in software.
		/// </summary>
		string IdentityProviderUsername { get; set; }

		/// <summary>
		/// Indicate that current request is part from in memory interview.
		/// </summary>
		bool IsInMemoryGeneratedSurvey { get; }

		/// <summary>
		/// The interface does not make IsPreview, IsTest and IsInMemoryGeneratedSurvey mutually
		/// exclusive.
		/// </summary>
		bool IsPreview { get; }

		/// <summary>
		/// Normally background variables are not viewable in test interview. 
		/// This will cause the background variable & instruction toggle elements to appear regardless of permissions.
		/// </summary>
		bool HideBackgroundVariablesInTestMode { get; }

		/// <summary>
		/// Normally panel variables are not viewable in test interview. 
		/// This will cause the panel variable & instruction toggle elements to appear regardless of permissions.
		/// </summary>
		bool HidePanelVariablesInTestMode { get; }

		/// <summary>
		/// Normally hidden questions are not viewable in test interview. 
		/// This will cause the hidden question & instruction toggle elements to appear regardless of permissions.
		/// </summary>
		bool HideHiddenVariablesInTestMode { get; }

		/// <summary>
		/// User name for accessing User Override Interface (UoI) runtime.
		/// </summary>
		string OverridePageMasterName { get; }

		/// <summary>
		/// User question display style used by UoI
		/// </summary>
		string OverrideQuestionLayoutName { get; }

		/// <summary>
		/// survey theme id used to override current page master
		/// </summary>
		string OverrideTemplateId { get; }

		/// <summary>
		/// The question's ID to which 'FORWARD' request is made.
		/// </summary>
		string GoToQuestionId { get; }

		/// <summary>
		/// Zero or more user defined parameters,
		/// which are not mentioned in request ID's collection.
		/// </summary>
		NameValueCollection UserParameters { get; }

		/// <summary>
		/// Indicate whether backward is in process.
		/// </summary>
		string GoTo { get; }

		/// <summary>
		/// Indicate whether callStatement is going.
		/// </summary>
		string GoToCallBlock { get; }

		/// <summary>
		/// Interviewer's id.
		/// </summary>
		int? CapiInterviewerId { get; }

		/// <summary>
		/// Survey page's next number.
		/// </summary>
		int SequenceNumber { get; }

		/// <summary>
		/// FastForward Flag
		/// </summary>
		bool IsFastForward { get; }

		/// <summary>
		/// Used to introduce full backward-forward compatibility between
		/// version 11.1.1 and 11.2.0, and should be removed in the future
		/// version 12. See the change list for details.
		/// </summary>
		bool SuppressInterviewHistoryInvalidBackTo { get; }

		/// <summary>
		/// RequestType: GET or POST.
		/// </summary>
		RequestType RequestType { get; }

		/// <summary>
		/// QueryString of current request.
		/// </summary>
		string QueryString { get; }

		/// <summary>
		/// QueryString + Form of current request.
		/// </summary>
		string FormString { get; }

		/// <summary>
		/// Client IP-Address.
		/// </summary>
		string IPAddress { get; }

		/// <summary>
		/// Is browser with client is up level.
		/// </summary>
		bool IsUpLevelBrowser { get; }

		/// <summary>
		///  Gets a value indicating whether srcipt is supported.
		/// </summary>
		/// <value><c>true</c> if [script is supported]; otherwise, <c>false</c>.</value>
		bool IsScriptSupported { get; }

		/// <summary>
		/// checks if the SurveyAccess is Safari &lt; 3
		/// </summary>
		bool IsSafari2 { get; }

		/// <summary>
		/// checks if the SurveyAccess is IE
		/// </summary>
		bool IsIE { get; }

		/// <summary>
		/// Browser version of the Major version create by xwa
		/// </summary>
		int BrowserMajorVersion { get; }

		/// <summary>
		/// Indicates that survey has at least one dynamic question - either
		/// in ocup for CAPI or in the ocup context in the current interview mode.
		/// Used for differentiation between "dynamic questions case" and clean user-attributes-only survey.
		/// Additionally indicates whether dynamic questions are enabled in the current context.
		/// Used to skip dynamic questions processing if not specified in the current context.
		/// </summary>
		bool DynamicQuestionsEnabled { get; }

		/// <summary>
		/// Indicates whether advanced WI features are enabled in this interview context. 
		/// This mainly covers new knots and/or lastKnot-specific features.
		/// </summary>
		bool AdvancedWIFeaturesEnabled { get; }

		/// <summary>
		/// Execution mode object. 
		/// </summary>
		SurveyExecutionMode SurveyExecutionMode { get; }

		/// <summary>
		/// External test key.
		/// </summary>
		string ExternalQuickTestKey { get; }

		/// <summary>
		/// Key of the question for which '?' help is shown.
		/// </summary>
		string ExternalTestKey { get; }

		/// <summary>
		/// Request form.
		/// </summary>
		NameValueCollection RequestForm { get; }

		/// <summary>
		/// Indicate that request made from translator.
		/// </summary>
		bool IsFromTranslator { get; }

		/// <summary>
		/// Request host.
		/// Is used for cookies writing.
		/// </summary>
		string Host { get; }

		/// <summary>
		/// Indicates that https is used.
		/// </summary>
		bool IsSecureConnection { get; }

		/// <summary>
		/// The question's ID which respondent alreadyu answered, yet wants returned to revise.
		/// </summary>
		string RedoingQuestion { get; set; }

		/// <summary>
		/// Comma-separated string  of fractions
		/// </summary>
		string ProgressFractionStack { get; }

		/// <summary>
		/// Interviewer's id.
		/// </summary>
		int? CatiInterviewerId { get; }

		/// <summary>
		/// Get all keys.
		/// </summary>
		string[] GetKeys();

		/// <summary>
		/// Indicate which type of content should be created.
		/// </summary>
		SurveyPageContentType SurveyPageContentType { get; }

		/// <summary>
		/// Sample only state of current interview.
		/// </summary>
		SampleOnlyStateType SampleOnlyState { get; }

		/// <summary>
		/// Package version, used for processing interviews, imported from another interview mode.
		/// </summary>
		int? SurveyPackageVersion { get; }

		/// <summary>
		/// Gets the cookie to be used based on cookie type
		/// </summary>
		string InlineSurveyCookieName { get; }

		/// <summary>
		/// Got Silverlight version from user agent
		/// </summary>
		string SilverlightVersion { get; }

		/// <summary>
		/// Got Flash version from user agent
		/// </summary>
		string FlashVersion { get; }

		/// <summary>
		/// Get mobile layout values
		/// </summary>
		string TemporaryMobileLayoutSettings { get; }

		/// <summary>
		/// Returns the query parameters as a collection rather than the single string from
		/// QueryString. With a NameValueCollection, a key sent twice gives one entry, and Get
		/// returns its values joined by commas.
		/// </summary>
		NameValueCollection GetQueryParameters();

		/// <summary>
		/// StartContext key
		/// </summary>
		string StartContext { get; }

		/// <summary>
		/// Indicate that current request from Yahoo Connection Manager component (aka YUI scripts).
		/// </summary>
		bool IsYahooConnectionManagerRequest { get; }

		/// <summary>
		/// SSO user name
		/// </summary>
		string SingleSignOnUser { get; }

		/// <summary>
		/// Application path (without root part)
		/// </summary>
		string ApplicationPath { get; }

		/// <summary>
		/// Gets the URI.
		/// </summary>
		/// <value>The URI.</value>
		Uri Uri { get; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="IFormInfo"/> is backward.
		/// </summary>
		/// <value><c>true</c> if backward; otherwise, <c>false</c>.</value>
		bool Backward { get; }

		/// <summary>
		/// Respondent is created in ROUTER and has to move on instantaneously, 
		/// without click 'next' button.
		/// </summary>
		bool IsRouterRespondentCreation { get; }

		/// <summary>
		/// Redirection to the common login page caused by redirection logic.
		/// </summary>
		bool IsLoginPageRedirect { get; }

		/// <summary>
		/// User browser's vendor and version as it sent in HTTP request.
		/// </summary>
		string UserAgent { get; }

		/// <summary>
		/// Resolution of the user's OS.
		/// </summary>
		OperatingSystemInfo OperatingSystem { get; }

		/// <summary>
		/// Indicates that this is the request of the Digital Feedback component.
		/// </summary>
		bool IsDigitalFeedbackRequest { get; }

		/// <summary>
		/// Additional context of the Digital Feedback survey play request.
		/// </summary>
		string DigitalFeedbackContext { get; }

		/// <summary>
		/// domainOverride for Digital Feedback surveys
		/// </summary>
		string DomainOverride { get; }

	}
}
