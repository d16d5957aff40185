/*
 * Base for grid content templates. It holds the grid question, the node id provider and an
 * accessibility helper, and it answers per-cell questions such as selection, style, tab index and
 * other text by delegating to the grid view model, keyed by answer and scale.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Common.Controls;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid
{
	public abstract class GridQuestionContentTemplateBase : TemplateBase
	{
		protected readonly GridViewModel Question;
		protected readonly INodeIdProvider NodeIdProvider;
		protected readonly AccessibilityHelper AccessibilityHelper;

		protected INodeIdProvider ID => NodeIdProvider;
		protected AccessibilityHelper ACC => AccessibilityHelper;

		protected GridQuestionContentTemplateBase(GridViewModel question, INodeIdProvider nodeIdProvider)
		{
			Question = question;
			NodeIdProvider = nodeIdProvider;
			AccessibilityHelper = new AccessibilityHelper(question, NodeIdProvider);
		}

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
			// An answer with no other-text entry gives an empty string, and a stored value is
			// encoded before it is output.
			if (!Question.OtherValues.ContainsKey(answer.Code))
				return string.Empty;

			return Question.OtherValues[answer.Code].Encode();
		}

		/// <summary>
		/// An image scale is a radio of the answer's row, labelled by the answer and scale texts.
		/// </summary>
		protected string RenderImageControl(AnswerViewModel answer, AnswerViewModel scale)
		{
			// Selection and tab order come from the question through IsSelected and TabIndex. The
			// last argument joins the encoded answer and scale texts with a space, for example
			// "Price Good".
			return new ImageControlTemplate(
				NodeIdProvider.ScaleControlId(answer, scale),
				scale.ImagesSettings,
				answer.Text,
				IsSelected(answer, scale),
				false,
				"radio",
				TabIndex(answer, scale),
				Question.AriaReadOnly(),
				answer.Text.Encode() + " " + scale.Text.Encode()).Render();
		}
	}
}
