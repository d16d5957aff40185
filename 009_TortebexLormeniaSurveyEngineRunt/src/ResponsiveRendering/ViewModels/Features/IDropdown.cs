/*
 * Dropdown flag, plus the title text shown for it.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface IDropdown
	{
		bool Dropdown { get; set; }
		string DropdownTitle { get; set; }
	}
}
