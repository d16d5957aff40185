/*
 * Flag telling a view model to render as a carousel.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface ICarousel
	{
		bool Carousel { get; set; }
	}
}
