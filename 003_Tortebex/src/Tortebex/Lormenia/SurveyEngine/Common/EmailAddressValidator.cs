/*
 * Checks a recipient string, which may hold several addresses split by ';' or ',', by passing each
 * address to StringLib.IsValidEmailRFC.
 */
using Tortebex.Lormenia.Core.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Contains methods for validate email provided by user
    /// </summary>
    /// <exclude/>
    public static class EmailAddressValidator
    {
        /// <summary>
        /// Check email on valid by RFC.
        /// </summary>
        public static bool IsValidEmail(string emailReceiver, bool allowMultiple)
        {
            return IsValidEmail(emailReceiver, allowMultiple, false);
        }

        /// <summary>
        /// Check email on valid by RFC.
        /// </summary>
        public static bool IsValidEmail(string emailReceiver, bool allowMultiple, bool allowNull)
        {
            // A null or empty receiver is valid only when allowNull is set.
            if (string.IsNullOrEmpty(emailReceiver))
                return allowNull;
            
            // Any '|' character rejects the string outright.
            if (emailReceiver.IndexOf("|") != -1)
                return false;
            
            char? emailSplitter = null;
            // ';' wins over ',': in "a@x;b@y,c@z" the parts are "a@x" and "b@y,c@z".
            if (emailReceiver.Contains(";"))
            {
                emailSplitter = ';';
            }
            else if (emailReceiver.Contains(","))
            {
                emailSplitter = ',';
            }

            // Without allowMultiple, or with no separator, the whole string goes to the RFC check
            // as one address.
            if (allowMultiple && emailSplitter != null)
            {
                // Empty parts, such as one from a trailing separator, are checked too, with
                // allowNull passed along.
                foreach (string email in emailReceiver.Split(emailSplitter.Value))
                {
                    if (!StringLib.IsValidEmailRFC(email, allowNull))
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (!StringLib.IsValidEmailRFC(emailReceiver, allowNull))
                {
                    return false;
                }
            }
            return true;
        }    
    }
}
