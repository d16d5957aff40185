/*
 * Defines serializable quota carriers. A Quota holds an ordered list of field names and a list of
 * QuotaLimit entries, and each QuotaLimit holds its own QuotaField name/value pairs plus counter
 * and limit numbers. A Quota can be built empty, from scalar values, or copied from a
 * QuotaDefinition, which rebuilds every limit and field. Limits are found by id through a lookup
 * table that is built lazily from the list and kept in step by AddQuotaLimit and the QuotaLimits
 * setter. Each class writes a "__version" entry in GetObjectData, and its private deserialization
 * constructor reads fields in layers by that number, taking 1 when the entry is absent.
 */
using Tortebex.Lormenia.Authoring.Quotas;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using Newtonsoft.Json;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    /// <summary>
    /// Holds values defining a quota.
    /// Quota posesses QuotaLimit objects, which let you set separate target value for each one of the QuotaFields.
    /// </summary>
    /// <example>
    ///	QuotaField1.Name = q1, QuotaField1.Value = 1 
    ///	QuotaField2.Name = q2, QuotaField2.Value = 1 
    ///	then... 
    ///	this quota has the value of sex="1" and handedness="1" 
    ///	QuotaFieldNames(q1,q2) 
    ///</example>
    [Serializable]
    [JsonObject]
    public sealed class Quota : ISerializable
    {
        #region Private Members

        private int quotaId;
        private string quotaName;
        private string tableName;
        /// <summary>
        /// Ordered list of QuotaLimit objects. The QuotaLimits property hands out array copies of
        /// it, so new limits must go through AddQuotaLimit rather than into a returned array.
        /// </summary>
        private ArrayList quotaLimits = new ArrayList();
        private ArrayList quotaFieldNames = new ArrayList();
        private string columnFieldsOrder;
        private string email;
        private bool ishidden;

        private bool isOptimistic = false;

        /// <summary>
        /// Lookup from QuotaLimitId to QuotaLimit, built on first use by QuotaLimitsByQuotaLimitId.
        /// It is not serialized, so after deserialization it is null and is rebuilt from
        /// quotaLimits on the first GetQuotaLimit call.
        /// </summary>
        private Hashtable quotaLimitsByQuotaLimitId;

        #endregion

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public Quota()
        {
        }

        /// <summary>
        /// Sets scalar values only; both lists start empty from their field initializers.
        /// </summary>
        public Quota(int quotaId, string quotaName, string tableName, string email, bool hidden, bool isOptimistic)
        {
            this.quotaId = quotaId;
            this.quotaName = quotaName;
            this.tableName = tableName;
            this.email = email;
            this.ishidden = hidden;
            this.isOptimistic = isOptimistic;
        }

        /// <summary>
        /// Hidden and IsOptimistic default to false.
        /// </summary>
        public Quota(int quotaId, string quotaName, string tableName, string email)
            : this(quotaId, quotaName, tableName, email, false, false)
        {
        }

        /// <summary>
        /// Copies a QuotaDefinition with its field names and limits in the definition's order.
        /// EmailSent is always copied, but Counter is copied only when copyCounters is true and
        /// otherwise stays 0. Hidden and IsOptimistic come out false because the four-argument
        /// constructor is used.
        /// </summary>
        public Quota(QuotaDefinition quota, bool copyCounters = false)
            : this(quota.QuotaId, quota.QuotaName, quota.TableName, quota.Email)
        {
            foreach (string fieldName in quota.QuotaFieldNames)
            {
                AddQuotaFieldName(fieldName);
            }

            foreach (QuotaLimitDefinition definitionQuotaLimit in quota.QuotaLimits)
            {
                var limit = new QuotaLimit(definitionQuotaLimit.QuotaLimitId, definitionQuotaLimit.Limit, definitionQuotaLimit.SendEmail);
                limit.EmailSent = definitionQuotaLimit.EmailSent;
                if (copyCounters)
                {
                    limit.Counter = definitionQuotaLimit.Counter;
                }

                foreach (QuotaFieldDefinition fieldDefinition in definitionQuotaLimit.QuotaFields)
                {
                    limit.AddQuotaField(new QuotaField(fieldDefinition.Name, fieldDefinition.Value));
                }

                // Going through AddQuotaLimit keeps the id lookup in step if it was already built.
                AddQuotaLimit(limit);
            }
        }

        public bool Hidden
        {
            get { return this.ishidden; }
            set { this.ishidden = value; }
        }

        public int QuotaId
        {
            get { return this.quotaId; }
            set { this.quotaId = value; }
        }

        public string QuotaName
        {
            get { return this.quotaName; }
            set { this.quotaName = value; }
        }

        public string TableName
        {
            get { return this.tableName; }
            set { this.tableName = value; }
        }

        public string Email
        {
            get { return this.email; }
            set { this.email = value; }
        }


        public QuotaLimit[] QuotaLimits
        {
            // Returns a new array on each call. The QuotaLimit objects inside are shared with this
            // quota, so changing one changes the quota, but replacing array slots does not.
            get { return (QuotaLimit[])this.quotaLimits.ToArray(typeof(QuotaLimit)); }
            set
            {
                // Dropping the lookup makes the next GetQuotaLimit rebuild it from the new list
                // instead of returning the old limits.
                this.quotaLimits = new ArrayList(value);
                this.quotaLimitsByQuotaLimitId = null;
            }
        }

        public string ColumnFieldsOrder
        {
            get { return this.columnFieldsOrder; }
            set { this.columnFieldsOrder = value; }
        }

        /// <summary>
        /// Appends the limit, and records it in the lookup only when the lookup already exists; if
        /// the lookup is still null, it picks the limit up when it is built. A limit whose id is
        /// already present replaces the older one in the lookup, while both stay in the list.
        /// </summary>
        public void AddQuotaLimit(QuotaLimit quotaLimit)
        {
            this.quotaLimits.Add(quotaLimit);
            if (this.quotaLimitsByQuotaLimitId != null)
            {
                this.QuotaLimitsByQuotaLimitId[quotaLimit.QuotaLimitId] = quotaLimit;
            }
        }

        private Hashtable QuotaLimitsByQuotaLimitId
        {
            get
            {
                // Built from the QuotaLimits array in list order, so for duplicate ids the last
                // limit wins. Example: limits with ids 3, 4 and 3 give a table whose key 3 maps to
                // the third limit.
                if (this.quotaLimitsByQuotaLimitId == null)
                {
                    this.quotaLimitsByQuotaLimitId = new Hashtable();
                    foreach (QuotaLimit quotaLimit in QuotaLimits)
                    {
                        this.quotaLimitsByQuotaLimitId[quotaLimit.QuotaLimitId] = quotaLimit;
                    }
                }

                return this.quotaLimitsByQuotaLimitId;
            }
        }

        /// <summary>
        /// Returns null when no limit has that id, because the Hashtable indexer yields null for a
        /// missing key and the as cast keeps it null.
        /// </summary>
        public QuotaLimit GetQuotaLimit(int quotaLimitId)
        {
            return this.QuotaLimitsByQuotaLimitId[quotaLimitId] as QuotaLimit;
        }

        /// <summary>
        /// A subset of the quotaFieldNames.
        /// Values inside QuotaField are holding the archived values on top of which the quotas are incremented.
        /// Example: if larger amounts of some quotafields are not desirable one can archive the fields outside
        /// the QuotaValues and select a subset of the quotafieldnames that one wishes to apply quotas
        /// to.
        /// </summary>
        public string[] QuotaFieldNames
        {
            get { return (string[])this.quotaFieldNames.ToArray(typeof(string)); }
            // Passing null makes the ArrayList constructor throw ArgumentNullException.
            set { this.quotaFieldNames = new ArrayList(value); }
        }

        public bool IsOptimistic
        {
            get { return isOptimistic; }
            set { isOptimistic = value; }
        }

        public void AddQuotaFieldName(string quotaFieldName)
        {
            this.quotaFieldNames.Add(quotaFieldName);
        }

        #region ISerializable Members

        /// <summary>
        /// Reads fields in layers by version. Version 1 gives the id, names, email and both lists;
        /// version 2 adds columnFieldsOrder; version 4 and later require ishidden; version 5 adds
        /// isOptimistic. Fields of later versions keep their defaults.
        /// </summary>
        private Quota(SerializationInfo info, StreamingContext context)
        {
            int version = 1;
            try
            {
                version = info.GetInt32("__version");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }

            if (version >= 1)
            {
                this.quotaId = info.GetInt32("quotaId");
                this.quotaName = info.GetString("quotaName");
                this.tableName = info.GetString("tableName");
                this.email = info.GetString("email");
                this.quotaLimits = (ArrayList)info.GetValue("quotaLimits", typeof(ArrayList));
                this.quotaFieldNames = (ArrayList)info.GetValue("quotaFieldNames", typeof(ArrayList));
            }
            if (version >= 2)
            {
                this.columnFieldsOrder = info.GetString("columnFieldsOrder");
            }
            // For version 3 data ishidden is optional: a missing entry is ignored and the field
            // stays false.
            if (version == 3)
            {
                try
                {
                    this.ishidden = info.GetBoolean("ishidden");
                }
                catch (System.Runtime.Serialization.SerializationException)
                {
                }
            }
            if (version >= 4)
            {
                this.ishidden = info.GetBoolean("ishidden");
            }
            if (version >= 5)
            {
                this.isOptimistic = info.GetBoolean("isOptimistic");
            }
        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes version 5 together with every field, so the constructor above reads all of it
            // back. Raising this number needs a matching branch there.
            info.AddValue("__version", 5);
            info.AddValue("quotaId", this.quotaId);
            info.AddValue("quotaName", this.quotaName);
            info.AddValue("tableName", this.tableName);
            info.AddValue("columnFieldsOrder", this.columnFieldsOrder);
            info.AddValue("email", this.email);
            info.AddValue("quotaLimits", this.quotaLimits, typeof(ArrayList));
            info.AddValue("quotaFieldNames", this.quotaFieldNames, typeof(ArrayList));
            info.AddValue("ishidden", this.ishidden);
            info.AddValue("isOptimistic", this.isOptimistic);
        }

        #endregion

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Example: quota 7 named Q on table T with email e, field names q1 and q2 and no
            // limits gives "Quota(7, Q, T, e, False, False, {q1, q2})".
            sb.AppendFormat(CultureInfo.InvariantCulture.NumberFormat, "Quota({0}, {1}, {2}, {3}, {4}, {5}, ",
                quotaId,
                quotaName, tableName, email, ishidden, isOptimistic);
            bool _first = true;
            foreach (string name in this.quotaFieldNames)
            {
                if (_first)
                {
                    sb.Append("{");
                    _first = false;
                }
                else
                {
                    sb.Append(", ");
                }
                sb.Append(name);
            }
            sb.Append("}");
            // Each limit follows as ", " plus its QuotaLimit.ToString text.
            foreach (QuotaLimit quotaLimit in this.quotaLimits)
            {
                sb.Append(", " + quotaLimit.ToString());
            }
            sb.Append(")");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Holds names and values of a quotafield and is held inside the quotalimit. On top of these values the counters are
    /// incremented.
    /// </summary>
    [Serializable]
    [JsonObject]
    public sealed class QuotaField : ISerializable
    {
        #region Private members

        /// <summary>
        /// Single backing field for both QuestionId and Name, which are two names for the same
        /// value.
        /// </summary>
        private string questionId;
        private string value;

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Reads the question id from the "name" key written by GetObjectData. Data without
        /// "__version" counts as version 1.
        /// </summary>
        private QuotaField(SerializationInfo info, StreamingContext context)
        {
            int version = 1;
            try
            {
                version = info.GetInt32("__version");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }

            if (version >= 1)
            {
                this.questionId = info.GetString("name");
                this.value = info.GetString("value");
            }
        }


		public QuotaField(string questionId, string value)
        {
            this.questionId = questionId;
            this.value = value;
        }

		public string QuestionId
		{
			get { return this.questionId; }
			set { this.questionId = value; }
		}

		public string Name
		{
			get { return questionId; }
			set { this.questionId = value; }
		}

        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("__version", 1);
			info.AddValue("name", Name);
			info.AddValue("value", Value);
        }

        #endregion

        public override string ToString()
        {
			// Example: name q1 with value 1 gives "QuotaField(q1, 1)".
			return String.Format(CultureInfo.InvariantCulture.NumberFormat, "QuotaField({0}, {1})", Name, Value);
        }
    }


    /// <summary>
    /// QuotaLimit holds the values that you set up for an individual quotalimit. The counter is
    /// where the quota system increases when a value that fits the quota is received. When the counter has reached
    /// the limit the quota is considered full and will not accept any answers with the values
    /// it's configured for.
    /// </summary>
    [Serializable]
    [JsonObject]
    public sealed class QuotaLimit : ISerializable
    {
        #region Private members

        private int quotaLimitId;
        private int counter;
        private int limit;
        /// <summary>
        /// liveCounter and liveLimit are kept apart from counter and limit. They are only stored,
        /// serialized from version 2 on and printed by ToString; no code here relates them to the
        /// other pair.
        /// </summary>
        private int liveCounter;
        private int liveLimit;
        private ArrayList quotaFields = new ArrayList();
        private bool sendEmail, emailSent;

        #endregion

        #region Constructors

        /// <summary>
        /// Counter, LiveCounter, LiveLimit, EmailSent and IsDisabled start at 0 or false.
        /// </summary>
        public QuotaLimit(int quotaLimitId, int limit, bool sendEmail)
        {
            this.QuotaLimitId = quotaLimitId;
            this.limit = limit;
            this.sendEmail = sendEmail;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Version 1 gives the id, counter, limit, both email flags and the field list; version 2
        /// adds liveCounter and liveLimit; version 3 adds the disabled flag. Entries of later
        /// versions keep their defaults.
        /// </summary>
        private QuotaLimit(SerializationInfo info, StreamingContext context)
        {
            int version = 1;
            try
            {
                version = info.GetInt32("__version");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }

            if (version >= 1)
            {
                this.QuotaLimitId = info.GetInt32("quotaLimitId");
                this.counter = info.GetInt32("counter");
                this.limit = info.GetInt32("limit");
                this.sendEmail = info.GetBoolean("sendEmail");
                this.emailSent = info.GetBoolean("emailSent");
                this.quotaFields = (ArrayList)info.GetValue("quotaFields", typeof(ArrayList));
            }

            if (version >= 2)
            {
                this.liveCounter = info.GetInt32("liveCounter");
                this.liveLimit = info.GetInt32("liveLimit");
            }

            if (version >= 3)
            {
                IsDisabled = info.GetBoolean("disabled");
            }
        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes version 3 and every field. IsDisabled has no named backing field and is
            // stored under the key "disabled".
            info.AddValue("__version", 3);
            info.AddValue("quotaLimitId", this.QuotaLimitId);
            info.AddValue("counter", this.counter);
            info.AddValue("limit", this.limit);
            info.AddValue("sendEmail", this.sendEmail);
            info.AddValue("emailSent", this.emailSent);
            info.AddValue("quotaFields", this.quotaFields);
            info.AddValue("liveCounter", this.liveCounter);
            info.AddValue("liveLimit", this.liveLimit);
            info.AddValue("disabled", IsDisabled);
        }

        #endregion

        public int QuotaLimitId
        {
            get { return this.quotaLimitId; }
            set { this.quotaLimitId = value; }
        }

        public int Limit
        {
            get { return this.limit; }
            set { this.limit = value; }
        }

        public int LiveLimit
        {
            get { return this.liveLimit; }
            set { this.liveLimit = value; }
        }

        public bool IsDisabled { get; set; }

        public int Counter
        {
            get { return this.counter; }
            set { this.counter = value; }
        }

        public int LiveCounter
        {
            get { return this.liveCounter; }
            set { this.liveCounter = value; }
        }

        public bool SendEmail
        {
            get { return this.sendEmail; }
            set { this.sendEmail = value; }
        }


        public bool EmailSent
        {
            get { return this.emailSent; }
            set { this.emailSent = value; }
        }

        public QuotaField[] QuotaFields
        {
            get { return (QuotaField[])this.quotaFields.ToArray(typeof(QuotaField)); }
            set { this.quotaFields = new ArrayList(value); }
        }


        public void AddQuotaField(QuotaField quotaField)
        {
            this.quotaFields.Add(quotaField);
        }

        public void RemoveQuotaField(QuotaField quotaField)
        {
            // ArrayList.Remove compares with Equals, which QuotaField does not override, so only
            // that same instance is removed. A field that is not in the list is ignored.
            this.quotaFields.Remove(quotaField);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Pairs counter with liveCounter and limit with liveLimit. Example: id 5, counter 3,
            // liveCounter 1, limit 10, liveLimit 8, sendEmail true, emailSent false and one field
            // q1=1 give "QuotaLimit(5, 3/1, 10/8, True, False, QuotaField(q1, 1))".
            sb.AppendFormat(CultureInfo.InvariantCulture.NumberFormat, "QuotaLimit({0}, {1}/{2}, {3}/{4}, {5}, {6}",
                QuotaLimitId,
                counter, liveCounter,
                limit, liveLimit,
                sendEmail, emailSent);
            foreach (QuotaField quotaField in this.quotaFields)
            {
                sb.Append(", " + quotaField.ToString());
            }
            sb.Append(")");
            return sb.ToString();
        }
    }
}
