/*
 * Provides a respondent whose data lives in a per-project in-memory respondent table, chosen by
 * the request's project and by the cache variant for its execution mode. Login finds the row
 * through the table's index on the request's user id and loads its values. New respondents are
 * added from the current values and then stamped with a sid, a fresh row guid and, when present,
 * the CAPI interviewer id. Failed-login tracking does nothing: the increment reports 0 and the
 * field is reported absent.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.DataAccessInMemory
{
    public class RespondentInMemory : RespondentInMemoryBase
    {
        private readonly bool _useFileBackupInMemoryMode;
            
        /// <summary>
        /// Derived types can switch the file backup on; the public constructor passes false.
        /// </summary>
        protected RespondentInMemory(IFormInfo requestInfo, bool useFileBackupInMemoryMode)
            : base(requestInfo)
        {
            _useFileBackupInMemoryMode = useFileBackupInMemoryMode;
        }

        public RespondentInMemory(IFormInfo requestInfo)
            : this(requestInfo, false)
        {
        }
        
        protected override void CheckUsernameAndPassword(bool sso, bool onlyUserId)
        {
            try
            {
                // An index result of -1 means there is no row for this user id, and the respondent
                // stays unset.
                var respondentId = RespondentTable.GetPrimaryKeyFromIndex(RequestInfo.UserId);
                if (respondentId != -1)
                {
                    RespondentId = respondentId;

                    FillRespondent(RespondentId);

                    Sid = GetRespondentValueWithoutValidation("sid");


                    string lan = GetRespondentValueWithoutValidation("language");
                    // The stored language replaces the current one only when fallback to the
                    // default language is enabled and a value is stored. It is parsed with the
                    // project's number format.
                    if (RequestInfo.FallbackToDefaultLang && lan != null)
                    {
                        LanguageId = int.Parse(lan, NumberFormat.NumberFormatInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is traced and swallowed, so lookup and parse errors do not reach
                // the caller.
                Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, ex, "Exception");
            }
        }

        protected override int IncrementFailedLoginAttemts(bool sso)
        {
            return 0;
        }

        protected override void ResetFailedLoginAttemts(bool sso)
        {
        }

        protected override bool HasFailedLoginAttemtsField()
        {
            return false;
        }

        protected override void InsertRespondent(bool insertSpecificRespondent)
        {
            // The table returns the new primary key, which becomes the respondent id before the
            // extra values are set.
            RespondentId = RespondentTable.Add(Values);

            SetRespondentValue("sid", Sid);
            SetRespondentValue("rowguid", Guid.NewGuid().ToString());
            if (RequestInfo.CapiInterviewerId != null)
                SetRespondentValue("CapiInterviewerId", RequestInfo.CapiInterviewerId.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        protected override void FillRespondent(int? respondentId)
        {
            if (respondentId == null)
                throw new ArgumentNullException("respondentId");
            
            var value = RespondentTable.GetValue(respondentId.Value);
            
            // A stored value that is not a Hashtable leaves the current values unchanged.
            var valueTable = value as Hashtable;
            if (valueTable != null)
                Values = valueTable;
        }

        private InMemoryTable RespondentTable
        {
            // Resolved again on every access from the request's project, the cache variant and the
            // backup setting.
            get { return InMemoryDatabase.RespondentTable(RequestInfo.ProjectId, DatabaseProviderMode.Instance.GetCacheVariant(RequestInfo.SurveyExecutionMode), _useFileBackupInMemoryMode); }
        }
        
        public override void Close()
        {
            //no close actions needed
        }
    }
}
