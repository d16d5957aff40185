/*
 * Three answer text positions: Left 0, Center 1, Right 2.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public enum AnswerTextPosition
	{
		Left,
		Center,
		Right
	}
}
