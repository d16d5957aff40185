/*
 * Carries one answer option of a question: a precode and declarator id fixed at construction, plus
 * a mutable value, other-text, punch type and two proportion numbers. Only the Value and
 * OtherValue setters raise Changed, so listeners see edits to the entered data but not to the
 * option's settings.
 */
using System;
using Tortebex.Lormenia.Authoring.Schema;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	public class Answer : IRdgSingleProportion
	{
        /// <summary>
        /// Both proportions start at -1 until assigned; Grid3dChildQuestion copies them unchanged
        /// when it clones a parent's answers.
        /// </summary>
        private int rdgSingleProportion = -1;
        private int rdgMultiProportion = -1;

	    public event ChangedEventHandler Changed;

		public delegate void ChangedEventHandler(object sender, EventArgs e);

		public Answer(string answerPrecode, string declaratorId)
		{
			this.answerPrecode = answerPrecode;
			this.declaratorId = declaratorId;
		}

        public int RdgSingleProportion
        {
            get { return rdgSingleProportion; }
            set { rdgSingleProportion = value; }
        }

        public int RdgMultiProportion
        {
            get { return rdgMultiProportion; }
            set { rdgMultiProportion = value; }
        }

        public bool IsOther { get => isOther; 
			set => isOther = value;
		}

		public PunchType Punch { get => punch; 
			set => punch = value;
		}

		public string AnswerPrecode => answerPrecode;

        public string DeclaratorId => declaratorId;

        public string Value
		{
			get
			{
				return val;
			}
			set
			{
				val = value;
				// The event fires after the field is stored, so handlers read the new value; it
				// fires even when the same value is assigned again.
				if ( Changed != null )
					Changed(this, EventArgs.Empty);
			}
		}

		public string OtherValue
		{
			get
			{
				return otherValue;
			}
			set
			{
				otherValue = value;
				if ( Changed != null )
					Changed(this, EventArgs.Empty);
			}
		}

		private string answerPrecode;
		private string declaratorId;
		private string val;
		private string otherValue;
		private bool isOther;
		private PunchType punch;
	}
}
