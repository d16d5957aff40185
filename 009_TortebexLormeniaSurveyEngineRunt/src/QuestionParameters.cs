namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	/// <summary>
	/// Positions of the question layout's input parameters that are read by name. The grid cell
	/// class is the layout's cell class; the others follow the positions the renderer reads by
	/// number.
	/// </summary>
	internal enum QuestionParameters
	{
		GridCellClass = 15,

		DrillDownWindowWidth = 66,

		DrillDownWindowHeight = 67,

		RadioButtonClass = 68,

		RadioButtonHoverClass = 69,

		RadioButtonSelectedClass = 70,

		RadioButtonSelectedHoverClass = 71,

		CheckBoxClass = 72,

		CheckBoxHoverClass = 73,

		CheckBoxSelectedClass = 76,

		CheckBoxSelectedHoverClass = 77,

		AnswerButtonClass = 78
	}
}
