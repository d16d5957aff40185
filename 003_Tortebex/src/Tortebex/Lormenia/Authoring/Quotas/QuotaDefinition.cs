using System;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.Quotas
{
    /// <summary>
    /// Defines a quota of a certain type without any implementation references.
    /// </summary>
    /// <remarks>This class is serializable</remarks>
    [Serializable]
    [WSIgnore]
    public sealed class QuotaDefinition
    {
        /// <summary>
        /// Properties that should not be serialized.
        /// </summary>
        /// <remarks>
        /// Take note that these fields are not declared with a NonSerialized attribute; this is required to allow XML Serialization.
        /// </remarks>
        private Dictionary<int, QuotaLimitDefinition> quotaLimitsByQuotaLimitId;
        /// <summary>
        /// Both lists start empty, so a new definition never returns null from QuotaLimits or
        /// QuotaFieldNames. The id lookup stays null until first needed.
        /// </summary>
        private List<QuotaLimitDefinition> quotaLimits = new List<QuotaLimitDefinition>();
        private List<string> quotaFieldNames = new List<string>();

        /// <summary>
        /// Initializes a QuotaDefinition class
        /// </summary>
        public QuotaDefinition()
        {
        }

        /// <summary>
        /// Initializes a QuotaDefinition class
        /// </summary>
        public QuotaDefinition(int quotaId, string quotaName, String tableName, string email)
        {
            QuotaId = quotaId;
            QuotaName = quotaName;
            TableName = tableName;
            Email = email;
        }

        #region Properties
        public int QuotaId { get; set; }

        public string QuotaName { get; set; }

        public string TableName { get; set; }

        public bool ShowInListMode { get; set; }

        public bool ShowInSingleTargetsMode { get; set; }

        public bool CatiReplicateData { get; set; }

        public bool IsOptimistic { get; set; }

        public int LiveLimit { get; set; }

        public QuotaLiveLimitType LiveLimitType { get; set; }

        public string RowFieldName { get; set; }

        public bool IsShownInCatiSupervisor { get; set; }

        public string NotShowingTotalFields { get; set; }

        public string ColumnFieldsOrder { get; set; }

        public string Email { get; set; }
        #endregion

        /// <summary>
        /// Properties that should not be serialized.
        /// </summary>
        /// <remarks>
        /// Take note that these entities are not declared with a NonSerialized attribute; this is required to allow XML Serialization.
        /// </remarks>
        public QuotaLimitDefinition[] QuotaLimits
        {
            // Returns a copy, so changing the array does not change this definition. Use the Add
            // and Remove methods instead.
            get { return quotaLimits.ToArray(); }
            set
            {
                // Copies the given limits and drops the id lookup so it is rebuilt from the new
                // list on next use. A null value throws from the List constructor.
                quotaLimits = new List<QuotaLimitDefinition>(value);
                quotaLimitsByQuotaLimitId = null;
            }
        }

        /// <summary>
        /// Convenience method; stresses that adding of quota limit definition also needs updating 
        /// of the internal quotaLimitsByQuotaLimitId dictionary if this has been initialized
        /// </summary>
        [WSIgnore]
        public void AddQuotaLimits(QuotaLimitDefinition[] limits)
        {
            // The list keeps every entry, repeated ids included. If the lookup is already built,
            // it keeps the last limit for each id. If it is not built yet, it is later built from
            // the list with the same outcome.
            this.quotaLimits.AddRange(limits);
            if (this.quotaLimitsByQuotaLimitId != null)
            {
                Dictionary<int, QuotaLimitDefinition> byQuotaLimitIdDict = this.QuotaLimitsByQuotaLimitId;
                foreach (QuotaLimitDefinition limit in limits)
                {
                    // Replace any existing quota definition with the same id
                    byQuotaLimitIdDict[limit.QuotaLimitId] = limit;
                }
            }
        }

        /// <summary>
        /// Convenience method; stresses that adding of quota limit definition also needs updating 
        /// of the internal quotaLimitsByQuotaLimitId dictionary if this has been initialized
        /// </summary>
        [WSIgnore]
        public void AddQuotaLimit(QuotaLimitDefinition quotaLimit)
        {
            this.quotaLimits.Add(quotaLimit);
            if (this.quotaLimitsByQuotaLimitId != null)
            {
                // Replace any existing quota definition with the same id
                this.QuotaLimitsByQuotaLimitId[quotaLimit.QuotaLimitId] = quotaLimit;
            }
        }

        /// <summary>
        /// Convenience method; stresses that removing of quota limit definition also needs updating 
        /// of the internal quotaLimitsByQuotaLimitId dictionary if this has been initialized
        /// </summary>
        [WSIgnore]
        public void RemoveQuotaLimit(QuotaLimitDefinition quotaLimit)
        {
            // List removal matches by reference, since QuotaLimitDefinition does not override
            // Equals. The lookup entry is removed by id, whichever instance it holds.
            this.quotaLimits.Remove(quotaLimit);
            if (this.quotaLimitsByQuotaLimitId != null)
            {
                this.QuotaLimitsByQuotaLimitId.Remove(quotaLimit.QuotaLimitId);
            }
        }

        /// <summary>
        /// Initializes (and then returns) quotaLimitsByQuotaLimitId if not already done
        /// </summary>
        private Dictionary<int, QuotaLimitDefinition> QuotaLimitsByQuotaLimitId
        {
            get
            {
                // Built once from the list, and a later limit wins for a repeated id. For example,
                // ids 5, 8, 5 give two keys, with 5 mapped to the third limit.
                if (this.quotaLimitsByQuotaLimitId == null)
                {
                    this.quotaLimitsByQuotaLimitId = new Dictionary<int, QuotaLimitDefinition>();
                    foreach (QuotaLimitDefinition limit in this.QuotaLimits)
                    {
                        this.quotaLimitsByQuotaLimitId[limit.QuotaLimitId] = limit;
                    }
                }
                return this.quotaLimitsByQuotaLimitId;
            }
        }

        /// <summary>
        /// Returns a quota limit by its id
        /// </summary>
        [WSIgnore]
        public QuotaLimitDefinition GetQuotaLimit(int quotaLimitId)
        {
            // Throws KeyNotFoundException for an id that is not present.
            return QuotaLimitsByQuotaLimitId[quotaLimitId];
        }

        /// <summary>
        /// Properties that should not be serialized.
        /// </summary>
        /// <remarks>
        /// Take note that this entity is not declared with a NonSerialized attribute; this is required to allow XML Serialization.
        /// </remarks>
        /// <remarks>
        /// Quota field names is used to speed up the code a bit since it is used so often.
        /// </remarks>
        public string[] QuotaFieldNames
        {
            get { return quotaFieldNames.ToArray(); }
            // Stores a copy; a null value throws.
            set { quotaFieldNames = new List<string>(value); }
        }

        /// <summary>
        /// Returns a string mapping the current value.
        /// </summary>
        [WSIgnore]
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // With fields F1 and F2 and one limit this gives "Quota(3, Age, T1, mail, {F1, F2},
            // QuotaLimit(...))".
            sb.AppendFormat(CultureInfo.InvariantCulture.NumberFormat, "Quota({0}, {1}, {2}, {3}, ", QuotaId, QuotaName, TableName, Email);

            // Start the field list with {
            bool fields = true;
            foreach (string field in this.quotaFieldNames)
            {
                if (fields)
                {
                    sb.Append("{");
                    fields = false;
                }
                else
                {
                    sb.Append(", ");
                }
                sb.Append(field);
            }
            sb.Append("}");

            // Then the remainder as normal.
            foreach (QuotaLimitDefinition limit in this.quotaLimits)
            {
                sb.Append(", " + limit);
            }

            sb.Append(")");
            return sb.ToString();
        }
    }
}
