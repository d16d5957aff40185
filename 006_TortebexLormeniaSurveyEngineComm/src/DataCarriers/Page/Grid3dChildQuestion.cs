/*
 * A question that can sit inside a Grid3dQuestion. While it has a parent, it uses the parent's
 * PageForm and, on the first answer lookup of any kind, builds its own answers as copies of the
 * parent's. Each copy keeps precode, punch and both proportions but gets its own declarator id.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	public abstract class Grid3dChildQuestion: QuestionWithAnswers
	{
		public override PageForm PageForm
		{
			get
			{
				if ( parent3dGridQuestion == null )
					return base.PageForm;
				return parent3dGridQuestion.PageForm;
			}
		}

		protected bool AreAnswersInitialized { get => areAnswersInitialized; 
			set => areAnswersInitialized = value;
		}

		protected Grid3dChildQuestion(string questionId)
			: base(questionId)
		{
		}


		/// <summary>
		/// Runs at most once, because the flag is set before copying. If the parent is assigned
		/// only after the first lookup, nothing is copied later. Example: QuestionId "Q5" and a
		/// parent precode "3" give declarator id "Q5_3".
		/// </summary>
		protected virtual void InitAnswers()
		{
			if ( AreAnswersInitialized )
				return;

			AreAnswersInitialized = true;
			// Copies only when this question has no answers of its own and the parent has some.
			// Answers added directly therefore take priority over the parent's.
			if ( parent3dGridQuestion != null && base.Answers.Length == 0 && parent3dGridQuestion.Answers.Length != 0 )
			{
				foreach ( Answer answer in parent3dGridQuestion.Answers )
				{
					Answer newAnswer = new Answer(answer.AnswerPrecode, QuestionId + "_" + answer.AnswerPrecode);
					newAnswer.Punch = answer.Punch;
					newAnswer.RdgSingleProportion = answer.RdgSingleProportion;
					newAnswer.RdgMultiProportion = answer.RdgMultiProportion;
					AddAnswer(newAnswer);
				}
			}
		}

		/// <summary>
		/// Every answer accessor below calls InitAnswers first, so callers never need a separate
		/// initialisation step.
		/// </summary>
		public override Answer[] Answers
		{
			get
			{
				InitAnswers();
				return base.Answers;
			}
		}

		public override Answer GetAnswerFromDeclaratorId(string declaratorId)
		{
			InitAnswers();
			return base.GetAnswerFromDeclaratorId(declaratorId);
		}

		public override Answer GetAnswerFromPrecode(string precode)
		{
			InitAnswers();
			return base.GetAnswerFromPrecode(precode);
		}

		public override bool ContainsAnswer(string answerPrecode)
		{
			InitAnswers();
			return base.ContainsAnswer(answerPrecode);
		}

		public override bool ContainsDeclaratorId(string declaratorId)
		{
			InitAnswers();
			return base.ContainsDeclaratorId(declaratorId);
		}

		public Grid3dQuestion Parent3dGridQuestion { get => parent3dGridQuestion; 
			set => parent3dGridQuestion = value;
		}

        private Grid3dQuestion parent3dGridQuestion;
		private bool areAnswersInitialized;
	}
}
