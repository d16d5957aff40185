/*
 * Builds the scale (column) view models of a grid question and groups them under their group
 * headers. The masking helper supplies the scale order. Headers set the current group code, and
 * non-header scales become view models tagged with that code. Groups are then formed from those
 * codes and returned together with the scales in a `ScalesAndGroups`.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers
{
    using System.Collections.Generic;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

    /// <summary>
    /// Pairs the ordered scale view models with the groups built from their group codes.
    /// </summary>
    public class ScalesAndGroups
    {
        public IReadOnlyCollection<AnswerViewModel> Scales { get; set; }
        public IReadOnlyCollection<AnswerGroupViewModel> Groups { get; set; }

        public ScalesAndGroups(IReadOnlyCollection<AnswerViewModel> scales, IReadOnlyCollection<AnswerGroupViewModel> groups)
        {
            Scales = scales;
            Groups = groups;
        }
    }

    public class ScaleViewModelBuilder
    {
        private readonly int _languageId;
        private readonly bool _displayAnswerCodes;
        private readonly IMaskingHelper _maskingHelper;

        public ScaleViewModelBuilder(int languageId, bool displayAnswerCodes, IMaskingHelper maskingHelper)
        {
            _languageId = languageId;
            _maskingHelper = maskingHelper;
            _displayAnswerCodes = displayAnswerCodes;
        }

        public ScalesAndGroups BuildScalesAndGroups(GridQuestionModel gridQuestion)
        {
            var resolvedOrderScales = _maskingHelper.ApplyScaleOrder(gridQuestion);
            var scales = new List<AnswerViewModel>();
            string lastGroupCode = null;
            // Same header walk as for answers: a header starts a group, and a scale not marked as
            // in a group clears it. For example, [G header, s1 in group, s2 not in group] gives s1
            // group G and s2 none.
            foreach (var scale in resolvedOrderScales)
            {
                if (scale.IsGroupHeader)
                {
                    lastGroupCode = scale.Code;
                }
                else
                {
                    if (!scale.IsInGroup)
                    {
                        lastGroupCode = null;
                    }

                    scales.Add(BuildScale(scale, lastGroupCode));
                }
            }

            // Scales with no group code are left out. Each group's title is the text, in the
            // chosen language, of the header that has the group's code.
            var groups = scales
                .Where(a => !string.IsNullOrEmpty(a.GroupCode))
                .GroupBy(a => a.GroupCode)
                .Select(group =>
                    new AnswerGroupViewModel
                    {
                        Code = group.Key,
                        Title = resolvedOrderScales.First(a => a.Code == group.Key).Text[_languageId],
                        AnswerCodes = group.Select(a => a.Code)
                    })
                .ToList();

            return new ScalesAndGroups(scales, groups);
        }

        private AnswerViewModel BuildScale(ScaleModel scale, string lastGroupCode)
        {
            // Scales get no field name or "other" data, only code, score, text, group and styling.
            var answer = new AnswerViewModel
            {
                Code = scale.Code,
                Score = scale.Score,
                Text = BuildScaleText(scale),
                GroupCode = lastGroupCode,
                StyleName = scale.StyleName,
                BackgroundColor = scale.BackgroundColor
            };

            answer.MapImageSettings(scale);

            return answer;
        }

        private string BuildScaleText(IAnswerModel scale)
        {
            // Repeats the answer-code prefix rule without a response reader: with codes shown, "3"
            // and "Agree" give "3: Agree".
            var text = scale.Text[_languageId];

            if (_displayAnswerCodes && !string.IsNullOrEmpty(scale.Code))
            {
                text = scale.Code + ": " + text;
            }

            return text;
        }
    }
}
