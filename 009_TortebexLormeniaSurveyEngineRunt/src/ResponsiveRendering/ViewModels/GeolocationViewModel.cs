/*
 * Geolocation question that adds no members to QuestionViewModel.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public class GeolocationViewModel : QuestionViewModel
	{
	}
}
