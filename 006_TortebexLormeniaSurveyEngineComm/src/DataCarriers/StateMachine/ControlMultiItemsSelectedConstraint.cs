/*
 * A Constraint subtype that adds no members. Its only constructor passes the question and the
 * question id to the base constructor.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[Serializable]
	public class ControlMultiItemsSelectedConstraint : Constraint
	{
		#region Constructors

		public ControlMultiItemsSelectedConstraint(Question q, string questionId)
			: base(q, questionId)
		{
		}

		#endregion

	}
}
