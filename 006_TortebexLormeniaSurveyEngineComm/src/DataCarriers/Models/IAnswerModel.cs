/*
 * Common answer contract: its code, LangObj text, group-header and in-group flags, and
 * AnswerImagesSettings, all read-write.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
	public interface IAnswerModel
	{
		string Code { get; set; }

		LangObj Text { get; set; }

		bool IsGroupHeader { get; set; }

		bool IsInGroup { get; set; }

		AnswerImagesSettings ImagesSettings { get; set; }
	}
}
