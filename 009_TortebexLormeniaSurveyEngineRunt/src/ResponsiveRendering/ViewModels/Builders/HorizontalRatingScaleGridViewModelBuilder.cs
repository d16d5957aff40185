/*
 * A grid rating builder that differs from its base in two ways. It uses the node type
 * "HorizontalRatingScale", and it takes the exclude-non-scored setting from the model's
 * HorizontalRatingScaleExcludeNonScored flag.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class HorizontalRatingScaleGridViewModelBuilder : GridRatingViewModelBuilder
	{
		public HorizontalRatingScaleGridViewModelBuilder(GridQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		public HorizontalRatingScaleGridViewModelBuilder(GridQuestionModel question, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader,
			IAnswersAndGroupsBuilder<GridQuestionModel> answersAndGroupsBuilder, ScaleViewModelBuilder scaleBuilder)
			: base(question, pageContext, questionContext, responseReader, resourceReader, answersAndGroupsBuilder, scaleBuilder)
		{
		}

		protected override void BuildNodeType()
		{
			ViewModel.NodeType = "HorizontalRatingScale";
		}

		/// <summary>
		/// This supplies the base builder's exclude-non-scored hook from the question model rather
		/// than from a fixed value.
		/// </summary>
		protected override bool GetExcludeNonScored() => Model.HorizontalRatingScaleExcludeNonScored;
	}
}
