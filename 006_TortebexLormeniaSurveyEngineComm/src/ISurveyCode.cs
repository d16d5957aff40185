/*
 * Members that survey scripts call during an interview. They cover form and answer lookup, set
 * builders, quota counters and interview timing. They also cover CATI dialing and recording, mail
 * and PDF mail, respondent and router URLs, aggregates and validation helpers, and error flags and
 * messages. Further members handle panelist credits and variables, and device or browser details.
 * Most groups are overload ladders in which each shorter form drops trailing parameters. Several
 * setters take object and return a typed value, and field names and values travel as two separate
 * string arrays.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Lormenia.Extensibility.Framework;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface ISurveyCode
    {
        IExprObj f(string ident, params string[] @params);
        IExprObj f(string ident);
        void StartCatiAudioPlayback(string filename, bool autoplay);
        IExprObj Nth(string ident, int position);
        IExprObj First(string ident);

        /// <summary>
        /// Returns the order in which the Answers are selected with respect to the specified question identifier.
        /// Each selected answer belongs to a separate loop iteration and the first selected answer will have a corresponding loop iteration equal to 1.
        /// For example if QuestionId (csv = row-order) has been selected with Answers "1" = Test1, "2" = Test2 and "3" = Test3 the following will be returned.
        /// item1 = "2"
        /// item2 = "1"
        /// item3 = "3"
        /// </summary>
        /// <returns>An ArrayList containing the Answer Id's in the order they have been answered.</returns>
        SurveyArrayList AnswerOrder(string ident);

        ISet a(string ident);

        bool qf(string sQuotaName);
        int qc(string sQuotaName);
        int ChartTotal(string sChartName);
        int qt(string sQuotaName);

        /// <summary>
        /// Read half of the accessible mode flag; SetAccessibleMode writes it.
        /// </summary>
        bool IsAccessibleMode();

        void SetAccessibleMode(bool state);

        /// <summary>
        /// params object[] lets a script pass any number of values of any type, including none,
        /// which gives an empty array.
        /// </summary>
        ISet lset(params object[] @params);

        /// <summary>
        /// Longest form. The overloads below drop useNewPdfEngine, then companyId, then
        /// emailSubject and outputFileName, in that order.
        /// </summary>
        void SendPdfMail(string html, string emailSender, string emailReceiver,
            string emailBody, string emailSubject, string outputFileName, int companyId, bool useNewPdfEngine);

        void SendPdfMail(string html, string emailSender, string emailReceiver,
            string emailBody, string emailSubject, string outputFileName, int companyId);

        void SendPdfMail(string html, string emailSender, string emailReceiver,
            string emailBody, string emailSubject, string outputFileName);

        void SendPdfMail(string html, string emailSender, string emailReceiver, string emailBody);

        /// <summary>
        /// Same ladder as SendPdfMail, with emailCC and emailBcc inserted after emailReceiver.
        /// </summary>
        void SendPdfMailWithCopy(string html, string emailSender, string emailReceiver,
            string emailCC, string emailBcc, string emailBody, string emailSubject, string outputFileName, int companyId, bool useNewPdfEngine);

        void SendPdfMailWithCopy(string html, string emailSender, string emailReceiver,
            string emailCC, string emailBcc, string emailBody, string emailSubject, string outputFileName, int companyId);

        void SendPdfMailWithCopy(string html, string emailSender, string emailReceiver,
            string emailCC, string emailBcc, string emailBody, string emailSubject, string outputFileName);

        void SendPdfMailWithCopy(string html, string emailSender, string emailReceiver,
            string emailCC, string emailBcc, string emailBody);


        /// <summary>
        /// Takes one int; nnset takes two, n0 and n1, and both return an ISet.
        /// </summary>
        ISet nset(int n);
        ISet nnset(int n0, int n1);

        int CurrentID();

        int CurrentState();

        int CurrentLang();

        /// <summary>
        /// Returns the form as a string; FormExists takes an identifier and returns a bool.
        /// </summary>
        string CurrentForm();
        bool FormExists(string ident);

        /// <summary>
        /// Returns a SurveyArrayList, the same list type that ISet.members returns.
        /// </summary>
        SurveyArrayList CurrentLoops();

        bool Forward();

        /// <summary>
        /// Returns a non-nullable DateTime, unlike IResponseSet.InterviewStart, so an
        /// implementation must return some value or throw when none is stored.
        /// </summary>
        DateTime InterviewStart();

        DateTime InterviewEnd();

        void CreateCatiAppointment();

        /// <summary>
        /// Takes object but returns nothing, while GetDialType returns a string.
        /// </summary>
        void SetDialType(object dialType);

        int GetExtendedStatus();

        /// <summary>
        /// Takes object, so any script value compiles, and returns int like GetExtendedStatus.
        /// SetStatus, SetExtensionNumber, SetTelephoneNumber and SetTimeZoneId follow the same
        /// object-in pattern, each returning its getter's type.
        /// </summary>
        int SetExtendedStatus(object Its);

        string GetStatus();

        string SetStatus(object status);

        string GetExtensionNumber();

        string SetExtensionNumber(object extensionNumber);

        string GetTelephoneNumber();

        string SetTelephoneNumber(object telephoneNumber);

        DateTime GetLastInterviewStart();

        int GetLastChannelId();

        int GetTimeZoneId();

        int SetTimeZoneId(object timeZoneId);

        int GetDialStatus();

        /// <summary>
        /// A separate member from GetDialingMode further down; both return int.
        /// </summary>
        int GetDialMode();

        /// <summary>
        /// Unlike the other setters here, takes an int directly.
        /// </summary>
        int SetDialMode(int dialMode);

        int GetCallAttemptCount();

        int GetTotalAttempts();

        int GetTotalDuration();

        int GetCatiInterviewerId();

        string GetCatiInterviewerName();

        string GetCatiStationId();

        string GetDialType();

        DateTime GetCatiAppointmentTime();

        void StopVoiceRecording();

        /// <summary>
        /// Adds a stopRecordingMode string to the parameterless form.
        /// </summary>
        void StopVoiceRecording(string stopRecordingMode);

        void StartVoiceRecording(string label);

        void AddRespondentToCati(int its);

        /// <summary>
        /// The three overloads differ only in the mask: none, a SurveyArrayList, or a string array.
        /// </summary>
        string[] GetLeastFilledQuotaCodes(string quotaName, int cellsCount);

        string[] GetLeastFilledQuotaCodes(string quotaName, int cellsCount, SurveyArrayList maskCode);

        string[] GetLeastFilledQuotaCodes(string quotaName, int cellsCount, string[] maskCode);

        int GetDialingMode();

        void AddToCatiBlacklist();
        /// <summary>
        /// Field names and values arrive as two separate string arrays, the same shape
        /// UpdatePanelVariables and CreatePanelist use.
        /// </summary>
        void TransferToIvr(string endpoint, string[] fieldNames, string[] fieldValues);

        bool IsInOpenendReviewMode();

        /// <summary>
        /// Get and set by string identifier; IRuntimeContext.SetRespondentValue has the same string
        /// key and value shape.
        /// </summary>
        string GetRespondentValue(string ident);
        void SetRespondentValue(string ident, string val);

        /// <summary>
        /// Returns a DateTime; the overload below takes the start date explicitly.
        /// </summary>
        DateTime SetInterviewStart();

        DateTime SetInterviewStart(DateTime startDate);

        /// <summary>
        /// The end time has only a parameterless form.
        /// </summary>
        DateTime SetInterviewEnd();

        string GetContentType();

        string GetSurveyChannel();

        string GetRespondentUrl();

        /// <summary>
        /// A string after questionId binds to params, so GetRespondentUrl("Q1", "x") picks this
        /// overload. A bool second argument picks the isCallBlock overload, which C# prefers over
        /// the params form with an empty array.
        /// </summary>
        string GetRespondentUrl(string questionId, params string[] @params);

        string GetRespondentUrl(string questionId, bool isCallBlock);

        string GetRespondentUrl(string id, bool isCallBlock, params string[] @params);

        /// <summary>
        /// Mirrors the GetRespondentUrl overloads, without the parameterless form.
        /// </summary>
        void RedirectToRespondentUrl(string questionId, params string[] @params);

        void RedirectToRespondentUrl(string questionId, bool isCallBlock);

        void RedirectToRespondentUrl(string id, bool isCallBlock, params string[] @params);

        /// <summary>
        /// Same four overloads as GetRespondentUrl.
        /// </summary>
        string GetCatiRespondentUrl();

        string GetCatiRespondentUrl(string questionId, params string[] @params);

        string GetCatiRespondentUrl(string questionId, bool isCallBlock);

        string GetCatiRespondentUrl(string id, bool isCallBlock, params string[] @params);

        string BrowserType();

        string BrowserVersion();

        bool DynamicQuestionsEnabled();

        bool IsDynamicQuestionCallback();

        bool IsInlineSurveyCallback();

        bool AdvancedWIFeaturesEnabled();

        void trapBrowser(string qid);

        String RequestIP();

        /// <summary>
        /// Sum, Count, Average, Min and Max take params object[] and return object, so the result
        /// type is not fixed at compile time.
        /// </summary>
        object Sum(params object[] args);

        /// <summary>
        /// Takes a plain object[] without params, so a caller must build the array itself.
        /// </summary>
        object _aggregate(object[] args);

        object Count(params object[] args);

        object Average(params object[] args);

        object Min(params object[] args);

        object Max(params object[] args);

        /// <summary>
        /// InRangeExcl below takes the same three object arguments.
        /// </summary>
        bool InRange(object arg, object min, object max);

        bool InRangeExcl(object arg, object min, object max);

        /// <summary>
        /// IsNumeric and IsInteger take a string, whereas IsEmail takes object.
        /// </summary>
        bool IsNumeric(string arg);

        bool IsInteger(string arg);

        /// <summary>
        /// Returns object rather than bool, as IsDate further down does.
        /// </summary>
        object IsDateFmt(string arg, string format);

        bool IsEmail(object arg);

        bool IsNet(Object quadIP, Object quadNet, Object quadMask);

        /// <summary>
        /// Each SendMail overload appends one trailing parameter: cc, bcc, mailFormat, bodyFormat,
        /// codepage and finally bodyHtml.
        /// </summary>
        void SendMail(string from, string to, string subject, string body);

        void SendMail(string from, string to, string subject, string body, string cc);

        void SendMail(string from, string to, string subject, string body, string cc, string bcc);

        void SendMail(string from, string to, string subject, string body, string cc, string bcc, int mailFormat);

        void SendMail(string from, string to, string subject, string body, string cc, string bcc, int mailFormat, int bodyFormat);

        void SendMail(string from, string to, string subject, string body, string cc, string bcc, int mailFormat,
            int bodyFormat, int codepage);

        void SendMail(string from, string to, string subject, String bodyText, string cc, string bcc, int mailFormat,
            int bodyFormat, int codepage, string bodyHtml);

        /// <summary>
        /// Takes text and HTML bodies together; later overloads add cc, bcc and codepage.
        /// </summary>
        void SendMailMultipart(string from, string to, string subject, string bodyText, string bodyHtml);

        void SendMailMultipart(string from, string to, string subject, string bodyText, string bodyHtml, string cc);

        void SendMailMultipart(string from, string to, string subject, string bodyText, string bodyHtml, string cc, string bcc);

        void SendMailMultipart(string from, string to, string subject, string bodyText, string bodyHtml, string cc, string bcc,
            int codepage);

        /// <summary>
        /// Filter and SearchableMultiFilter share the formID and prefix signature and both return
        /// an ISet.
        /// </summary>
        ISet Filter(string formID, String prefix);

        ISet SearchableMultiFilter(string formID, String prefix);

        void Redirect(string url);

        /// <summary>
        /// Adds a noexit flag to the single-argument Redirect.
        /// </summary>
        void Redirect(string url, bool noexit);

        void Redo(string questionId);

        /// <summary>
        /// One overload selects by interactive and non-interactive flags, the other by question and
        /// variable type names; both take a loopId.
        /// </summary>
        string[] GetQuestionIds(bool includeInteractiveQuestions, bool includeNonInteractiveQuestions, string loopId);

        string[] GetQuestionIds(string[] questionTypes, string[] variableTypes, string loopId);

        string[] Get3DGridQuestionIds(string gridId);

        void SetRandomCategories(int numberOfItems, string qID);

        bool IsInRdgMode();

        bool IsInProductionMode();

        String CurrentSID();

        String CurrentPID();

        /// <summary>
        /// The overload below adds an int error type.
        /// </summary>
        void RaiseError();

        void RaiseError(int errtype);

        /// <summary>
        /// The set and append members take a langID; the QuestionErrorMessage trio below mirrors
        /// the same clear, set and append.
        /// </summary>
        void ClearErrorMessage();
        void SetErrorMessage(int langID, String str);

        void AppendErrorMessage(int langID, String str);

        void ClearQuestionErrorMessage();

        void SetQuestionErrorMessage(int langID, String str);

        void AppendQuestionErrorMessage(int langID, String str);

        /// <summary>
        /// QuestionErrors and each error getter below take no arguments and return an int.
        /// </summary>
        int QuestionErrors();

        int MissingRequiredError();

        int ExclusivityError();

        int SizeError();

        int NotSpecifiedError();

        int NotSelectedError();
        int RankError();
        int NumericError();
        int XssSafeError();
        int PrecisionError();
        int ScaleError();
        int PasswordError();
        int RangeError();
        int DateError();
        string ErrorTemplate(string spec);

        /// <summary>
        /// The three uniqueness checks keep lowercase names and return bool.
        /// </summary>
        bool isUsernameTaken(string username);
        bool isEmailTaken(string email);
        bool isFieldValueTaken(string fieldName, string value);

        /// <summary>
        /// Overloads with both (int, String, int) and (int, String, String) shapes exist:
        /// SetPanelistCredit(10, "c", 5) binds 5 to panelistId, while SetPanelistCredit(10, "c",
        /// "5") binds "5" to sectionId.
        /// </summary>
        void SetPanelistCredit(int credit, String comment);
        /// <summary>
        /// Each WithCustomVariables variant adds fieldNames and fieldValues arrays to the matching
        /// SetPanelistCredit overload.
        /// </summary>
        void SetPanelistCreditWithCustomVariables(int credit, String comment, string[] fieldNames, string[] fieldValues);
        void SetPanelistCredit(int credit, String comment, String sectionId);
        void SetPanelistCreditWithCustomVariables(int credit, String comment, String sectionId, string[] fieldNames, string[] fieldValues);

        void SetPanelistCredit(int credit, String comment, int panelistId);
        void SetPanelistCreditWithCustomVariables(int credit, String comment, int panelistId, string[] fieldNames, string[] fieldValues);

        void SetPanelistCredit(int credit, String comment, int panelistId, String sectionId);
        void SetPanelistCreditWithCustomVariables(int credit, String comment, int panelistId, String sectionId, string[] fieldNames, string[] fieldValues);

        /// <summary>
        /// Credits are read by count, by date range, or by count, range, start position and sort
        /// direction; the WithCustomVariables forms add fieldNames.
        /// </summary>
        PanelistCredit[] GetPanelistCredits(int topN);
        PanelistCredit[] GetPanelistCreditsWithCustomVariables(int topN, string[] fieldNames);

        PanelistCredit[] GetPanelistCredits(DateTime fromDate, DateTime toDate);
        PanelistCredit[] GetPanelistCreditsWithCustomVariables(DateTime fromDate, DateTime toDate, string[] fieldNames);

        PanelistCredit[] GetPanelistCredits(int topN, DateTime fromDate, DateTime toDate, int startPosition, bool orderAscending);
        PanelistCredit[] GetPanelistCreditsWithCustomVariables(int topN, DateTime fromDate, DateTime toDate, int startPosition, bool orderAscending, string[] fieldNames);

        /// <summary>
        /// Parameterless form; the overload below takes a date range.
        /// </summary>
        int GetPanelistCreditBalance();

        int GetPanelistCreditBalance(DateTime fromDate, DateTime toDate);

        bool isUniqueIdTaken(string uniqueId);

        // Make sure that the list of fields are sorted alphabetically
        string[] GetPanelVariables(string[] fieldNames);

        // Updates all panelist variables with unique fiels that are specified
        int UpdatePanelVariables(string[] fieldNames, string[] fieldValues);

        // Updates all panelist variables with unique fiels that are specified
        int UpdateSurveyHistoryPanelVariables(string[] fieldNames, string[] fieldValues);

        // Updates missing custom fields on a recent AU-entry for this suvey and panelist
        int UpdateSurveyHistoryVariables(string panelistId, string jobNumber, string[] fieldNames, string[] fieldValues);

        // Insert a new survey distribution entry
        void AddPanelSurveyHistory(string panelistId, string jobNumber);

        void DeleteCurrentResponse();

        /// <summary>
        /// Returns an int and takes names and values as two string arrays.
        /// </summary>
        int CreatePanelist(string[] fieldNames, string[] fieldValues);

        bool IsFromCommunityPortal();

        string GetCommunityPortalReturnUrl();

        /// <summary>
        /// The hub and program variants differ only in the int id. Both return int, and
        /// AssignAMCaseRole and AddAMCaseDataFieldValue take an int caseId.
        /// </summary>
        int CreateAMCaseForHub(string name, int hubId, string workflowName, string ptt1, string ptt2);

        int CreateAMCaseForProgram(string name, int programId, string workflowName, string ptt1, string ptt2);

        bool AssignAMCaseRole(int caseId, string programRoleName, string username, int portalId);

        bool AddAMCaseDataFieldValue(int caseId, string dataFieldLabel, string dataFieldValue);

        void RedirectToExternalSurvey(string queryString);

        /// <summary>
        /// The second overload adds a list of projects and an include flag.
        /// </summary>
        string GetAvailableSurvey(string[] precodes);

        string GetAvailableSurvey(string[] precodes, string[] projectsToIncludeOrExclude, bool include);

        /// <summary>
        /// An int third argument selects the overload below, which has language; extra string
        /// arguments go to params.
        /// </summary>
        void RedirectToRouterSurvey(string projectId, string userId, params string[] @params);

        void RedirectToRouterSurvey(string projectId, string userId, int language, params string[] @params);

        /// <summary>
        /// The second overload adds a userName.
        /// </summary>
        string AddRespondentToRouterSurvey(string projectId, string[] formsToTransfer);

        string AddRespondentToRouterSurvey(string projectId, string[] formsToTransfer, string userName);

        int GetExternalSurveyState();

        void TerminateLoop();

        IScriptingExtensionPoint Extension(string extensionScriptingName);

        /// <summary>
        /// Ids arrive as double rather than int; the second overload adds languageId.
        /// </summary>
        string GetDBColumnValue(double schemaId, double tableId, string key, string additionalColumnName);

        string GetDBColumnValue(double schemaId, double tableId, string key, string additionalColumnName, double languageId);

        /// <summary>
        /// Each plug-in check has a parameterless form and one that takes a minimumVersion string.
        /// </summary>
        bool IsSilverlightEnabled();

        bool IsSilverlightEnabled(string minimumVersion);

        bool IsFlashEnabled();

        String GetRenderingMode();

        IDeviceInfo GetDeviceInfo();

        bool IsFlashEnabled(string minimumVersion);

        string GetSilverlightVersion();

        string GetFlashVersion();

        bool HasValueChanged(string ident);

        object IsDate(Object d, Object m, Object y);

        /// <summary>
        /// CAPI members: two reads returning string and int, then assign and unassign calls
        /// returning bool.
        /// </summary>
        string GetCapiDeviceOs();

        int GetCapiBatteryLevel();

        bool CapiAssignRespondent(string interviewerName);

        bool CapiUnassignRespondent();

        string GetRouterName();

        /// <summary>
        /// Returns int, whereas IResponseSet.GetSurveyPackageVersion returns int?, so a null
        /// version must become some number or an exception.
        /// </summary>
        int GetSurveyPackageVersion();

        int GetCompanyId();

        string GetSurveyName();

        int GetResponseId();

        /// <summary>
        /// Takes an identifier for the secret rather than the key itself, and returns the result as
        /// a string.
        /// </summary>
        string ComputeHMAC(string secretId, string data);

        /// <summary>
        /// A parameterless form and one that names a target group.
        /// </summary>
        void TransferCall();

        void TransferCall(string targetGroupName);

        /// <summary>
        /// A NameValueCollection can hold several values per key; its Get returns them joined by
        /// commas, while GetValues returns them separately.
        /// </summary>
        NameValueCollection GetUserParameters();

    }
}
