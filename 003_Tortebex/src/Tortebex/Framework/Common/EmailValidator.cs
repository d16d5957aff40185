using System.Text.RegularExpressions;

namespace Tortebex.Framework.Common
{
    /// <summary>
    /// Representing common email format validator. RFC2822 standard is supported.
    /// </summary>
    public static class EmailValidator
    {
        /// <summary>
        /// Ok to include ÅØÆÄÖåøæäö
        /// </summary>
        /// <remarks>It is actually possible to handle also Russian, Chinese etc. if needed, just copy in those here</remarks>
        private const string RegexNordicChars = "ÅØÆÄÖåøæäö";

        private const string RegexAlphanumeric = "a-z0-9";

        /// <summary>
        /// ! # $ % &amp; ' * + / = ? ^ _ ` { &#124; } ~ -
        /// </summary>
        private const string RegexSpecialChars = @"!#$%&'*+/=?^_`{|}~-";

        /// <summary>
        /// Via: http://www.regular-expressions.info/email.html + added national characters
        /// </summary>
        private static readonly string RegexEmailNamePart = string.Format(@"[{0}{1}{2}]+(?:\.[{0}{1}{2}]+)*", RegexAlphanumeric, RegexNordicChars, RegexSpecialChars);

        /// <summary>
        /// Each octet allows up to three digits with an optional leading 0-2, so values such as 299
        /// still match. It is not an exact range check.
        /// </summary>
        private const string RegexIpV4InSquareBrackets = @"\[([0-2]?[0-9]{1,2})(\.[0-2]?[0-9]{1,2}){3}\]";

        /// <summary>
        /// This is the client pattern, kept separate from EmailRfc. Its domain uses \w, and it has
        /// no anchors until ClientRfcEmailRegex wraps it.
        /// </summary>
        private const string ValidClientEmailExpression = @"[\wÅØÆÄÖåøæäö!#$%&'*+/=?^_`{|}~-]+([-+.'][\wÅØÆÄÖåøæäö!#$%&'*+/=?^_`{|}~-]+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";

        /// <summary>
        /// Addresses may be separated by ';' or ',' with optional whitespace, and a single trailing
        /// separator is allowed after the last address.
        /// </summary>
        private const string ValidClientMultipleEmailExpression = @"\s*(([\wÅØÆÄÖåøæäö!#$%&'*+/=?^_`{|}~-]+([-+.'][\wÅØÆÄÖåøæäö!#$%&'*+/=?^_`{|}~-]+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*)+\s*(;|,)+\s*)*([\wÅØÆÄÖåøæäö!#$%&'*+/=?^_`{|}~-]+([-+.'][\wÅØÆÄÖåøæäö!#$%&'*+/=?^_`{|}~-]+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*\s*)(;|,){0,1}\s*";

        /// <summary>
        /// The TLD label allows only a-z0-9, so national characters are accepted in the labels
        /// before the final dot but not in the final label. An IPv4 literal in brackets is also
        /// accepted.
        /// </summary>
        private static readonly string RegexEmailDomainPart = string.Format(@"((?:[{0}{1}](?:[{0}{1}-]*[{0}{1}])?\.)+[{0}](?:[{0}-]*[{0}])?|{2})", RegexAlphanumeric, RegexNordicChars, RegexIpV4InSquareBrackets);
        private static readonly string RegexEmailPattern = string.Format("(?i:{0}@{1})", RegexEmailNamePart, RegexEmailDomainPart);

        /// <summary>
        /// Matching is anchored and case-insensitive, so upper-case letters match the lower-case
        /// ranges. CultureInvariant keeps that case folding the same across device locales.
        /// </summary>
        private static readonly Regex EmailRfc = new Regex(string.Format(@"^{0}$", RegexEmailPattern), RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Result will be ^[\wÅØÆÄÖåøæäö!#$%&'*+/=?^_`{|}~-]+([-+.'][\wÅØÆÄÖåøæäö!#$%&'*+/=?^_`{|}~-]+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$ from above
        /// </summary>
		public static string ClientRfcEmailRegex = string.Format(@"^{0}$", ValidClientEmailExpression);
        /// <summary>
        /// Result will be ^\s*(([\wÅØÆÄÖåøæäö!#$%&'*+/=?^_`{|}~-]+([-+.'][\wÅØÆÄÖåøæäö!#$%&'*+/=?^_`{|}~-]+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*)+\s*(;|,)+\s*)*([\wÅØÆÄÖåøæäö!#$%&'*+/=?^_`{|}~-]+([-+.'][\wÅØÆÄÖåøæäö!#$%&'*+/=?^_`{|}~-]+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*\s*)(;|,){0,1}\s*$ from above. We need ^$ around for Client (javascript) special regex
        /// </summary>
		public static string ClientRfcMultipleEmailRegex = string.Format(@"^{0}$", ValidClientMultipleEmailExpression);

        /// <summary>
        /// Validates if the trimmed email string is a valid email conforming to RFC 2822 standard.
        /// An empty or null email returns <paramref name="allowNull"/>.
        /// </summary>
        public static bool IsValidEmailRfc(string email, bool allowNull)
        {
            // The whitespace-only check comes after this test, so "   " fails validation instead
            // of returning allowNull.
            if (string.IsNullOrEmpty(email))
                return allowNull;

            return EmailRfc.IsMatch(email.Trim());
        }
    }
}
