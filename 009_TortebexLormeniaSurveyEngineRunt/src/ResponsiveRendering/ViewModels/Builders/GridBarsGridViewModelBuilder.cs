/*
 * A rating grid shown as bars. It sets the GridBars node type and uses the grid model's
 * GridBarsExcludeNonScored flag as the switch the base builder reads for splitting non-scored
 * scale columns off.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class GridBarsGridViewModelBuilder : GridRatingViewModelBuilder
	{
		public GridBarsGridViewModelBuilder(GridQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		protected override void BuildNodeType()
		{
			ViewModel.NodeType = "GridBars";
		}

		/// <summary>
		/// The base applies this flag only when some scale column has a score.
		/// </summary>
		protected override bool GetExcludeNonScored() => Model.GridBarsExcludeNonScored;
	}
}
