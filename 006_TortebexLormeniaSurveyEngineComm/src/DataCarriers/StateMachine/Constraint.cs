/*
 * Abstract base for constraints. Each instance gets its own empty fact collection, a question id
 * that is fixed when the object is constructed and has no setter, and a column label that can be
 * replaced at any time.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[Serializable]
	public abstract class Constraint
	{
		#region Properties

		public FactCollection Facts
		{
			get => facts;
            set => facts = value;
        }

		public string QuestionId => questionId;

        public LangObj ColumnLabel
		{
			get => columnLabel;
            set => columnLabel = value;
        }

		#endregion

		// Fields
		internal FactCollection facts = new FactCollection();

		private string questionId;

		private LangObj columnLabel;

		#region Constructors

		protected Constraint(Question question, string questionId)
		{
			this.questionId = questionId;
		}

		protected Constraint()
		{
		}

		#endregion
	}
}
