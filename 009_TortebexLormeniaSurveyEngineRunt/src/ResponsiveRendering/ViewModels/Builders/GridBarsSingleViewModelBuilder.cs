/*
 * A single rating question shown as bars. It sets the GridBarsSingle node type and builds the
 * rating scale from the answers.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class GridBarsSingleViewModelBuilder : SingleRatingViewModelBuilder
	{
		public GridBarsSingleViewModelBuilder(SingleQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		protected override void BuildNodeType()
		{
			ViewModel.NodeType = "GridBarsSingle";
		}

		protected override void BuildRatingScale()
		{
			// The second argument is true only when the flag is set and at least one answer has a
			// score. With no scored answers it is false, whatever the flag says.
			ViewModel.BuildRatingScale(ViewModel.Answers, Model.GridBarsExcludeNonScored && ViewModel.Answers.Any(x => x.Score.HasValue));
		}
	}
}
