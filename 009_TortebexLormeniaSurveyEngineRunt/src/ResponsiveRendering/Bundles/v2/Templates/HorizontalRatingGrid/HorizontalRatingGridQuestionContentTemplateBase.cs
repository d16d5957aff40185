/*
 * Shared base for horizontal rating grid content templates: it keeps the grid view model, the id
 * provider chosen by the subclass, and an accessibility helper built from both. The protected
 * helpers pass per-answer, per-scale lookups for selection, style and tab index on to the view
 * model.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.HorizontalRatingGrid
{
    public abstract class HorizontalRatingGridQuestionContentTemplateBase : TemplateBase
	{
		protected readonly GridRatingViewModel Question;
		protected readonly INodeIdProvider NodeIdProvider;
		protected readonly AccessibilityHelper AccessibilityHelper;

		protected INodeIdProvider ID => NodeIdProvider;
		protected AccessibilityHelper ACC => AccessibilityHelper;

        protected HorizontalRatingGridQuestionContentTemplateBase(GridRatingViewModel question, INodeIdProvider nodeIdProvider)
        {          
			Question = question;
            NodeIdProvider = nodeIdProvider;
            // The helper gets the same provider that templates reach through ID.
            AccessibilityHelper = new AccessibilityHelper(question, NodeIdProvider);
        }		

		/// <summary>
		/// True when any non-scored items exist; the desktop template then adds a non-scored
		/// column.
		/// </summary>
		protected bool ExcludeNonScored => Question.NonScaleItems.Any();

		protected bool IsSelected(AnswerViewModel answer, AnswerViewModel scale)
		{
			return Question.IsScaleSelected(answer, scale);
		}

		protected string GetScaleStyleAttr(AnswerViewModel answer, AnswerViewModel scale)
		{
			return Question.GetScaleStyleAttr(answer, scale);
		}

		protected string TabIndex(AnswerViewModel answer, AnswerViewModel scale)
		{
			return Question.GetScaleTabIndex(answer, scale);
		}

		protected string OtherValue(AnswerViewModel answer)
		{
			// Answers without stored other text give an empty value; stored text goes through
			// Encode.
			if (!Question.OtherValues.ContainsKey(answer.Code))
				return string.Empty;

			return Question.OtherValues[answer.Code].Encode();
		}
	}
}
