using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	/// <summary>
	/// Generalizes rdg single proportions.
	/// This is used for displaying proportions for grids and radiobuttons display style, to indentify
	/// that the total (sum) of the proportions for the answers should be 100%.
	/// </summary>
	public interface IRdgSingleProportion
	{
		/// <summary>
		/// Proportion determination.
		/// Positive integer value indicates that this is a Rdg Single Proportion.
		/// Zero value means that this is NOT a RDG Single Proportion.
		/// Could be set in "null" (converted to 0 during save).
		/// If some of answer items have none-zero rdgsingleportion, it means autosum validation for this 
		/// column or the row, depends on which direction proportions are specified.
		/// </summary>
		int RdgSingleProportion { get; set; }
	}
}
