/*
 * A question that adds to QuestionBase only a free string Value, exposed through
 * IQuestionWithValue.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	public class AudioCaptureQuestion : QuestionBase, IQuestionWithValue
	{
		public AudioCaptureQuestion(string questionId)
			: base(questionId)
		{
		}

		public string Value { get; set; }
	}
}
