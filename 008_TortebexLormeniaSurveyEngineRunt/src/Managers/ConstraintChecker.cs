/*
 * Checks one value before it is stored for a declarator and returns the value to store, against
 * its question's domain, numeric and size constraints. Each check returns true to go on, or false
 * with a replacement value in ret. With OptimizedDatabaseFormat the survey settings decide how
 * failures are handled; otherwise fixed defaults apply. Failures may send a warning through a
 * lazily created WarningMessageSender, replace the value, or throw UserCodeException. Accepting an
 * undefined code sets IsSuspect.
 */
using System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
  public class ConstraintChecker
  {
    private readonly Declarator decl;
    private readonly string val;
    private readonly ArrayList loopQualifier;
    private readonly ConstraintEnforcementType constraintEnforcementType;
    private readonly string scriptNode;
    private readonly SurveyInfo surveyInfo;
    private QuestionStmt statement = null;
    private WarningMessageSender warningMessageSender;

    public ConstraintChecker(Declarator decl, string val, ArrayList loopQualifier, ConstraintEnforcementType constraintEnforcementType, string scriptNode, SurveyInfo surveyInfo)
    {
      this.decl = decl;
      this.val = val;
      this.loopQualifier = loopQualifier;
      this.constraintEnforcementType = constraintEnforcementType;
      this.scriptNode = scriptNode;
      this.surveyInfo = surveyInfo;
    }

    public string EnforceConstraints()
    {
            // This ident skips every check, compared case-insensitively.
            if ("capiinterviewerid".Equals(decl.Ident, StringComparison.OrdinalIgnoreCase))
                return val;

            // With no question statement in the current context, the value is returned unchanged.
            statement = RuntimeContextProvider.CurrentContext.GetQuestionStmt(decl.Ident);
      if (statement != null)
      {
          if (decl.Domain != null && val != null)
          {
              string tmp = null;

              // Without the optimized format, undefined codes are always accepted and only
              // flagged.
              if (!IsDomainConstraintAdhered(surveyInfo.OptimizedDatabaseFormat ? surveyInfo.HandlingOfUndefinedPrecodes : HandlingOfUndefinedPrecodes.AssumeUndefined, ref tmp))
                  return tmp;
          }

          if (statement.NumConstraints != null)
          {
              string tmp = null;

              // Without the optimized format, non-numbers and excess digits throw, but excess
              // decimals are still rounded.
              if (!IsNumericConstraintAdhered(surveyInfo.OptimizedDatabaseFormat ? surveyInfo.HandlingOfInvalidNumericData : HandlingOfInvalidNumericData.Normal, ref tmp))
                  return tmp;
          }

        // Old behaviour
          if (!surveyInfo.OptimizedDatabaseFormat)
          {             
              // In the old format these enforcement types return before the size check, so lengths
              // are not checked.
              if (constraintEnforcementType == ConstraintEnforcementType.TruncateString ||
                  constraintEnforcementType == ConstraintEnforcementType.RoundNumber ||
                  constraintEnforcementType == ConstraintEnforcementType.TruncateAndRoundNumber
                  )
                  return val;
          }

          // if length contraint is valid, just store the answer
          if (statement.SizeConstraints != null)
          {
              string tmp = null;

              // Without the optimized format, an oversized text throws.
              if (!IsSizeConstraintAdhered(surveyInfo.OptimizedDatabaseFormat ? surveyInfo.HandlingOfOversizedTexts : HandlingOfOversizedTexts.RaiseRuntimeError, ref tmp))
                  return tmp;
          }        
      }
      return val;
    }

    /// <summary>
    /// Goes through the numeric constraints that hold a fact for this ident, and the first failing
    /// fact decides. A value that is not a number, or has too many integer digits, becomes null
    /// with a warning or throws. Too many decimals are rounded to the fact's Scale.
    /// </summary>
    private bool IsNumericConstraintAdhered(HandlingOfInvalidNumericData handlingBehavior, ref string ret)
    {
        foreach (NumConstraint numFacts in statement.NumConstraints)
        {
            var nFact = numFacts.Facts[decl.Ident] as NumFact;

            if (nFact != null)
            {
                NumFactStatus numFactStatus = FactHelper.CheckNumericFact(nFact, val);

                // _numConstraint is not valid and we are in score mode - throw an exception
                if (numFactStatus == NumFactStatus.NaN)
                {
                    if (handlingBehavior == HandlingOfInvalidNumericData.InvalidNumericDataReturnsNull)
                    {
                        WarningMessageSender.SendWarningMessage(WarningMessageType.NotNumericReturnNull);
                        ret = null;
                        return false;
                    }
                    // The value for ''{0}'' is not a number: ''{1}''
                    throw new UserCodeException(ExceptionResourceReader.GetExceptionText("KERNEL_VALUE_NOT_A_NUMBER", new object[] { decl.Ident, val }));
                }

                // _numConstraint is not valid and we are in score mode - throw an exception
                if (numFactStatus == NumFactStatus.TooManyDigits)
                {
                    if (handlingBehavior == HandlingOfInvalidNumericData.InvalidNumericDataReturnsNull)
                    {
                        WarningMessageSender.SendWarningMessage(WarningMessageType.NumericPrecisionErrorReturnNull);
                        ret = null;
                        return false;
                    }
                    // The value for ''{0}'' did not comply with the Digits and DecimalPlaces constraint. ''{1}'' has more digits before the decimal placed than the NumConstraint(Q.{2},{3}) permits.
                    throw new UserCodeException(ExceptionResourceReader.GetExceptionText("KERNEL_VALUE_DID_NOT_COMPLY_WITH_DIGITS_DECIMALPLACES", new object[] { decl.Ident, val, nFact.Precision, nFact.Scale }));
                }

                // Value did not comply with the Digits and DecimalPlaces constraint, but by default; round number with the specified prec.
                if (numFactStatus == NumFactStatus.TooManyDecimals)
                {
                    // Math.Round on a decimal rounds halves to even. With Scale 2, 2.125 becomes
                    // 2.12 and 3.14159 becomes 3.14.
                    var convertedNumber = Math.Round(Decimal.Parse(val, Support.NumberFormat.NumberFormatInfo), nFact.Scale);
                    ret = convertedNumber.ToString(Support.NumberFormat.NumberFormatInfo);
                    return false;
                }
            }
        }
        return true;
    }

    private bool IsSizeConstraintAdhered(HandlingOfOversizedTexts handlingBehavior, ref string ret)
    {
        // The first failing size fact either truncates the value with a warning or throws.
        foreach (SizeConstraint sizeFactCol in statement.SizeConstraints)
        {
            var sFact = sizeFactCol.Facts[decl.Ident] as SizeFact;
            if (sFact != null && !FactHelper.CheckSizeFact(sFact, val))
            {
                if(surveyInfo != null && handlingBehavior == HandlingOfOversizedTexts.Truncate)
                {
                    WarningMessageSender.SendWarningMessage(WarningMessageType.Truncate);

                    ret = FactHelper.Truncate(sFact, val);
                    return false;
                }

                throw new UserCodeException(ExceptionResourceReader.GetExceptionText("KERNEL_STRING_TO_BIG", new object[] { decl.Ident }));
            }
        }
        return true;
    }
    /// <summary>
    /// Set only when an undefined code is accepted under AssumeUndefined.
    /// </summary>
    public bool IsSuspect { get; private set; }

    /// <summary>
    /// Applies only to declarators without an external lookup and to Single, Multiple or Class
    /// questions. The value is looked up as a member name. With any other handling value, an
    /// unknown code passes.
    /// </summary>
    private bool IsDomainConstraintAdhered(HandlingOfUndefinedPrecodes handlingBehavior, ref string ret)
      {
          if (decl.ExternalLookupId <= 0)
          {
              if (statement.QuestionType == QuestionType.Single || statement.QuestionType == QuestionType.Multiple || statement.QuestionType == QuestionType.Class)
              {
                  if (decl.Domain.GetMemberByName(val) == null)
                  {
                      if (handlingBehavior == HandlingOfUndefinedPrecodes.ReturnNull)
                      {
                          WarningMessageSender.SendWarningMessage(WarningMessageType.UnknownPrecodeReturnNull);
                          ret = null;
                          return false;
                      }

                      if (handlingBehavior == HandlingOfUndefinedPrecodes.AssumeUndefined)
                      {
                          IsSuspect = true;
                          return true;
                      }

                      if (handlingBehavior == HandlingOfUndefinedPrecodes.RaiseRuntimeError)
                      {
                          throw new UserCodeException(string.Format("An attempt to store this invalid code '{0}' has occurred for question '{1}'", val, decl.Ident));
                      }
                  }
              }
          }

          return true;
      }

    public WarningMessageSender WarningMessageSender
    {
        get
        {
            if (warningMessageSender == null)
            {
                // Created on first use from the checker's own fields.
                warningMessageSender = new WarningMessageSender(decl, val, loopQualifier, constraintEnforcementType, scriptNode, surveyInfo);
            }
            return warningMessageSender;
        }
    }
}
}
