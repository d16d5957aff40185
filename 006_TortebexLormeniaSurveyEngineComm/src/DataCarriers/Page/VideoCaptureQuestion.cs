/*
 * Question that holds one string value; unlike SingleQuestion, setting Value raises no Changed
 * event.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
    public class VideoCaptureQuestion : QuestionBase, IQuestionWithValue
    {
        public VideoCaptureQuestion(string questionId) : base(questionId)
        {
        }

        public string Value { get; set; }
    }
}
