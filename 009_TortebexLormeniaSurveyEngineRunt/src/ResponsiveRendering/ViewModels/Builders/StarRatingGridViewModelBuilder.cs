/*
 * Specialises the grid rating builder for star-rating grids. It sets the node type to "StarRating"
 * and answers the base class's exclude-non-scored query with the model's
 * StarRatingExcludeNonScored flag. Both constructors only forward to the base, the longer one with
 * injected answer and scale builders.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class StarRatingGridViewModelBuilder : GridRatingViewModelBuilder
	{
		public StarRatingGridViewModelBuilder(
			GridQuestionModel model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		public StarRatingGridViewModelBuilder(
			GridQuestionModel question,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader,
			IAnswersAndGroupsBuilder<GridQuestionModel> answersAndGroupsBuilder,
			ScaleViewModelBuilder scaleBuilder)
			: base(question, pageContext, questionContext, responseReader, resourceReader, answersAndGroupsBuilder, scaleBuilder)
		{
		}

		protected override void BuildNodeType()
		{
			ViewModel.NodeType = "StarRating";
		}

		/// <summary>
		/// Returns the model flag directly, with no check of whether any answer has a score, unlike
		/// the single-question star builder.
		/// </summary>
		protected override bool GetExcludeNonScored()
		{
			return Model.StarRatingExcludeNonScored;
		}
	}
}
