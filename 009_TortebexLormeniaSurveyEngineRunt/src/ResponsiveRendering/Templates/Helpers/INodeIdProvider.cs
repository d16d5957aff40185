/*
 * Supplies the element ids that question templates put into markup: ids for the question's own
 * parts, for each answer and its text, input or "other" field, and for each answer and scale pair
 * in grids. Overloads take either a view model or a plain code, so a template can ask for an id
 * before it has the answer's view model.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers
{
	public interface INodeIdProvider
	{
		string QuestionId();
		string QuestionTitleId();
		string QuestionTextId();
		string QuestionInstructionId();
		string QuestionContentId();
		string QuestionErrorId();
		string QuestionInputId();

		string AnswerId(AnswerViewModel answer);
		string AnswerId(string answerCode);
		string AnswerControlId(AnswerViewModel answer);
		string AnswerTextId(AnswerViewModel answer);
		string AnswerTextId(string answerCode);
		string AnswerRightTextId(AnswerViewModel answer);
		string AnswerInputId(AnswerViewModel answer);
		string AnswerOtherId(AnswerViewModel answer);

		string ScaleId(AnswerViewModel answer, AnswerViewModel scale);
		string ScaleId(AnswerViewModel answer, string scaleCode);
		string ScaleControlId(AnswerViewModel answer, string scaleCode);
		string ScaleControlId(AnswerViewModel answer, AnswerViewModel scale);
		string ScaleTextId(AnswerViewModel scale);
		string ScaleTextId(AnswerViewModel answer, AnswerViewModel scale);
		string ScaleTextId(AnswerViewModel answer, string scaleCode);

	}
}
