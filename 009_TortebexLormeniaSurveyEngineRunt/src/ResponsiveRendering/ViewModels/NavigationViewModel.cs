/*
 * Navigation settings: which buttons to show, their texts, and a right-to-left flag.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public class NavigationViewModel
	{
		public NavigationButtons NavigationButtons { get; set; }
		public string BackButtonText { get; set; }
		public string ForwardButtonText { get; set; }
		public string OkButtonText { get; set; }
		public bool IsRtl { get; set; }
	}
}
