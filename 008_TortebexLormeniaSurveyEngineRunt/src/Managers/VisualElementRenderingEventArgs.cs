/*
 * Event arguments for rendering one visual element: the element plus the page area buffer passed
 * to RendererEventArgs. VisualElement is set only by the constructor.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public class VisualElementRenderingEventArgs : RendererEventArgs
	{
		public VisualElementRenderingEventArgs(VisualElement visualElement, StringBuffer pageAreaBuffer) : base(pageAreaBuffer)
		{
			VisualElement = visualElement;
		}

		public VisualElement VisualElement { get; private set; }
	}
}
