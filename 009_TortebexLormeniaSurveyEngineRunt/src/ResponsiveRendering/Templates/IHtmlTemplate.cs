/*
 * A template that produces markup from its own state; Render takes no arguments.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
	public interface IHtmlTemplate
	{
		string Render();
	}
}
