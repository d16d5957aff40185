/*
 * Provides the shared state and per-cell helpers for star rating grid templates. For each pair of
 * answer row and scale column, the helpers decide whether the star is lit, what inline colour it
 * gets, its tab index and any "other" text. The constructor keeps the view model and id provider,
 * and builds one accessibility helper from both for subclasses to reuse.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;
using CfR = Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.StarRatingGrid
{
    public abstract class StarRatingGridQuestionContentTemplateBase : TemplateBase
    {
        protected readonly GridRatingViewModel Question;
        protected readonly INodeIdProvider NodeIdProvider;
        protected readonly AccessibilityHelper AccessibilityHelper;

        protected INodeIdProvider ID => NodeIdProvider;
        protected AccessibilityHelper ACC => AccessibilityHelper;

        protected StarRatingGridQuestionContentTemplateBase(GridRatingViewModel question, INodeIdProvider nodeIdProvider)
        {
            Question = question;
            NodeIdProvider = nodeIdProvider;
            AccessibilityHelper = new AccessibilityHelper(question, NodeIdProvider);
        }

        /// <summary>
        /// True as soon as the grid has any non-scale item, such as an option outside the star
        /// range.
        /// </summary>
        protected bool ExcludeNonScored => Question.NonScaleItems.Any();

        /// <summary>
        /// A star lights up when its scale comes at or before the chosen scale in ScaleItems. With
        /// ScaleItems [1,2,3,4,5] and stored value 3, scale 2 (index 1 ≤ 2) is lit and scale 4
        /// (index 3 &gt; 2) is not. If either code is outside ScaleItems, only an exact match
        /// counts.
        /// </summary>
        protected bool IsSelected(AnswerViewModel answer, AnswerViewModel scale)
        {
            // An answer with no stored value lights nothing.
            if (!Question.Values.ContainsKey(answer.Code))
            {
                return false;
            }

            var answerValue = Question.Values[answer.Code];

            if (Question.ScaleItems.Contains(scale.Code) && Question.ScaleItems.Contains(answerValue))
            {
                return Question.ScaleItems.IndexOf(scale.Code) <= Question.ScaleItems.IndexOf(answerValue);
            }

            return answerValue == scale.Code;
        }

        protected bool IsChecked(AnswerViewModel answer, AnswerViewModel scale)
        {
            return Question.IsScaleSelected(answer, scale);
        }

        /// <summary>
        /// When the cell is not selected, this yields an empty style="" attribute.
        /// </summary>
        protected string GetScaleStyleAttr(AnswerViewModel answer, AnswerViewModel scale)
        {
            var style = new Dictionary<string, string>();
            if (IsSelected(answer, scale))
            {
                style.Add("background-color", scale.BackgroundColor);
                style.Add("border-color", scale.BackgroundColor);
                // Only scale items get the text colour; a selected non-scale item keeps its own.
                if (Question.ScaleItems.Contains(scale.Code))
                {
                    style.Add("color", scale.BackgroundColor);
                }
            }

            // Entries are joined with ";", e.g. style="background-color: red;border-color:
            // red;color: red".
            return $"style=\"{string.Join(";", style.Select(x => $"{x.Key}: {x.Value}").ToArray())}\"";
        }

        protected string TabIndex(AnswerViewModel answer, AnswerViewModel scale)
        {
            return Question.GetScaleTabIndex(answer, scale);
        }

        /// <summary>
        /// Returns an empty string when no other text is stored for the answer, otherwise the
        /// encoded text.
        /// </summary>
        protected string OtherValue(AnswerViewModel answer)
        {
            if (!Question.OtherValues.ContainsKey(answer.Code))
            {
                return string.Empty;
            }

            return Question.OtherValues[answer.Code].Encode();
        }
    }
}
