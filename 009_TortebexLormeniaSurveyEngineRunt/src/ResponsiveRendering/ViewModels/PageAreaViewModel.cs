/*
 * Wraps the array of RenderedVisualElement items that make up one page area.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class PageAreaViewModel
    {
        public RenderedVisualElement[] RenderedVisualElements { get; set; }
    }
}
