/*
 * Resolves which stored respondent a survey request belongs to and exposes that respondent's
 * fields as typed properties, while derived classes supply storage through the abstract fill,
 * insert, credential and value methods. Initialize picks a path from the execution mode, the
 * sign-on flags and the request's ids: create a respondent, reload and verify one, look one up
 * externally, or check credentials and count failures. Verification sets respondentId and sidValue
 * only for a matching, unexpired sid, and may enable OverrideLanguageId, which
 * OverrideDefaultLangId reads later. A static right-to-left language set, built once, backs
 * IsRightToLeftLanguage and EncodingDir.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.Core.Common.Language;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support.ExternalRespondent;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess
{
    /// <summary>
    /// Base class for all respondent data access classes.
    /// </summary>
    public abstract class RespondentBase : IRespondent, IDisposable
    {
        /// <summary>
        /// Shared by all instances; guards the one-time build of rightToLeftLanguages in
        /// FillRightToLeftLanguages.
        /// </summary>
        private static readonly object LockObject = new object();
        /// <summary>
        /// Matches parenthesised tokens of the form digits:digits-digits#digits, comma, whitespace,
        /// digits, for example "(12:3-4#5, 6)", and captures each one as poetid so
        /// GetFormattedPanelPageReturnUrl can re-encode it.
        /// </summary>
        private static System.Text.RegularExpressions.Regex poetIdRegex =
            new System.Text.RegularExpressions.Regex(@"(?<poetid>(\(\d+:\d+-\d+\#\d+,\s\d+\)))", System.Text.RegularExpressions.RegexOptions.Compiled);
        /// <summary>
        /// Used as a set of language ids: only the keys matter and every stored value is null.
        /// </summary>
        private static Hashtable rightToLeftLanguages;

        /// <summary>
        /// Defines minimum correct sid length.
        /// This constant is used to stop parallel tester error when query string is not designed to handle multiple browsers. 
        /// It is not suposed that we will ever change this constant
        /// </summary>
        private const int minRequiredSidLenght = 8;

        /// <summary>
        /// Set by FillRespondentAndCheckSSO when the request asks to fall back to the default
        /// language; OverrideDefaultLangId returns at once while it is false.
        /// </summary>
        private bool overrideLanguageId = false;

        private IFormInfo requestInfo;

        private int languageId;

        private string panelPageReturnUrl;

        [NonSerialized]
        private string sidValue;

        [NonSerialized]
        private int? respondentId = null;

        [NonSerialized]
        private ExternalRespondentInfo externalRespondentInfo = null;

        /// <summary>
        /// Set to true only by InitializeSpecificRespondent when it receives a non-null id;
        /// CreateRespondent passes it on to InsertRespondent.
        /// </summary>
        private bool _createSpecificRespondent;

        /// <summary>
        /// "Failed logins" counter used while no respondent is loaded
        /// </summary>
        private int _failedLoginAttempts;
        /// <summary>
        /// Check if the user is a panelist.
        /// </summary>
        /// <returns></returns>
        public abstract bool IsPanelist();

        /// <summary>
        /// When this returns false, the login path in Initialize skips UpdateFailedLoginAttempts
        /// entirely.
        /// </summary>
        protected abstract bool HasFailedLoginAttemtsField();

        /// <summary>
        /// Called by Initialize on the single sign-on or external path; Initialize reads
        /// RespondentId and Sid back right after the call.
        /// </summary>
        protected abstract void GetRespondentFromExternalUser();

        /// <summary>
        /// FillRespondentAndCheckSSO calls this before it compares the stored "sid" value, so the
        /// lookup must see the loaded record.
        /// </summary>
        protected abstract void FillRespondent(int? respondentId);

        protected abstract void InsertRespondent(bool specific);

        protected abstract void InsertGenericSsoRespondent();

        protected abstract void CheckUsernameAndPassword(bool sso, bool onlyUserId);

        /// <summary>
        /// Called on response set close
        /// </summary>
        public abstract void Close();

        /// <summary>
        /// Get respondent value from cache
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        protected abstract string GetCachedRespondentValue(string field);

        /// <summary>
        /// Gets the specified value for the current respondent in the respondent table.
        /// Returns null if no value defined for the current respondent
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        protected abstract string GetRespondentValueWithoutValidation(string field);

        /// <summary>
        /// Gets the specified value for the current respondent in the respondent table.
        /// Extension file calls this method automatically in Text subtitution in loop labels and Filtered loop pipes.
        /// </summary>
        public abstract string GetRespondentValue(string field);

        /// <summary>
        /// Sets the specified value for the current respondent in the respondent table.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="val"></param>
        /// <exception cref="ArgumentNullException">
        /// field is null.
        /// </exception>
        public abstract void SetRespondentValue(string field, string val);

        /// <summary>
        /// Sets the specified value for the current respondent in the respondent table.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="val"></param>
        /// <exception cref="ArgumentNullException">
        /// field is null.
        /// </exception>
        public abstract void SetRespondentValue(string field, DateTime? val);

        /// <summary>
        /// Increments "Failed logins" counter and returns the count
        /// </summary>
        /// <returns>incremented count</returns>
        protected abstract int IncrementFailedLoginAttemts(bool sso);

        /// <summary>
        /// Resets "Failed logins" counter
        /// </summary>
        protected abstract void ResetFailedLoginAttemts(bool sso);

        /// <summary>
        /// Runs once before the type is first used, so RightToLeftLanguages is filled before any
        /// instance reads IsRightToLeftLanguage.
        /// </summary>
        static RespondentBase()
        {
            FillRightToLeftLanguages();
        }

        /// <summary>
        /// Constructs a new instance (used by derived classes)
        /// </summary>
        protected RespondentBase()
        {
        }

        /// <summary>
        /// Constructs a new instance (used by derived classes)
        /// </summary>
        /// <param name="requestInfo"></param>
        protected RespondentBase(IFormInfo requestInfo)
        {
            // The respondent language and panel return URL are copied from the request only here,
            // so assigning a new RequestInfo later does not refresh them.
            RequestInfo = requestInfo;

            LanguageId = requestInfo.RespondentLangId;
            this.panelPageReturnUrl = requestInfo.PanelPageReturnUrl;
        }

        public bool OverrideLanguageId
        {
            get { return overrideLanguageId; }
            set { overrideLanguageId = value; }
        }

        /// <summary>
        /// Input parameters that came from the page.
        /// Keys are lowercase.
        /// </summary>
        public IFormInfo RequestInfo
        {
            get { return requestInfo; }
            set { requestInfo = value; }
        }

        public int LanguageId
        {
            get { return languageId; }
            set { languageId = value; }
        }

        public string PanelPageReturnUrl
        {
            get { return panelPageReturnUrl; }
        }

        public string ExternalUserId
        {
            get
            {
                string answer = string.Empty;

                if (requestInfo.RespondentId == null)
                {
                    // A request that already carries a respondent id yields an empty string;
                    // otherwise the single sign-on user is used when
                    // LormeniaCfgSettings.SingleSignOn is on, else the UserId from
                    // ExternalRespondentInfo.
                    answer = LormeniaCfgSettings.SingleSignOn ?  requestInfo.SingleSignOnUser : ExternalUserIdRequestValue;
                }

                return answer;
            }
        }

        /// <summary>
        /// External user id request value
        /// </summary>
        public string ExternalUserIdRequestValue
        {
            get
            {
                // Reading this forces the lazy build of ExternalRespondentInfo on first access.
                return ExternalRespondentInfo.UserId;
            }
        }

        /// <summary>
        /// External respondent info
        /// </summary>
        public ExternalRespondentInfo ExternalRespondentInfo
        {
            get
            {
                //lazy initialization
                if (externalRespondentInfo == null)
                {
                    // Built once from requestInfo and CompanyAesKey and then cached, so
                    // CompanyAesKey must be assigned before the first read; changing it afterwards
                    // has no effect on the cached info.
                    ExternalRespondentInfoFactory factory = new ExternalRespondentInfoFactory();
                    externalRespondentInfo = factory.CreateExternalRespondentInfoProvider(this.requestInfo, CompanyAesKey).GetExternalRespondentInfo();
                }

                return externalRespondentInfo;
            }
        }

        /// <summary>
        /// The company specific AES key
        /// </summary>
        public string CompanyAesKey
        {
            get;
            set; 
        }

        /// <summary>
        /// Returns null when no return URL was supplied. Otherwise decodes the whole URL with the
        /// page encoding, then re-encodes only the tokens matched by poetIdRegex, so those tokens
        /// stay escaped inside an otherwise decoded URL.
        /// </summary>
        public string GetFormattedPanelPageReturnUrl()
        {
            string panelPageReturnUrl = null;
            if (this.PanelPageReturnUrl != null)
            {
                panelPageReturnUrl = HttpUtil.UrlDecode(this.PanelPageReturnUrl, this.RequestInfo.PageEncoding);

                Match m = poetIdRegex.Match(panelPageReturnUrl);

                while (m.Success)
                {
                    // Replace swaps every occurrence of the token, while NextMatch keeps scanning
                    // the string as it was before any replacement; a repeated token is matched
                    // again but is no longer present in raw form, so it is not encoded twice.
                    string matchStr = m.Result("${poetid}");
                    panelPageReturnUrl = panelPageReturnUrl.Replace(matchStr, HttpUtil.UrlEncode(matchStr, this.RequestInfo.PageEncoding));
                    m = m.NextMatch();
                }
            }
            return panelPageReturnUrl;
        }

        /// <summary>
        /// Internal session ID of the respondent; rs.__sid__
        /// </summary>
        public string Sid
        {
            get { return this.sidValue; }

            protected internal set { this.sidValue = value; }
        }

        /// <summary>
        /// Internal sequential ID of the respondent; rs.__id__
        /// </summary>
        public int? RespondentId 
        {
            get { return this.respondentId; }
            protected internal set { this.respondentId = value; }
        }

        public void Initialize(bool unlimited, bool isInRdgMode, bool login, bool singleSignOn, bool onlyUserId, bool externalRespondent)
        {
            int? rid = null;
            try
            {
                // Reading the respondent id can throw for malformed request values; such requests
                // are ignored with only a trace, and no respondent state is set.
                rid = requestInfo.RespondentId;
            }
            catch (ArgumentException ex)
            {
                Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, ex, "Exception");
                return; // Invalid parameters skipped
            }
            catch (FormatException ex)
            {
                Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, ex, "Exception");
                return; // Invalid parameters skipped
            }

            string sid = requestInfo.Sid;


            // The single | evaluates both flags; a web request with either single sign-on or
            // external respondents enabled takes this branch.
            if (requestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Web && (singleSignOn | externalRespondent))
            {
                // The external lookup runs when the request has neither a respondent id nor a user
                // id, or when external mode is on and the request itself is flagged external, even
                // if it carries an id.
                if ((rid == null && requestInfo.UserId == null) || (externalRespondent && requestInfo.ExternalRespondent))
                {
                    GetRespondentFromExternalUser();
                    rid = this.RespondentId;
                    sid = this.Sid;
                }
                else if(rid != null)
                {
                    FillRespondentAndCheckSSO(rid, sid, singleSignOn);
                }                    
                else if (singleSignOn && requestInfo.UserId != null)
                {
                    // Reached with a user id but no respondent id only when single sign-on is on;
                    // if only externalRespondent is set, such a request falls through all three
                    // branches and nothing is loaded.
                    CheckUsernameAndPassword(singleSignOn, onlyUserId);
                }
            }
            else
            {
                // Unlimited surveys and RDG mode create a new respondent when no id arrives; a
                // request with an id instead reloads and verifies that respondent with the single
                // sign-on check turned off.
                if (rid == null && (unlimited || isInRdgMode))
                {
                    CreateRespondent();
                }
                else if(rid != null)
                {
                    FillRespondentAndCheckSSO(rid, sid, false);
                }
                else if (login && requestInfo.UserId != null)
                {
                    // The login path needs login enabled and a posted user id. Failed-login
                    // counting is skipped for user-id-only logins and when the store has no
                    // counter field.
                    CheckUsernameAndPassword(singleSignOn, onlyUserId);

                    if (!onlyUserId && HasFailedLoginAttemtsField())
                    {
                        UpdateFailedLoginAttempts();
                    }
                }
            }
        }

        /// <summary>
        /// Judges the outcome of CheckUsernameAndPassword by Sid: a null or empty Sid counts as a
        /// failed attempt, and the incremented stored count is mirrored into the local counter; any
        /// Sid resets both the stored count and the local one to 0.
        /// </summary>
        private void UpdateFailedLoginAttempts()
        {
            bool sso = requestInfo.GenericSso;
            if (string.IsNullOrEmpty(this.Sid)) 
            {
                int failedLoginAttemptCount = IncrementFailedLoginAttemts(sso);
                this.FailedLoginAttempts = failedLoginAttemptCount;
            }
            else
            {
                ResetFailedLoginAttemts(sso);
                this.FailedLoginAttempts = 0;
            }
        }

        protected void CreateRespondent()
        {
            // A sid preset through InitializeSpecificRespondent is kept; a new one is generated
            // only when none exists.
            if (this.sidValue == null)
                this.sidValue = SidGenerator.GenerateNewSid();
            
            // Generic SSO and external requests use InsertGenericSsoRespondent, which ignores the
            // specific-respondent flag.
            if (requestInfo.GenericSso || requestInfo.ExternalRespondent)
                InsertGenericSsoRespondent();
            else
                InsertRespondent(this._createSpecificRespondent);
        }

        /// <summary>
        /// Presets the id and sid for a later CreateRespondent. A null rid leaves RespondentId and
        /// the specific flag untouched, while the sid is assigned even when null, and a null sid
        /// makes CreateRespondent generate one.
        /// </summary>
        public void InitializeSpecificRespondent(int? rid, string sid)
        {
            if (rid != null)
            {
                this.RespondentId = rid;
                _createSpecificRespondent = true;
            }
            this.Sid = sid;
        }

        /// <summary>
        /// A sid that is null or shorter than minRequiredSidLenght skips everything, leaving
        /// respondentId and sidValue unchanged. Otherwise the record is loaded and accepted only
        /// when its stored "sid" equals the request sid and the link has not expired.
        /// </summary>
        internal void FillRespondentAndCheckSSO(int? rrid, string rsid, bool singleSignOnSurvey)
        {
            // Check if rsid is real S-id to stop parallel tester error
            if (rsid != null && rsid.Length >= minRequiredSidLenght)
            {
                FillRespondent(rrid);

                // Check if S-id is valid and survey link has not expired
                if (rsid.Equals(GetRespondentValueWithoutValidation("sid")) && !HasLinkExpired())
                {
                    this.respondentId = rrid;
                    this.sidValue = rsid;

                    // With fallback requested, the stored respondent language is applied now, and
                    // OverrideLanguageId lets OverrideDefaultLangId replace it later from request
                    // or panel data.
                    if (requestInfo.FallbackToDefaultLang)
                    {
                        SetLangId();
                        OverrideLanguageId = true;
                    }

                    // For generic SSO on a single sign-on survey, the request user must equal the
                    // stored username or the respondent is dropped; on other surveys the stored
                    // username is overwritten with the request user.
                    if (requestInfo.GenericSso)
                    {
                        if (singleSignOnSurvey)
                        {
                            string requestUserName = ExternalUserIdRequestValue;
                            string skaUserName = GetRespondentValue("username");
                            // RID and SID are checked so we should make sure the ssoUser is presents in SKA 
                            if (requestUserName != skaUserName)
                            {
                                // Only respondentId is cleared here; sidValue keeps the request
                                // sid that was assigned above.
                                respondentId = null;
                                SetLangId();
                            }
                        }
                        else
                        {
                            //Fill the respondent with the data from the ssouser
                            SetRespondentValue("username", ExternalUserIdRequestValue);
                        }
                    }
                }
                else
                {
                    // A sid mismatch or an expired link drops the respondent but still applies the
                    // stored language of the loaded record through SetLangId.
                    this.respondentId = null;
                    SetLangId();
                }
            }

        }

        /// <summary>
        /// Holds the result of HasLinkExpired; it stays null until the first call.
        /// </summary>
        private bool? _hasLinkExpired;

        /// <summary>
        /// Sticky function - after first invocation it will stick to first returned result
        /// </summary>
        private bool HasLinkExpired()
        {
            // Figure out if inbound link has expired
            if (!_hasLinkExpired.HasValue)
            {
                _hasLinkExpired = false;
                long expireTicks = 0;
                // "__expires" holds a tick count that is compared with local DateTime.Now ticks; a
                // missing or non-numeric value means not expired. For example, expires 1000 with
                // now at 1001 gives expired, while equal values are still valid.
                if (long.TryParse(requestInfo.GetString("__expires"), out expireTicks))
                {
                    _hasLinkExpired = (DateTime.Now.Ticks > expireTicks);
                }
            }

            return _hasLinkExpired.Value;
        }

        /// <summary>
        /// Double-checked locking: the outer test avoids taking the lock once the set exists, and
        /// the inner test stops a thread that waited on the lock from building the set a second
        /// time.
        /// </summary>
        protected static void FillRightToLeftLanguages()
        {
            if (rightToLeftLanguages == null)
            {
                lock (LockObject)
                {      
                    if (rightToLeftLanguages == null)
                    {
                        rightToLeftLanguages = new Hashtable();
                        foreach (Lang rtll in EncodingManager.GetRightToLeftLanguages())
                            rightToLeftLanguages[rtll.LangId] = null;
                    }
                }
            }
        }

        protected static Hashtable RightToLeftLanguages
        {
            get
            {
                return rightToLeftLanguages;
            }
        }

        /// <summary>
        /// Override default language if we have right settings
        /// </summary>
        public void OverrideDefaultLangId()
        {
            // Sources are tried in order: request "l", then response "l", and for panelists the
            // panel response "l" and then the panel respondent "language", whose read errors are
            // traced and ignored.
            if (!OverrideLanguageId)
                return;

            IRuntimeContext context = RuntimeContextProvider.CurrentContext;


            string l = null;
            
            l = requestInfo.GetString("l");
            if (l == null)
                l = context.GetResponse("l");

            int langid = ParseLanguageId(l);

            if (langid == -1)
            {
                if (this.IsPanelist())
                {
                    langid =  ParseLanguageId(context.GetPanelResponse("l"));
                    if (langid == -1)
                    {
                        try
                        {
                            langid = ParseLanguageId(context.GetPanelRespondentValue("language"));
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, ex, "Exception");
                        }
                    }
                }
            }

            // A value of -1 means no source gave a usable number. An id the survey lacks falls
            // back to its primary language when that one is in the survey's list; otherwise
            // LanguageId keeps its current value.
            if (langid != -1)
            {
                if (!context.SurveyInfo.Languages.Contains(langid))
                {
                    if (!LangObj.IsPrimLang(langid) && context.SurveyInfo.Languages.Contains(LangObj.PrimLangID(langid)))
                        this.LanguageId = LangObj.PrimLangID(langid);
                }
                else
                    this.LanguageId = langid;
            }
        }

        /// <summary>
        /// Returns -1 for null, empty or unparsable text, tracing and swallowing the parse
        /// exception; a stored "-1" therefore reads the same as no value.
        /// </summary>
        private static int ParseLanguageId(string response)
        {
            int res = -1;
            if (response != null && response.Length > 0)
            {
                try
                {
                    res = int.Parse(response, NumberFormat.NumberFormatInfo);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, ex, "Exception");
                    res = -1;
                }
            }

            return res;
        }

        /// <summary>
        /// Set language id from skaLang field of respondent
        /// </summary>
        protected void SetLangId()
        {
            int langid = -1;

            string skaLang = GetRespondentValueWithoutValidation("language");

            if (skaLang != null)
                int.TryParse(skaLang, System.Globalization.NumberStyles.Integer, NumberFormat.NumberFormatInfo, out langid);

            // TryParse sets langid to 0 on failure, so this test also rejects unparsable, zero and
            // negative values and leaves LanguageId untouched.
            if (langid > 0)
            {
                IRuntimeContext context = RuntimeContextProvider.CurrentContext;
                if (!context.SurveyInfo.Languages.Contains(langid))
                {
                    if (!LangObj.IsPrimLang(langid) && context.SurveyInfo.Languages.Contains(LangObj.PrimLangID(langid)))
                        this.LanguageId = LangObj.PrimLangID(langid);
                }
                else
                    this.LanguageId = langid;
            }
        }

        /// <summary>
        /// Gets the respondent's panel id.
        /// </summary>
        public string PanelId
        {
            get { return GetRespondentValueWithoutValidation("panelid"); }
        }

        /// <summary>
        /// Gets the respondent's panelist id.
        /// </summary>
        public int PanelistId
        {
            get
            {
                // Uses int.Parse on the cached value, so a missing or non-numeric panelistid
                // throws instead of yielding a default.
                return int.Parse(GetCachedRespondentValue("panelistid"), NumberFormat.NumberFormatInfo);
            }
        }

        /// <summary>
        /// Gets the respondent's community panelist id.
        /// </summary>
        public string CommunityPanelistId
        {
            get
            {
                // Returns the "PanelistId" field as raw text through the validated getter, unlike
                // PanelistId, which parses the cached "panelistid".
                return GetRespondentValue("PanelistId");
            }
        }

        /// <summary>
        /// Gets the respondent's job number.
        /// </summary>
        public string JobNumber
        {
            get
            {
                return GetCachedRespondentValue("JobNumber");
            }
        }

        /// <summary>
        /// Gets the respondent's encodig direction
        /// </summary>
        public virtual string EncodingDir
        {
            get
            {
                // Yields " dir=rtl " with a space on each side, or an empty string for
                // left-to-right languages.
                return IsRightToLeftLanguage ? ' ' + "dir=rtl" + ' ' : "";
            }
        }

        /// <summary>
        /// Gets the respondent's "Failed logins" counter.
        /// </summary>
        public int FailedLoginAttempts
        {
            get
            {
                // Once a respondent is loaded, the count comes from its stored field, and a null
                // field converts to 0; before that, the local counter is returned. The setter
                // writes only the local counter.
                return this.RespondentId != null ? Convert.ToInt32(this.GetRespondentValue("FailedLoginAttempts")) : this._failedLoginAttempts;
            }
            set
            {	
                this._failedLoginAttempts = value;
            }
        }

        /// <summary>
        /// Gets the respondent's language direction
        /// </summary>
        public bool IsRightToLeftLanguage
        {
            // Looks up the current LanguageId, so the result follows any later change made by
            // SetLangId or OverrideDefaultLangId.
            get { return RightToLeftLanguages.ContainsKey(LanguageId); }
        }

        public DateTime? FirstEmailedDate
        {
            get
            {
                try
                {
                    DateTime dateValue;
                    // Parsed with the current culture; both unparsable text and any exception from
                    // the lookup give null.
                    return DateTime.TryParse(GetRespondentValue("FirstEmailedDate"), out dateValue)
                               ? new DateTime?(dateValue)
                               : null;
                }
                catch
                {
                    return null;
                }
            }
        }

        public string RespondentName
        {
            get
            {
                return GetRespondentValue("RespondentName");
            }
            set
            {
                SetRespondentValue("RespondentName", value);
            }
        }

        public string TelephoneNumber
        {
            get
            {
                return GetRespondentValue("TelephoneNumber");
            }
            set
            {
                SetRespondentValue("TelephoneNumber", value);
            }
        }

        public string ExtensionNumber
        {
            get
            {
                return GetRespondentValue("ExtensionNumber");
            }
            set
            {
                SetRespondentValue("ExtensionNumber", value);
            }
        }

        //Callback or Retry Date and Time
        public DateTime? LastInterviewStart
        {
            get
            {
                DateTime lastInterviewStart;
                // When the parse fails, lastInterviewStart is left at DateTime.MinValue, and that
                // value is returned.
                DateTime.TryParse(GetRespondentValue("LastInterviewStart"), out lastInterviewStart);
                return lastInterviewStart;
            }
            set
            {
                SetRespondentValue("LastInterviewStart", value);
            }
        }

        public int? LastChannelId
        {
            get
            {
                int channelId;
                // Missing or non-numeric text yields 0; the getter does not return null.
                int.TryParse(GetRespondentValue("LastChannelID"), out channelId);
                return channelId;
            }
            set
            {
                // A null value is written as a null field; any other value is stored as its
                // integer text.
                SetRespondentValue("LastChannelID", value != null ? value.ToString() : null);
            }
         
        }

        /// <summary>
        /// Time Zone ID: used with LastInterviewStart to calculate whether a callback should be made yet (based on last interview start time)
        /// </summary>
        public int? TimeZoneId
        {
            get
            {
                int timeZoneId;
                // Uses the same parse rule as LastChannelId, so a missing value reads as 0.
                int.TryParse(GetRespondentValue("TimeZoneId"), out timeZoneId);
                return timeZoneId;
            }
            set
            {
                SetRespondentValue("TimeZoneId", value != null ? value.ToString() : null);
            }
        }

        public int? DialType
        {
            get
            {
                int dialType;
                // A missing or non-numeric value reads as 0, as it does for the other dial fields
                // below.
                int.TryParse(GetRespondentValue("DialType"), out dialType);
                return dialType;
            }
            set
            {
                SetRespondentValue("DialType", value != null ? value.ToString() : null);
            }
        }

        public int? DialStatus
        {
            get
            {
                int dialStatus;
                int.TryParse(GetRespondentValue("DialStatus"), out dialStatus);
                return dialStatus;
            }
            set
            {
                SetRespondentValue("DialStatus", value != null ? value.ToString() : null);
            }
        }

        public int? DialMode
        {
            get
            {
                int dialMode;
                int.TryParse(GetRespondentValue("DialMode"), out dialMode);
                return dialMode;
            }
            set
            {
                SetRespondentValue("DialMode", value != null ? value.ToString() : null);
            }
        }

        public int? CallAttemptCount
        {
            get
            {
                int callAttemptCount;
                int.TryParse(GetRespondentValue("CallAttemptCount"), out callAttemptCount);
                return callAttemptCount;
            }
            set
            {
                SetRespondentValue("CallAttemptCount", value != null ? value.ToString() : null);
            }
        }

        /// <summary>
        /// CATI. Count of attempts for current record dial type
        /// </summary>
        public int? TotalAttempts
        {
            get
            {
                int count = 0;
                // A missing or non-numeric count reads as 0.
                int.TryParse(GetRespondentValue("TotalAttempts"), out count);
                return count;
            }
            set
            {
                SetRespondentValue("TotalAttempts", value != null ? value.ToString() : null);
            }
        }

        /// <summary>
        /// CATI. Duration in seconds of attempts for current record dial type
        /// </summary>
        public int? TotalDuration
        {
            get
            {
                int seconds = 0;
                // A missing or non-numeric duration reads as 0 seconds.
                int.TryParse(GetRespondentValue("TotalDuration"), out seconds);
                return seconds;
            }
            set
            {
                SetRespondentValue("TotalDuration", value.HasValue ? value.Value.ToString() : null);
            }
        }

        public int? CatiInterviewerId
        {
            get
            {
                int catiInterviewerId;
                int.TryParse(GetRespondentValue("CatiInterviewerId"), out catiInterviewerId);
                return catiInterviewerId;
            }
            set
            {
                SetRespondentValue("CatiInterviewerId", value.HasValue ? value.Value.ToString() : null);
            }
        }

        public int? CapiInterviewerId
        {
            get
            {
                int capiInterviewerId;
                // Unlike the other integer fields, a missing or non-numeric value yields null
                // rather than 0.
                return !int.TryParse(GetRespondentValue("CapiInterviewerId"), out capiInterviewerId)
                               ? null
                               : capiInterviewerId as int?;
            }
            set
            {
                SetRespondentValue("CapiInterviewerId", value.HasValue ? value.Value.ToString() : null);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Holds no resources at this level; the method is virtual, so derived classes can override
        /// it.
        /// </summary>
        public virtual void Dispose()
        {
            //do nothing;
        }

        #endregion
    }
}
