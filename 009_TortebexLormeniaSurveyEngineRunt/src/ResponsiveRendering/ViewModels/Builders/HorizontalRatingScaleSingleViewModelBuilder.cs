/*
 * A single-question rating builder that renders as a horizontal rating scale. It overrides the
 * node type and how the rating scale is built from the answers.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class HorizontalRatingScaleSingleViewModelBuilder : SingleRatingViewModelBuilder
	{
		public HorizontalRatingScaleSingleViewModelBuilder(SingleQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		protected override void BuildNodeType()
		{
			ViewModel.NodeType = "HorizontalRatingScaleSingle";
		}

		protected override void BuildRatingScale()
		{
			// Exclusion applies only when the flag is set and at least one answer has a score. If
			// the flag is on but every Score is null, false is passed and no answer is treated as
			// non-scored.
			ViewModel.BuildRatingScale(ViewModel.Answers, Model.HorizontalRatingScaleExcludeNonScored && ViewModel.Answers.Any(x => x.Score.HasValue));
		}
	}
}
