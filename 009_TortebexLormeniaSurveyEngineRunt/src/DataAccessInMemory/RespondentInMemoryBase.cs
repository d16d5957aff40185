/*
 * Keeps a respondent's field values in one Hashtable keyed without regard to case, so field names
 * that differ only by case share a slot. The cached, unvalidated and plain reads all go through
 * the same lookup, and both setters write straight into the table.
 */
using System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.DataAccessInMemory
{
    public abstract class RespondentInMemoryBase : RespondentBase, IRespondentData
    {
        /// <summary>
        /// Derived types replace this table whole when a stored row is loaded, so it starts out
        /// empty and ignores case.
        /// </summary>
        private Hashtable _values = new Hashtable(StringComparer.InvariantCultureIgnoreCase);

        protected RespondentInMemoryBase(IFormInfo requestInfo)
            : base(requestInfo)
        {
        }

        public Hashtable Values
        {
            get { return _values; }
            protected set { _values = value; }
        }

        protected override void GetRespondentFromExternalUser()
        {
            //no actions needed
        }

        protected override void InsertGenericSsoRespondent()
        {
            //no actions needed
        }

        protected override string GetCachedRespondentValue(string field)
        {
            return GetRespondentValue(field);
        }

        protected override string GetRespondentValueWithoutValidation(string field)
        {
            return GetRespondentValue(field);
        }

        public override string GetRespondentValue(string field)
        {
            var value = _values[field];
            // Only string values come back. A date stored through the DateTime? setter, or a
            // missing field, reads as null.
            return value == null ? null : value as string;
        }

        public override void SetRespondentValue(string field, string val)
        {
            SetRespondentValueInternal(field, val);
        }

        public override void SetRespondentValue(string field, DateTime? val)
        {
            SetRespondentValueInternal(field, val);
        }

        private void SetRespondentValueInternal(string field, object val)
        {
            _values[field] = val;
        }

        public override bool IsPanelist()
        {
            // A panelist needs both a panel id and a stored panelistid value.
            return PanelId != null && GetRespondentValueWithoutValidation("panelistid") != null;
        }


        #region IRespondentData Members

        /// <summary>
        /// This explicit interface member forwards to the base RespondentId, so reads and writes
        /// through IRespondentData share the same value.
        /// </summary>
        int? IRespondentData.RespondentId
        {
            get { return RespondentId; }
            set { RespondentId = value; }
        }

        #endregion
    }
}
