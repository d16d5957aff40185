/*
 * Exposes one read-write AnswerButtons flag for models offering this feature.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface IAnswerButtonsModel
	{
		bool AnswerButtons { get; set; }
	}
}
