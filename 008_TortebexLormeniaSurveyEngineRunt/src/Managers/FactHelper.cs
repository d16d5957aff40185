/*
 * Validates answers against the facts attached to questions: sum limits, field width, numeric
 * precision and scale, date parsing, a minimal e-mail shape, and the presence of angle brackets.
 * Each check takes the fact and the raw answer text and returns a status value or a boolean; none
 * of them changes the answer. Truncate is the one helper that alters text, cutting it to a fact's
 * field width.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using System;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    internal static class FactHelper
    {
        public static MultiSumFactStatus CheckMultiSumFact(ControlMultiSumFact fact, double? sum)
        {
            // A null fact, or a sum that SumOK accepts, gives Ok; otherwise the failed rule is
            // named from which bounds are set, and a fact with no bound set also falls through to
            // Ok.
            if (fact != null && !fact.SumOK(sum))
            {
                // Equal bounds count as an exact target, so minimum 100 and maximum 100 gives
                // Equal, while 10 and 20 gives Between.
                if (fact.IsEqualSet || (fact.IsMinimumSet && fact.IsMaximumSet && fact.Minimum == fact.Maximum))
                {
                    // total sum must be N
                    return MultiSumFactStatus.Equal;
                }

                if (fact.IsMinimumSet && fact.IsMaximumSet)
                {
                    // total sum must be between N and M
                    return MultiSumFactStatus.Between;
                }

                if (fact.IsMinimumSet)
                {
                    // total sum must be more than N
                    return MultiSumFactStatus.More;
                }

                if (fact.IsMaximumSet)
                {
                    // total sum must be less than N
                    return MultiSumFactStatus.Less;
                }
            }

            return MultiSumFactStatus.Ok;
        }

        public static bool CheckSizeFact(SizeFact fact, string s)
        {
            // A null answer passes, and a length equal to FieldWidth passes; with width 5, "abcde"
            // is accepted and "abcdef" rejected.
            return s == null || (!(s.Length > fact.FieldWidth));
        }

        public static NumFactStatus CheckNumericFact(NumFact fact, string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return NumFactStatus.NoAnswer;
            }

            // Trimming first keeps surrounding spaces from being counted as digits.
            s = s.Trim();

            if (!IsNumeric(s))
            {
                return NumFactStatus.InvalidNumber;
            }

            // The digits left for the integer part are precision minus scale; precision 5 and
            // scale 2 allow "123.45", reject "1234.5" as TooBigInteger and reject "12.345" as
            // TooBigDecimal.
            int precision = fact.Precision;
            if (fact.Scale > 0)
            {
                precision -= fact.Scale;
            }

            System.Collections.ArrayList splitted = ArrayListSupport.Split(s, ".");
            int numOfIntegerDigits = ((string)splitted[0]).Length;
            // A leading minus sign is not counted, so "-123" has three integer digits.
            if (((string)splitted[0]).StartsWith("-"))
                numOfIntegerDigits--;

            int numOfDecimalDigits = splitted.Count > 1 ? ((string)splitted[1]).Length : 0;

            if (numOfIntegerDigits > precision)
            {
                return NumFactStatus.TooBigInteger;
            }

            if (numOfDecimalDigits > fact.Scale)
            {
                return NumFactStatus.TooBigDecimal;
            }

            return NumFactStatus.Ok;
        }

        public static DateFactStatus CheckDateFact(DateFact fact, string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return DateFactStatus.NoAnswer;
            }

            DateTime date;
            // Parsing uses the invariant culture only when the context's date culture is
            // invariant; otherwise it uses the current thread culture.
            if (object.Equals(RuntimeContextProvider.CurrentContext.DateCultureInfo, CultureInfo.InvariantCulture))
            {
                if (!DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    return DateFactStatus.InvalidDate;
                }
            }
            else
            {
                if (!DateTime.TryParse(s, Thread.CurrentThread.CurrentCulture, DateTimeStyles.None, out date))
                {
                    return DateFactStatus.InvalidDate;
                }
            }

            // Dates before SqlDateTime.MinValue, 1 January 1753, are rejected because a SQL
            // datetime cannot hold them.
            if (DateTime.Compare(date, SqlDateTime.MinValue.Value) < 0)
            {
                return DateFactStatus.InvalidDate;
            }

            return DateFactStatus.Ok;
        }

        /// <summary>
        /// The pattern requires at least one non-space character on each side of an @ and no
        /// whitespace anywhere; "a@b" passes, "a b@c" fails, and extra @ signs are allowed.
        /// </summary>
        private static readonly Regex _validEmail = new Regex(@"^\S+@\S+$", RegexOptions.Compiled);

        /// <summary>Very simple form validation.</summary>
        public static EmailOpenCheckFactStatus CheckEmailOpenFact(EmailOpenCheckFact fact, string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return EmailOpenCheckFactStatus.NoAnswer;
            }

            if (!_validEmail.IsMatch(email))
            {
                return EmailOpenCheckFactStatus.InvalidOpenFormat;
            }

            return EmailOpenCheckFactStatus.Ok;
        }

        public static bool CheckXssSafeFact(XssSafeFact fact, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                // The answer is rejected when it contains both '<' and '>' in any order, so
                // "a>b<c" fails while "a<b" passes; empty or null text passes.
                int locationLt = value.IndexOf('<');
                if (locationLt > -1)
                {
                    int locationGt = value.IndexOf('>');
                    if (locationGt > -1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static bool IsNumeric(string s)
        {
            try
            {
                // Explicit check for NaN to handle infinity correctly
                if (double.IsNaN(double.Parse(s, Tortebex.Lormenia.SurveyEngine.Runtime.Support.NumberFormat.NumberFormatInfo)))
                {
                    return false;
                }

                // Upper-casing a copy lets one test catch both "1e5" and "1E5", and both the f and
                // d suffixes.
                string processed = new string(s.ToCharArray());
                processed = processed.ToUpper(CultureInfo.InvariantCulture);
                if (processed.StartsWith(".") || // .NET accepts decimals without leading 0
                    processed.EndsWith("F") ||
                    processed.EndsWith("D") ||
                    processed.IndexOf("E") != -1
                    )
                {
                    return false;
                }
            }
            catch (FormatException e)
            {
                Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, e, "Exception");
                return false;
            }
            catch (OverflowException e)
            {
                // This is a valid input, but Double cannot represent the value
                Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, e, "Exception");
                // The text is still treated as numeric when parsing throws OverflowException, so
                // the digit-count checks in CheckNumericFact decide whether it fits.
                return true;
            }

            return true;
        }

        internal static string Truncate(SizeFact fact, string val)
        {
            // The caller must pass non-null text at least FieldWidth characters long, because
            // Substring throws on anything shorter.
            return val.Substring(0, fact.FieldWidth);
        }
    }
}
