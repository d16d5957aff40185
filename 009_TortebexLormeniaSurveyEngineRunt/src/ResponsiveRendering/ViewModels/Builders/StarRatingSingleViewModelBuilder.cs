/*
 * Specialises the single rating builder for star ratings, setting the "StarRatingSingle" node type
 * and building the rating scale from all answers.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class StarRatingSingleViewModelBuilder : SingleRatingViewModelBuilder
	{
		public StarRatingSingleViewModelBuilder(
			SingleQuestionModel model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		protected override void BuildNodeType()
		{
			ViewModel.NodeType = "StarRatingSingle";
		}

		protected override void BuildRatingScale()
		{
			// Exclusion is requested only when the model flag is set and at least one answer has a
			// score; with the flag on but no scored answers, false is passed.
			ViewModel.BuildRatingScale(
				ViewModel.Answers, 
				Model.StarRatingExcludeNonScored && ViewModel.Answers.Any(x => x.Score.HasValue)
			);
		}
	}
}
