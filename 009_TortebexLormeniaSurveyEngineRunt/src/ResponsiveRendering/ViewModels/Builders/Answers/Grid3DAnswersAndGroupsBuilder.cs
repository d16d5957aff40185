/*
 * Builds answer view models and groups for 3D grid questions in the same way as the general
 * builder: order from the masking helper, a group-header walk, then grouping by code. It differs
 * in a few ways. Answers carry no field name or right-hand text, group view models get no group
 * type, and each answer's other-field name is taken straight from the model.
 * `Grid3DAnswerViewModelBuilder` produces each single answer view model for
 * `Grid3DAnswersAndGroupsBuilder`.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers
{
    using System.Collections.Generic;
    using System.Linq;

    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

    public class Grid3DAnswersAndGroupsBuilder : IAnswersAndGroupsBuilder<Grid3DQuestionModel>
    {
        private Grid3DAnswerViewModelBuilder _answerBuilder;
        private readonly int _languageId;
        private readonly IMaskingHelper _maskingHelper;

        public Grid3DAnswersAndGroupsBuilder(int languageId, IResponseReader responseReader, bool displayAnswerCodes, IMaskingHelper maskingHelper)
        {
            _languageId = languageId;
            _maskingHelper = maskingHelper;
            _answerBuilder = new Grid3DAnswerViewModelBuilder(responseReader, languageId, displayAnswerCodes);
        }

        public AnswersAndGroups Build(Grid3DQuestionModel model)
        {
            var resolvedOrderAnswers = _maskingHelper.ApplyAnswerOrder(model);
            var answers = new List<AnswerViewModel>();
            // The current header code is cleared by any answer not marked as in a group. Later
            // in-group answers then stay ungrouped until another header appears.
            string lastGroupCode = null;
            foreach (var answer in resolvedOrderAnswers)
            {
                // Headers set the group code and are not added to the answer list.
                if (answer.IsGroupHeader)
                {
                    lastGroupCode = answer.Code;
                }
                else
                {
                    if (!answer.IsInGroup)
                    {
                        lastGroupCode = null;
                    }

                    answers.Add(_answerBuilder.Build(answer, lastGroupCode));
                }
            }

            // Groups follow the order of their first member. Every group code comes from a header
            // in `resolvedOrderAnswers`, so the `First` lookup for the title finds a match.
            var groups = answers
                .Where(a => !string.IsNullOrEmpty(a.GroupCode))
                .GroupBy(a => a.GroupCode)
                .Select(group =>
                    new AnswerGroupViewModel
                    {
                        Code = group.Key,
                        Title = resolvedOrderAnswers.First(a => a.Code == group.Key).Text[_languageId],
                        AnswerCodes = group.Select(a => a.Code)
                    })
                .ToList();

            return new AnswersAndGroups(answers, groups);
        }
    }

    public class Grid3DAnswerViewModelBuilder : AnswerViewModelBuilderBase
    {
        private readonly int _languageId;

        public Grid3DAnswerViewModelBuilder(IResponseReader responseReader, int languageId, bool displayAnswerCodes)
            : base(responseReader, displayAnswerCodes)
        {
            _languageId = languageId;
        }

        public AnswerViewModel Build(AnswerModel answer, string lastGroupCode)
        {
            // No `FieldName` is set here, unlike the general builder, so callers cannot take the
            // field name from these view models.
            var answerVm = new AnswerViewModel
            {
                Code = answer.Code,
                Score = answer.Score,
                Text = BuildAnswerText(answer),
                IsExclusive = answer.IsExclusive,
                GroupCode = lastGroupCode,
                StyleName = answer.StyleName,
                BackgroundColor = answer.BackgroundColor
            };

            answerVm.MapImageSettings(answer);

            if (answer.IsOther)
            {
                // The name is used exactly as the model gives it, with no default built from the
                // question and answer codes.
                var otherFieldName = answer.OtherFieldName;
                answerVm.Other =
                    new OtherAnswerViewModel
                    {
                        Value = BuildAnswerValue(otherFieldName),
                        FieldName = otherFieldName
                    };
                answerVm.IsOther = true;
                answerVm.OtherFieldName = otherFieldName;
            }

            return answerVm;
        }

        private string BuildAnswerText(IAnswerModel answer)
        {
            // Prefixes the code when answer codes are displayed, for example "A1: Yes".
            return BuildAnswerText(answer.Code, answer.Text[_languageId]);
        }
    }
}
