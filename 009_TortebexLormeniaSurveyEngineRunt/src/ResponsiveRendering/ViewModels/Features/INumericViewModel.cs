/*
 * Exposes the numeric feature of a view model.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface INumericViewModel
	{
		NumericFeature Numeric { get; set; }
	}
}
