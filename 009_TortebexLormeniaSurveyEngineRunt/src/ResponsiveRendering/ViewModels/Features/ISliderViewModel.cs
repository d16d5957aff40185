/*
 * Slider flag, its orientation and the text shown for no response.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface ISliderViewModel
	{
		bool Slider { get; set; }
		bool SliderIsVertical { get; set; }
		string SliderNoResponseText { get; set; }
	}
}
