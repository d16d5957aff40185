/*
 * Builds an info item's view model with the base builder only, without a response reader or
 * resource reader.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class InfoViewModelBuilder : ViewModelBuilderBase<InfoViewModel, InfoQuestionModel>
	{
		public InfoViewModelBuilder(InfoQuestionModel model, PageContext pageContext, QuestionContext questionContext) 
			: base(model, pageContext, questionContext)
		{
		}
	}
}
