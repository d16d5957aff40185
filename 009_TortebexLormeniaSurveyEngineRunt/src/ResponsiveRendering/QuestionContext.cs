/*
 * Carries one question's layout, errors, masking helper and whether it is the first question
 * rendered.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
	public class QuestionContext
	{
		public ResponsiveQuestionLayout QuestionLayout { get; set; }
		public ErrorMessage[] QuestionErrors { get; set; }
		public IMaskingHelper MaskingHelper { get; set; }
		public bool IsFirst { get; set; }
	}
}
