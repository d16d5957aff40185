using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	/// <summary>
	/// Parse tree statement with visual aspect. 
	/// Can be used for the layout preparation. 
	/// </summary>
	public interface IVisualStmt
	{
		/// <summary>
		/// Statement unique identifier.
		/// </summary>
		string UniqueIdentifier { get; }

		/// <summary>
		/// Question mask id (numeral part of uoiid). 
		/// </summary>
		int QuestionMaskId { get; }

		/// <summary>
		/// Visual element
		/// </summary>
		VisualElement VisualElement { get; }
	}
}
