/*
 * Abstract base for single-choice rating questions. After the shared answer building, it reads the
 * stored value, lets the subclass build the rating scale, and then builds the label panel from the
 * answers whose codes appear in ScaleItems. Only a required rule is validated.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public abstract class SingleRatingViewModelBuilder : QuestionWithAnswersViewModelBuilder<SingleRatingViewModel, SingleQuestionModel>
	{
		protected abstract void BuildRatingScale();

		#region Constructors

		protected SingleRatingViewModelBuilder(
			SingleQuestionModel model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		#endregion
		#region Protected Methods

		protected override void BuildContent()
		{
			base.BuildContent();

			BuildValue();
			BuildRatingScale();
			BuildLabelPanel();
		}

		private void BuildValue()
		{
			// The ?? falls back to the first answer's field only when Model.FieldName is null; an
			// empty name is kept and then skipped below, leaving Value unset.
			var fieldName = Model.FieldName ?? ViewModel.Answers.FirstOrDefault()?.FieldName;

			if (!string.IsNullOrWhiteSpace(fieldName))
			{
				ViewModel.Value = ResponseReader.GetDisplayValue(fieldName);
			}
		}

		protected void BuildLabelPanel()
		{
			ViewModel.BuildLabelPanel(ViewModel.Answers.Where(answer => ViewModel.ScaleItems.Contains(answer.Code)));
		}

		protected override void BuildValidation()
		{
			ViewModel.ValidationRules = ValidationBuilder.ValidateRequired(ViewModel).Build();
		}

		#endregion
	}
}
