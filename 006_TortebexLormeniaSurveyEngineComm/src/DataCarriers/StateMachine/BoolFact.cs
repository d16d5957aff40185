/*
 * A logical fact that carries one boolean value, which is false unless it is set through the
 * constructor or through Val.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[Serializable]
	public class BoolFact : LogicalFact
	{
		#region Properties

		public bool Val
		{
			get => val;
            set => val = value;
        }

        #endregion

        // Fields

        private bool val;

		#region Constructors

		public BoolFact()
		{
		}

		public BoolFact(bool val)
		{
			this.val = val;
		}
		#endregion
	}
}
