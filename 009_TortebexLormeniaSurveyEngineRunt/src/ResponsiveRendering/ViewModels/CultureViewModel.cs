/*
 * Culture data for date questions: the culture name, the date format string and an array of month
 * names.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public class CultureViewModel
	{
		public string Name { get; set; }
		public string DateFormat { get; set; }
		public string[] MonthNames { get; set; }
	}
}
