/*
 * Extension helpers that survey templates call to turn question and answer view models into HTML
 * attribute strings, CSS class names, position flags and screen-reader text. Attribute helpers
 * return either a complete name="value" fragment or an empty string, so templates can write the
 * result straight into a tag. The group helpers all look up the answer's group through GetGroup,
 * and the ranking helper joins each ranked answer with its rank number.
 */
using System;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
    public static class ViewModelExtensions
    {
        public static string ReadOnly(this QuestionViewModel viewModel)
        {
            return viewModel.ReadOnly ? "disabled=\"disabled\"" : string.Empty;
        }

        public static string AriaReadOnly(this QuestionViewModel viewModel)
        {
            var readOnlyValue = viewModel.ReadOnly ? "true" : "false";
            return $"aria-readonly=\"{readOnlyValue}\"";
        }

        /// <summary>
        /// Appends the modifier to the given class only for right-to-left questions, so "question"
        /// becomes "question--rtl", and gives an empty string otherwise.
        /// </summary>
        public static string RTL(this QuestionViewModel viewModel, string className)
        {
            if (viewModel.IsRtl)
            {
                return string.Format(className + "--rtl");
            }
            return string.Empty;
        }

        /// <summary>
        /// The Any check makes an empty answer list return false instead of letting First throw.
        /// </summary>
        public static bool IsFirstAnswer(this QuestionWithAnswersViewModel question, AnswerViewModel answer)
        {
            return question.Answers.Any() && question.Answers.First().Code == answer.Code;
        }

        public static bool IsLastAnswer(this QuestionWithAnswersViewModel question, AnswerViewModel answer)
        {
            return question.Answers.Any() && question.Answers.Last().Code == answer.Code;
        }

        public static string Min(this INumericViewModel viewModel)
        {
            // Invariant culture keeps the decimal separator as a dot whatever the server culture
            // is, so 1.5 is written as min="1.5".
            return viewModel.Numeric.Min.HasValue ? $"min=\"{viewModel.Numeric.Min.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)}\"" : string.Empty;
        }

        public static string Max(this INumericViewModel viewModel)
        {
            return viewModel.Numeric.Max.HasValue ? $"max=\"{viewModel.Numeric.Max.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)}\"" : string.Empty;
        }

        public static string Encode(this string input)
        {
            return Tortebex.Lormenia.SurveyEngine.Common.HttpUtil.HtmlEncode(input);
        }

        public static string AttributeEncode(this string input)
        {
            return Tortebex.Lormenia.SurveyEngine.Common.HttpUtil.HtmlAttributeEncode(input);
        }

        /// <summary>
        /// Unlike IsFirstAnswer, this calls First with no emptiness check, so it throws when the
        /// question has no answers.
        /// </summary>
        public static bool IsFirst(this AnswerViewModel answer, QuestionWithAnswersViewModel question)
        {
            return answer.Code == question.Answers.First().Code;
        }

        public static AnswerGroupViewModel GetGroup(this AnswerViewModel answer, IEnumerable<AnswerGroupViewModel> groups)
        {
            // SingleOrDefault returns null when no group matches and throws when two groups share
            // the answer's code.
            return groups.SingleOrDefault(item => item.Code == answer.GroupCode);
        }

        public static bool IsInGroup(this AnswerViewModel viewModel)
        {
            // Only null counts as ungrouped here; the first and last checks below also treat an
            // empty code as ungrouped.
            return viewModel.GroupCode != null;
        }

        public static bool IsFirstInGroup(this AnswerViewModel answer, IEnumerable<AnswerGroupViewModel> groups)
        {
            if (string.IsNullOrEmpty(answer.GroupCode))
            {
                return false;
            }

            var group = GetGroup(answer, groups);
            if (group == null)
            {
                return false;
            }

            // An empty AnswerCodes list gives null from FirstOrDefault, which does not equal a
            // non-null answer code, so the result is false.
            return group.AnswerCodes.FirstOrDefault() == answer.Code;
        }

        public static bool IsLastInGroup(this AnswerViewModel answer, IEnumerable<AnswerGroupViewModel> groups)
        {
            if (string.IsNullOrEmpty(answer.GroupCode))
            {
                return false;
            }

            var group = GetGroup(answer, groups);
            if (group == null)
            {
                return false;
            }

            return group.AnswerCodes.LastOrDefault() == answer.Code;
        }

        /// <summary>
        /// Builds text such as "Rank: 1 Beta, 2 Alpha(typed text)" by listing answers in ascending
        /// order of their rank value.
        /// </summary>
        public static string QuestionStatusText(this RankingViewModel viewModel)
        {
            Func<string, string> getAnswer = answerCode =>
            {
                // Single throws if a ranked code matches no answer, or more than one.
                var answerItem = viewModel.Answers.Single(x => x.Code == answerCode);
                
                // Adds the typed text in brackets only for an "other" answer that has a stored
                // value.
                if (answerItem.IsOther && viewModel.OtherValues.ContainsKey(answerCode))
                {
                    return $"{answerItem.Text}({viewModel.OtherValues[answerCode]})";
                }

                return answerItem.Text;
            };

            var values = string.Join(", ",
                viewModel.Values
                    .OrderBy(pair => pair.Value)
                    .Select(pair => $"{pair.Value} {getAnswer(pair.Key)}")
            );

            return $"{viewModel.Text}: {values}";
        }
    }
}
