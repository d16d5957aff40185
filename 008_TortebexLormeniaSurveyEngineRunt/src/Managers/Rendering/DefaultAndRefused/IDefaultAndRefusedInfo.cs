/*
 * Carries, for one question id, the precodes of its default answer and its refused answer.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DefaultAndRefused
{
	public interface IDefaultAndRefusedInfo
	{
		string QuestionId { get; set; }
		string DefaultAnswerPrecode { get; set; }
		string RefusedAnswerPrecode { get; set; }
	}
}
