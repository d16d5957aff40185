/*
 * Single read-write flag telling whether answers carry right-hand text.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface IRightText
	{
		bool AnswersHaveRightText { get; set; }
	}
}
