/*
 * Accessibility is used for a RendererWai unless it is an inline survey renderer with
 * AccessibilityBypass set.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	public class RendererAccesibilityChecker
	{
		public bool UseAccessibility(Renderer renderer)
		{
			return renderer is RendererWai && (!(renderer is InlineSurveyRenderer) || (((RendererWai)renderer).AccessibilityBypass == false));
		}
	}
}
