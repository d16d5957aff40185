/*
 * Single Slider flag; SingleQuestion implements it, omitting false from output.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface ISlider
    {
        bool Slider { get; set; }
    }
}
