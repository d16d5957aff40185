/*
 * Turns a question's answers into answer view models and the groups they belong to.
 * `AnswersAndGroupsBuilder` first gets the display order from the masking helper. It then walks
 * that order, tracking the current group header and passing each real answer to
 * `AnswerViewModelBuilder`. Group view models are built afterwards from the group codes gathered
 * on the answers. `AnswerViewModelBuilder` fills one view model from an answer model in the chosen
 * language and adds the "other" text field and its current value when the answer has one.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers
{
    using System.Collections.Generic;
    using System.Linq;

    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

    public class AnswersAndGroupsBuilder<T> : IAnswersAndGroupsBuilder<T> where T : QuestionWithAnswersModel
    {
        private readonly int _languageId;
        private IMaskingHelper _maskingHelper;
        private AnswerViewModelBuilder _answerBuilder;

        public AnswersAndGroupsBuilder(int languageId, IResponseReader responseReader, bool displayAnswerCodes, IMaskingHelper maskingHelper)
        {
            _languageId = languageId;
            _maskingHelper = maskingHelper;
            _answerBuilder = new AnswerViewModelBuilder(responseReader, languageId, displayAnswerCodes);
        }

        public AnswersAndGroups Build(T model)
        {
            var resolvedOrderAnswers = _maskingHelper.ApplyAnswerOrder(model);
            var answers = new List<AnswerViewModel>();
            // Holds the code of the most recent group header. It applies only while the answers
            // that follow are marked as in a group.
            string lastGroupCode = null;
            foreach (var answer in resolvedOrderAnswers)
            {
                // Headers only set the group code and never become answer view models themselves.
                if (answer.IsGroupHeader)
                {
                    lastGroupCode = answer.Code;
                }
                else
                {
                    // An ungrouped answer ends the current group, so later in-group answers stay
                    // ungrouped until the next header. For the order [H1 header, a in group, b not
                    // in group, c in group], a gets H1 while b and c get null.
                    if (!answer.IsInGroup)
                    {
                        lastGroupCode = null;
                    }

                    answers.Add(_answerBuilder.Build(model.Id, answer, lastGroupCode));
                }
            }

            // Answers with a null or empty group code are left out of the groups. Groups keep the
            // order in which their codes first appear. Two separate header blocks with the same
            // code are merged into one group. The title lookup uses `First`, which finds a match
            // because every group code came from a header in `resolvedOrderAnswers`.
            var groups = answers
                .Where(a => !string.IsNullOrEmpty(a.GroupCode))
                .GroupBy(a => a.GroupCode)
                .Select(group =>
                    new AnswerGroupViewModel
                    {
                        Code = group.Key,
                        Title = resolvedOrderAnswers.First(a => a.Code == group.Key).Text[_languageId],
                        AnswerCodes = group.Select(a => a.Code),
                        Type = model.GroupType
                    })
                .ToList();

            return new AnswersAndGroups(answers, groups);
        }
    }

    public class AnswerViewModelBuilder : AnswerViewModelBuilderBase
    {
        private readonly int _languageId;

        public AnswerViewModelBuilder(IResponseReader responseReader, int languageId, bool displayAnswerCodes)
            : base(responseReader, displayAnswerCodes)
        {
            _languageId = languageId;
        }

        public AnswerViewModel Build(string questionId, AnswerModel answer, string lastGroupCode)
        {
            var answerVm = new AnswerViewModel
            {
                Code = answer.Code,
                Score = answer.Score,
                Text = BuildAnswerText(answer),
                RightText = answer.RightText?[_languageId],
                FieldName = answer.FieldName,
                IsExclusive = answer.IsExclusive,
                GroupCode = lastGroupCode,
                StyleName = answer.StyleName,
                BackgroundColor = answer.BackgroundColor
            };

            if (answer.IsOther)
            {
                // Uses the answer's own other-field name when it is set. Otherwise the name is
                // built from the question and answer codes: question "Q1" with answer "5" gives
                // "Q1_5_other".
                var otherFieldName = answer.OtherFieldName ?? questionId + "_" + answer.Code + "_other";
                answerVm.Other =
                    new OtherAnswerViewModel
                    {
                        Value = BuildAnswerValue(otherFieldName),
                        FieldName = otherFieldName
                    };
                answerVm.IsOther = true;
                answerVm.OtherFieldName = otherFieldName;
            }

            answerVm.MapImageSettings(answer);

            return answerVm;
        }

        private string BuildAnswerText(IAnswerModel answer)
        {
            // Reads the text in the builder's language and applies the shared answer-code prefix.
            return BuildAnswerText(answer.Code, answer.Text[_languageId]);
        }
    }
}
