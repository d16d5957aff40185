namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.GridBarsGrid
{
    using System.Collections.Generic;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;

    /// <summary>
    /// Class to produce HTML for grid bars grid question content.
    /// </summary>
    public abstract class GridBarsGridQuestionContentTemplateBase : TemplateBase
    {
        #region Attributes

        /// <summary>
        /// Represents question view model.
        /// </summary>
        protected readonly GridRatingViewModel Question;

        /// <summary>
        /// Provides IDs
        /// </summary>
        protected readonly INodeIdProvider NodeIdProvider;

        /// <summary>
        /// Provides accessibility helper methods
        /// </summary>
        protected readonly AccessibilityHelper AccessibilityHelper;

        #endregion

        /// <summary>
        /// Fast access to <see cref="NodeIdProvider"/>
        /// </summary>
        protected INodeIdProvider ID
        {
            get { return NodeIdProvider; }
        }

        /// <summary>
        /// Fast access to <see cref="AccessibilityHelper"/>
        /// </summary>
        protected AccessibilityHelper ACC
        {
            get { return AccessibilityHelper; }
        }

        #region Helpers

        /// <summary>
        /// Initializes a new instance of the <see cref="GridBarsGridQuestionContentTemplateBase" /> class.
        /// </summary>
        /// <param name="question">View model for the question.</param>
        /// <param name="nodeIdProvider">Provider of node ids</param>
        protected GridBarsGridQuestionContentTemplateBase(GridRatingViewModel question, INodeIdProvider nodeIdProvider)
        {
            Question = question;
            NodeIdProvider = nodeIdProvider;
            // The helper is given the same provider as the template, so aria references match the
            // ids that are rendered.
            AccessibilityHelper = new AccessibilityHelper(question, NodeIdProvider);
        }

        /// <summary>
        /// Indicates whether a question has not scored scale.
        /// </summary>
        protected bool ExcludeNonScored
        {
            // True when any non-scored option exists, which adds the extra non-scored column to
            // each row.
            get { return Question.NonScaleItems.Any(); }
        }

        /// <summary>
        /// Indicates whether a scale value is selected for the specified answer.
        /// </summary>
        /// <param name="answer">Represents grid answer view model.</param>
        /// <param name="scale">Represents grid scale view model.</param>
        protected bool IsSelected(AnswerViewModel answer, AnswerViewModel scale)
        {
            // An answer with no stored value has nothing selected, and the indexer below is never
            // reached.
            if (!Question.Values.ContainsKey(answer.Code))
            {
                return false;
            }

            var value = Question.Values[answer.Code];

            // Ordinal comparison only applies when both the scale and the stored value are scale
            // items. Every bar up to and including the chosen one is then selected, which fills
            // the bar. For example, with the value at index 2, bars 0 through 2 are shaded.
            if (Question.ScaleItems.Contains(scale.Code) && Question.ScaleItems.Contains(value))
            {
                return Question.ScaleItems.IndexOf(scale.Code) <= Question.ScaleItems.IndexOf(value);
            }

            // Non-scored options, or a value outside ScaleItems, are selected only on an exact
            // code match, so they never shade neighbouring bars.
            return value == scale.Code;
        }

        /// <summary>
        /// Indicates whether a scale value is checked for the specified answer.
        /// </summary>
        /// <param name="answer">Represents grid answer view model.</param>
        /// <param name="scale">Represents grid scale view model.</param>
        protected bool IsChecked(AnswerViewModel answer, AnswerViewModel scale)
        {
            return Question.IsScaleSelected(answer, scale);
        }

        /// <summary>
        /// Gets scale style attribute for the question.
        /// </summary>
        /// <param name="answer">Answer view model.</param>
        /// <param name="scale">Scale view model.</param>
        /// <param name="inScale">Indicates whether a scale value belongs to ScaleItems.</param>
        protected string GetScaleStyleAttr(AnswerViewModel answer, AnswerViewModel scale, bool inScale)
        {
            var styles = new Dictionary<string, string>();
            if (IsSelected(answer, scale))
            {
                // A configured background colour takes precedence over computed opacity and is
                // used for the border too. Opacity applies only to scored items with no colour.
                if (!string.IsNullOrEmpty(scale.BackgroundColor))
                {
                    styles.Add("background-color", scale.BackgroundColor);
                    styles.Add("border-color", scale.BackgroundColor);
                }
                else if (inScale)
                {
                    // Position counts from 2 so the lowest bar is never fully transparent. With 4
                    // scale items the first bar gets 2/5 = 0.40 and the last gets 5/5 = 1.00. A
                    // code not in ScaleItems gives FindIndex -1, so index 1.
                    var index = Question.ScaleItems.FindIndex(scaleCode => scaleCode == scale.Code) + 2;
                    var opacity = index / (double)(Question.ScaleItems.Count + 1);
                    styles.Add("opacity", opacity.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            // An empty dictionary still yields style="", so the attribute is always emitted and
            // the markup keeps one shape.
            return "style=\"" + string.Join(";", styles.Select(x => x.Key + ": " + x.Value).ToArray()) + "\"";
        }

        /// <summary>
        /// Get tab index for the specified answer and scale.
        /// </summary>
        /// <param name="answer">Answer view model.</param>
        /// <param name="scale">Scale view model.</param>
        protected string TabIndex(AnswerViewModel answer, AnswerViewModel scale)
        {
            return Question.GetScaleTabIndex(answer, scale);
        }

        /// <summary>
        /// Get value for text input.
        /// </summary>
        /// <param name="answer">Answer view model</param>
        protected string OtherValue(AnswerViewModel answer)
        {
            // An answer with no entered other-text renders an empty value attribute.
            if (!Question.OtherValues.ContainsKey(answer.Code))
            {
                return string.Empty;
            }

            // The stored text is encoded before it is written into the value attribute.
            return Question.OtherValues[answer.Code].Encode();
        }

        #endregion

    }
}
