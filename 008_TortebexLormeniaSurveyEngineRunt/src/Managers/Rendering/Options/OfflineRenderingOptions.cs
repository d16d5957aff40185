/*
 * Offline rendering options: drag-and-drop on, searchable-multi load-more off.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Options
{
    public class OfflineRenderingOptions : IRenderingOptions
    {
        public bool DragAndDropEnabled => true;
        public bool SearchableMultiLoadMoreEnabled => false;
    }
}
