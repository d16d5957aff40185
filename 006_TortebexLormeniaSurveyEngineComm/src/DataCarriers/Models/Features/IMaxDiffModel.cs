/*
 * Pairs a read-write MaxDiff switch with an AnswerTextPosition setting.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface IMaxDiffModel
	{
		bool MaxDiff { get; set; }

		AnswerTextPosition AnswerTextPosition { get; set; }
	}
}
