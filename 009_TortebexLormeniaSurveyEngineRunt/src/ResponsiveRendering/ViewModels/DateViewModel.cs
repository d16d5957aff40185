/*
 * Date question with its value and minimum stored as strings, plus culture data for formatting.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public class DateViewModel : QuestionViewModel
	{
		public string Value { get; set; }
		public string MinValue { get; set; }
		public CultureViewModel Culture { get; set; }
	}
}
