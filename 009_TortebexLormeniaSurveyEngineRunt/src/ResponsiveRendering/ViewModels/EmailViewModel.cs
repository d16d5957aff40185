/*
 * Email question view model that carries the current value as a string.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public class EmailViewModel : QuestionViewModel
	{
		public string Value { get; set; }
	}
}
