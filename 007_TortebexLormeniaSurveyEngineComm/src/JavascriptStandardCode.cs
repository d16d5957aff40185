/*
 * Exposes survey-engine services to survey scripts as one object. Most members forward to the
 * injected IScriptSupport, and the web properties read from the injected IWebContext. A small
 * group does its own work: aggregates built from Aggregate, range checks, date and number parsing,
 * and JavascriptSet builders. Results from IScriptSupport are wrapped in Javascript* types before
 * scripts see them, and nullable values are flattened to plain defaults such as 0 or -1. String
 * lists of loop qualifiers, precodes and similar values pass through GetLoopQual, which reverses
 * their order before they reach IScriptSupport.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	/// <summary>
	/// Beyond its two dependencies, the only state kept is the two lazily built collections, so
	/// each call reads current values from IScriptSupport or IWebContext.
	/// </summary>
	public class JavascriptStandardCode : IJavascriptSurveyCode
	{
		/// <summary>
		/// Readonly public field set once in the constructor; nearly every member below calls
		/// through it, so it cannot be swapped after construction.
		/// </summary>
		public readonly IScriptSupport _scriptSupport;
        
		/// <summary>
		/// Supplies Server, Browser, Request, Response and Cookies; BrowserType, BrowserVersion and
		/// RequestIP reach it only for web channels outside RDG mode.
		/// </summary>
		private readonly Javascript.WebContext.IWebContext _webContext;

        /// <summary>
        /// Null until RequestForm is first read; after that the same wrapper is returned for the
        /// life of this object.
        /// </summary>
        private Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.JavascriptNameValueCollection _requestForm;

        /// <summary>
        /// Null until UserParameters or GetUserParameters is first read; then reused for the life
        /// of this object.
        /// </summary>
        private Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.JavascriptNameValueCollection _userParameters;

        /// <summary>
        /// No argument checks run here, so a null dependency shows up as an exception only when a
        /// member first uses it.
        /// </summary>
        public JavascriptStandardCode(IScriptSupport scriptSupport, Javascript.WebContext.IWebContext webContext)
        {
			_scriptSupport = scriptSupport;

	        _webContext = webContext;
        }

        /// <summary>
        /// Built on first access and cached, so a form collection that IScriptSupport exposes later
        /// is not picked up by this object.
        /// </summary>
        public Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.JavascriptNameValueCollection RequestForm
        {
            get
            {
                if (_requestForm == null)
                {
                    // When IScriptSupport has no form collection an empty collection is cached, so
                    // RequestForm never returns null.
                    _requestForm = _scriptSupport.RequestForm != null ? new Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.JavascriptNameValueCollection(_scriptSupport.RequestForm) : new Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.JavascriptNameValueCollection();
                }
                return _requestForm;
            }
        }

        /// <summary>
        /// Same lazy pattern as RequestForm, used by both this property and the explicit
        /// GetUserParameters member at the end.
        /// </summary>
        public Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.JavascriptNameValueCollection UserParameters
        {
            get
            {
                if (_userParameters == null)
                {
                    // A missing user-parameter collection becomes an empty one, so scripts can
                    // read it without a null check.
                    _userParameters = _scriptSupport.UserParameters != null ? new Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.JavascriptNameValueCollection(_scriptSupport.UserParameters) : new Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.JavascriptNameValueCollection();
                }
                return _userParameters;
            }
        }

		/// <summary>
		/// These web properties read _webContext on every call and are not cached, unlike
		/// RequestForm and UserParameters.
		/// </summary>
		public Javascript.WebContext.IServer Server {
            get { return _webContext.Server; }
        }

        public Javascript.WebContext.IBrowser Browser {
            get { return _webContext.Browser; }
        }

        public Javascript.WebContext.IRequest Request {
            get { return _webContext.Request; }
        }

        public Javascript.WebContext.IResponse Response {
            get { return _webContext.Response; }
        }

        public Javascript.WebContext.ICookieCollection Cookies {
            get { return _webContext.Cookies; }
        }

        /// <summary>
        ///    Shortcut for return: Sum/Count.
        /// </summary>
        public object Average(params object[] args)
        {
            // Both operands come from the same Aggregate instance built from args, so the sum and
            // the count cover the same arguments.
            var aggregate = new Aggregate(args);
            return aggregate.Sum / aggregate.Count;
        }

        /// <summary>
        /// Count, Max, Min and Sum each build a fresh Aggregate from their own arguments and return
        /// one property of it.
        /// </summary>
        public object Count(params object[] args)
        {
            return new Aggregate(args).Count;
        }

        public object Max(params object[] args)
        {
            return new Aggregate(args).Max;
        }

        public object Min(params object[] args)
        {
            return new Aggregate(args).Min;
        }

        public object Sum(params object[] args)
        {
            return new Aggregate(args).Sum;
        }

        /// <summary>
        ///    Returns true if arg is in the range of min and max.
        /// </summary>
        public bool InRange(object arg, object min, object max)
        {
            var _arg = Convert.ToDouble(arg);
            var _min = Convert.ToDouble(min);
            var _max = Convert.ToDouble(max);
            // Both bounds are inclusive: InRange(5, 1, 5) is true. If min is greater than max, no
            // value passes.
            return (_arg >= _min)
                   && (_arg <= _max);
        }

        /// <summary>
        ///    Returns true if arg is in the range of min and max.
        /// </summary>
        public bool InRangeExcl(object arg, object min, object max)
        {
            // Same conversions as InRange, including null becoming 0 and culture-dependent parsing
            // of strings.
            double _arg = Convert.ToDouble(arg);
            double _min = Convert.ToDouble(min);
            double _max = Convert.ToDouble(max);
            // Both bounds are exclusive: InRangeExcl(5, 1, 5) is false, while InRangeExcl(4.9, 1,
            // 5) is true.
            return (_arg > _min)
                   && (_arg < _max);
        }

        /// <summary>
        /// Validates a day, month and year and returns an object with Year, Month and Day, or null
        /// when they do not form a real calendar date. A null month or year is replaced by the
        /// current month or year.
        /// </summary>
        public object IsDate(object d, object m, object y)
        {
            DateTime now = DateTime.Now;

            // Convert.ToInt32 turns a null day into 0, which the DateTime constructor rejects, so
            // a missing day yields null. Numeric strings such as "07" are parsed.
            var day = Convert.ToInt32(d);
            // The null checks also work for values passed from IsDateFmt as int?, because a null
            // int? boxes to a null object.
            var month = m != null ? Convert.ToInt32(m) : now.Month;
            // After this, the year is normalised by the rules that follow. Values of 100 and above
            // are kept as given. Values at or below zero also fall in the first rule, so -1
            // becomes 1999.
            var year = y != null ? Convert.ToInt32(y) : now.Year;

            // 00-10 -> 2000-2010
            if (year <= 10)
                year = year + 2000;
            // 11-99 -> 1911-1999
            else if (    10 < year && year <= 99)
                year = year + 1900;

            // Conversion errors, such as a FormatException from a non-numeric string, happen above
            // the try block and reach the script rather than becoming null.
            try
            {
                // The DateTime constructor does the validation. Day 31 in month 4, month 13, or
                // day 29 in month 2 of a non-leap year each throws ArgumentOutOfRangeException.
                var date = new DateTime(year, month, day);
                // The anonymous object carries the normalised year, so an input year of 98 comes
                // back as 1998.
                return new { Year = date.Year, Month = date.Month, Day = date.Day };
            }
            catch (ArgumentOutOfRangeException)
            {
                // Only out-of-range values are mapped to null; this is the one way a well-formed
                // but impossible date is reported.
                return null;
            }
        }

        //b-obj->{day, month, year} isDateFmt( string s, string f )
        public object IsDateFmt(string arg, string format)
        {
            // Single letters accept one or two digits (Y up to four), doubled letters exactly two
            // and YYYY exactly four. Every replacement pattern contains only lowercase letters, so
            // a later uppercase token cannot rewrite an earlier replacement.
            var formats = new Dictionary<string, string> 
                { { "D", @"(?<day>\d{1,2})" },
                  { "DD", @"(?<day>\d\d)" },
                  { "M", @"(?<month>\d{1,2})" },
                  { "MM", @"(?<month>\d\d)" },
                  { "Y", @"(?<year>\d{1,4})" },
                  { "YY", @"(?<year>\d\d)" },
                  { "YYYY", @"(?<year>\d\d\d\d)" } };

            string _format = format;
            // Backslash is escaped before dot so the backslash added in front of each dot is not
            // doubled again. Other characters such as / or - go into the regex unchanged.
            _format = _format.Replace(@"\", @"\\").Replace(@".", @"\.");

            // Longest tokens go first so YYYY is replaced whole rather than as YY twice. For
            // DD.MM.YY the pattern becomes (?<day>\d\d)\.(?<month>\d\d)\.(?<year>\d\d).
            foreach (var key in formats.Keys.OrderByDescending(k => k.Length))
            {
                _format = _format.Replace(key, formats[key]);
            }
            // The anchors make the pattern cover the whole input, so "101.02.98" fails the
            // DD.MM.YY format even though it contains a match.
            _format = string.Format("^{0}$", _format);
            
            // A format that repeats a token, like D-D, defines the same group name twice; .NET
            // allows this, and the group then holds the last capture.
            Match match = Regex.Match(arg, _format);

            if (!match.Success)
                return null;

            // A group that is absent from the format reports Success as false, which is what
            // selects the defaults below.
            var d = match.Groups["day"];
            var m = match.Groups["month"];
            var y = match.Groups["year"];

            // A missing day defaults to 1, so the format MM/YYYY validates as the first of that
            // month. A missing month or year stays null and IsDate substitutes the current value.
            int day = d.Success ? Convert.ToInt32(d.Value) : 1;
            int? month = m.Success ? Convert.ToInt32(m.Value) : (int?)null;
            int? year = y.Success ? Convert.ToInt32(y.Value) : (int?)null;

            // Going through IsDate applies two-digit year expansion: input 01/02/98 with format
            // DD/MM/YY yields year 1998.
            return IsDate(day, month, year);
        }

        /// <summary>
        /// Set random max item in qids--unset the rest
        /// </summary>
        public void SetRandomCategories(int numberOfItems, string qid)
        {
            // The cast cannot yield null because a() always returns a JavascriptSet.
            var randomizedSet = a(qid) as JavascriptSet;
            var randomset = new JavascriptSet();

            // When there are no more codes than requested, every code is chosen without drawing.
            // With numberOfItems at 0 or below and a non-empty set, the loop below never runs and
            // every item gets "0".
            if (randomizedSet.size() <= numberOfItems)
            {
                randomset = randomizedSet;
            }
            else
            {
                var random = new Random();
                while (randomset.size() < numberOfItems)
                {
                    // pick randomly and remove from the set
                    object[] scale = randomizedSet.members();
                    
                    // members() is re-read on each pass, so index always falls inside the current,
                    // already shrunk set.
                    int index = random.Next(0, scale.Length);

                    // Drawn codes are kept as strings, matching the string domain values that are
                    // checked with inc below.
                    string value = scale[index].ToString();
                    // Removing the drawn value is what prevents repeats: with codes 1 to 5 and
                    // numberOfItems 2, the second pass picks from the four codes left.
                    randomizedSet.remove(value);

                    // and into our result, then
                    randomset.add(value);
                }
            }

            // Every domain value of the form is written, including values that were not in the
            // precode set, and each ends up as "1" or "0".
            var form = f(qid);
            foreach (string value in (object[])form.domainValues())
            {
                // The form is viewed as a set to look up the item for this value, then cast to
                // JavascriptExprObj so it can be assigned.
                var i = (JavascriptExprObj)((IJavascriptSet)form).item(value);

                if (randomset.inc(value)) i.set("1"); else i.set("0");
            }
        }

        /// <summary>
        /// Converts the ArrayList from IScriptSupport into an object[] for scripts, keeping the
        /// order in which it was returned.
        /// </summary>
        public object[] AnswerOrder(string ident)
        {
            ArrayList answerOrder = _scriptSupport.GetAnswerOrder(ident);
            return answerOrder.ToArray();
        }

        /// <summary>
        /// Wraps the filtered set from IScriptSupport in a new JavascriptSet, as a,
        /// SearchableMultiFilter and GetLanguageCodes do with their sets.
        /// </summary>
        public IJavascriptSet Filter(string formID, string prefix)
        {
            return new JavascriptSet(_scriptSupport.Filter(formID, prefix));
        }

        /// <summary>
        /// Returns the precode set of the form ident. SetRandomCategories uses it as the pool it
        /// draws from.
        /// </summary>
        public IJavascriptSet a(string ident)
        {
            ISet set = _scriptSupport.GetFormPrecodes(ident);
            return new JavascriptSet(set);
        }

        public IJavascriptSet SearchableMultiFilter(string formID, string prefix)
        {
            return new JavascriptSet(_scriptSupport.SearchableMultiFilter(formID, prefix));
        }

        /// <summary>
        /// Builds the integer set 1 to n: nset(3) holds 1, 2 and 3, and any n below 1 gives an
        /// empty set. Members are ints, unlike lset, which stores strings.
        /// </summary>
        public IJavascriptSet nset(int n)
        {
            JavascriptSet result = new JavascriptSet();
            for (int x = 1; x <= n; x++)
            {
                result.add(x);
            }

            return result;
        }

        /// <summary>
        /// Inclusive at both ends: nnset(3, 5) holds 3, 4 and 5. When n0 is greater than n1 the set
        /// is empty.
        /// </summary>
        public IJavascriptSet nnset(int n0, int n1)
        {
            JavascriptSet result = new JavascriptSet();
            for (int x = n0; x <= n1; x++)
            {
                result.add(x);
            }

            return result;
        }

        /// <summary>
        /// Stores each argument as its ToString text, so lset(1, "1") adds the same string twice;
        /// whether duplicates collapse is up to JavascriptSet.add. A null argument throws when
        /// ToString is called on it.
        /// </summary>
        public IJavascriptSet lset(params object[] @params)
        {
            JavascriptSet result = new JavascriptSet();
            foreach (object param in @params)
            {
                result.add(param.ToString());
            }

            return result;
        }

        /// <summary>
        /// Same as lset. The params array is handed on as the array itself, not wrapped in another
        /// array.
        /// </summary>
        public IJavascriptSet set(params object[] p)
        {
            return lset(p);
        }

        /// <summary>
        /// Looks up the form with null loop qualifiers and wraps the result as an expression
        /// object.
        /// </summary>
        public IJavascriptExprObj f(string ident)
        {
            IExprObj set = _scriptSupport.GetForm(ident, null);
            return new JavascriptExprObj(set);
        }

        /// <summary>
        /// Loop qualifiers are reversed by GetLoopQual before the lookup, so f("q", "a", "b") asks
        /// for b then a. An empty list becomes null, the same as the one-argument overload.
        /// </summary>
        public IJavascriptExprObj f(string ident, params string[] loopQualifiers)
        {
            IExprObj set = _scriptSupport.GetForm(ident, GetLoopQual(loopQualifiers));
            return new JavascriptExprObj(set);
        }

        /// <summary>
        /// First and Nth wrap the answer lookups from IScriptSupport as expression objects; Nth
        /// passes position through unchanged.
        /// </summary>
        public IJavascriptExprObj First(string ident)
        {
            IExprObj set = _scriptSupport.GetFirstAnswer(ident);
            return new JavascriptExprObj(set);
        }

        public IJavascriptExprObj Nth(string ident, int position)
        {
            IExprObj set = _scriptSupport.GetNthAnswer(ident, position);
            return new JavascriptExprObj(set);
        }

        /// <summary>
        /// From here most members are one-line forwarders to IScriptSupport with the same
        /// arguments. Comments below cover only members where arguments are renamed, defaulted,
        /// reordered or converted.
        /// </summary>
        public bool AddAMCaseDataFieldValue(int caseId, string dataFieldLabel, string dataFieldValue)
        {
            return _scriptSupport.AddAMCaseDataFieldValue(caseId, dataFieldLabel, dataFieldValue);
        }

        public void AddPanelSurveyHistory(string panelistId, string jobNumber)
        {
            _scriptSupport.AddPanelSurveyHistory(panelistId, jobNumber);
        }

        public void AddRespondentToCati(int its)
        {
            _scriptSupport.AddRespondentToCati(its);
        }

        public void AddToCatiBlacklist()
        {
            _scriptSupport.AddToCatiBlacklist();
        }

        public bool AdvancedWIFeaturesEnabled()
        {
            return _scriptSupport.AdvancedWIFeaturesEnabled;
        }

        public void AppendErrorMessage(int langId, string message)
        {
            _scriptSupport.AppendErrorMessage(langId, message);
        }

        public void AppendQuestionErrorMessage(int langId, string message)
        {
            _scriptSupport.AppendQuestionErrorMessage(langId, message);
        }

        public bool AssignAMCaseRole(int caseId, string programRoleName, string username, int portalId)
        {
            return _scriptSupport.AssignAMCaseRole(caseId, programRoleName, username, portalId);
        }

        /// <summary>
        /// The checks run in order: CAPI channel, self-completion channel, RDG mode, then the web
        /// browser. An RDG session on the CAPI channel therefore reports "CAPI".
        /// </summary>
        public string BrowserType()
        {
            if (_scriptSupport.SurveyChannel == SurveyChannels.Capi)
                return "CAPI";
            if (_scriptSupport.SurveyChannel == SurveyChannels.SelfCompletionSurvey)
                return "SelfCompletion";
            if (_scriptSupport.IsInRdgMode)
            {
                return "RDG";
            }
            // Only reached for other channels outside RDG mode; this is the only path that reads
            // IWebContext.Browser here.
            var b = Browser;
            return b.Type;
        }

        /// <summary>
        /// Returns a fixed "1.0" for the same three cases BrowserType handles itself, so
        /// trapBrowser stores for example "CAPI 1.0".
        /// </summary>
        public string BrowserVersion()
        {
            if (_scriptSupport.SurveyChannel == SurveyChannels.Capi ||
                _scriptSupport.SurveyChannel == SurveyChannels.SelfCompletionSurvey)
                return "1.0";
            if (_scriptSupport.IsInRdgMode)
            {
                return "1.0";
            }
            var b = Browser;
            return b.Version;
        }

        /// <summary>
        /// ChartTotal is the script-facing name for IScriptSupport.ChartCount.
        /// </summary>
        public int ChartTotal(string sChartName)
        {
            return _scriptSupport.ChartCount(sChartName);
        }

        public void ClearErrorMessage()
        {
            _scriptSupport.ClearErrorMessage();
        }

        public void ClearQuestionErrorMessage()
        {
            _scriptSupport.ClearQuestionErrorMessage();
        }

        public int CreateAMCaseForHub(string name, int hubId, string workflowName, string ptt1, string ptt2)
        {
            return _scriptSupport.CreateAMCaseForHub(name, hubId, workflowName, ptt1, ptt2);
        }

        public int CreateAMCaseForProgram(string name, int programId, string workflowName, string ptt1, string ptt2)
        {
            return _scriptSupport.CreateAMCaseForProgram(name, programId, workflowName, ptt1, ptt2);
        }

        /// <summary>
        /// The script name CreateCatiAppointment maps onto IScriptSupport.ForceAppointment.
        /// </summary>
        public void CreateCatiAppointment()
        {
            _scriptSupport.ForceAppointment();
        }

        public int CreatePanelist(string[] fieldNames, string[] fieldValues)
        {
            return _scriptSupport.CreatePanelist(fieldNames, fieldValues);
        }

        public string CurrentForm()
        {
            return _scriptSupport.CurrentFormId;
        }

        public string[] CurrentLoops()
        {
            return _scriptSupport.CurrentLoops;
        }

        public int CurrentID()
        {
            return _scriptSupport.CurrentRespondentId;
        }

        public int CurrentLang()
        {
            return _scriptSupport.CurrentRespondentLanguage;
        }

        public string CurrentPID()
        {
            return _scriptSupport.CurrentProjectId;
        }

        public string CurrentSID()
        {
            return _scriptSupport.CurrentRespondentSecurityId;
        }

        public int CurrentState()
        {
            return _scriptSupport.CurrentState;
        }

        /// <summary>
        /// Error flags are returned as 1 or 0 rather than bool. ExclusivityError, the other *Error
        /// methods and QuestionErrors follow the same pattern.
        /// </summary>
        public int DateError()
        {
            if (_scriptSupport.HasDateError)
                return 1;

            return 0;
        }

        public void DeleteCurrentResponse()
        {
            _scriptSupport.DeleteCurrentResponse();
        }

        public bool DynamicQuestionsEnabled()
        {
            return _scriptSupport.DynamicQuestionsEnabled;
        }

        public string ErrorTemplate(string spec)
        {
            return _scriptSupport.ErrorTemplate(spec);
        }

        public int ExclusivityError()
        {
            if (_scriptSupport.HasExclusivityError)
                return 1;

            return 0;
        }

        /// <summary>
        /// A new JavascriptScriptingExtensionPoint wrapper is created on every call, even for the
        /// same name.
        /// </summary>
        public IJavascriptScriptingExtensionPoint Extension(string extensionScriptingName)
        {
            return new JavascriptScriptingExtensionPoint(_scriptSupport.Extension(extensionScriptingName));
        }

        public bool FormExists(string ident)
        {
            return _scriptSupport.FormExists(ident);
        }

        public bool Forward()
        {
            return _scriptSupport.IsForward;
        }

        public string[] Get3DGridQuestionIds(string gridId)
        {
            return _scriptSupport.Get3DGridQuestionIds(gridId);
        }

        /// <summary>
        /// Precodes pass through GetLoopQual, so they reach IScriptSupport reversed, or as null
        /// when none are given.
        /// </summary>
        public string GetAvailableSurvey(string[] precodes)
        {
            return _scriptSupport.GetAvailableSurvey(GetLoopQual(precodes));
        }

        /// <summary>
        /// The two arrays are reversed independently, and include is passed on unchanged.
        /// </summary>
        public string GetAvailableSurvey(string[] precodes, string[] projectsToIncludeOrExclude, bool include)
        {
            return _scriptSupport.GetAvailableSurvey(GetLoopQual(precodes), GetLoopQual(projectsToIncludeOrExclude), include);
        }

        /// <summary>
        /// Nullable CATI values are flattened to plain ints. A missing attempt count, interviewer
        /// id, dial mode, dial status, extended status or total becomes 0. GetLastChannelId,
        /// GetTimeZoneId and GetDialType use -1 instead.
        /// </summary>
        public int GetCallAttemptCount()
        {
            if (_scriptSupport.CallAttemptCount.HasValue)
                return _scriptSupport.CallAttemptCount.Value;

            return 0;
        }

        public DateTime? GetCatiAppointmentTime()
        {
            return _scriptSupport.CatiAppointmentTime;
        }

        public int GetCatiInterviewerId()
        {
            if (_scriptSupport.CatiInterviewerId.HasValue)
                return _scriptSupport.CatiInterviewerId.Value;

            return 0;
        }

        public string GetCatiInterviewerName()
        {
            return _scriptSupport.CatiInterviewerName;
        }

        public string GetCatiStationId()
        {
            return _scriptSupport.CatiStationId;
        }

        /// <summary>
        /// The shorter overloads fill the unspecified arguments with false and null. Only the
        /// params overload below supplies the fourth argument.
        /// </summary>
        public string GetCatiRespondentUrl()
        {
            return _scriptSupport.GetCatiRespondentUrl(null, false, null, null);
        }

        public string GetCatiRespondentUrl(string questionId)
        {
            return _scriptSupport.GetCatiRespondentUrl(questionId, false, null, null);
        }

        public string GetCatiRespondentUrl(string questionId, string[] @params)
        {
            return _scriptSupport.GetCatiRespondentUrl(questionId, false, GetLoopQual(@params), null);
        }

        /// <summary>
        /// Splits params: the first element becomes the fourth argument to IScriptSupport, and the
        /// remaining elements become loop qualifiers.
        /// </summary>
        public string GetCatiRespondentUrl(string id, bool isCallBlock, params string[] @params)
        {
            if (@params == null || @params.Length == 0)
            {
                return _scriptSupport.GetCatiRespondentUrl(id, isCallBlock, null, null);
            }
            string loops;
            // A single element fills only the fourth argument, and no loop qualifiers are passed.
            if (@params.Length == 1)
            {
                loops = @params[0];
                return _scriptSupport.GetCatiRespondentUrl(id, isCallBlock, null, loops);
            } 
            
            // For ("Q1", false, "u", "x", "y") the fourth argument is "u", and the loop qualifiers
            // reach IScriptSupport as y, x after GetLoopQual reverses them.
            loops = @params[0];
            var loopValues = new string[@params.Length - 1];
            Array.Copy(@params, 1, loopValues, 0, loopValues.Length);
            return _scriptSupport.GetCatiRespondentUrl(id, isCallBlock, GetLoopQual(loopValues), loops);
        }

        public string GetCommunityPortalReturnUrl()
        {
            return _scriptSupport.GetCommunityPortalReturnUrl();
        }


		public string GetContentType()
        {
            // The enum-typed content type is handed to scripts as its ToString name.
            return _scriptSupport.SurveyPageContentType.ToString();
        }

        public string GetDBColumnValue(int schemaId, int tableId, string key, string additionalColumnName)
        {
            // Defaults the language to the current respondent language obtained through
            // CurrentLang().
            return GetDBColumnValue(schemaId, tableId, key, additionalColumnName, CurrentLang());
        }

        public string GetDBColumnValue(int schemaId, int tableId, string key, string additionalColumnName, int languageId)
        {
            return _scriptSupport.GetDBColumnValue(schemaId, tableId, key, additionalColumnName, languageId);
        }

        public IDeviceInfo GetDeviceInfo()
        {
            return _scriptSupport.DeviceInfo;
        }

	    public int GetDialingMode()
        {
            return _scriptSupport.GetDialingMode();
        }

        public bool SetNextCatiInterview(string projectId, int respondentId)
        {
            return _scriptSupport.SetNextCatiInterview(projectId, respondentId);
        }

        public bool IsCatiGroupMember(string groupName)
        {
            // Resolves the enterprise service through ServiceLocator on each call and checks
            // membership for the current company and CATI interviewer. When there is no
            // interviewer id the check runs with 0.
            return ServiceLocator.Locator.GetService<Interfaces.IFusionEnterpriseService>().IsCatiGroupMember(GetCompanyId(), GetCatiInterviewerId(), groupName);
        }

        public bool IsCatiIvr()
        {
            return _scriptSupport.IsCatiIvr();
        }

        public bool IsCatiInbound()
        {
            return _scriptSupport.IsCatiInbound();
        }


        public bool SetNextCatiInterviewToPrevious()
        {
            return _scriptSupport.SetNextCatiInterviewToPrevious();
        }

        public CatiInterview[] GetCatiInterviews(string[] surveyList, string telephoneNumber, string respondentName, string filter)
        {
            return _scriptSupport.GetCatiInterviews(surveyList, telephoneNumber, respondentName, filter);
        }

        public CatiInterview[] GetCatiLinkedInterviews()
        {
            return _scriptSupport.GetCatiLinkedInterviews();
        }

        public int GetDialMode()
        {
            if (_scriptSupport.DialMode.HasValue)
                return _scriptSupport.DialMode.Value;

            return 0;
        }

        public int GetDialStatus()
        {
            if (_scriptSupport.DialStatus.HasValue)
                return _scriptSupport.DialStatus.Value;

            return 0;
        }

        public int GetExtendedStatus()
        {
            if (_scriptSupport.Its.HasValue)
                return _scriptSupport.Its.Value;

            return 0;
        }

        public string GetExtensionNumber()
        {
            return _scriptSupport.ExtensionNumber;
        }

        public int GetExternalSurveyState()
        {
            return _scriptSupport.GetExternalSurveyState();
        }

        public string GetFlashVersion()
        {
            return _scriptSupport.GetFlashVersion();
        }

        /// <summary>
        /// Returns -1 when IScriptSupport has no last channel id.
        /// </summary>
        public int GetLastChannelId()
        {
            if (_scriptSupport.LastChannelId.HasValue)
                return _scriptSupport.LastChannelId.Value;

            return -1;
        }

        public DateTime GetLastInterviewStart()
        {
            // Returns DateTime.MinValue when there is no value, because this return type is not
            // nullable, unlike InterviewStart().
            if (_scriptSupport.LastInterviewStart.HasValue)
                return _scriptSupport.LastInterviewStart.Value;

            return DateTime.MinValue;
        }

        /// <summary>
        /// Passes null as the mask when none is given.
        /// </summary>
        public string[] GetLeastFilledQuotaCodes(string quotaName, int cellsCount)
        {
            return _scriptSupport.GetLeastFilledQuotaCodes(quotaName, cellsCount, null);
        }

        public string[] GetLeastFilledQuotaCodes(string quotaName, int cellsCount, string[] maskCode)
        {
            return _scriptSupport.GetLeastFilledQuotaCodes(quotaName, cellsCount, maskCode);
        }

        /// <summary>
        /// Copies the array into an ArrayList in reverse order, so ["a", "b", "c"] becomes ["c",
        /// "b", "a"]. Null or empty input gives null rather than an empty list; the two-argument
        /// RedirectToRouterSurvey passes new ArrayList() directly instead.
        /// </summary>
        private ArrayList GetLoopQual(string[] @params)
        {
            if (@params == null || @params.Length == 0)
                return null;

            var loopqual = new ArrayList();
            for (int i = @params.Length - 1; i >= 0; i--)
            {
                loopqual.Add(@params[i]);
            }

            return loopqual;
        }

	    public int GetPanelistCreditBalance()
        {
            return _scriptSupport.GetPanelistCreditBalance();
        }

        public int GetPanelistCreditBalance(DateTime fromDate, DateTime toDate)
        {
            return _scriptSupport.GetPanelistCreditBalance(fromDate, toDate);
        }

        public PanelistCredit[] GetPanelistCredits(int topN)
        {
            return _scriptSupport.GetPanelistCredits(topN);
        }

        public PanelistCredit[] GetPanelistCredits(DateTime fromDate, DateTime toDate)
        {
            return _scriptSupport.GetPanelistCredits(fromDate, toDate);
        }

        public PanelistCredit[] GetPanelistCredits(int topN, DateTime fromDate, DateTime toDate, int startPosition, bool orderAscending)
        {
            return _scriptSupport.GetPanelistCredits(topN, fromDate, toDate, startPosition, orderAscending);
        }

        /// <summary>
        /// The WithCustomVariables names map onto GetPanelistCredits overloads of IScriptSupport
        /// that also take field names.
        /// </summary>
        public PanelistCredit[] GetPanelistCreditsWithCustomVariables(int topN, string[] fieldNames)
        {
            return _scriptSupport.GetPanelistCredits(topN, fieldNames);
        }

        public PanelistCredit[] GetPanelistCreditsWithCustomVariables(DateTime fromDate, DateTime toDate, string[] fieldNames)
        {
            return _scriptSupport.GetPanelistCredits(fromDate, toDate, fieldNames);
        }

        public PanelistCredit[] GetPanelistCreditsWithCustomVariables(int topN, DateTime fromDate, DateTime toDate, int startPosition, bool orderAscending, string[] fieldNames)
        {
            return _scriptSupport.GetPanelistCredits(topN, fromDate, toDate, startPosition, orderAscending, fieldNames);
        }

        public string[] GetPanelVariables(string[] fieldNames)
        {
            return _scriptSupport.GetPanelVariables(fieldNames);
        }

        public string[] GetQuestionIds(bool includeInteractiveQuestions, bool includeNonInteractiveQuestions, string loopId)
        {
            return _scriptSupport.GetQuestionIds(includeInteractiveQuestions, includeNonInteractiveQuestions, loopId);
        }

        /// <summary>
        /// Omitted variable types and loop id are passed as null.
        /// </summary>
        public string[] GetQuestionIds(string[] questionTypes)
        {
            return _scriptSupport.GetQuestionIds(questionTypes, null, null);
        }

        public string[] GetQuestionIds(string[] questionTypes, string[] variableTypes, string loopId)
        {
            return _scriptSupport.GetQuestionIds(questionTypes, variableTypes, loopId);
        }

        public string GetRenderingMode()
        {
            return _scriptSupport.RenderingMode;
        }

        /// <summary>
        /// The GetRespondentUrl overloads default isCallBlock to false and the loop qualifiers and
        /// user parameter to null. The full overload reverses loopiters through GetLoopQual and
        /// passes userParameter last.
        /// </summary>
        public string GetRespondentUrl()
        {
            return _scriptSupport.GetRespondentUrl(null, false, null, null);
        }

        public string GetRespondentUrl(string questionId)
        {
            return _scriptSupport.GetRespondentUrl(questionId, false, null, null);
        }

        public string GetRespondentUrl(string questionId, bool isCallBlock)
        {
            return _scriptSupport.GetRespondentUrl(questionId, isCallBlock, null, null);
        }

        public string GetRespondentUrl(string questionId, bool isCallBlock, string userParameter, params string[] loopiters)
        {
            return _scriptSupport.GetRespondentUrl(questionId, isCallBlock, GetLoopQual(loopiters), userParameter);
        }


        /// <summary>
        /// RedirectToRespondentUrl uses the same defaults and argument order as GetRespondentUrl,
        /// but redirects through IScriptSupport instead of returning a URL.
        /// </summary>
        public void RedirectToRespondentUrl(string questionId)
        {
            _scriptSupport.RedirectToRespondentUrl(questionId, false, null, null);
        }

        public void RedirectToRespondentUrl(string questionId, bool isCallBlock)
        {
            _scriptSupport.RedirectToRespondentUrl(questionId, isCallBlock, null, null);
        }

        public void RedirectToRespondentUrl(string questionId, bool isCallBlock, string userParameter, params string[] loopiters)
        {
            _scriptSupport.RedirectToRespondentUrl(questionId, isCallBlock, GetLoopQual(loopiters), userParameter);
        }

        public string GetRespondentValue(string ident)
        {
            return _scriptSupport.GetRespondentValue(ident);
        }

        public string GetSilverlightVersion()
        {
            return _scriptSupport.GetSilverlightVersion();
        }

        public string GetStatus()
        {
            return _scriptSupport.Status;
        }

        public string GetSurveyChannel()
        {
            return _scriptSupport.SurveyChannel.ToString();
        }

        public string GetTelephoneNumber()
        {
            return _scriptSupport.TelephoneNumber;
        }

        public int GetTimeZoneId()
        {
            if (_scriptSupport.TimeZoneId.HasValue)
                return _scriptSupport.TimeZoneId.Value;

            return -1;
        }

        public int GetDialType()
        {
            if (_scriptSupport.DialType.HasValue)
                return _scriptSupport.DialType.Value;

            return -1;
        }

        public int GetTotalAttempts()
        {
            if (_scriptSupport.TotalAttempts.HasValue)
                return _scriptSupport.TotalAttempts.Value;

            return 0;
        }

        public int GetTotalDuration()
        {
            if (_scriptSupport.TotalDuration.HasValue)
                return _scriptSupport.TotalDuration.Value;

            return 0;
        }

        public bool HasValueChanged(string ident)
        {
            return _scriptSupport.HasValueChanged(ident);
        }

        /// <summary>
        /// InterviewEnd and InterviewStart return the nullable value as is, unlike
        /// GetLastInterviewStart.
        /// </summary>
        public DateTime? InterviewEnd()
        {
            return _scriptSupport.InterviewEnd;
        }

        public DateTime? InterviewStart()
        {
            return _scriptSupport.InterviewStart;
        }


		/// <summary>
		/// The script name IsAccessibleMode reads UseAccessibleRendering.
		/// </summary>
		public bool IsAccessibleMode()
        {
            return _scriptSupport.UseAccessibleRendering;
        }

        public bool IsDynamicQuestionCallback()
        {
            return _scriptSupport.IsDynamicQuestionCallback;
        }

        public bool IsEmail(string arg)
        {
            return _scriptSupport.IsEmail(arg);
        }

        public bool isEmailTaken(string email)
        {
            return _scriptSupport.IsEmailTaken(email);
        }

        public bool isFieldValueTaken(string fieldName, string value)
        {
            return _scriptSupport.IsFieldValueTaken(fieldName, value);
        }

        /// <summary>
        /// With no minimum version given, null is passed; IsSilverlightEnabled does the same.
        /// </summary>
        public bool IsFlashEnabled()
        {
            return _scriptSupport.IsFlashEnabled(null);
        }

        public bool IsFlashEnabled(string minimumVersion)
        {
            return _scriptSupport.IsFlashEnabled(minimumVersion);
        }

        public bool IsFromCommunityPortal()
        {
            return _scriptSupport.IsFromCommunityPortal;
        }

        public bool IsInlineSurveyCallback()
        {
            return _scriptSupport.IsInlineSurveyCallback;
        }

        /// <summary>
        /// The script name IsInOpenendReviewMode reads IsOpenEndReview.
        /// </summary>
        public bool IsInOpenendReviewMode()
        {
            return _scriptSupport.IsOpenEndReview;
        }

        public bool IsInProductionMode()
        {
            return _scriptSupport.IsInProductionMode;
        }

        public bool IsInRdgMode()
        {
            return _scriptSupport.IsInRdgMode;
        }

        /// <summary>
        /// Accepts an optional leading minus and then one or more digits. "-12" passes, while
        /// "+12", " 12", "1,000" and "1.0" fail. In .NET, \d also matches non-ASCII decimal digits,
        /// and a null arg throws ArgumentNullException.
        /// </summary>
        public bool IsInteger(string arg)
        {
            return Regex.IsMatch(arg, @"^-?\d+$");
        }

        public bool IsNumeric(string arg)
        {
            // Allows an optional fraction with digits on both sides of a dot. "1.5" and "-0.25"
            // pass, while ".5", "1." and "1e3" fail. The dot is fixed whatever the culture.
            return Regex.IsMatch(arg, @"^-?\d+(\.\d+)?$");
        }

        public bool IsSilverlightEnabled()
        {
            return _scriptSupport.IsSilverlightEnabled(null);
        }

        public bool IsSilverlightEnabled(string minimumVersion)
        {
            return _scriptSupport.IsSilverlightEnabled(minimumVersion);
        }

        public bool isUniqueIdTaken(string uniqueId)
        {
            return _scriptSupport.IsUniqueIdTaken(uniqueId);
        }

        public bool isUsernameTaken(string username)
        {
            return _scriptSupport.IsUsernameTaken(username);
        }

        public int MissingRequiredError()
        {
            if (_scriptSupport.HasMissingRequiredError)
                return 1;

            return 0;
        }

        public int NotSelectedError()
        {
            if (_scriptSupport.HasNotSelectedError)
                return 1;

            return 0;
        }

        public int NotSpecifiedError()
        {
            if (_scriptSupport.HasNotSpecifiedError)
                return 1;

            return 0;
        }

        public int NumericError()
        {
            if (_scriptSupport.HasNumericError)
                return 1;

            return 0;
        }

        public int PasswordError()
        {
            if (_scriptSupport.HasPasswordError)
                return 1;

            return 0;
        }

        public int PrecisionError()
        {
            if (_scriptSupport.HasPrecisionError)
                return 1;

            return 0;
        }

        /// <summary>
        /// qc, qf and qt forward to QuotaCount, QuotaFull and QuotaTarget for the named quota.
        /// </summary>
        public int qc(string sQuotaName)
        {
            return _scriptSupport.QuotaCount(sQuotaName);
        }

        public bool qf(string sQuotaName)
        {
            return _scriptSupport.QuotaFull(sQuotaName);
        }

        public int qt(string sQuotaName)
        {
            return _scriptSupport.QuotaTarget(sQuotaName);
        }

        public int QuestionErrors()
        {
            if (_scriptSupport.HasQuestionErrors)
                return 1;

            return 0;
        }

        public void RaiseError()
        {
            // The parameterless form raises error type 0.
            RaiseError(0);
        }

        /// <summary>
        /// The error type is passed to IScriptSupport.RaiseUserError.
        /// </summary>
        public void RaiseError(int errtype)
        {
            if (errtype == 0) errtype = 0;

            _scriptSupport.RaiseUserError(errtype);
        }

        public int RangeError()
        {
            if (_scriptSupport.HasRangeError)
                return 1;

            return 0;
        }

        public int RankError()
        {
            if (_scriptSupport.HasRankError)
                return 1;

            return 0;
        }

        public void Redirect(string url)
        {
            // noexit defaults to false.
            Redirect(url, false);
        }

        public void Redirect(string url, bool noexit)
        {
            _scriptSupport.Redirect(url, noexit);
        }

        public void RedirectToExternalSurvey(string queryString)
        {
            _scriptSupport.RedirectToExternalSurvey(queryString);
        }

        public void RedirectToRouterSurvey(string projectId, string userId, string[] @params)
        {
            // Language is passed as null and params are reversed through GetLoopQual, becoming
            // null when empty.
            _scriptSupport.RedirectToRouterSurvey(projectId, userId, null, GetLoopQual(@params));
        }

        public void RedirectToRouterSurvey(string projectId, string userId)
        {
            // Passes an empty ArrayList rather than null, which differs from the params overloads
            // called with no params.
            _scriptSupport.RedirectToRouterSurvey(projectId, userId, null, new ArrayList());
        }

        public void RedirectToRouterSurvey(string projectId, string userId, int language, string[] @params)
        {
            _scriptSupport.RedirectToRouterSurvey(projectId, userId, language, GetLoopQual(@params));
        }

        public string AddRespondentToRouterSurvey(string projectId, string[] formsToTransfer)
        {
            // userName defaults to null.
            return _scriptSupport.AddRespondentToRouterSurvey(projectId, formsToTransfer, null);
        }

        public string AddRespondentToRouterSurvey(string projectId, string[] formsToTransfer, string userName)
        {
            return _scriptSupport.AddRespondentToRouterSurvey(projectId, formsToTransfer, userName);
        }

        public void Redo(string questionId)
        {
            _scriptSupport.Redo(questionId);
        }

        public string RequestIP()
        {
            if (_scriptSupport.IsInRdgMode || _scriptSupport.SurveyChannel == SurveyChannels.Capi || _scriptSupport.SurveyChannel == SurveyChannels.SelfCompletionSurvey)
                return "127.0.0.1";

            var r = Request;
            return r.GetRemoteIpAddress();
        }

        public int ScaleError()
        {
            if (_scriptSupport.HasScaleError)
                return 1;

            return 0;
        }

        /// <summary>
        /// Each shorter SendMail overload adds one default and calls the next. The defaults are
        /// null cc and bcc, then -1 for mailFormat, bodyFormat and codepage, then the body reused
        /// as HTML body.
        /// </summary>
        public void SendMail(string from, string to, string subject, string body)
        {
            SendMail(from, to, subject, body, null);
        }

        public void SendMail(string from, string to, string subject, string body, string cc)
        {
            SendMail(from, to, subject, body, cc, null);
        }

        public void SendMail(string from, string to, string subject, string body, string cc, string bcc)
        {
            SendMail(from, to, subject, body, cc, bcc, -1);
        }

        public void SendMail(string from, string to, string subject, string body, string cc, string bcc, int mailFormat)
        {
            SendMail(from, to, subject, body, cc, bcc, mailFormat, -1);
        }

        public void SendMail(string from, string to, string subject, string body, string cc, string bcc, int mailFormat, int bodyFormat)
        {
            SendMail(from, to, subject, body, cc, bcc, mailFormat, bodyFormat, -1);
        }

        /// <summary>
        /// Sends an Email
        /// </summary>
        /// <param name="from">EmailSender</param>
        /// <param name="to">EmailReceiver</param>
        /// <param name="subject">EmailSubject</param>
        /// <param name="body">EmailBody</param>
        /// <param name="cc">EmailCC</param>
        /// <param name="bcc">EmailBCC</param>
        /// <param name="mailFormat">The email message format.</param>
        /// <param name="bodyFormat">The email body format.</param>
        /// <param name="codepage">An integer for the email encoding codepage to be used or -1 if the default one should be used.
        /// </param>
        public void SendMail(string from, string to, string subject, string body, string cc, string bcc,
                         int mailFormat, int bodyFormat, int codepage)
        {
            // The single body is passed as both the text body and the HTML body.
            SendMail(from, to, subject, body, cc, bcc, mailFormat, bodyFormat, codepage, body);
        }

        public void SendMail(string from, string to, string subject, string bodyText, string cc, string bcc,
                             int mailFormat, int bodyFormat, int codepage, string bodyHtml)
        {
            // Sender display name, reply-to address and reply-to display name are passed as null.
            _scriptSupport.SendMail(from, to, subject, bodyText, cc, bcc,
                             mailFormat, bodyFormat, codepage, bodyHtml, null, null, null);
        }


        public void SendMail(string from, string to, string subject, string bodyText, string cc, string bcc,
                             int mailFormat, int bodyFormat, int codepage, string bodyHtml, string displayName, string replyTo, string replyToDisplayName)
        {
            _scriptSupport.SendMail(from, to, subject, bodyText, cc, bcc,
                             mailFormat, bodyFormat, codepage, bodyHtml, displayName, replyTo, replyToDisplayName);
        }

        /// <summary>
        /// SendMailMultipart defaults cc and bcc to null and codepage to -1. It then calls the
        /// ten-argument SendMail with fixed mailFormat 0 and bodyFormat 2 and separate text and
        /// HTML bodies.
        /// </summary>
        public void SendMailMultipart(string from, string to, string subject, string bodyText, string bodyHtml)
        {
            SendMailMultipart(from, to, subject, bodyText, bodyHtml, null);
        }

        public void SendMailMultipart(string from, string to, string subject, string bodyText, string bodyHtml, string cc)
        {
            SendMailMultipart(from, to, subject, bodyText, bodyHtml, cc, null);
        }

        public void SendMailMultipart(string from, string to, string subject, string bodyText, string bodyHtml, string cc, string bcc)
        {
            SendMailMultipart(from, to, subject, bodyText, bodyHtml, cc, bcc, -1);
        }

        public void SendMailMultipart(string from, string to, string subject, string bodyText,
                                      string bodyHtml, string cc, string bcc, int codepage)
        {
            SendMail(from, to, subject, bodyText, cc, bcc,
                     0, 2, codepage, bodyHtml);
        }

        /// <summary>
        /// The short SendPdfMail overloads default subject and file name to null and companyId to
        /// 0. The last overload calls IScriptSupport.SendPdfMail with null cc and bcc.
        /// </summary>
        public void SendPdfMail(string html, string emailSender, string emailReceiver, string emailBody)
        {
            SendPdfMail(html, emailSender, emailReceiver, emailBody, null, null);
        }

        public void SendPdfMail(string html, string emailSender, string emailReceiver, string emailBody, string emailSubject, string outputFileName)
        {
            SendPdfMail(html, emailSender, emailReceiver, emailBody, emailSubject, outputFileName, 0);
        }

        public void SendPdfMail(string html, string emailSender, string emailReceiver, string emailBody, string emailSubject, string outputFileName, int companyId)
        {
            SendPdfMail(html, emailSender, emailReceiver, emailBody, emailSubject, outputFileName, companyId, true);
        }

        public void SendPdfMail(string html, string emailSender, string emailReceiver, string emailBody, string emailSubject, string outputFileName, int companyId, bool useNewPdfEngine)
        {
            _scriptSupport.SendPdfMail(html, emailSender, emailReceiver, null, null, emailBody, emailSubject, outputFileName, companyId);
        }

        /// <summary>
        /// Uses the same defaults as SendPdfMail but passes emailCC and emailBcc on to
        /// IScriptSupport.SendPdfMail.
        /// </summary>
        public void SendPdfMailWithCopy(string html, string emailSender, string emailReceiver, string emailCC, string emailBcc, string emailBody)
        {
            SendPdfMailWithCopy(html, emailSender, emailReceiver, emailCC, emailBcc, emailBody, null, null);
        }

        public void SendPdfMailWithCopy(string html, string emailSender, string emailReceiver, string emailCC, string emailBcc, string emailBody, string emailSubject, string outputFileName)
        {
            SendPdfMailWithCopy(html, emailSender, emailReceiver, emailCC, emailBcc, emailBody, emailSubject, outputFileName, 0);
        }

        public void SendPdfMailWithCopy(string html, string emailSender, string emailReceiver, string emailCC, string emailBcc, string emailBody, string emailSubject, string outputFileName, int companyId)
        {
            SendPdfMailWithCopy(html, emailSender, emailReceiver, emailCC, emailBcc, emailBody, emailSubject, outputFileName, companyId, true);				
        }

        public void SendPdfMailWithCopy(string html, string emailSender, string emailReceiver, string emailCC, string emailBcc, string emailBody, string emailSubject, string outputFileName, int companyId, bool useNewPdfEngine)
        {
            _scriptSupport.SendPdfMail(html, emailSender, emailReceiver, emailCC, emailBcc, emailBody, emailSubject, outputFileName, companyId);
        }

        public void SetAccessibleMode(bool state)
        {
            _scriptSupport.SetAccessibleMode(state);
        }

        /// <summary>
        /// Setters like this one assign through IScriptSupport and return the value given, so a
        /// script can use the call inside an expression.
        /// </summary>
        public int SetDialMode(int dialMode)
        {
            _scriptSupport.DialMode = dialMode;
            return dialMode;
        }

        public void SetErrorMessage(int langID, string str)
        {
            _scriptSupport.SetErrorMessage(langID, str);
        }

        /// <summary>
        /// Writes Its, the value GetExtendedStatus reads back, defaulting to 0 when unset.
        /// </summary>
        public int SetExtendedStatus(int its)
        {
            _scriptSupport.Its = its;
            return its;
        }

        /// <summary>
        /// Returns the value of the assignment, which is extensionNumber itself; SetStatus and
        /// SetTelephoneNumber work the same way.
        /// </summary>
        public string SetExtensionNumber(string extensionNumber)
        {
            return _scriptSupport.ExtensionNumber = extensionNumber;
        }

        /// <summary>
        /// SetInterviewEnd and the SetInterviewStart overloads return the DateTime that
        /// IScriptSupport hands back.
        /// </summary>
        public DateTime SetInterviewEnd()
        {
            return _scriptSupport.SetInterviewEnd();
        }

        public DateTime SetInterviewStart()
        {
            return _scriptSupport.SetInterviewStart();
        }

        public DateTime SetInterviewStart(DateTime startDate)
        {
            return _scriptSupport.SetInterviewStart(startDate);
        }

        /// <summary>
        /// Panelist credit overloads map onto SetPanelistCredit(panelistId, sectionId, credit,
        /// comment), with optional field arrays after comment. They use -1 for no panelist id and
        /// null for no section id; credit and comment move behind the ids.
        /// </summary>
        public void SetPanelistCredit(int credit, string comment)
        {
            _scriptSupport.SetPanelistCredit(-1, null, credit, comment);
        }

        public void SetPanelistCreditByPanelistId(int credit, string comment, int panelistId)
        {
            _scriptSupport.SetPanelistCredit(panelistId, null, credit, comment);
        }

        public void SetPanelistCreditBySectionId(int credit, string comment, string sectionId)
        {
            _scriptSupport.SetPanelistCredit(-1, sectionId, credit, comment);
        }

        public void SetPanelistCredit(int credit, string comment, int panelistId, string sectionId)
        {
            _scriptSupport.SetPanelistCredit(panelistId, sectionId, credit, comment);
        }

        /// <summary>
        /// The WithCustomVariables variants add fieldNames and fieldValues after the comment,
        /// keeping the same -1 and null defaults.
        /// </summary>
        public void SetPanelistCreditWithCustomVariables(int credit, string comment, string[] fieldNames, string[] fieldValues)
        {
            _scriptSupport.SetPanelistCredit(-1, null, credit, comment, fieldNames, fieldValues);
        }

        public void SetPanelistCreditWithCustomVariablesByPanelistId(int credit, string comment, int panelistId, string[] fieldNames, string[] fieldValues)
        {
            _scriptSupport.SetPanelistCredit(panelistId, null, credit, comment, fieldNames, fieldValues);
        }

        public void SetPanelistCreditWithCustomVariablesBySectionId(int credit, string comment, string sectionId, string[] fieldNames, string[] fieldValues)
        {
            _scriptSupport.SetPanelistCredit(-1, sectionId, credit, comment, fieldNames, fieldValues);
        }

        public void SetPanelistCreditWithCustomVariables(int credit, string comment, int panelistId, string sectionId, string[] fieldNames, string[] fieldValues)
        {
            _scriptSupport.SetPanelistCredit(panelistId, sectionId, credit, comment, fieldNames, fieldValues);
        }


        public void SetQuestionErrorMessage(int langID, string str)
        {
            _scriptSupport.SetQuestionErrorMessage(langID, str);
        }

        /// <summary>
        /// Respondent values are written and read by ident as strings, through this method and
        /// GetRespondentValue.
        /// </summary>
        public void SetRespondentValue(string ident, string val)
        {
            _scriptSupport.SetRespondentValue(ident, val);
        }

        public string SetStatus(string status)
        {
            return _scriptSupport.Status = status;
        }

        public string SetTelephoneNumber(string telephoneNumber)
        {
            return _scriptSupport.TelephoneNumber = telephoneNumber;
        }

        public int SetTimeZoneId(int timeZoneId)
        {
            _scriptSupport.TimeZoneId = timeZoneId;
            return timeZoneId;
        }

        public int SetDialType(int dialType)
        {
            _scriptSupport.DialType = dialType;
            return dialType;
        }

        public int SizeError()
        {
            if (_scriptSupport.HasSizeError)
                return 1;

            return 0;
        }

        public void StartCatiAudioPlayback(string filename, bool autoplay)
        {
            _scriptSupport.StartCatiAudioPlayback(filename, autoplay);
        }

		public void StartVoiceRecording(string label)
		{
            _scriptSupport.StartVoiceRecording(label);
		}

        public void StopVoiceRecording()
        {
            _scriptSupport.StopVoiceRecording();
        }

        public void StopVoiceRecording(string stopRecordingMode)
        {
            _scriptSupport.StopVoiceRecording(stopRecordingMode);
        }

        public void EnableLiveMonitoring()
        {
            _scriptSupport.EnableLiveMonitoring();
        }


        public void StartScreenRecording()
        {
            _scriptSupport.StartScreenRecording();
        }

        public void TerminateLoop()
        {
            _scriptSupport.TerminateLoop();
        }

        public void TransferToIvr(string endpoint, string[] fieldNames, string[] fieldValues)
        {
            _scriptSupport.TransferToIvr(endpoint, fieldNames, fieldValues);
        }

        /// <summary>
        /// No target group is passed as null.
        /// </summary>
        public void TransferCall()
        {
            _scriptSupport.TransferCall(null);
        }

        public void TransferCall(string targetGroupName)
        {
            _scriptSupport.TransferCall(targetGroupName);
        }

        /// <summary>
        /// Writes "&lt;type&gt; &lt;version&gt;" from BrowserType and BrowserVersion into form qid,
        /// for example "RDG 1.0" in RDG mode. The cast holds because f returns a JavascriptExprObj.
        /// </summary>
        public void trapBrowser(string qid)
        {
            ((JavascriptExprObj)f(qid)).set(BrowserType() + " " + BrowserVersion());
        }

        public int UpdatePanelVariables(string[] fieldNames, string[] fieldValues)
        {
            return _scriptSupport.UpdatePanelVariables(fieldNames, fieldValues);
        }

        public int UpdateSurveyHistoryPanelVariables(string[] fieldNames, string[] fieldValues)
        {
            return _scriptSupport.UpdateSurveyHistoryPanelVariables(fieldNames, fieldValues);
        }

        public int UpdateSurveyHistoryVariables(string panelistId, string jobNumber, string[] fieldNames, string[] fieldValues)
        {
            return _scriptSupport.UpdateSurveyHistoryVariables(panelistId, jobNumber, fieldNames, fieldValues);
        }

        public int XssSafeError()
        {
            if (_scriptSupport.HasXssSafeError)
                return 1;

            return 0;
        }

        public string GetCapiDeviceOs()
        {
            return _scriptSupport.GetCapiDeviceOs();
        }

        public int GetCapiBatteryLevel()
        {
            return _scriptSupport.GetCapiBatteryLevel();
        }

        public bool CapiAssignRespondent(string interviewerName)
        {
            return _scriptSupport.CapiAssignRespondent(interviewerName);
        }

        public bool CapiUnassignRespondent()
        {
            return _scriptSupport.CapiUnassignRespondent();
        }

        /// <summary>
        /// Builds a new WebCookie from the name and value; it is not added to Cookies here.
        /// </summary>
        public Javascript.WebContext.ICookie CreateCookieObject(string name, string value)
        {
            return new WebCookie(name, value);
        }

        public string GetRouterName()
        {
            return _scriptSupport.GetRouterName();
        }

        public int GetSurveyPackageVersion()
        {
            return _scriptSupport.GetSurveyPackageVersion();
        }

        /// <summary>
        /// This is also the company id used by IsCatiGroupMember.
        /// </summary>
        public int GetCompanyId()
        {
            return _scriptSupport.GetCompanyId();
        }

        public string GetSurveyName()
        {
            return _scriptSupport.GetSurveyName();
        }

        public int GetResponseId()
        {
            return _scriptSupport.GetResponseId();
        }

        /// <summary>
        /// Device variables come in survey-scoped and user-scoped get and set pairs, each
        /// forwarding the key unchanged.
        /// </summary>
        public string GetSurveyDeviceVariable(string key)
        {
            return _scriptSupport.GetSurveyDeviceVariable(key);
        }

        public void SetSurveyDeviceVariable(string key, string val)
        {
            _scriptSupport.SetSurveyDeviceVariable(key, val);
        }

        public string GetUserDeviceVariable(string key)
        {
            return _scriptSupport.GetUserDeviceVariable(key);
        }

        public void SetUserDeviceVariable(string key, string val)
        {
            _scriptSupport.SetUserDeviceVariable(key, val);
        }

        public string GetOfflineSurveyDescription()
        {
            return _scriptSupport.GetOfflineSurveyDescription();
        }

        public void SetOfflineSurveyDescription(string val)
        {
            _scriptSupport.SetOfflineSurveyDescription(val);
        }


        public string ComputeHMAC(string secretId, string data)
        {
            return _scriptSupport.ComputeHMAC(secretId, data);
        }

        public string GetDeviceUniqueId()
        {
            return _scriptSupport.GetDeviceUniqueId();
        }

        public OfflineInfo GetOfflineInfo()
        {
            return _scriptSupport.GetOfflineInfo();
        }

        public void SetAppNotification(string reminderName, string displayLabel, DateTime dateTime)
        {
            _scriptSupport.SetAppNotification(reminderName, displayLabel, dateTime);
        }

        public void SetSurveyNotification(string reminderName, string displayLabel, DateTime dateTime)
        {
            _scriptSupport.SetSurveyNotification(reminderName, displayLabel, dateTime);
        }

        /// <summary>
        /// Repeating notifications pass null for the hour, day of week and day of month that an
        /// overload does not take.
        /// </summary>
        public void SetRepeatingSurveyNotification(string reminderName, string displayLabel, int minuteOfHour)
        {
            _scriptSupport.SetRepeatingSurveyNotification(reminderName, displayLabel, minuteOfHour, null, null, null);
        }

        public void SetRepeatingSurveyNotification(string reminderName, string displayLabel, int minuteOfHour, int hourOfDay)
        {
            _scriptSupport.SetRepeatingSurveyNotification(reminderName, displayLabel, minuteOfHour, hourOfDay, null, null);
        }

        public void SetRepeatingSurveyNotification(string reminderName, string displayLabel, int minuteOfHour, int hourOfDay, string dayOfWeek)
        {
            _scriptSupport.SetRepeatingSurveyNotification(reminderName, displayLabel, minuteOfHour, hourOfDay, dayOfWeek, null);
        }

        public void SetRepeatingSurveyNotification(string reminderName, string displayLabel, int minuteOfHour, int hourOfDay, string dayOfWeek, int dayOfMonth)
        {
            _scriptSupport.SetRepeatingSurveyNotification(reminderName, displayLabel, minuteOfHour, hourOfDay, dayOfWeek, dayOfMonth);
        }

        public void CancelSurveyNotification(string reminderName)
        {
            _scriptSupport.CancelSurveyNotification(reminderName);
        }

        public void CancelSurveyNotifications()
        {
            _scriptSupport.CancelSurveyNotifications();
        }

        /// <summary>
        /// The nullable date is returned as is, so a missing value reaches the script as null.
        /// </summary>
        public DateTime? GetLastSurveyNotificationDate()
        {
            return _scriptSupport.GetLastSurveyNotificationDate();
        }

        public bool IsAppNotificationEnabled()
        {
            return _scriptSupport.IsAppNotificationEnabled();
        }

        public void ShowAppNotificationSettingsDialog()
        {
            _scriptSupport.ShowAppNotificationSettingsDialog();
        }

        public string GetCapiInterviewerName()
        {
            return _scriptSupport.GetCapiInterviewerName();
        }

        public void PostponeInterview(string description)
        {
            _scriptSupport.PostponeInterview(description);
        }

        public void PostponeInterview(string description, bool removeOnSync)
        {
            _scriptSupport.PostponeInterview(description, removeOnSync);
        }

        public void NotifyNativeApp(string provider, string eventName, object customData)
        {
            _scriptSupport.NotifyNativeApp(provider, eventName, customData);
        }

        public IJavascriptSet GetLanguageCodes()
        {
            ISet set = _scriptSupport.GetLanguageCodes();
            return new JavascriptSet(set);
        }

        /// <summary>
        /// This explicit interface member returns the same cached instance as the public
        /// UserParameters property.
        /// </summary>
        IJavascriptNameValueCollection IJavascriptSurveyCode.GetUserParameters()
        {
            return UserParameters;
        }

	}
}
