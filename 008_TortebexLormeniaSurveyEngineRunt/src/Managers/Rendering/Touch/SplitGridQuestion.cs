/*
 * Grid question carrying an extra header answer; the renderer adds "split-grid" for it.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch
{
    using global::Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;

    internal class SplitGridQuestion : GridQuestion
    {
        public HeaderAnswer Header { get; set; }
    }
}
