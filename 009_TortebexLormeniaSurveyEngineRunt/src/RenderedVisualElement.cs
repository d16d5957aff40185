/*
 * Plain data holder pairing an element id with a placeholder flag and its rendered question.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public class RenderedVisualElement
    {
        public string Id { get; set; }

        public bool IsPlaceholder { get; set; }

        public RenderedQuestion Question { get; set; }
    }
}
