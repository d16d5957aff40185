/*
 * Evaluates quota definitions against a respondent's answers. GetResponseValuesAsQuotaFields turns
 * answers into one QuotaField per distinct field name, read from the current runtime context or
 * from CATI response set data. GetResponseValuesHash indexes those fields by name for
 * IsLimitMatch, which tests one limit. The limit finders, count and target helpers build on that
 * test. GetQuotaCellState folds all matching limits into an opened, pessimistically closed or
 * optimistically closed state and collects limits that need an email.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Tortebex.Lormenia.Core.Common.CATI;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public static class QuotaManager
    {
        /// <summary>
        /// A field shared by several quotas is read only once, the first time it is seen. The
        /// result follows Hashtable enumeration order, not the order of the definitions.
        /// </summary>
        public static QuotaField[] GetResponseValuesAsQuotaFields(Quota[] quotas)
        {
            Hashtable quotaFieldsTable = new Hashtable();

            foreach (Quota quota in quotas)
            {
                foreach (string fieldName in quota.QuotaFieldNames)
                {
                    if (!quotaFieldsTable.ContainsKey(fieldName))
                    {
                        quotaFieldsTable[fieldName] = new QuotaField(fieldName, RuntimeContextProvider.CurrentContext.GetResponse(fieldName));
                    }
                }
            }

            return (QuotaField[])new ArrayList(quotaFieldsTable.Values).ToArray(typeof(QuotaField));
        }

        /// <summary>
        /// Same as the overload above, but for a single quota.
        /// </summary>
        public static QuotaField[] GetResponseValuesAsQuotaFields(Quota quota)
        {
            Hashtable quotaFieldsTable = new Hashtable();

            foreach (string fieldName in quota.QuotaFieldNames)
            {
                if (!quotaFieldsTable.ContainsKey(fieldName))
                {
                    quotaFieldsTable[fieldName] = new QuotaField(fieldName, RuntimeContextProvider.CurrentContext.GetResponse(fieldName));
                }
            }

            return (QuotaField[])new ArrayList(quotaFieldsTable.Values).ToArray(typeof(QuotaField));
        }

        /// <summary>
        /// Method for CATI. Response values are stored in responseSetData.ResponseValues with keys like 'age,1' or 'age,E'.
        /// FIM need values for question 'age'. In addition prefixed fields in response values are ignored.
        /// </summary>
        /// <param name="quotas">Quotas definitions</param>
        /// <param name="responseSetData">All response values from response</param>
        /// <returns>Quota fields with values. This values are used for quota limit finding with 'FindMatchingLimit' methods.</returns>
        public static QuotaField[] GetResponseValuesAsQuotaFields(Quota[] quotas, IResponseSetData responseSetData)
        {
            Hashtable quotaFieldValues = new Hashtable();

            foreach (string key in responseSetData.ResponseValues.Keys)
            {
                // For a key such as age_R,1 the part before the first comma is age_R, and dropping
                // its last two characters leaves age. Any name part shorter than two characters
                // makes Substring throw.
                string questionName = key.Split(',')[0];
                // cutting the _R suffix from name
                questionName = questionName.Substring(0, questionName.Length - 2);

                // Several keys can reduce to the same question name; the last one enumerated wins.
                quotaFieldValues[questionName] = responseSetData.ResponseValues[key];
            }

            Hashtable quotaFieldsTable = new Hashtable();

            foreach (Quota quota in quotas)
            {
                foreach (string fieldName in quota.QuotaFieldNames)
                {
                    if (!quotaFieldsTable.ContainsKey(fieldName))
                    {
                        // A field with no entry, or with a value that is not a string, gets a null
                        // value.
                        quotaFieldsTable[fieldName] = new QuotaField(fieldName, quotaFieldValues[fieldName] as string);
                    }
                }
            }
            return (QuotaField[])new ArrayList(quotaFieldsTable.Values).ToArray(typeof(QuotaField));
        }

        /// <summary>
        /// A limit is returned only when exactly one limit matches. No match or several matches
        /// both give null.
        /// </summary>
        internal static QuotaLimit FindMatchingLimit(Quota quotaDefinition, QuotaField[] responseValues)
        {
            if (quotaDefinition.QuotaLimits.Length > 0)
            {
                QuotaLimit[] limitsFound = FindMatchingLimits(quotaDefinition, responseValues);
                if (limitsFound.Length == 1)
                {
                    return limitsFound[0];
                }
            }
            return null;
        }

        internal static int QuotaCount(Quota quotaDefinition, QuotaField[] responseValues)
        {
            QuotaLimit limit = FindMatchingLimit(quotaDefinition, responseValues);
            // -1 means there was no unique matching limit; QuotaTarget below uses the same
            // convention.
            return limit != null ? limit.Counter : -1;
        }

        internal static int QuotaTarget(Quota quotaDefinition, QuotaField[] responseValues)
        {
            QuotaLimit limit = FindMatchingLimit(quotaDefinition, responseValues);
            return limit != null ? limit.Limit : -1;
        }

        /// <summary>
        /// Evaluated eagerly into an array, unlike GetMatchingLimits, which is deferred.
        /// </summary>
        internal static QuotaLimit[] FindMatchingLimits(Quota quotaDefinition, QuotaField[] responseValues)
        {
            Hashtable responseValuesHash = GetResponseValuesHash(responseValues);

            ArrayList resultArray = new ArrayList();

            foreach (QuotaLimit quotaLimit in quotaDefinition.QuotaLimits)
            {
                if (IsLimitMatch(quotaLimit, responseValuesHash))
                {
                    resultArray.Add(quotaLimit);
                }
            }

            return (QuotaLimit[])resultArray.ToArray(typeof(QuotaLimit));
        }

        /// <summary>
        /// A field name that repeats in responseValues keeps the last entry.
        /// </summary>
        internal static Hashtable GetResponseValuesHash(QuotaField[] responseValues)
        {
            Hashtable responseValuesHash = new Hashtable();
            foreach (QuotaField quotaField in responseValues)
            {
                responseValuesHash[quotaField.Name] = quotaField;
            }
            return responseValuesHash;
        }

        /// <summary>
        /// Every field of the limit must match: a field with an empty value matches any answer, and
        /// any other field needs a case-insensitive ordinal equal answer. Checking stops at the
        /// first mismatch. responseValuesHash must contain every field name that has a value,
        /// because a missing entry leaves responseValue null before its Value is read.
        /// </summary>
        public static bool IsLimitMatch(QuotaLimit quotaLimit, Hashtable responseValuesHash)
        {
            if (quotaLimit.QuotaFields.Length == 0)
            {
                // A limit with no fields matches every respondent.
                return true;
            }

            bool isMatch = false;

            foreach (QuotaField quotaField in quotaLimit.QuotaFields)
            {
                QuotaField responseValue = (QuotaField)responseValuesHash[quotaField.Name];
                // any
                if (string.IsNullOrEmpty(quotaField.Value))
                {
                    isMatch = true;
                }
                // specified
                else if (responseValue.Value != null && String.Compare(responseValue.Value, quotaField.Value, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    isMatch = true;
                }
                else
                {
                    isMatch = false;
                }

                if (!isMatch)
                {
                    break;
                }
            }

            return isMatch;
        }

        /// <summary>
        /// Determine Quota Cell State.
        /// </summary>
        /// <param name="quota">The quota definition</param>
        /// <param name="quotaLimitsToEmail">Quotas that need to be emailed</param>
        /// <returns>Quota Cell State opened/closed</returns>
        internal static QuotaCellState GetQuotaCellState(Quota quota, out List<QuotaLimit> quotaLimitsToEmail)
        {
            return GetQuotaCellState(quota, GetResponseValuesAsQuotaFields(quota), out quotaLimitsToEmail);
        }

        /// <summary>
        /// Determine Quota Cell State.
        /// </summary>
        /// <param name="quotaDefinition">The quota definition</param>
        /// <param name="responseValues">Quota fields with values. This values are used for quota limit finding with 'FindMatchingLimit' methods.</param>
        /// <param name="quotaLimitsToEmail">Quotas that need to be emailed</param>
        /// <returns>Quota Cell State opened/closed</returns>
        internal static QuotaCellState GetQuotaCellState(Quota quotaDefinition, QuotaField[] responseValues, out List<QuotaLimit> quotaLimitsToEmail)
        {
            // Starts as Opened, so a quota with no matching limits stays open. Once a limit closes
            // it pessimistically, later limits cannot relax the state to optimistic.
            QuotaCellState result = QuotaCellState.Opened;
            quotaLimitsToEmail = new List<QuotaLimit>();
            // ToList runs the deferred query once, using the response values as they are at this
            // moment.
            foreach (var quotaLimit in GetMatchingLimits(quotaDefinition, responseValues).ToList()) 
            {
                if (quotaLimit.IsDisabled)
                {
                    // A disabled limit closes the cell but skips the email check.
                    result = QuotaCellState.PessimisticallyClosed;
                    continue;
                }

                if (quotaLimit.Counter >= quotaLimit.Limit)
                {
                    result = QuotaCellState.PessimisticallyClosed;
                    // Limits are only collected here, and only those that want an email and have
                    // not had one yet.
                    if (quotaLimit.SendEmail && !quotaLimit.EmailSent)
                    {
                        quotaLimitsToEmail.Add(quotaLimit);
                    }
                }
                else
                {
                    // Live counters are considered only for optimistic quotas. For example,
                    // Counter 8 against Limit 10 is still open, but with LiveCounter 3 and
                    // LiveLimit 10 the total 11 exceeds 10, so the cell is optimistically closed.
                    if (quotaDefinition.IsOptimistic && quotaLimit.Counter+quotaLimit.LiveCounter > quotaLimit.LiveLimit)          //optimistically closed unless already pessimistically closed
                    {
                        if (result != QuotaCellState.PessimisticallyClosed)
                        {
                            result = QuotaCellState.OptimisticallyClosed;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deferred: the hash is built now, but IsLimitMatch runs only when the result is
        /// enumerated.
        /// </summary>
        internal static IEnumerable<QuotaLimit> GetMatchingLimits(Quota quotaDefinition, QuotaField[] responseValues)
        {
            var responseValuesHash = GetResponseValuesHash(responseValues);

            return quotaDefinition.QuotaLimits.Select(quotaLimit => new { quotaLimit, isLimitMatch = IsLimitMatch(quotaLimit, responseValuesHash)})
                .Where(a => a.isLimitMatch).Select(a => a.quotaLimit);
        }
    }
}
