/*
 * Describes a ranking question on the answer-list base: a count feature, layout grid size,
 * other-answer texts, and flags for capturing order, answer buttons and ranking by number or by
 * drag.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class RankingViewModel : QuestionWithAnswersViewModel, IMultiCountViewModel, IMultiColumnsViewModel, IAnswerListViewModel,IAnswerButtonsViewModel
    {
        public MultiCountFeature MultiCount { get; set; }
        /// <summary>
        /// Values map to int here, unlike the string values of the open and single question types.
        /// </summary>
        public IDictionary<string, int> Values { get; set; }
        public IDictionary<string, string> OtherValues { get; set; }
        public int LayoutColumns { get; set; }
        public int LayoutRows { get; set; }
        public bool CaptureOrder { get; set; }
        public bool AnswerButtons { get; set; }
        public bool RankByNumber { get; set; }
        public bool RankByDrag { get; set; }
    }
}
