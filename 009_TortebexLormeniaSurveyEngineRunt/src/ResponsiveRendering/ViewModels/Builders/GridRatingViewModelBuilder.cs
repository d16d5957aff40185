using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	/// <summary>
	/// Base for rating grids: the scale columns are split into scored and non-scored items, and the
	/// label panel is built from the scored ones. Subclasses say which model flag excludes
	/// non-scored columns.
	/// </summary>
	public abstract class GridRatingViewModelBuilder : GridViewModelBuilderBase<GridRatingViewModel>
	{
		protected GridRatingViewModelBuilder(GridQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		protected GridRatingViewModelBuilder(GridQuestionModel question, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader,
			IAnswersAndGroupsBuilder<GridQuestionModel> answersAndGroupsBuilder, ScaleViewModelBuilder scaleBuilder)
			: base(question, pageContext, questionContext, responseReader, resourceReader, answersAndGroupsBuilder, scaleBuilder)
		{
		}

		protected abstract bool GetExcludeNonScored();

		protected override void BuildContent()
		{
			base.BuildContent();
			ViewModel.Carousel = Model.Carousel;
			ViewModel.AnswersHaveRightText = Model.AnswersHaveRightText;
			// As for single ratings, non-scored columns are only split off when some column has a
			// score.
			ViewModel.BuildRatingScale(ViewModel.Scales, GetExcludeNonScored() && ViewModel.Scales.Any(x => x.Score.HasValue));
			ViewModel.BuildLabelPanel(ViewModel.Scales.Where(scale => ViewModel.ScaleItems.Contains(scale.Code)));
		}
	}
}
