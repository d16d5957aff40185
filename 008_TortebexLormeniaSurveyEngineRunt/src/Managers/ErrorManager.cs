/*
 * Collects the validation errors for a request and reports internal exceptions. Form-level
 * messages go into ErrorMessageDictionary. Each Question gets its own message dictionary, an
 * integer bit flag and a table of substitution placeholders created through the renderer.
 * RaiseError records the first form message and ORs error-type bits into the question's flag.
 * FormatAndSendError stores the exception, builds the report texts, and then either hands an
 * EmailMessage to the located email service (CAPI) or routes a mail to the survey owners or the
 * site administrators. When overrideUserCodeValidation is set, the user-code entry points return
 * without doing anything.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security;
using Lormenia.Configuration;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    public class ErrorManager
    {
        /// <summary>
        /// Message id used by the overloads that take no explicit id, which are the entry points
        /// called for user-code errors.
        /// </summary>
        public const string USERCODE_ERROR_MESSAGE_ID = "USERCODE_ERROR_MESSAGE_ID";

        /// <summary>
        /// Filled by GenerateInternalErrorMessage and read by SendEmailToSurveyOwners. It uses only
        /// the exception message, with no stack trace or system information.
        /// </summary>
        private string _messageTextForSurveyOwner;
        private readonly ISurveyPageRenderer _renderer;
        /// <summary>
        /// Maps each Question to its ErrorMessageDictionary. The Hashtable indexer returns null for
        /// a missing key, which the methods below use to create entries lazily.
        /// </summary>
        private readonly Hashtable _questionErrorMessageList;
        /// <summary>
        /// Maps each Question to an inner Hashtable that maps a key name to its IPlaceholder.
        /// </summary>
        private readonly Hashtable _errorsubstsTable;
        /// <summary>
        /// Maps each Question to a boxed int of OR-ed error-type bits.
        /// </summary>
        private readonly Hashtable _errorflagsTable;
        /// <summary>
        /// When true, the user-code overloads and RaiseUserError return immediately, so user code
        /// cannot add or replace errors.
        /// </summary>
        private readonly bool _overrideUserCodeValidation;

        public ErrorManager(ISurveyPageRenderer renderer, bool overrideUserCodeValidation)
        {
            _renderer = renderer;
            _overrideUserCodeValidation = overrideUserCodeValidation;
            _errorsubstsTable = new Hashtable();
            _questionErrorMessageList = new Hashtable();
            _errorflagsTable = new Hashtable();
            ErrorMessageDictionary = new ErrorMessageDictionary();
        }

        /// <summary>
        /// Holds reference to the exception that was caught
        /// </summary>
        public Exception InternalErrorException { get; private set; }

        /// <summary>
        /// Error flag for whole form
        /// </summary>
        public bool ErrorFlag { get; set; }

        /// <summary>
        /// Get the error description
        /// </summary>
        public string InternalError { get; private set; }

        /// <summary>
        /// Gets the error description without stack trace
        /// </summary>
        public string InternalErrorWithoutStackTrace { get; private set; }

        /// <summary>
        /// Given a question and a key, retrieves a page element for substitution in an error template
        /// 
        /// This is used when error templates refer to error substitution variables
        /// </summary>
        /// <param name="q"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        IPlaceholder GetErrorSubstitution(Question q, string key)
        {
            // Both levels are created on first use. Repeated calls with the same question and key
            // therefore return the same placeholder instance, which lets ErrorTemplate and
            // SetErrorSubstitution refer to one object.
            var hash = (Hashtable)(_errorsubstsTable[q]);

            if (hash == null)
            {
                hash = new Hashtable();
                _errorsubstsTable[q] = hash;
            }

            var hashObj = (IPlaceholder)hash[key];

            if (hashObj == null)
            {
                hashObj = _renderer.CreatePlaceholder();
                hash[key] = hashObj;
            }

            return hashObj;
        }

        /// <summary>
        /// Given a question and a key, presets an error substitution variable with a value
        /// </summary>
        /// <param name="q"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public void SetErrorSubstitution(Question q, string key, string val)
        {
            var ph = GetErrorSubstitution(q, key);
            // The placeholder is created if it does not exist yet, so a value can be preset before
            // any template refers to it.
            ph.Text = val;
        }

        /// <summary>
        /// Retrieves an ErrorMessageDictionary for the specified question within the error manager.
        /// </summary>
        /// <param name="q"></param>
        /// <returns>An empty dictionary if the question has no error messages</returns>
        public ErrorMessageDictionary GetQuestionErrorMessageDictionary(Question q)
        {
            // A missing question gets a new empty dictionary that is not stored, so anything added
            // to it is lost.
            return _questionErrorMessageList[q] as ErrorMessageDictionary ?? new ErrorMessageDictionary();
        }

        internal void SetQuestionErrorMessage(Question q, string formId, int langID, string str)
        {
            if (_overrideUserCodeValidation)
                return;

            // Every user-code message is stored under the single USERCODE id, so a later Set for
            // the same language updates that entry.
            SetQuestionErrorMessage(q, formId, langID, str, USERCODE_ERROR_MESSAGE_ID);
        }

        public void SetQuestionErrorMessage(Question q, string formId, int languageId, string msg, string messageId)
        {
            // Unlike AppendQuestionErrorMessage, an existing dictionary first gets
            // ClearErrorMessages for the language, and only then is the entry looked up.
            var errorList = _questionErrorMessageList[q] as ErrorMessageDictionary;

            if (errorList == null)
            {
                errorList = new ErrorMessageDictionary();
                _questionErrorMessageList[q] = errorList;
            }
            else
                errorList.ClearErrorMessages(languageId);

            // The indexer returns null when there is no entry for this language and id. An
            // existing entry is updated in place with SetMessage.
            var err = errorList[languageId, messageId];
            if (err == null)
                errorList.Add(languageId, messageId, msg, formId);
            else
                err.SetMessage(msg, formId);
        }

        public void ClearQuestionErrorMessage(Question q)
        {
            // Only the messages are cleared. The dictionary stays in the table, and the question's
            // error flag is not touched.
            var errorList = _questionErrorMessageList[q] as ErrorMessageDictionary;

            if (errorList != null)
            {
                errorList.Clear();
            }
        }

        public int GetQuestionErrorFlag(Question q)
        {
            var flag = 0;

            // A null question reports 0 and nothing is stored. An unknown question gets 0 stored
            // as a side effect.
            if (q == null)
                return flag;

            if (!_errorflagsTable.ContainsKey(q))
            {
                flag = 0;
                _errorflagsTable[q] = flag;
            }
            else
                flag = (int)(_errorflagsTable[q]);
            return flag;
        }

        /// <summary>
        /// Overwrites the whole value, so callers that want to add bits must OR them with the
        /// current flag first, as RaiseError does.
        /// </summary>
        void SetQuestionErrorFlag(Question q, int flag)
        {
            _errorflagsTable[q] = flag;
        }

        internal void AppendQuestionErrorMessage(Question q, string formId, int langID, string str)
        {
            if (_overrideUserCodeValidation)
                return;
            AppendQuestionErrorMessage(q, formId, langID, str, USERCODE_ERROR_MESSAGE_ID);
        }

        public void AppendQuestionErrorMessage(Question q, string formId, int languageId, string msg, string messageId)
        {
            var errorList = _questionErrorMessageList[q] as ErrorMessageDictionary;

            if (errorList == null)
            {
                errorList = new ErrorMessageDictionary();
                _questionErrorMessageList[q] = errorList;
            }
            // Adds without any clearing step, so several messages can accumulate for the same
            // language.
            errorList.Add(languageId, messageId, msg, formId);
        }

        internal void FormatAndSendError(Exception exception, SurveyInfo surveyInfo, IRespondent respondent, IFormInfo requestInfo, bool isInRdgMode,
                                         bool isCapi)
        {
            // Stored first because GenerateInternalErrorMessage reads InternalErrorException when
            // it builds the texts.
            InternalErrorException = exception;
            GenerateInternalErrorMessage(surveyInfo, requestInfo, respondent);

            if (isCapi)
            {
                // A UserCodeException that wraps a SecurityException is not counted as a user-code
                // error.
                var isUserCodeException = exception is UserCodeException && !(exception.InnerException is SecurityException);
                var emailService = Locator.GetService<IEmailService>("");
                // A recipient is set only for a user-code error when the survey has one
                // configured. Otherwise Recipients is null.
                var email = new EmailMessage
                {
                    Subject = exception?.ToString(),
                    Body = InternalError,
                    Recipients = isUserCodeException && !string.IsNullOrEmpty(surveyInfo.ErrorRecipient) ? surveyInfo.ErrorRecipient : null,
                    InterviewerId = GetInterviewerId(respondent),
                    IsUserCodeError = isUserCodeException
                };
                emailService.SendEmail(email);
                // The CAPI path ends here and skips the owner and administrator routing below.
                return;
            }

            // The report texts are still generated for these cases, but no mail is sent.
            if (isInRdgMode || surveyInfo == null)
                return;

            string title = "Internal error in WI " + requestInfo.ProjectId + " (" + surveyInfo.Name + ")";

            try
            {
                // Exceptions chosen by ShouldReportToSurveyOwner go to the survey's
                // ErrorRecipient. Every other exception goes to the configured site recipient,
                // with the owners listed in the body.
                if (ShouldReportToSurveyOwner(exception))
                {
                    // Report to the owners of the survey
                    SendEmailToSurveyOwners(surveyInfo.ErrorRecipient, title);
                }
                else
                {
                    // Report to the administrator of the site
                    SendEmailToAdministrators(LormeniaCfgSettings.EmailRecipient, title, surveyInfo.ErrorRecipient);
                }
            }
            catch (Exception e)
            {
                // Failures while sending are traced and swallowed, so reporting an error never
                // throws a new one.
                Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, e, "Exception");
            }
        }

        private static int? GetInterviewerId(IRespondent respondent)
        {
            int? interviewerId = null;
            if (respondent != null)
            {
                var capiInterviewerId = respondent.GetRespondentValue("CapiInterviewerId");
                // "12" becomes 12. An empty, missing or non-numeric value such as "abc" leaves the
                // result null.
                if (!string.IsNullOrEmpty(capiInterviewerId) && int.TryParse(capiInterviewerId, NumberStyles.Integer, CultureInfo.InvariantCulture, out int tmp))
                    interviewerId = tmp;
            }

            return interviewerId;
        }

        /// <summary>
        /// Sends email describing the error to the survey owner
        /// </summary>
        /// <param name="recipients">email-addresses of the survey's responsible persons</param>
        /// <param name="subject"></param>
        void SendEmailToSurveyOwners(string recipients, string subject)
        {
            // Check 'send error emails to survey owners'
            if (LormeniaCfgSettings.PDIEnabled && PrimarySqlConnectionChecker.LostConnection || !LormeniaCfgSettings.SendErrorEmailsToUsers)
                return;

            // Reached only when SendErrorEmailsToUsers is on and the case of PDI enabled with the
            // primary connection lost does not apply, because && binds tighter than || in the
            // check above.
            MessageSender.SendMessage(subject, recipients, _messageTextForSurveyOwner);
        }

        /// <summary>
        /// Sends email describing the error to the site administrators
        /// </summary>
        void SendEmailToAdministrators(string recipients, string subject, string surveyOwnersEmails)
        {
            if (!LormeniaCfgSettings.SendErrorEmailsToSiteAdmins)
                return;

            // The body lists the formatted owner addresses and then the full InternalError text,
            // which includes the stack trace.
            var emailBody = "** Survey owners **\n" +
                            MessageSender.FormatRecipients(surveyOwnersEmails) +
                            "\n\n" + InternalError;
            MessageSender.SendMessage(subject, recipients, emailBody);
        }

        // Used to generate EmailBody
        void GenerateInternalErrorMessage(SurveyInfo surveyInfo, IFormInfo requestInfo, IRespondent respondent)
        {
            string projectId = surveyInfo == null ? "Unknown" : requestInfo.ProjectId;
            string surveyName = surveyInfo == null ? "Unknown" : surveyInfo.Name;
            // Yields "Unknown" when the respondent is null or has no RespondentId. Otherwise the
            // id is formatted with the invariant culture.
            string respondentId = respondent?.RespondentId == null ? "Unknown" : respondent.RespondentId.Value.ToString(CultureInfo.InvariantCulture);
            string requestType = requestInfo == null ? "Unknown" : requestInfo.RequestType.ToString();
            string formData = requestInfo == null ? "Unknown" : requestInfo.getAll();
            string exceptionMessage = InternalErrorException == null ? "null" : InternalErrorException.Message;
            string exceptionWithoutStackTrace = InternalErrorException == null ?
                    "null" :
                    InternalErrorException.GetType() + ": " + InternalErrorException.Message;

            // Adds a marker line only when PDI is enabled and the primary connection is lost.
            // Otherwise that line is empty.
            var pdi = LormeniaCfgSettings.PDIEnabled && PrimarySqlConnectionChecker.LostConnection ? "PDI - Primary Instance Down" : "";

            // The description goes in as a value, not through a format string, so braces in the
            // form data or the survey name are kept as they are.
            Func<object, string> internalError = description =>
                $"** Error info **\nDate      : {DateTime.Now}\nProject   : {projectId} ({surveyName})\nRespondent: {respondentId}\n\n" +
                $"** Error description **\n{description}\n\n" +
                $"\nRequestType: {requestType}\n" +
                $"\n** Form data **\n{formData}\n" +
                $"\n** System information **\n" +
                $"Installation ID   : {LormeniaConfiguration.InstallationId}\n" +
                $"lormenia build   : {LormeniaConfiguration.Patch}\n" +
                $"OS name           : {Environment.OSVersion.Platform}\n" +
                $"OS version        : {Environment.OSVersion.Version}\n" +
                $"{pdi}\n";

            // Interpolating the exception object calls Exception.ToString, which includes the
            // type, message and stack trace. The second call gets only "Type: message".
            InternalError = internalError(InternalErrorException);
            InternalErrorWithoutStackTrace = internalError(exceptionWithoutStackTrace);

            // Formatted with the invariant culture, whereas the lambda above uses the current
            // culture, so the date text can differ between the two reports.
            _messageTextForSurveyOwner = FormattableString.Invariant(
                $"** Error info **\nDate      : {DateTime.Now}\nProject   : {projectId} ({surveyName})\nRespondent: {respondentId}\n\n** Error description **\n{exceptionMessage}\n\n\nRequestType: {requestType} \n\n** Form data **\n{formData}\n");
        }

        /// <summary>
        /// Returns true if the system should send the error message to the survey owner instead of
        /// the installation administrator
        /// </summary>
        private static bool ShouldReportToSurveyOwner(Exception e)
        {
            // Safety timer aborts, user-code exceptions not wrapping a SecurityException, and
            // SurveyEngineExceptions go to the owners. Everything else goes to the administrators.
            if (e is SafetyTimerAbortException)
                return true;

            if (e is UserCodeException && !(e.InnerException is SecurityException))
                return true;

            if (e is SurveyEngineException)
                return true;

            return false;
        }

        internal void ClearErrorMessage()
        {
            // Clears only the form-level messages. The per-question messages and flags are left as
            // they are.
            ErrorMessageDictionary.Clear();
        }

        public ErrorMessageDictionary ErrorMessageDictionary { get; }

        internal void AppendErrorMessage(int langID, string message, string formId)
        {
            if (_overrideUserCodeValidation)
                return;
            // Adds alongside any existing messages, while SetErrorMessage replaces them for the
            // language.
            ErrorMessageDictionary.Add(langID, USERCODE_ERROR_MESSAGE_ID, message, formId);
        }

        internal void SetErrorMessage(int langID, string str, string formId)
        {
            if (_overrideUserCodeValidation)
                return;
            SetErrorMessage(langID, str, USERCODE_ERROR_MESSAGE_ID, formId);
        }

        internal void SetErrorMessage(int langID, string str, string messageId, string formId)
        {
            // Follows the same clear-then-update-or-add pattern as SetQuestionErrorMessage. This
            // overload ignores the override flag, which lets RaiseError use it.
            ErrorMessageDictionary.ClearErrorMessages(langID);

            var err = ErrorMessageDictionary[langID, messageId];
            if (err == null)
                ErrorMessageDictionary.Add(langID, messageId, str, formId);
            else
                err.SetMessage(str, formId);
        }


        /// <summary>
        /// Builds the text of an error template. Parts enclosed by '^' are replaced by the
        /// question's error substitution variables of that name.
        /// </summary>
        /// <param name="question"></param>
        /// <param name="spec"></param>
        /// <returns></returns>
        internal string ErrorTemplate(Question question, string spec)
        {
            ISubstitutionElement se = _renderer.CreateSubstitutionElement();
            if (spec != null)
            {
                // st counts the token position, and odd positions are placeholder names. With
                // tokens split on '^', "Max ^n^ items" gives "Max " (0, text), "n" (1,
                // placeholder), " items" (2, text). A spec that starts with '^' begins at 1, so
                // its first token is a name.
                var st = spec[0] == '^' ? 1 : 0;

                var tok = new Tokenizer(spec, "^");
                while (tok.HasMoreTokens())
                {
                    var tmp = tok.NextToken();
                    if (st % 2 != 0)
                        se.AddPart(GetErrorSubstitution(question, tmp));
                    else
                        se.AddPart(tmp);
                    st++;
                }
            }
            // A null spec yields the text of an empty substitution element.
            return se.ToString();
        }

        internal void RaiseError(Question q, string formId, int langId, string str, int errtype, bool isInScriptAction)
        {
            // Errors raised during a script action are ignored entirely, including their flag
            // bits.
            if (isInScriptAction)
                return;

            // Only the first error after ErrorFlag was cleared sets the form message, under the
            // "WI_ERROR" id. Later errors only add flag bits.
            if (!ErrorFlag)
            {
                SetErrorMessage(langId, str, "WI_ERROR", formId);
            }

            var flag = GetQuestionErrorFlag(q);
            // A non-positive errtype counts as 64. For example, 0 on an empty flag gives 64, and a
            // later errtype 8 gives 72.
            flag |= errtype > 0 ? errtype : 64;
            SetQuestionErrorFlag(q, flag);

            ErrorFlag = true;
        }

        internal void RaiseUserError(Question q, string formId, int langId, string str, int errtype, bool isInScriptAction)
        {
            // A user-raised error is dropped when overrides apply, and otherwise behaves exactly
            // like RaiseError.
            if (_overrideUserCodeValidation)
                return;
            RaiseError(q, formId, langId, str, errtype, isInScriptAction);
        }
    }
}
