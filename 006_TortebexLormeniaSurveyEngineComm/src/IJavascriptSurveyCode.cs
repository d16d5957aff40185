/*
 * Declares the surface that survey scripts call into. It covers aggregates and range checks over
 * loosely typed object arguments, set builders and expression-object lookups, and a long list of
 * session, CATI, panel, quota, mail, redirect, notification and device operations. Values come
 * back as IJavascriptSet, IJavascriptExprObj, object arrays, strings, ints or nullable dates
 * rather than as engine types. Many operations come as overload ladders, in which each step
 * appends trailing parameters to the previous one. Error-check methods each return an int, and the
 * message setters take a language ID before the text.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IJavascriptSurveyCode
    {
        /// <summary>
        /// Average, Count, Max, Min and Sum each take a params object array and return object, so a
        /// caller may pass any number of loosely typed arguments, or none, and must handle whatever
        /// type comes back.
        /// </summary>
        object Average(params object[] args);
        object Count(params object[] args);
        object Max(params object[] args);
        object Min(params object[] args);
        object Sum(params object[] args);
        /// <summary>
        /// InRange and InRangeExcl share one shape: the value, then the minimum, then the maximum,
        /// all typed as object, and both return bool.
        /// </summary>
        bool InRange(object arg, object min, object max);
        bool InRangeExcl(object arg, object min, object max);
        /// <summary>
        /// IsDate takes day, month and year as separate objects in that order, while IsDateFmt
        /// takes one string plus a format string; both return object rather than bool.
        /// </summary>
        object IsDate(object d, object m, object y);
        object IsDateFmt(string arg, string format);
        /// <summary>
        /// Takes the number of items before the question ID and returns void, so any effect lands
        /// on engine state rather than on a returned value.
        /// </summary>
        void SetRandomCategories(int numberOfItems, string qid);
        /// <summary>
        /// Returns an object array for one identifier rather than an IJavascriptSet, so the result
        /// cannot use the set operations.
        /// </summary>
        object[] AnswerOrder(string ident);

        /// <summary>
        /// Filter and SearchableMultiFilter share one shape, a form ID followed by a prefix string,
        /// and both return an IJavascriptSet.
        /// </summary>
        IJavascriptSet Filter(string formID, string prefix);

        IJavascriptSet a(string ident);
        IJavascriptSet SearchableMultiFilter(string formID, string prefix);
        /// <summary>
        /// nset takes a single int n, while nnset takes two ints, n0 then n1; both return an
        /// IJavascriptSet.
        /// </summary>
        IJavascriptSet nset(int n);
        IJavascriptSet nnset(int n0, int n1);
        /// <summary>
        /// lset and set each take a params object array and return an IJavascriptSet, so scripts
        /// can pass any number of members, or none.
        /// </summary>
        IJavascriptSet lset(params object[] @params);
        IJavascriptSet set(params object[] p);
        IJavascriptExprObj f(string ident);
        IJavascriptExprObj f(string ident, params string[] loopQualifiers);
        /// <summary>
        /// First takes only an identifier, while Nth adds an int position; both return an
        /// IJavascriptExprObj.
        /// </summary>
        IJavascriptExprObj First(string ident);
        IJavascriptExprObj Nth(string ident, int position);

        // 4.4
        bool AddAMCaseDataFieldValue(int caseId, string dataFieldLabel, string dataFieldValue);

        // 12.1
        void AddPanelSurveyHistory(string panelistId, string jobNumber);

        // 4.2
        void AddRespondentToCati(int its);

        // 4.4
        void AddToCatiBlacklist();

        // 9.2
        bool AdvancedWIFeaturesEnabled();

        // block 3: CUSTOM FUNCTIONS: LIB06 TRANSLATION: ERROR/WARNING MESSAGE
        void AppendErrorMessage(int langId, string message);
        /// <summary>
        /// The question-level variant keeps AppendErrorMessage's order, with the language ID first
        /// and the message second.
        /// </summary>
        void AppendQuestionErrorMessage(int langId, string message);

        // 4.4
        bool AssignAMCaseRole(int caseId, string programRoleName, string username, int portalId);

        // 8.3
        string BrowserType();
        /// <summary>
        /// BrowserVersion returns a string rather than a number, so callers compare it as text or
        /// parse it themselves.
        /// </summary>
        string BrowserVersion();
        int ChartTotal(string sChartName);

        // block 3: CUSTOM FUNCTIONS: LIB06 TRANSLATION: ERROR/WARNING MESSAGE
        void ClearErrorMessage();
        /// <summary>
        /// Unlike the append and set calls, neither clear method takes a language ID.
        /// </summary>
        void ClearQuestionErrorMessage();

        // 4.4
        int CreateAMCaseForHub(string name, int hubId, string workflowName, string ptt1, string ptt2);

        // 4.4
        int CreateAMCaseForProgram(string name, int programId, string workflowName, string ptt1, string ptt2);
        /// <summary>
        /// Takes no arguments and returns void; GetCatiAppointmentTime is the declared way to read
        /// a time back, as a nullable DateTime.
        /// </summary>
        void CreateCatiAppointment();

        // 12.1
        int CreatePanelist(string[] fieldNames, string[] fieldValues);

        // 3.4
        string CurrentForm();
        /// <summary>
        /// CurrentLoops returns a string array, where CurrentForm returns a single string.
        /// </summary>
        string[] CurrentLoops();

        // 10.1
        int CurrentID();
        /// <summary>
        /// CurrentLang, CurrentState and CurrentID return ints, while CurrentPID and CurrentSID
        /// return strings, so those two identifiers are handled as text.
        /// </summary>
        int CurrentLang();
        string CurrentPID();
        string CurrentSID();
        int CurrentState();

        // block 4: CUSTOM FUNCTIONS: LIB06 TRANSLATION: RUN-TIME ERROR/WARNING CHECKS
        int DateError();

        // deletes response and exits survey
        void DeleteCurrentResponse();

        bool DynamicQuestionsEnabled();
        string ErrorTemplate(string spec);
        /// <summary>
        /// Like the other error checks, ExclusivityError takes no argument and returns an int.
        /// </summary>
        int ExclusivityError();
        /// <summary>
        /// Returns an IJavascriptScriptingExtensionPoint for a scripting name; the returned point
        /// exposes IsValid alongside its GET and POST requests.
        /// </summary>
        IJavascriptScriptingExtensionPoint Extension(string extensionScriptingName);

        // 12.1
        bool FormExists(string ident);

        /// <summary>
        /// Forward takes no argument and returns bool.
        /// </summary>
        bool Forward();

        // 9.6
        string[] Get3DGridQuestionIds(string gridId);
        /// <summary>
        /// The first overload takes precodes alone; the second adds a project list and a bool named
        /// include that pairs with that list.
        /// </summary>
        string GetAvailableSurvey(string[] precodes);
        string GetAvailableSurvey(string[] precodes, string[] projectsToIncludeOrExclude, bool include);

        // 7.1
        int GetCallAttemptCount();

        // block 2: GENERAL CATI FUNCTIONS: APPOINTMENTS

        DateTime? GetCatiAppointmentTime();

        // block 6: CATI VARIABLES
        int GetCatiInterviewerId();
        /// <summary>
        /// The interviewer ID comes back as an int, while the interviewer name and station ID are
        /// strings.
        /// </summary>
        string GetCatiInterviewerName();
        string GetCatiStationId();
        /// <summary>
        /// GetCatiRespondentUrl comes in four shapes: no arguments, a question ID, a question ID
        /// with a string array, and an ID with an isCallBlock flag followed by params strings.
        /// </summary>
        string GetCatiRespondentUrl();
        string GetCatiRespondentUrl(string questionId);
        string GetCatiRespondentUrl(string questionId, string[] @params);
        string GetCatiRespondentUrl(string id, bool isCallBlock, params string[] @params);

        // 12.1
        string GetCommunityPortalReturnUrl();

        // 9.2
        string GetContentType();

        // 4.4
        string GetDBColumnValue(int schemaId, int tableId, string key, string additionalColumnName);

        // 4.4
        string GetDBColumnValue(int schemaId, int tableId, string key, string additionalColumnName, int languageId);

        // block 4: BROWSER FUNCTIONS
        IDeviceInfo GetDeviceInfo();

        // 2.2
        int GetDialingMode();

        // 4.1
        bool IsCatiGroupMember(string groupName);
        /// <summary>
        /// SetNextCatiInterview takes the project ID as a string and the respondent ID as an int
        /// and returns bool; IsCatiIvr and IsCatiInbound take nothing and return bool.
        /// </summary>
        bool SetNextCatiInterview(string projectId, int respondentId);
        bool IsCatiIvr();
        bool IsCatiInbound();

        // 12.5
        bool SetNextCatiInterviewToPrevious();

        // 7.1
        CatiInterview[] GetCatiInterviews(string[] surveyList, string telephoneNumber, string respondentName, string filter);
        /// <summary>
        /// Takes no filter, unlike GetCatiInterviews, which takes a survey list, a telephone
        /// number, a respondent name and a filter string.
        /// </summary>
        CatiInterview[] GetCatiLinkedInterviews();
        /// <summary>
        /// GetDialMode is declared separately from GetDialingMode, and both return int;
        /// GetDialStatus and GetExtendedStatus are ints too, while GetExtensionNumber is a string.
        /// </summary>
        int GetDialMode();
        int GetDialStatus();
        int GetExtendedStatus();
        string GetExtensionNumber();

        // 3.4
        int GetExternalSurveyState();
        /// <summary>
        /// The Flash version comes back as a string, matching the string minimumVersion taken by
        /// the second IsFlashEnabled overload.
        /// </summary>
        string GetFlashVersion();

        // 7.1
        int GetLastChannelId();

        // 7.1
        DateTime GetLastInterviewStart();

        // block 4: QUOTA SUPPORT 2
        string[] GetLeastFilledQuotaCodes(string quotaName, int cellsCount);
        /// <summary>
        /// This overload adds a mask string array. IQuotaProvider declares the same lookup with a
        /// params mask and an IEnumerable result, while this one returns a string array.
        /// </summary>
        string[] GetLeastFilledQuotaCodes(string quotaName, int cellsCount, string[] maskCode);

        // block 2: CREDIT AND LOYALTY

        int GetPanelistCreditBalance();
        /// <summary>
        /// The balance is read either with no arguments or between fromDate and toDate; neither
        /// overload takes a panelist identifier.
        /// </summary>
        int GetPanelistCreditBalance(DateTime fromDate, DateTime toDate);
        /// <summary>
        /// GetPanelistCredits takes a topN, a date range, or both together with a start position
        /// and an ascending-order flag.
        /// </summary>
        PanelistCredit[] GetPanelistCredits(int topN);
        PanelistCredit[] GetPanelistCredits(DateTime fromDate, DateTime toDate);
        PanelistCredit[] GetPanelistCredits(int topN, DateTime fromDate, DateTime toDate, int startPosition, bool orderAscending);
        /// <summary>
        /// Each custom-variable overload repeats a GetPanelistCredits shape with a fieldNames array
        /// appended last.
        /// </summary>
        PanelistCredit[] GetPanelistCreditsWithCustomVariables(int topN, string[] fieldNames);
        PanelistCredit[] GetPanelistCreditsWithCustomVariables(DateTime fromDate, DateTime toDate, string[] fieldNames);
        PanelistCredit[] GetPanelistCreditsWithCustomVariables(int topN, DateTime fromDate, DateTime toDate, int startPosition, bool orderAscending, string[] fieldNames);

        // block 10: PANEL
        string[] GetPanelVariables(string[] fieldNames);

        // block 10: SYSTEM FENCE FUNCTION
        string[] GetQuestionIds(bool includeInteractiveQuestions, bool includeNonInteractiveQuestions, string loopId);

        // block 4: BROWSER FUNCTIONS
        string[] GetQuestionIds(string[] questionTypes);
        /// <summary>
        /// This overload adds variable types and a loop ID to the question-type filter; the
        /// bool-based overload above instead takes interactive and non-interactive flags with a
        /// loop ID.
        /// </summary>
        string[] GetQuestionIds(string[] questionTypes, string[] variableTypes, string loopId);
        string GetRenderingMode();
        /// <summary>
        /// GetRespondentUrl forms a ladder: no arguments, then a question ID, then an isCallBlock
        /// flag, then a user parameter and params loop iterations.
        /// </summary>
        string GetRespondentUrl();
        string GetRespondentUrl(string questionId);
        string GetRespondentUrl(string questionId, bool isCallBlock);
        // 6.2
        string GetRespondentUrl(string questionId, bool isCallBlock, string userParameter, params string[] loopiters);
        /// <summary>
        /// RedirectToRespondentUrl repeats the last three GetRespondentUrl shapes but returns void
        /// instead of a URL string.
        /// </summary>
        void RedirectToRespondentUrl(string questionId);
        void RedirectToRespondentUrl(string questionId, bool isCallBlock);
        void RedirectToRespondentUrl(string questionId, bool isCallBlock, string userParameter, params string[] loopiters);
        /// <summary>
        /// Respondent values are read and written as strings keyed by an identifier, matching
        /// IRespondent's string-based GetRespondentValue and SetRespondentValue.
        /// </summary>
        string GetRespondentValue(string ident);
        string GetSilverlightVersion();
        /// <summary>
        /// Status, telephone number, time zone and dial type each have a setter further down that
        /// returns the same type as this getter; the survey channel has no setter here.
        /// </summary>
        string GetStatus();
        string GetSurveyChannel();
        string GetTelephoneNumber();
        int GetTimeZoneId();
        int GetDialType();

        // 7.1
        int GetTotalAttempts();

        // 7.8
        int GetTotalDuration();

        // 4.7
        bool HasValueChanged(string ident);

        // 7.1
        DateTime? InterviewEnd();

        // 7.1
        DateTime? InterviewStart();
        bool IsAccessibleMode();
        bool IsDynamicQuestionCallback();
        /// <summary>
        /// IsEmail, IsInteger and IsNumeric each test a string argument and return bool, so a
        /// number must be passed as text.
        /// </summary>
        bool IsEmail(string arg);

        // 12.1
        bool isEmailTaken(string email);

        // 12.1
        bool isFieldValueTaken(string fieldName, string value);
        /// <summary>
        /// IsFlashEnabled and IsSilverlightEnabled each have a bare form and a form taking a
        /// minimum version string.
        /// </summary>
        bool IsFlashEnabled();

        // 9.2
        bool IsFlashEnabled(string minimumVersion);

        // 12.4
        bool IsFromCommunityPortal();
        /// <summary>
        /// These mode checks take no argument and return bool.
        /// </summary>
        bool IsInlineSurveyCallback();
        bool IsInOpenendReviewMode();
        bool IsInProductionMode();
        bool IsInRdgMode();
        bool IsInteger(string arg);
        bool IsNumeric(string arg);
        bool IsSilverlightEnabled();

        // 9.2
        bool IsSilverlightEnabled(string minimumVersion);

        // 12.1
        bool isUniqueIdTaken(string uniqueId);

        // 12.1
        bool isUsernameTaken(string username);

        // block 4: CUSTOM FUNCTIONS: LIB06 TRANSLATION: RUN-TIME ERROR/WARNING CHECKS
        int MissingRequiredError();
        /// <summary>
        /// Each of these error checks takes no argument and returns an int.
        /// </summary>
        int NotSelectedError();
        int NotSpecifiedError();
        int NumericError();
        int PasswordError();
        int PrecisionError();

        // block 4: QUOTA SUPPORT
        int qc(string sQuotaName);
        bool qf(string sQuotaName);
        int qt(string sQuotaName);
        int QuestionErrors();

        // raise error and show question with fatal error
        void RaiseError();
        /// <summary>
        /// RaiseError has a bare form and a form taking an int error type.
        /// </summary>
        void RaiseError(int errtype);
        int RangeError();
        int RankError();

        // 4.4
        void Redirect(string url);
        /// <summary>
        /// Redirect takes a URL and, in the second overload, a noexit flag.
        /// </summary>
        void Redirect(string url, bool noexit);

        // 4.4
        void RedirectToExternalSurvey(string queryString);
        /// <summary>
        /// RedirectToRouterSurvey takes a project ID and a user ID, optionally a string array of
        /// parameters, and optionally a language int placed just before that array.
        /// </summary>
        void RedirectToRouterSurvey(string projectId, string userId, string[] @params);
        void RedirectToRouterSurvey(string projectId, string userId);
        void RedirectToRouterSurvey(string projectId, string userId, int language, string[] @params);

        // 12.0
        string AddRespondentToRouterSurvey(string projectId, string[] formsToTransfer);
        /// <summary>
        /// Returns a string and takes the forms to transfer as an array, with an optional user name
        /// in this overload.
        /// </summary>
        string AddRespondentToRouterSurvey(string projectId, string[] formsToTransfer, string userName);
        /// <summary>
        /// Redo takes a question ID and returns void.
        /// </summary>
        void Redo(string questionId);
        string RequestIP();

        // block 4: CUSTOM FUNCTIONS: LIB06 TRANSLATION: RUN-TIME ERROR/WARNING CHECKS
        int ScaleError();

        // 4.4
        void SendMail(string from, string to, string subject, string body);
        /// <summary>
        /// SendMail overloads add, in order, cc, bcc, a mail format int, a body format int, a
        /// codepage int, an HTML body, and finally the display and reply-to names; from the HTML
        /// form on, the plain body is named bodyText.
        /// </summary>
        void SendMail(string from, string to, string subject, string body, string cc);
        void SendMail(string from, string to, string subject, string body, string cc, string bcc);
        void SendMail(string from, string to, string subject, string body, string cc, string bcc, int mailFormat);
        void SendMail(string from, string to, string subject, string body, string cc, string bcc, int mailFormat, int bodyFormat);
        void SendMail(string from, string to, string subject, string body, string cc, string bcc, int mailFormat, int bodyFormat, int codepage);
        // 4.9
        void SendMail(string from, string to, string subject, string bodyText, string cc, string bcc, int mailFormat, int bodyFormat, int codepage, string bodyHtml);
        // 4.9
        void SendMail(string from, string to, string subject, string bodyText, string cc, string bcc, int mailFormat, int bodyFormat, int codepage, string bodyHtml, string displayName, string replyTo, string replyToDisplayName);
        // 4.10
        void SendMailMultipart(string from, string to, string subject, string bodyText, string bodyHtml);
        // 4.10
        void SendMailMultipart(string from, string to, string subject, string bodyText, string bodyHtml, string cc);
        // 4.10
        void SendMailMultipart(string from, string to, string subject, string bodyText, string bodyHtml, string cc, string bcc);
        // 4.10
        void SendMailMultipart(string from, string to, string subject, string bodyText, string bodyHtml, string cc, string bcc, int codepage);

        // 9.1
        void SendPdfMail(string html, string emailSender, string emailReceiver, string emailBody);
        /// <summary>
        /// SendPdfMail starts from the HTML, sender, receiver and body, and this overload adds a
        /// subject and an output file name.
        /// </summary>
        void SendPdfMail(string html, string emailSender, string emailReceiver, string emailBody, string emailSubject, string outputFileName);
        // 10.3
        void SendPdfMail(string html, string emailSender, string emailReceiver, string emailBody, string emailSubject, string outputFileName, int companyId);
        /// <summary>
        /// The last overload adds a useNewPdfEngine flag after companyId.
        /// </summary>
        void SendPdfMail(string html, string emailSender, string emailReceiver, string emailBody, string emailSubject, string outputFileName, int companyId, bool useNewPdfEngine);
        // 10.3
        void SendPdfMailWithCopy(string html, string emailSender, string emailReceiver, string emailCC, string emailBcc, string emailBody);
        /// <summary>
        /// SendPdfMailWithCopy follows the same ladder as SendPdfMail, with cc and bcc inserted
        /// after the receiver.
        /// </summary>
        void SendPdfMailWithCopy(string html, string emailSender, string emailReceiver, string emailCC, string emailBcc, string emailBody, string emailSubject, string outputFileName);
        void SendPdfMailWithCopy(string html, string emailSender, string emailReceiver, string emailCC, string emailBcc, string emailBody, string emailSubject, string outputFileName, int companyId);
        void SendPdfMailWithCopy(string html, string emailSender, string emailReceiver, string emailCC, string emailBcc, string emailBody, string emailSubject, string outputFileName, int companyId, bool useNewPdfEngine);

        // 11.5
        void SetAccessibleMode(bool state);
        /// <summary>
        /// SetDialMode takes and returns an int.
        /// </summary>
        int SetDialMode(int dialMode);

        // block 3: CUSTOM FUNCTIONS: LIB06 TRANSLATION: ERROR/WARNING MESSAGE
        void SetErrorMessage(int langID, string str);
        /// <summary>
        /// SetExtendedStatus returns an int and SetExtensionNumber returns a string, each matching
        /// its argument type.
        /// </summary>
        int SetExtendedStatus(int its);
        string SetExtensionNumber(string extensionNumber);
        /// <summary>
        /// SetInterviewEnd and the bare SetInterviewStart take no time and return a DateTime, while
        /// InterviewStart and InterviewEnd read back nullable values.
        /// </summary>
        DateTime SetInterviewEnd();
        DateTime SetInterviewStart();
        DateTime SetInterviewStart(DateTime startDate);

        // 4.4
        void SetPanelistCredit(int credit, string comment);
        /// <summary>
        /// Credit and comment come first; the by-panelist, by-section and combined forms add the
        /// panelist as an int and the section as a string.
        /// </summary>
        void SetPanelistCreditByPanelistId(int credit, string comment, int panelistId);
        void SetPanelistCreditBySectionId(int credit, string comment, string sectionId);
        void SetPanelistCredit(int credit, string comment, int panelistId, string sectionId);
        /// <summary>
        /// The custom-variable forms append the fieldNames and fieldValues arrays after any
        /// identifiers.
        /// </summary>
        void SetPanelistCreditWithCustomVariables(int credit, string comment, string[] fieldNames, string[] fieldValues);
        void SetPanelistCreditWithCustomVariablesByPanelistId(int credit, string comment, int panelistId, string[] fieldNames, string[] fieldValues);
        void SetPanelistCreditWithCustomVariablesBySectionId(int credit, string comment, string sectionId, string[] fieldNames, string[] fieldValues);
        void SetPanelistCreditWithCustomVariables(int credit, string comment, int panelistId, string sectionId, string[] fieldNames, string[] fieldValues);

        // block 3: CUSTOM FUNCTIONS: LIB06 TRANSLATION: ERROR/WARNING/INFO MESSAGE
        void SetQuestionErrorMessage(int langID, string str);

        // 4.7
        void SetRespondentValue(string ident, string val);
        /// <summary>
        /// SetStatus and SetTelephoneNumber return strings, while SetTimeZoneId and SetDialType
        /// return ints.
        /// </summary>
        string SetStatus(string status);
        string SetTelephoneNumber(string telephoneNumber);
        int SetTimeZoneId(int timeZoneId);
        int SetDialType(int dialType);
        /// <summary>
        /// SizeError, like the other error checks, takes no argument and returns an int.
        /// </summary>
        int SizeError();

        // 12.5
        void StartCatiAudioPlayback(string filename, bool autoplay);

        // 4.4
        void StartVoiceRecording(string label);
        /// <summary>
        /// StopVoiceRecording has a bare form and a form taking a stop-mode string, while
        /// StartVoiceRecording takes a label.
        /// </summary>
        void StopVoiceRecording();

        // 12.5
        void StopVoiceRecording(string stopRecordingMode);

        // 12.5
        void EnableLiveMonitoring();

        // 12.5
        void StartScreenRecording();
        /// <summary>
        /// TerminateLoop takes no argument and returns void.
        /// </summary>
        void TerminateLoop();

        // 10.2
        void TransferToIvr(string endpoint, string[] fieldNames, string[] fieldValues);
        /// <summary>
        /// trapBrowser takes a question ID and returns void.
        /// </summary>
        void trapBrowser(string qid);

        // 12.1
        int UpdatePanelVariables(string[] fieldNames, string[] fieldValues);

        // 12.2
        int UpdateSurveyHistoryPanelVariables(string[] fieldNames, string[] fieldValues);

        // 12.2
        int UpdateSurveyHistoryVariables(string panelistId, string jobNumber, string[] fieldNames, string[] fieldValues);
        /// <summary>
        /// XssSafeError takes no argument and returns an int, like the other error checks.
        /// </summary>
        int XssSafeError();

        // CAPI SPECIFIC FUNCTIONS

        // 13.0
        string GetCapiDeviceOs();

        // 13.0
        int GetCapiBatteryLevel();

        // 13.0
        bool CapiAssignRespondent(string interviewerName);

        // 13.0
        bool CapiUnassignRespondent();

        // MISCELLANEOUS FUNCTIONS

        // 13.0
        string GetRouterName();

        // 13.0
        int GetSurveyPackageVersion();

        // 13.0
        int GetCompanyId();

        // 13.0
        string GetSurveyName();

        // 13.0
        int GetResponseId();

        // 13.0
        string GetSurveyDeviceVariable(string key);

        // 13.0
        void SetSurveyDeviceVariable(string key, string val);

        // 13.0
        string GetUserDeviceVariable(string key);

        // 13.0
        void SetUserDeviceVariable(string key, string val);

        // 13.0
        string GetOfflineSurveyDescription();

        // 13.0
        void SetOfflineSurveyDescription(string val);

        // 13.0
        string ComputeHMAC(string secretId, string data);

        // 13.0
        string GetDeviceUniqueId();

        // 13.0
        OfflineInfo GetOfflineInfo();

        // 13.0
        void SetAppNotification(string reminderName, string displayLabel, DateTime dateTime);
        /// <summary>
        /// The survey notification setter takes a reminder name, a display label and a single
        /// DateTime.
        /// </summary>
        void SetSurveyNotification(string reminderName, string displayLabel, DateTime dateTime);
        /// <summary>
        /// The repeating overloads add hourOfDay, then a dayOfWeek string, then dayOfMonth, and
        /// each keeps the earlier parameters.
        /// </summary>
        void SetRepeatingSurveyNotification(string reminderName, string displayLabel, int minuteOfHour);
        void SetRepeatingSurveyNotification(string reminderName, string displayLabel, int minuteOfHour, int hourOfDay);
        void SetRepeatingSurveyNotification(string reminderName, string displayLabel, int minuteOfHour, int hourOfDay, string dayOfWeek);
        void SetRepeatingSurveyNotification(string reminderName, string displayLabel, int minuteOfHour, int hourOfDay, string dayOfWeek, int dayOfMonth);
        /// <summary>
        /// CancelSurveyNotification takes a reminder name, the same first parameter the setters
        /// take, while the plural form takes nothing.
        /// </summary>
        void CancelSurveyNotification(string reminderName);
        void CancelSurveyNotifications();
        /// <summary>
        /// Returns a nullable DateTime, so scripts must handle a null result.
        /// </summary>
        DateTime? GetLastSurveyNotificationDate();
        bool IsAppNotificationEnabled();
        void ShowAppNotificationSettingsDialog();
        /// <summary>
        /// TransferCall has a bare form and a form taking a target group name.
        /// </summary>
        void TransferCall();
        void TransferCall(string targetGroupName);
        string GetCapiInterviewerName();
        /// <summary>
        /// PostponeInterview takes a description and, in the second overload, a removeOnSync flag.
        /// </summary>
        void PostponeInterview(string description);
        void PostponeInterview(string description, bool removeOnSync);
        /// <summary>
        /// The custom data is typed as object, so any value can be passed with the provider and
        /// event names.
        /// </summary>
        void NotifyNativeApp(string provider, string eventName, object customData);
        /// <summary>
        /// Language codes come back as an IJavascriptSet, so the set operations apply to them.
        /// </summary>
        IJavascriptSet GetLanguageCodes();
        /// <summary>
        /// User parameters come back as an IJavascriptNameValueCollection, keyed by string names.
        /// </summary>
        IJavascriptNameValueCollection GetUserParameters();
    }
}
