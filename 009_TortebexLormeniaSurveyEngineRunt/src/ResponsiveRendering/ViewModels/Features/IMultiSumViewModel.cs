/*
 * Exposes the multi-sum feature of a view model.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface IMultiSumViewModel
	{
		MultiSumFeature MultiSum { get; set; }
	}
}
