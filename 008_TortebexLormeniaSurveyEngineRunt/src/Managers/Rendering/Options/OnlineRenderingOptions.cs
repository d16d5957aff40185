/*
 * Online rendering options: drag-and-drop and searchable-multi load-more both on.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Options
{
    public class OnlineRenderingOptions : IRenderingOptions
    {
        public bool DragAndDropEnabled => true;
        public bool SearchableMultiLoadMoreEnabled => true;
    }
}
