/*
 * Ten question meta kinds, valued 0 to 9 in declaration order, with no aliases.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	public enum QuestionMetaType
	{
		NormalQuestion,

		PanelVaribaleQuestion,

		BackgroundVariableQuestion,

		HiddenQuestion,

		PanelVaribaleVisibleQuestion,

		None,

		Customer,

		Internal,

		TestAttribute,

		Harm
	}
}
