/*
 * Exposes the multi-count feature of a view model.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface IMultiCountViewModel
	{
		MultiCountFeature MultiCount { get; set; }
	}
}
