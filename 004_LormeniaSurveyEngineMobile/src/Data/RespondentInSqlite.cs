/*
 * Keeps a respondent's in-memory value table in step with the SQLite store behind
 * RespondentDataManager. InsertRespondent creates a row with a new GUID and an id from the
 * counter, then copies sid, rowguid and the interviewer id into the values. FillRespondent loads a
 * stored row and maps the shared column names onto its values by position. Close writes the whole
 * value table back with UpdateRespondent.
 */
using System;
using System.Globalization;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Newtonsoft.Json;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.DataAccessInMemory;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    public sealed class RespondentInSqlite : RespondentInMemory
    {
        public RespondentInSqlite(IFormInfo requestInfo)
            : base(requestInfo)
        {
        }

        protected override void InsertRespondent(bool insertSpecificRespondent)
        {
            var respondentManager = new RespondentDataManager();

            var rowGuid = Guid.NewGuid().ToString();
            // -1 is passed to Respondent.Create when no interviewer id is present. The value entry
            // is set only when an id exists.
            var capiInterviewerId = RequestInfo.CapiInterviewerId.HasValue ? RequestInfo.CapiInterviewerId.Value : -1;

            var respondent = Respondent.Create(rowGuid, capiInterviewerId, Sid, MobileConstants.CapiRespondentSource.Console);

            // The returned respondent carries the id assigned from the stored counter.
            // RespondentId is taken from it so that Close later updates the same row.
            var rsp = respondentManager.InsertRespondent(RequestInfo.ProjectId, respondent);
            RespondentId = rsp.RespondentId;

            SetRespondentValue("sid", Sid);
            SetRespondentValue("rowguid", rowGuid);

            if (RequestInfo.CapiInterviewerId.HasValue)
            {
                SetRespondentValue("CapiInterviewerId", RequestInfo.CapiInterviewerId.Value.ToString(CultureInfo.InvariantCulture));
            }
        }

        protected override void FillRespondent(int? respondentId)
        {
            // Without an id, or when no row exists, the values are left untouched.
            if (!respondentId.HasValue)
                return;

            var respondentManager = new RespondentDataManager();
            var respondent = respondentManager.GetRespondent(RequestInfo.ProjectId, respondentId.Value);

            if (respondent == null)
                return;

            //get columns from settings
            var settingsManager = new SurveyPrefDataManager();
            var columnsInformation = settingsManager.GetPref(RequestInfo.ProjectId, "surveyprefkeys_respondentcolumns");

            if (columnsInformation != null)
            {
                var columnNames = JsonConvert.DeserializeObject<System.Collections.Generic.List<string>>(columnsInformation.Value);
                var columnValues = JsonConvert.DeserializeObject<System.Collections.Generic.List<string>>(respondent.ColumnValues);

                // Names and values are paired by index. For example, names [sid, age, city] with
                // values ["x", "30"] give city a null value.
                for (int i = 0; i < columnNames.Count; i++)
                {
                    //columns without a stored value are set to null
                    if (i < columnValues.Count)
                    {
                        SetRespondentValue(columnNames[i], columnValues[i]);
                    }
                    else
                    {
                        SetRespondentValue(columnNames[i], (string)null);
                    }
                    
                }
            }

            // Written last, these three entries come from the respondent's dedicated fields and
            // replace anything set from the column values under the same keys.
            Values["sid"] = respondent.Sid;
            Values["rowguid"] = respondent.Rowguid;
            Values["CapiInterviewerId"] = respondent.CapiInterviewerId;
        }

        public override void Close()
        {
            // Close saves nothing if no respondent was inserted or loaded.
            if (!RespondentId.HasValue)
                return;

            var respondentManager = new RespondentDataManager();

            respondentManager.UpdateRespondent(RequestInfo.ProjectId, RespondentId.Value, Values);
        }
    }
}
