/*
 * Builds a question's validation list. Each subclass's FillValidations calls the protected
 * helpers, which read the question's optional settings and append Validation entries with
 * localized messages. CreateValidations is the entry point: it resets the list, asks the factory
 * for the provider matching the question type, and fills it. Helpers that depend on an interface
 * or subtype do nothing when the question lacks it, so one helper serves several question types.
 * Messages come from the resource lookup by key, with ^LABEL^ placeholders replaced by the
 * question's values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Validation = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Validation;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Tortebex.Lormenia.SurveyEngine.Common.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public abstract class ValidationProviderBase
    {
        /// <summary>
        /// Helpers append to Question.Validations, which must already exist; CreateValidations sets
        /// a new list before filling.
        /// </summary>
        protected readonly Question Question;
        /// <summary>
        /// Maps a resource key to message text; it is called once for each rule added.
        /// </summary>
        protected readonly Func<string, string> GetResourceText;

        protected ValidationProviderBase(Question question, Func<string, string> getResourceText)
        {
            Question = question;
            // Both may be null only for a provider that never calls the helpers, as the empty
            // provider does.
            GetResourceText = getResourceText;
        }

        /// <summary>
        /// Subclasses call the helpers here, and rules land in the list in call order.
        /// </summary>
        public abstract void FillValidations();

        protected void AddValidation(ValidationRule validationRule, string errorMessageKey)
        {
            Question.Validations.Add(new Validation(validationRule, GetResourceText(errorMessageKey)));
        }

        protected void AddValidation(ValidationRule validationRule, string errorMessageKey, 
            params TextSubstitution[] substitutionList)
        {
            // Placeholders are replaced in the resource text: with ^MAX_SIZE^ set to 200, a text
            // like "At most ^MAX_SIZE^ characters" becomes "At most 200 characters".
            var errorMessage = GetResourceText(errorMessageKey);
            foreach (var substitution in substitutionList)
            {
                // Replace changes every occurrence, and a later substitution also sees text
                // inserted by an earlier one.
                errorMessage = errorMessage.Replace(substitution.Label, substitution.Value);
            }
            
            Question.Validations.Add(new Validation(validationRule, errorMessage));
        }

        protected void AddRequiredValidation(string errorMessageKey)
        {
            // Questions that are not required get no Required rule; the message key is chosen by
            // the provider.
            if (Question.Required)
            {
                AddValidation(ValidationRule.Required, errorMessageKey);
            }
        }

        protected void AddNumericValidations()
        {
            // Questions that do not implement INumericQuestion get no numeric rules.
            var numericQuestion = Question as INumericQuestion;
            if (numericQuestion == null)
            {
                return;
            } 

            // The Numeric rule is always added for numeric questions; the others are added only
            // for settings that have a value.
            AddValidation(ValidationRule.Numeric, "WI_NUMERIC_ERROR_11");

            if (numericQuestion.Precision.HasValue)
            {
                AddValidation(ValidationRule.Precision, "WI_PRECISION_ERROR_11");
            }

            if (numericQuestion.Scale.HasValue)
            {
                AddValidation(ValidationRule.Scale, "WI_SCALE_ERROR_11");
            }

            // Upper and lower limits share one message key but become separate MaxValue and
            // MinValue rules, so a question with both gets two entries.
            if (numericQuestion.UpperLimit.HasValue)
            {
                AddValidation(ValidationRule.MaxValue, "WI_RANGE_ERROR_11");
            }

            if (numericQuestion.LowerLimit.HasValue)
            {
                AddValidation(ValidationRule.MinValue, "WI_RANGE_ERROR_11");
            }   
        }

        protected void AddMaxLengthValidation()
        {
            // The rule is added only when the question implements IMaxLength and has a value; the
            // limit replaces ^MAX_SIZE^ in the message.
            var openQuestion = Question as IMaxLength;
            if (openQuestion == null)
            {
                return;
            }

            if (openQuestion.MaxLength.HasValue)
            {
                AddValidation(ValidationRule.MaxLength, "WI_TOO_LONG_11", 
                    new TextSubstitution("^MAX_SIZE^", openQuestion.MaxLength));
            }
        }

        protected void AddMultiItemsSelectedValidations()
        {
            var multiAnswer = Question as IMultiItemsSelected;
            if (multiAnswer == null)
            {
                return;
            }

            // An exact count takes precedence: when it is set, no min or max rule is added.
            if (multiAnswer.MultiItemsSelectedEqual != null)
            {
                // A count of 1 picks the singular key, WI_CTRL_ITEMS_SELECTED_EQUAL_1, while a
                // count of 3 uses WI_CTRL_ITEMS_SELECTED_EQUAL; the min and max rules below choose
                // keys the same way.
                AddValidation(ValidationRule.MultiItemsSelectedEqual, 
                    (multiAnswer.MultiItemsSelectedEqual == 1) ? 
                        "WI_CTRL_ITEMS_SELECTED_EQUAL_1" : "WI_CTRL_ITEMS_SELECTED_EQUAL", 
                    new TextSubstitution("^EQUAL_ITEMS^", multiAnswer.MultiItemsSelectedEqual));

                return;
            }

            // When both bounds are set, a single range rule replaces the separate min and max
            // rules.
            if (multiAnswer.MultiItemsSelectedMin != null && multiAnswer.MultiItemsSelectedMax != null)
            {
                AddValidation(ValidationRule.MultiItemsSelectedRange, "WI_CTRL_ITEMS_SELECTED_MINMAX", 
                    new TextSubstitution("^MIN_ITEMS^", multiAnswer.MultiItemsSelectedMin), 
                    new TextSubstitution("^MAX_ITEMS^", multiAnswer.MultiItemsSelectedMax));
                return;
            }

            // Reached only when at most one of min and max is set, so at most one of the next two
            // rules is added.
            if (multiAnswer.MultiItemsSelectedMin != null)
            {
                AddValidation(ValidationRule.MultiItemsSelectedMin, 
                    (multiAnswer.MultiItemsSelectedMin == 1) ? 
                        "WI_CTRL_ITEMS_SELECTED_MIN_1" : "WI_CTRL_ITEMS_SELECTED_MIN", 
                    new TextSubstitution("^MIN_ITEMS^", multiAnswer.MultiItemsSelectedMin));
            }

            if (multiAnswer.MultiItemsSelectedMax != null)
            {
                AddValidation(ValidationRule.MultiItemsSelectedMax, 
                    (multiAnswer.MultiItemsSelectedMax == 1) ? 
                        "WI_CTRL_ITEMS_SELECTED_MAX_1" : "WI_CTRL_ITEMS_SELECTED_MAX", 
                    new TextSubstitution("^MAX_ITEMS^", multiAnswer.MultiItemsSelectedMax));
            }
        }

        protected void AddMultiSumValidation()
        {
            var multiSumEl = Question as IMultiSum;
            // The prefix and suffix interface is optional; without it, sums are printed bare.
            var multiOpenPrefQuestion = Question as IMultiOpenPrefixSuffix;

            if (multiSumEl == null)
            {
                return;
            }

            // With prefix "$" and an empty suffix, a sum of 100 prints as "$100". Both branches
            // format the number with the current culture.
            var formatValue = new Func<double?, string>(val =>
                          (multiOpenPrefQuestion == null) ? 
                              val.ToString() : multiOpenPrefQuestion.InputPrefix + val + multiOpenPrefQuestion.InputSuffix
                 );

            // The equal rule does not end the method, so min and max sums are still checked after
            // it.
            if (multiSumEl.MultiSumEqual != null)
            {
                AddValidation(ValidationRule.MultiSumEqual, "WI_CTRL_SUM_EQUAL", 
                    new TextSubstitution("^EQUAL_SUM^", formatValue(multiSumEl.MultiSumEqual)));
            }
            
            // Both bounds give one range rule and end the method; otherwise min and max each add
            // their own rule.
            if (multiSumEl.MultiSumMin != null && multiSumEl.MultiSumMax != null)
            {
                AddValidation(ValidationRule.MultiSumRange, "WI_CTRL_SUM_MINMAX", 
                    new TextSubstitution("^MIN_SUM^", formatValue(multiSumEl.MultiSumMin)), 
                    new TextSubstitution("^MAX_SUM^", formatValue(multiSumEl.MultiSumMax)));
                
                return;
            }

            if (multiSumEl.MultiSumMin != null)
            {
                AddValidation(ValidationRule.MultiSumMin, "WI_CTRL_SUM_MIN", 
                    new TextSubstitution("^MIN_SUM^", formatValue(multiSumEl.MultiSumMin)));   
            }

            if (multiSumEl.MultiSumMax != null)
            {
                AddValidation(ValidationRule.MultiSumMax, "WI_CTRL_SUM_MAX", 
                    new TextSubstitution("^MAX_SUM^", formatValue(multiSumEl.MultiSumMax)));   
            }
        }
        
        /// <summary>
        /// The bounds are passed as text; callers use the first and last scale or answer labels.
        /// </summary>
        protected void AddConsecutiveValidation(string minConsecutive, string maxConsecutive)
        {
            AddValidation(ValidationRule.Consecutive, "WI_CONSECUTIVE", 
                    new TextSubstitution("^RANK_MIN^", minConsecutive), 
                    new TextSubstitution("^RANK_MAX^", maxConsecutive));
        }

        protected void AddDateValidation()
        {
            // Only a DateQuestion gets the Date rule.
            if (!(Question is DateQuestion))
            {
                return;
            }

            AddValidation(ValidationRule.Date, "WI_DATE_ERROR_11");
        }

        /// <summary>
        /// Adds one OtherRequired rule for the whole question when at least one answer has an Other
        /// field marked required. Null Other fields are skipped, and the rule reuses the
        /// open-question message key.
        /// </summary>
        protected void AddOtherAnswerRequiredValidation()
        {
            if (!(Question is QuestionWithAnswers))
            {
                return;
            }

            if (((QuestionWithAnswers)Question).Answers
                .Any(answer => answer.Other != null && answer.Other.Required))
            {
                AddValidation(ValidationRule.OtherRequired, "WI_OPEN_REQUIRED_11");
            }
        }

        /// <summary>
        /// Also used for each 3D grid sub-question. Null questions are ignored; otherwise the
        /// existing Validations list is replaced by a new one before the provider fills it, so
        /// calling twice does not duplicate rules.
        /// </summary>
        public static void CreateValidations(Question question, Func<string, string> getResourceText)
        {
            if (question == null)
            {
                return;
            }

            question.Validations = new List<Validation>();
            ModelRendererValidationProviderFactory.CreateValidationProvider(question, getResourceText)
                .FillValidations();
        }
    }
}
