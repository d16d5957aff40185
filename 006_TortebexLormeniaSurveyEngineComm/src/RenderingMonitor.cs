/*
 * Counts which question layouts and features a survey renders, one LogQuestionUsage call per
 * question or info item. Every call raises QuestionsCount. For questions, the input layout is
 * checked as a list or a grid layout, and at most one feature counter grows, taken from the first
 * branch that matches. Grid layouts also raise GridsCount, as do grid questions shown as a list
 * with a drop-down. The counters only grow; this class never resets them.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;


namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public class RenderingMonitor
    {
        public bool IsResponsiveRendering { get; set; }
        public string RenderingVersion { get; set; }
        
        public string StyleBundleName { get; set; }

        public string FirstQuestionId { get; set; }

        public int QuestionsCount { get; private set; }

        public int SingleSlidersCount { get; private set; }
        public int NumericSlidersCount { get; private set; }
        public int NumericListSlidersCount { get; private set; }
        public int GridSlidersCount { get; private set; }
        public int SingleHorizontalRatingScaleCount { get; set; }

        public int GridsCount { get; private set; }
        public int GridDropDownCount { get; private set; }
        public int GridAnswerButtonCount { get; private set; }
        public int GridAnswerImagesCount { get; private set; }
        public int CardSortCount { get; private set; }
        public int GridStarRatingCount { get; private set; }
        public int GridGridBarsCount { get; private set; }
        public int GridHorizontalRatingScaleCount { get; private set; }

        public int CarouselCount { get; private set; }
        public int CarouselStarRatingCount { get; private set; }
        public int CarouselGridBarsCount { get; private set; }
        public int CarouselAnswerImagesCount { get; private set; }

        public void LogQuestionUsage(Question question)
        {
            // Counted before any layout check, so a question with no recognised feature, such as a
            // plain list, still counts here.
            QuestionsCount ++;

            // The as-casts give null for other types; a question whose layout is neither a list
            // nor a grid layout adds only to QuestionsCount.
            var questionStmt = question.VisualStmt as QuestionStmt;
            var listLayout = question.InputLayout as ListLayout;
            var gridLayout = question.InputLayout as GridLayout;

            if (listLayout != null)
            {
                // Branch order decides the result: a list flagged both singleSlider and
                // NumericSlider counts only as a single slider.
                if (listLayout.singleSlider)
                {
                    SingleSlidersCount++;
                }
                else if (listLayout.HorizontalRatingScale || listLayout.HorizontalRatingScaleExcludeNonScored)
                {
                    SingleHorizontalRatingScaleCount++;
                }
                else if (listLayout.NumericSlider)
                {
                    NumericListSlidersCount++;
                }
                else if (questionStmt != null)
                {
                    // The row and column count checks stop GetContent(0, 0) from being read on an
                    // empty layout.
                    if (questionStmt.QuestionType == QuestionType.OpenText 
                        && listLayout.GetRowCount() > 0 
                        && listLayout.GetColumnCount(0) > 0
                        && listLayout.GetContent(0, 0).Parts.OfType<OpenInput>().Any(x => x.Slider)) // use exist to make it works with masked questions
                    {
                        NumericSlidersCount++;
                    }
                    else if (questionStmt.QuestionType == QuestionType.Grid
                             && listLayout.GetRowCount() > 0
                             && listLayout.GetColumnCount(0) > 1
                             && listLayout.GetContent(0, 1).Parts.OfType<DropDown>().Any()) // some clients don't mask OpenInput and add "_Op" just after hidden DropDown if exists. 
                    {
                        GridDropDownCount++;
                        GridsCount++;
                    }
                }
            }
            else if (gridLayout != null)
            {
                // Carousel variants are tested in the order star rating, grid bars, answer images,
                // with the plain carousel counter as the fallback.
                if (gridLayout.GridSlider)
                {
                    GridSlidersCount++;
                }
                else if (gridLayout.Carousel)
                {
                    if (gridLayout.StarRating)
                    {
                        CarouselStarRatingCount++;
                    }
                    else if (gridLayout.GridBars)
                    {
                        CarouselGridBarsCount++;
                    }
                    else if (gridLayout.UseAnswerImages)
                    {
                        CarouselAnswerImagesCount++;
                    }
                    else
                    {
                        CarouselCount++;
                    }
                }
                else if (gridLayout.UseAnswerButtons)
                {
                    GridAnswerButtonCount++;
                }
                else if (gridLayout.UseAnswerImages)
                {
                    GridAnswerImagesCount++;
                }
                else if (gridLayout.CardSortEnabled)
                {
                    CardSortCount++;
                }
                else if (gridLayout.StarRating)
                {
                    GridStarRatingCount++;
                }
                else if (gridLayout.GridBars)
                {
                    GridGridBarsCount++;
                }
                else if (gridLayout.HorizontalRatingScale)
                {
                    GridHorizontalRatingScaleCount++;
                }

                // This runs for every grid layout, whether or not a feature counter matched.
                GridsCount++;
            }
        }

        /// <summary>
        /// Info items count toward QuestionsCount but are not checked for layouts.
        /// </summary>
        public void LogQuestionUsage(Info info)
        {
            QuestionsCount++;
        }
    }
}
