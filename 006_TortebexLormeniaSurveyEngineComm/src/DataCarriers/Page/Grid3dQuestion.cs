/*
 * Parent question that holds its child grid questions in insertion order, with a lookup by
 * QuestionId. AddQuestion links each child back to this question, so the child can inherit this
 * question's answers and PageForm.
 */
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	public class Grid3dQuestion: QuestionWithAnswers
	{
        public Grid3dQuestion(string questionId)
			: base(questionId)
		{
			questions = new ArrayList();
			questionIds = new Hashtable();
		}

        /// <summary>
        /// Builds a new array on each call.
        /// </summary>
        public Grid3dChildQuestion[] Questions => (Grid3dChildQuestion[])questions.ToArray(typeof(Grid3dChildQuestion));

        public void AddQuestion(Grid3dChildQuestion question)
		{
			questions.Add(question);
			question.Parent3dGridQuestion = this;
			// A duplicate QuestionId overwrites the lookup entry, while the list keeps both
			// children.
			questionIds[question.QuestionId] = question;
		}

		public Grid3dChildQuestion GetQuestion(string questionId)
		{
			// An unknown id yields null from the Hashtable.
			return (Grid3dChildQuestion)questionIds[questionId];
		}

        private ArrayList questions;
		private Hashtable questionIds;
	}
}
