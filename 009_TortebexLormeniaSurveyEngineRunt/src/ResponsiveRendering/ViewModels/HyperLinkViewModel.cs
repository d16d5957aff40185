/*
 * A link as a pair of plain strings: text and address.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public class HyperLinkViewModel
	{
		public string Text { get; set; }
		public string Address { get; set; }
	}
}
