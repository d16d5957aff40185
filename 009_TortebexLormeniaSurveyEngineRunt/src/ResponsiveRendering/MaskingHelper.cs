/*
 * Maps a question model's calculated orders onto its answers, scales and inner questions, so each
 * list comes back in display order. It is used when the model already carries these orders.
 * Answers and scales are matched to the order's codes. Grid3D inner questions are matched by index
 * and then filtered by their visibility condition.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using System.Collections.Generic;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
	public class MaskingHelper : IMaskingHelper
	{
		public IReadOnlyCollection<AnswerModel> ApplyAnswerOrder(QuestionWithAnswersModel model)
		{
			// The result follows the order sequence, because Join keeps the outer sequence's
			// order. Codes are matched case-insensitively, so "A1" matches "a1". Answers whose
			// code does not appear in the order list are dropped. A code listed twice yields that
			// answer twice. Answers come from ExpandAnswers rather than the plain Answers list.
			var answerOrder = model.AnswersDir.CalculatedOrder.MaskIds();
			var answers = model.ExpandAnswers().ToArray();

			return
				answerOrder
					.Join(answers, answerCode => answerCode.ToLowerInvariant(), answer => answer.Code.ToLowerInvariant(), (answerCode, answer) => answer)
					.ToArray();
		}

		public IReadOnlyCollection<ScaleModel> ApplyScaleOrder(GridQuestionModel model)
		{
			var scaleOrder = model.ScalesDir.CalculatedOrder.MaskIds();

			return
				scaleOrder
					.Join(model.Scales, scaleCode => scaleCode.ToLowerInvariant(), scale => scale.Code.ToLowerInvariant(),
						(scaleCode, scale) => scale)
					.ToArray();
		}

		public IReadOnlyCollection<QuestionWithAnswersModel> ApplyQuestionOrder(Grid3DQuestionModel model)
		{
			// Handle the Grid3D case - questions may be masked
			return
				model.QuestionsDir.CalculatedOrder.OfType<DirEnt>()
					.Select(x => x.Index)
					.Select(questionIndex => new
					{
						questionIndex,
						innerQuestion = model.Questions.ElementAt(questionIndex)
					})
					.Where(a =>
					{
						var innerQuestion = a.innerQuestion;
						// A mask id of 0 means no condition, so the question is always kept. Any
						// other id is evaluated in the current runtime context. For example, order
						// indexes 2 then 0 give Questions[2], Questions[0]; if Questions[2] has
						// mask id 5 and condition 5 is false, only Questions[0] is returned.
						var visibilityConditionIndex = model.QuestionMaskIds[innerQuestion.Id];
						return visibilityConditionIndex == 0 || RuntimeContextProvider.CurrentContext.EvalCondition(visibilityConditionIndex);
					})
					.Select(a => a.innerQuestion)
					.ToArray();
		}
	}
}
