/*
 * Contract for producing an SDK rendering-model Question; Render takes no arguments, so
 * implementations hold their own input.
 */
using VisualElement = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.VisualElement;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public interface IVisualElementModelRenderer
	{
		global::Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Question Render();
	}
}
