/*
 * A slider flag plus a second flag choosing vertical orientation.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface ISliderModel
	{
		bool Slider { get; set; }
		bool SliderIsVertical { get; set; }
	}
}
