using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.Quotas
{
    /// <summary>
    /// A Quota Limit.
    /// </summary>
    [Serializable]
    [WSIgnore]
    public sealed class QuotaLimitDefinition
    {
        /// <summary>
        /// Starts empty, so QuotaFields never returns null.
        /// </summary>
        private List<QuotaFieldDefinition> quotaFields = new List<QuotaFieldDefinition>();

        #region Constructors and initialization of transient fields

        /// <summary>
        /// Initialize a QuotaLimitDefinition without parameters.
        /// </summary>
        public QuotaLimitDefinition()
        {
            // Binary deserialization does not call constructors, so these resets do not apply to
            // objects restored that way. XML deserialization sets properties after this runs, so
            // stored values still win.
            InitializeTransientFields();
        }

        /// <summary>
        /// Initialize a QuotaLimitDefinition with given params.
        /// </summary>
        public QuotaLimitDefinition(int quotaLimitId, int limit, bool sendEmail)
        {
            QuotaLimitId = quotaLimitId;
            Limit = limit;
            SendEmail = sendEmail;
            InitializeTransientFields();
        }

        /// <summary>
        /// Initialization of all transient fields (including quota counter and limit).
        /// </summary>
        private void InitializeTransientFields()
        {
            // Resets Counter, DbLimit and PoetObjectId. DbLiveLimit and LiveCounter are left at
            // their default of 0.
            Counter = 0;
            DbLimit = 0;
            PoetObjectId = null;
        }
        #endregion

        #region Properties

        public int QuotaLimitId { get; set; }

        /// <summary>
        /// Internal unique poet id. NB! Only for interal use. Should not be exposed to the client!
        /// </summary>
        public string PoetObjectId { get; set; }

        /// <summary>
        /// The quota limit. If there are multiple change with the same PoetObjectId, this is the limit
        /// in the database
        /// </summary>
        public int DbLimit { get; set; }

        /// <summary>
        /// Current quota limit
        /// </summary>
        public int Limit { get; set; }

        /// <summary>
        /// If there are multiple changes with the same PoetObjectId, this is the live limit in the database
        /// </summary>
        public int DbLiveLimit { get; set; }

        /// <summary>
        /// Current Quota LiveLimit
        /// </summary>
        public int LiveLimit { get; set; }

        public int Counter { get; set; }

        public int LiveCounter { get; set; }

        public bool SendEmail { get; set; }

        public bool EmailSent { get; set; }
        #endregion

        /// <summary>
        /// Properties that should not be serialized.
        /// </summary>
        /// <remarks>
        /// Take note that this entity is not declared with a NonSerialized attribute; this is required to allow XML Serialization.
        /// </remarks>
        /// <remarks>
        /// It is not desirable to expose the list witch.
        /// </remarks>
        /// <exclude />
        public QuotaFieldDefinition[] QuotaFields
        {
            // Returns a copy; use AddQuotaField and RemoveQuotaField to change the list. Setting
            // null throws.
            get { return quotaFields.ToArray(); }
            set { quotaFields = new List<QuotaFieldDefinition>(value); }
        }

        /// <summary>
        /// Convenience method; stresses that adding of quota field definition to a quota definition's quota limit also needs updating
        /// of the internal poetEntities array in the poet engine
        /// </summary>
        [WSIgnore]
        public void AddQuotaFields(IEnumerable<QuotaFieldDefinition> newQuotaFields)
        {
            this.quotaFields.AddRange(newQuotaFields);
        }

        /// <summary>
        /// Convenience method; stresses that adding of quota field definition to a quota definition's quota limit also needs updating
        /// of the internal poetEntities array in the poet engine
        /// </summary>
        [WSIgnore]
        public void AddQuotaField(QuotaFieldDefinition quotaField)
        {
            this.quotaFields.Add(quotaField);
        }

        /// <summary>
        /// Convenience method; stresses that removing of quota field definition from a quota definition's quota limit also needs updating
        /// of the internal poetEntities array in the poet engine
        /// </summary>
        [WSIgnore]
        public void RemoveQuotaField(QuotaFieldDefinition quotaField)
        {
            // Matches by reference, since QuotaFieldDefinition does not override Equals. A new
            // instance with the same Name and Value is not removed.
            this.quotaFields.Remove(quotaField);
        }

        #region Overridden methods

        /// <exclude />
        [WSIgnore]
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Order is id, counter, limit, then the two flags, e.g. "QuotaLimit(7, 12, 50, True,
            // False, QuotaField(Q1, 2))". LiveLimit and the Db values are not included.
            sb.AppendFormat(CultureInfo.InvariantCulture.NumberFormat, "QuotaLimit({0}, {1}, {2}, {3}, {4}", QuotaLimitId, Counter, Limit, SendEmail, EmailSent);
            foreach (QuotaFieldDefinition field in this.quotaFields)
            {
                sb.Append(", " + field.ToString());
            }
            sb.Append(")");
            return sb.ToString();
        }

        #endregion
    }
}
