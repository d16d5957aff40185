/*
 * Prepares one page's questions for touch rendering, then holds the shared state that renderers
 * read and update while writing that page. The constructor copies the package's trigger map and
 * stores the page. It then walks each question once, turning off slider, grid-bar, star-rating and
 * horizontal-rating-scale modes that the touch layout cannot show, and stripping header items
 * where a kept mode needs that. MultipleQuestionsPerPage and SinglePageGrids read LayoutSettings
 * on first use and cache the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Framework.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context
{
    public class TouchRenderingContext : ILayoutSettingsContainer, IGrid3DRenderingContext
    {
        /// <summary>
        /// The map is copied into a new dictionary, so entries written here leave the package's map
        /// unchanged, though the Set values are shared. Page and the map are assigned before
        /// InitQuestions because the init steps read Page and write to the map.
        /// </summary>
        public TouchRenderingContext(SurveyPackage package, Page page)
        {
            DynamicQuestionTriggers = new Dictionary<string, Set<string>>(package.DynamicQuestionTriggers);
            Page = page;
            InitQuestions();
        }

        /// <summary>
        /// InitSlider runs first for each question, so a Slider flag it clears is already off when
        /// InitGrid and InitSingle decide whether to drop header items.
        /// </summary>
        private void InitQuestions()
        {
            foreach (var q in Page.Questions)
            {
                InitSlider(q);
                InitGrid(q);
                InitSingle(q);
                InitSearchableMulti(q);
            }
        }

        /// <summary>
        /// A slider is kept only when the question is editable, the page is not right-to-left and
        /// auto-sum is off. A numeric question also needs both limits set and Scale null or below
        /// 1. Example: limits 0 and 10 with Scale null keep it; Scale 2, or a missing upper limit,
        /// turn it off.
        /// </summary>
        private void InitSlider(Question question)
        {
            var slider = question as ISlider;
            if (slider == null || !slider.Slider)
            {
                return;
            }

            if (question.ReadOnly || Page.IsRightToLeftLanguage)
            {
                slider.Slider = false;
                return;
            }

            var autoSumed = question as IMultiSum;
            if (autoSumed != null && autoSumed.AutoSum)
            {
                slider.Slider = false;
                return;
            }

            var numericQuestion = question as INumericQuestion;
            if (numericQuestion != null && (!numericQuestion.LowerLimit.HasValue || !numericQuestion.UpperLimit.HasValue || !((numericQuestion.Scale == null) || (numericQuestion.Scale < 1))))
            {
                slider.Slider = false;
                return;
            }
        }

        /// <summary>
        /// Grid bars and star rating are turned off for read-only grids and for more than 11
        /// scales, counted with headers. Example: 12 scales with one header lose bars and stars,
        /// yet the 11 non-header scales still pass the horizontal rating scale limit.
        /// </summary>
        private void InitGrid(Question question)
        {
            var grid = question as GridQuestion;
            if (grid == null)
            {
                return;
            }

            if (question.ReadOnly)
            {
                grid.GridBars = grid.StarRating = false;
            }

            if (grid.Scales.Count > 11)
            {
                grid.GridBars = grid.StarRating = false;
            }

            if (grid.Slider || grid.StarRating || grid.GridBars)
            {
                // Header scales are removed only while one of these modes is still on after the
                // checks above.
                grid.Scales = grid.Scales.FindAll(s => !(s is HeaderScale));
            }

            ManageHorizontalRatingScale(grid);
        }

        private void InitSearchableMulti(Question question)
        {
            var searchableMultiQuestion = question as SearchableMultiQuestion;
            if (searchableMultiQuestion != null)
            {

                // A copy of the targets is edited and stored back, with the question's own id
                // removed so it is not its own target; the result replaces any existing map entry
                // for this id.
                var targets = searchableMultiQuestion.TriggerTargets.ToList();


                targets.Remove(searchableMultiQuestion.QuestionId);
                searchableMultiQuestion.TriggerTargets = targets;

                DynamicQuestionTriggers[searchableMultiQuestion.QuestionId] = (Set<string>)targets;


            }
        }


        private void InitSingle(Question question)
        {
            var single = question as SingleQuestion;
            if (single == null)
            {
                return;
            }

            if (single.Slider)
            {
                single.Answers = single.Answers.FindAll(a => !(a is HeaderAnswer));
            }

            ManageHorizontalRatingScale(single);
        }

        /// <summary>
        /// Both overloads keep the mode only for editable questions with at most 11 counted items,
        /// and on success swap in the header-free list. On failure the original list, headers
        /// included, stays. This overload also turns the mode off on right-to-left pages.
        /// </summary>
        private void ManageHorizontalRatingScale(SingleQuestion single)
        {
            if (!single.HorizontalRatingScale)
            {
                return;
            }

            if (single.ReadOnly || Page.IsRightToLeftLanguage)
            {
                single.HorizontalRatingScale = false;
                return;
            }

            var questionAnswers = single.Answers.FindAll(a => !(a is HeaderAnswer));
            // With the exclude flag, NonScoredAnswerIndexes are matched against positions in the
            // header-free list. Example: 13 answers, 1 header and 2 non-scored indexes count as 10
            // and pass.
            if (!CheckHorizontalRatingScaleAvailabilityByItemCount(single.HorizontalRatingScaleExcludeNonScored
                ? (questionAnswers.Where((answer, index) => !single.NonScoredAnswerIndexes.Contains(index)).Count())
                : questionAnswers.Count))
            {
                single.HorizontalRatingScale = false;
                return;
            }
            single.Answers = questionAnswers;
        }

        private void ManageHorizontalRatingScale(GridQuestion grid)
        {
            if (!grid.HorizontalRatingScale)
            {
                return;
            }

            if (grid.ReadOnly)
            {
                grid.HorizontalRatingScale = false;
                return;
            }

            var questionScales = grid.Scales.FindAll(s => !(s is HeaderScale));
            // With the exclude flag only weighted scales count; otherwise every non-header scale
            // counts.
            if (!CheckHorizontalRatingScaleAvailabilityByItemCount(grid.HorizontalRatingScaleExcludeNonScored
                ? (questionScales.Count(item => item.IsWeighted))
                : questionScales.Count))
            {
                grid.HorizontalRatingScale = false;
                return;
            }
            grid.Scales = questionScales;
        }

        /// <summary>
        /// Method checks rule limit of questions available to be converted into the horizontal rating scale (by count of its items).
        /// </summary>
        /// <param name="itemsCount">Items count in question.</param>
        /// <returns>Boolean result of check.</returns>
        private static bool CheckHorizontalRatingScaleAvailabilityByItemCount(int itemsCount)
        {
            return itemsCount <= 11;
        }

        public Dictionary<string, Set<string>> DynamicQuestionTriggers { get; private set; }

        public Page Page { get; private set; }

        public bool MultipleQuestionsPerPage
        {
            get
            {
                if (!_multipleQuestionsPerPage.HasValue)
                {
                    // Computed once and cached, so LayoutSettings must be set before the first
                    // read, and later changes to it, to page triggers or to IsDynamicCallback are
                    // not seen.
                    _multipleQuestionsPerPage = !LayoutSettings.OneQuestionPerPage || Page.HasTriggers() || IsDynamicCallback;
                }
                return _multipleQuestionsPerPage.Value;
            }
        }

        private bool? _multipleQuestionsPerPage;

        public bool SinglePageGrids
        {
            get
            {
                if (!_singlePageGrids.HasValue)
                {
                    // Falls back to LayoutSettings only if the setter was not used before the
                    // first read.
                    _singlePageGrids = LayoutSettings.SinglePageGrids;
                }
                return _singlePageGrids.Value;
            }
            set { _singlePageGrids = value; }
        }
        private bool? _singlePageGrids;

        public List<Answer> OtherAnswersIn3DGrid
        {
            get { return _otherAnswers ?? (_otherAnswers = new List<Answer>()); }
        }
        private List<Answer> _otherAnswers;

        public bool IsPreview { get; set; }

        public string DynamicQuestionTrigger
        {
            get; set;
        }
        public string CurrentGrid3DId
        {
            get; set;
        }
        public string ThemeName { get; set; }

        public string ThemeId { get; set; }

        public MobileLayoutSettings LayoutSettings { get; set; }


        public Kernel Kernel { get; set; }

        public List<GeolocationQuestion> HiddenGeolocationQuestions { get; set; }

        public bool IsDynamicCallback { get; set; }
        public bool IsPost { get; set; }
    }
}
