/*
 * Drop-down flag plus prompt text; SingleQuestion implements both members.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface IDropDown
    {
        bool DropDown { get; set; }

        string DropDownSelectPrompt { get; set; }
    }
}
