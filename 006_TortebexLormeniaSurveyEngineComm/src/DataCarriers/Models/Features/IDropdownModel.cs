namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	/// <summary>
	/// UseTitleTnDropdown is a separate flag, and the interface does not tie it to Dropdown.
	/// </summary>
	public interface IDropdownModel
	{
		/// <summary>
		/// Indicates whether attribute Dropdown is set
		/// </summary>
		bool Dropdown { get; set; }

		/// <summary>
		/// Indicates whether the first answer of dropdown can be used as an overriding title
		/// </summary>
		bool UseTitleTnDropdown { get; set; }
	}
}
