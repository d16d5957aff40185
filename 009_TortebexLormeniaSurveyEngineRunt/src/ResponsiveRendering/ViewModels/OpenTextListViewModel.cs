/*
 * Describes an open-text list question for rendering: it extends the answer-list question base and
 * adds text-entry sizing, an optional length cap, count, sum and affix features, layout grid size
 * and the entered texts.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class OpenTextListViewModel : QuestionWithAnswersViewModel,
        IMaxLengthViewModel,
        IMultiCountViewModel,
        IMultiSumViewModel,
        IInputListViewModel,
        IMultiColumnsViewModel,
        IAnswerListViewModel,
        IRightText
    {
        public int Rows { get; set; }
        public int Columns { get; set; }
        /// <summary>
        /// Nullable, so having no cap is distinct from a cap of zero.
        /// </summary>
        public int? MaxLength { get; set; }
        public MultiCountFeature MultiCount { get; set; }
        public MultiSumFeature MultiSum { get; set; }
        public InputAffixFeature InputAffix { get; set; }
        public int LayoutRows { get; set; }
        public int LayoutColumns { get; set; }
        public IDictionary<string, string> Values { get; set; }
        public IDictionary<string, string> OtherValues { get; set; }
        public bool AnswersHaveRightText { get; set; }
    }
}
