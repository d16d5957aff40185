/*
 * Holds one quota field as a name and value pair and prints them as QuotaField(name, value).
 */
using System;
using System.Globalization;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.Quotas
{
    /// <exclude />
    [Serializable]
    [WSIgnore]
    public sealed class QuotaFieldDefinition
    {

        #region Constructors

        /// <exclude />
        public QuotaFieldDefinition()
        {
        }

        /// <exclude />
        public QuotaFieldDefinition(string questionId, string value)
        {
            // The question id becomes the field's Name.
            Name = questionId;
            Value = value;
        }
        #endregion

        #region Properties

        public string Name { get; set; }

        public string Value { get; set; }
        #endregion

        #region Overridden methods

        /// <exclude />
        [WSIgnore]
        public override string ToString()
        {
            // Invariant number format keeps the text culture-independent; Name "q1" and Value "2"
            // give "QuotaField(q1, 2)", and a null part prints as empty.
            return string.Format(CultureInfo.InvariantCulture.NumberFormat, "QuotaField({0}, {1})", Name, Value);
        }

        #endregion
    }
}
