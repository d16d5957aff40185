/*
 * Declares the survey operations passed to IUserCodeFactory.Create, together with form info. They
 * cover respondent URLs and redirects, form and answer lookups, quota and chart counts, and
 * respondent and Cati call state. They also cover page and question error messages with validation
 * flags, panelist credits and panel variables, mail, device and offline values, and notifications.
 * Many timestamps and ids are nullable, so callers must handle null instead of a default value.
 * Overloads usually add filters, loop qualifiers or extra field arrays to a simpler call with the
 * same name.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using Lormenia.Extensibility.Framework;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext;
using Tortebex.Framework.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	[SuppressMessage("ReSharper", "CSharpWarnings::CS1591", Justification = "No need to document this class.")]
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public interface IScriptSupport
	{
		/// <summary>
		/// The three respondent URL members share one parameter list: an id, a call-block flag,
		/// loop qualifiers as an untyped ArrayList and a user parameter string. One returns the
		/// URL, one redirects and returns nothing, and one returns the Cati form.
		/// </summary>
		string GetRespondentUrl(string id, bool isCallblock, ArrayList loopQual, string userParameters);
		void RedirectToRespondentUrl(string id, bool isCallblock, ArrayList loopQual, string userParameters);
		string GetCatiRespondentUrl(string id, bool isCallblock, ArrayList loopQual, string userParameters);
		/// <summary>
		/// A second GetForm overload further down adds loop qualifiers to the ident lookup.
		/// FormExists takes the same ident and returns a bool.
		/// </summary>
		IExprObj GetForm(string ident);
		bool FormExists(string ident);
		void StartCatiAudioPlayback(string filename, bool autoplay);
		/// <summary>
		/// The position argument chooses which answer is returned. GetFirstAnswer is the
		/// one-argument shortcut, and GetAnswerOrder returns the whole order as a SurveyArrayList.
		/// </summary>
		IExprObj GetNthAnswer(string ident, int position);
		IExprObj GetFirstAnswer(string ident);
		SurveyArrayList GetAnswerOrder(string ident);		
		IExprObj GetForm(string ident, ArrayList loopQualifyer);
		Set GetFormPrecodes(string ident);
		/// <summary>
		/// QuotaFull, QuotaCount and QuotaTarget all key on a quota name, while ChartCount keys on
		/// a chart name instead.
		/// </summary>
		bool QuotaFull(string quotaName);

		bool IsEmail(string arg);

		/// <summary>
		/// The allowEmpty flag lets the caller decide whether an empty argument is accepted. The
		/// one-argument overload leaves that choice to the implementation.
		/// </summary>
		bool IsEmail(string arg, bool allowEmpty);

		int QuotaCount(string quotaName);

		int ChartCount(string chartName);

		int QuotaTarget(string quotaName);

		int CurrentRespondentId { get; }

		string CurrentRespondentSecurityId { get; }

		int CurrentRespondentLanguage { get; }

		string CurrentProjectId { get; }

		int CurrentState { get; }

		string CurrentFormId { get; }

		bool IsForward { get; }

		/// <summary>
		/// Both interview timestamps are nullable DateTime values, so reads must check HasValue
		/// before use.
		/// </summary>
		System.DateTime? InterviewStart { get; }

		System.DateTime? InterviewEnd { get; }

		string Status { get; set; }

		/// <summary>
		/// Its is a read-write nullable int. AddRespondentToCati takes its as a plain, non-nullable
		/// int.
		/// </summary>
		int? Its { get; set; }

		string GetRespondentValue(string ident);
		void SetRespondentValue(string ident, string value);
		/// <summary>
		/// The parameterless setters let the implementation pick the time, and this overload takes
		/// an explicit start date. Each of the three returns a DateTime.
		/// </summary>
		System.DateTime SetInterviewStart();
		System.DateTime SetInterviewStart(System.DateTime startDate);
		System.DateTime SetInterviewEnd();
		void AddRespondentToCati(int its);

		/// <summary>
		/// maskCode is a params array, so callers may pass zero or more codes after cellsCount
		/// without building an array themselves.
		/// </summary>
		string[] GetLeastFilledQuotaCodes(string quotaName, int cellsCount, params string[] maskCode);

		bool IsInRdgMode { get; }

		bool IsInProductionMode { get; }

		bool DynamicQuestionsEnabled { get; }

		bool IsDynamicQuestionCallback { get; }

		bool IsInlineSurveyCallback { get; }

		bool AdvancedWIFeaturesEnabled { get; }

		Tortebex.Lormenia.SurveyChannels SurveyChannel { get; }

		SurveyPageContentType SurveyPageContentType { get; }

		/// <summary>
		/// Filter and SearchableMultiFilter share the same formId plus prefix signature, and both
		/// return a Set.
		/// </summary>
		Set Filter(string formId, string prefix);
		Set SearchableMultiFilter(string formId, string prefix);
		void Redirect(string url, bool noExit);
		void Redo(string questionId);
		void RaiseUserError(int errorType);

		/// <summary>
		/// Error text has two scopes, page and question, and each scope has clear, set and append.
		/// Set and append take a language id with every message.
		/// </summary>
		void ClearErrorMessage();
		void SetErrorMessage(int languageId, string message);
		void AppendErrorMessage(int languageId, string message);

		void ClearQuestionErrorMessage();
		void SetQuestionErrorMessage(int languageId, string message);
		void AppendQuestionErrorMessage(int languageId, string message);

		/// <summary>
		/// The Has...Error properties are read-only booleans, one for each kind of validation
		/// error.
		/// </summary>
		bool HasQuestionErrors { get; }

		bool HasMissingRequiredError { get; }

		bool HasExclusivityError { get; }

		bool HasSizeError { get; }

		bool HasNotSpecifiedError { get; }

		bool HasNotSelectedError { get; }

		bool HasRankError { get; }

		bool HasNumericError { get; }

		bool HasXssSafeError { get; }

		bool HasPrecisionError { get; }

		bool HasScaleError { get; }

		bool HasPasswordError { get; }

		bool HasRangeError { get; }

		bool HasMultiItemsSelectedError { get; }

		bool HasDateError { get; }

		string ErrorTemplate(string templateSpecification);

		/// <summary>
		/// These four checks each take a candidate value and return a bool for whether it is
		/// already taken. IsFieldValueTaken also names the field to check.
		/// </summary>
		[SuppressMessage("ReSharper", "InconsistentNaming")]
		bool IsUsernameTaken(string username);

		[SuppressMessage("ReSharper", "InconsistentNaming")]
		bool IsEmailTaken(string email);

		[SuppressMessage("ReSharper", "InconsistentNaming")]
		bool IsFieldValueTaken(string fieldName, string value);

		[SuppressMessage("ReSharper", "InconsistentNaming")]
		bool IsUniqueIdTaken(string uniqueId);

		/// <summary>
		/// The first SetPanelistCredit overload has no panelistId, and the others add one. The
		/// widest overload also takes custom field names and values as two separate arrays.
		/// </summary>
		void SetPanelistCredit(int credit, string sectionId, string comment);
		void SetPanelistCredit(int panelistId, string sectionId, int credit, string comment);
		void SetPanelistCredit(int panelistId, string sectionId, int credit, string comment, string[] customFieldNames,
			string[] customFieldValues);
		/// <summary>
		/// GetPanelistCredits overloads narrow results by topN, a date range, a start position with
		/// sort order, and extra field names. Two more overloads appear further down.
		/// </summary>
		PanelistCredit[] GetPanelistCredits(int topN);
		PanelistCredit[] GetPanelistCredits(System.DateTime fromDate, System.DateTime toDate);
		PanelistCredit[] GetPanelistCredits(int topN, System.DateTime fromDate, System.DateTime toDate,
			int startPosition, bool orderAscending);
		PanelistCredit[] GetPanelistCredits(int topN, System.DateTime fromDate, System.DateTime toDate,
			int startPosition, bool orderAscending, string[] customFieldNames);
		int GetPanelistCreditBalance();
		int GetPanelistCreditBalance(System.DateTime fromDate, System.DateTime toDate);

		/// <summary>
		/// Panel variable calls take field names and values as two separate string arrays. The
		/// update calls return an int.
		/// </summary>
		string[] GetPanelVariables(string[] fieldNames);
		int UpdatePanelVariables(string[] fieldNames, string[] fieldValues);
		int UpdateSurveyHistoryPanelVariables(string[] fieldNames, string[] fieldValues);
		int UpdateSurveyHistoryVariables(string panelistId, string jobNumber, string[] fieldNames, string[] fieldValues);
		void AddPanelSurveyHistory(string panelistId, string jobNumber);

		void DeleteCurrentResponse();
		int CreatePanelist(string[] fieldNames, string[] fieldValues);

		void RedirectToExternalSurvey(string queryString);

		int GetExternalSurveyState();

		/// <summary>
		/// displayName, replyTo and replyToDisplayName are optional and default to null, so callers
		/// can leave them out.
		/// </summary>
		void SendMail(string from, string to, string subject, string bodyText, string cc, string bcc, int mailFormat,
			int bodyFormat, int codepage, string bodyHtml, string displayName = null, string replyTo = null,
			string replyToDisplayName = null);

		void SendPdfMail(string html, string emailSender, string emailRecipient, string emailCC, string emailBcc,
			string emailBody, string emailSubject, string outputFileName, int companyId);
		/// <summary>
		/// RequestForm is an untyped NameValueCollection, unlike the JavascriptNameValueCollection
		/// used by the web context wrappers.
		/// </summary>
		NameValueCollection RequestForm { get; }
		string GetCommunityPortalReturnUrl();
		void TerminateLoop();
		bool IsFromCommunityPortal { get; }
		void SetAccessibleMode(bool state);
		bool UseAccessibleRendering { get; }
		/// <summary>
		/// Extension looks up an IScriptingExtensionPoint by its scripting name.
		/// </summary>
		IScriptingExtensionPoint Extension(string extensionScriptingName);
		bool IsSilverlightEnabled(string minimumVersion);
		bool IsFlashEnabled(string minimumVersion);

		string RenderingMode { get; }

		IDeviceInfo DeviceInfo { get; }

		string GetSilverlightVersion();
		string GetFlashVersion();
		string GetDBColumnValue(int schemaId, int tableId, string key, string additionalColumnName, int languageId);
		/// <summary>
		/// additionalColumnValues is a jagged string array, passed next to the flat
		/// additionalColumnNames array. Languages and texts are also separate parallel-typed
		/// arrays.
		/// </summary>
		void UpsertDBDesignerTableRow(int tableId, string code, int[] languages, string[] texts,
			string[] relationValues,
			string[] additionalColumnNames, string[][] additionalColumnValues, bool enableChangeFromTestMode);

		/// <summary>
		/// TelephoneNumber, ExtensionNumber, TimeZoneId, DialType and DialMode can be written.
		/// DialStatus and the attempt, duration and interviewer values are read-only.
		/// </summary>
		string TelephoneNumber { get; set; }

		string ExtensionNumber { get; set; }

		System.DateTime? LastInterviewStart { get; }

		int? LastChannelId { get; }

		int? TimeZoneId { get; set; }

		int? DialType { get; set; }

		int? DialStatus { get; }

		int? DialMode { get; set; }

		int? CallAttemptCount { get; }

		int? TotalAttempts { get; }

		int? TotalDuration { get; }

		int? CatiInterviewerId { get; }

		string CatiInterviewerName { get; }

		string CatiStationId { get; }

		System.DateTime? CatiAppointmentTime { get; }

		bool IsFastForward { get; }

		bool IsOpenEndReview { get; }

		NameValueCollection UserParameters { get; }

		/// <summary>
		/// StopVoiceRecording has a parameterless form and a form that takes a stop mode string.
		/// </summary>
		void StopVoiceRecording();
		void StopVoiceRecording(string stopRecordingMode);
		void StartVoiceRecording(string label);
		void StartScreenRecording();
		void EnableLiveMonitoring();
		int GetDialingMode();
		bool SetNextCatiInterview(string projectId, int respondentId);
		bool SetNextCatiInterviewToPrevious();
		bool IsCatiInbound();
		bool IsCatiIvr();
		CatiInterview[] GetCatiInterviews(string[] surveyList, string telephoneNumber, string respondentName, string filter);
		CatiInterview[] GetCatiLinkedInterviews();

		void AddToCatiBlacklist();
		void TransferToIvr(string endpoint, string[] fieldNames, string[] fieldValues);
		void TransferCall(string targetGroupName);
		int CreateAMCaseForHub(string name, int hubId, string workflowName, string ptt1, string ptt2);
		int CreateAMCaseForProgram(string name, int programId, string workflowName, string ptt1, string ptt2);
		bool AssignAMCaseRole(int caseId, string programRoleName, string username, int portalId);
		bool AddAMCaseDataFieldValue(int caseId, string dataFieldLabel, string dataFieldValue);

		/// <summary>
		/// The second GetAvailableSurvey overload takes a project list and an include flag, so one
		/// list can act as either an include list or an exclude list.
		/// </summary>
		void RedirectToRouterSurvey(string projectId, string userId, int? language, ArrayList variables);
		string GetAvailableSurvey(ArrayList variables);
		string GetAvailableSurvey(ArrayList variables, ArrayList projectsListToIncludeOrExclude, bool include);

		bool HasValueChanged(string ident);
		PanelistCredit[] GetPanelistCredits(int topN, string[] fieldNames);
		PanelistCredit[] GetPanelistCredits(System.DateTime fromDate, System.DateTime toDate, string[] fieldNames);

		void ForceAppointment();

		/// <summary>
		/// MethodInfos is an untyped Hashtable, so callers must cast both keys and values.
		/// </summary>
		Hashtable MethodInfos { get; }

		SurveyPackage SurveyPackage { get; }

		string[] CurrentLoops { get; }

		/// <summary>
		/// GetQuestionIds has two overloads. One filters by question and variable type arrays, the
		/// other by interactive and non-interactive flags, and both take a loop id.
		/// </summary>
		string[] GetQuestionIds(string[] questionTypes, string[] variableTypes, string loopId);

		string[] Get3DGridQuestionIds(string gridId);

		string[] GetQuestionIds(bool includeInteractiveQuestions, bool includeNonInteractiveQuestions, string loopId);

		string GetCapiDeviceOs();
		int GetCapiBatteryLevel();
		bool CapiAssignRespondent(string interviewerName);
		bool CapiUnassignRespondent();
		string AddRespondentToRouterSurvey(string projectId, string[] formsToTransfer, string userName);
		string GetRouterName();
		int GetSurveyPackageVersion();
		int GetCompanyId();
		string GetSurveyName();
		int GetResponseId();
		string GetSurveyDeviceVariable(string key);
		void SetSurveyDeviceVariable(string key, string val);
		string GetUserDeviceVariable(string key);
		void SetUserDeviceVariable(string key, string val);
		string GetOfflineSurveyDescription();
		void SetOfflineSurveyDescription(string val);
		/// <summary>
		/// ComputeHMAC takes a secret id rather than the secret itself, along with the data to
		/// sign, and returns a string.
		/// </summary>
		string ComputeHMAC(string secretId, string data);
		string GetDeviceUniqueId();

		OfflineInfo GetOfflineInfo();
		void SetAppNotification(string reminderName, string displayLabel, System.DateTime dateTime);
		void SetSurveyNotification(string reminderName, string displayLabel, System.DateTime dateTime);
		/// <summary>
		/// minuteOfHour is required, while hourOfDay and dayOfMonth are nullable and dayOfWeek is a
		/// string.
		/// </summary>
		void SetRepeatingSurveyNotification(string reminderName, string displayLabel, int minuteOfHour,
			int? hourOfDay, string dayOfWeek, int? dayOfMonth);
		void CancelSurveyNotification(string reminderName);
		void CancelSurveyNotifications();
		System.DateTime? GetLastSurveyNotificationDate();
		bool IsAppNotificationEnabled();
		void ShowAppNotificationSettingsDialog();
		string GetCapiInterviewerName();
		void PostponeInterview(string description);
		/// <summary>
		/// This PostponeInterview overload adds removeOnSync to the description-only form.
		/// </summary>
		void PostponeInterview(string description, bool removeOnSync);
		void CintFulfillmentRespondentsTransition(string respondentGuid, string status);
		/// <summary>
		/// customData is typed object, so any value can be passed on as it is.
		/// </summary>
		void NotifyNativeApp(string provider, string eventName, object customData);
		
		Set GetLanguageCodes();

	}
}
