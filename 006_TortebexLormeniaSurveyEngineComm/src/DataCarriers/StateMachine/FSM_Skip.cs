/*
 * Skip actions that record the source question id, precode and expected answer that trigger them,
 * plus an optional list of variables to clear. One concrete type jumps to a named page and tracks
 * a trigger and a return state; the other ends the interview with a status and a stop flag. All of
 * them dispatch to the converter's SkipAction.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
	public abstract class FSM_SkipAction : FSM_Jmp
	{
		/// <summary>
		/// Readonly like the precode and expected answer, so all three are fixed at construction.
		/// </summary>
		private readonly string sourceQuestionId;
        public string SourceQuestionId
		{
			get { return sourceQuestionId; }
		}

		private readonly string sourcePrecode;
        public string SourcePrecode
		{
			get { return sourcePrecode; }
		}

		private readonly string expectedAnswer;
        public string ExpectedAnswer
		{
			get { return expectedAnswer; }
		}

		// variables to clear
		private System.Collections.Generic.List<VarCol> clearVariables;
        public System.Collections.Generic.List<VarCol> ClearVariables
		{
			get { return clearVariables; }
			set { clearVariables = value; }
		}

        /// <summary>
        /// Protected, so only the concrete skip types can build one.
        /// </summary>
        protected FSM_SkipAction(string sourceQuestionId, string sourcePrecode, string expectedAnswer)
			: base()
		{
			this.sourceQuestionId = sourceQuestionId;
			this.sourcePrecode = sourcePrecode;
			this.expectedAnswer = expectedAnswer;
		}

        /// <summary>
        /// Passes this as the base type, so overload resolution picks the SkipAction overload that
        /// takes the base type.
        /// </summary>
        public override void Traverse(IStateMachineConverter converter)
		{
			converter.SkipAction(this);
		}
	}

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
    public class FSM_SkipToPageAction : FSM_SkipAction
	{
		/// <summary>
		/// Name of the page to skip to, fixed at construction.
		/// </summary>
		private readonly string skipPageName;
		public string SkipPageName
		{
			get { return skipPageName; }
		}

		/// <summary>
		/// Trigger and return states are not set by the constructor and stay null until assigned.
		/// </summary>
		private FSM_State triggerState;
		public FSM_State TriggerState
		{
			get { return triggerState; }
			set { triggerState = value; }
		}

		private FSM_State returnState;
		public FSM_State ReturnState
		{
			get { return returnState; }
			set { returnState = value; }
		}

		/// <summary>
		/// Passes the three trigger fields to the base and keeps only the page name here.
		/// </summary>
		public FSM_SkipToPageAction(string sourceQuestionId, string sourcePrecode, string expectedAnswer, string skipPageName)
            : base(sourceQuestionId, sourcePrecode, expectedAnswer)
		{
			this.skipPageName = skipPageName;
		}

		/// <summary>
		/// Repeated here so that overload resolution sees the subclass type and can pick a more
		/// specific SkipAction overload if the converter has one; otherwise the call is the same as
		/// the base one.
		/// </summary>
		public override void Traverse(IStateMachineConverter converter)
		{
			converter.SkipAction(this);
		}
	}

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
    public class FSM_SkipToEndAction : FSM_SkipAction
	{
		/// <summary>
		/// Status text handed on with the skip, fixed at construction.
		/// </summary>
		private readonly string status;
		public string Status
		{
			get { return status; }
		}
		/// <summary>
		/// Flag carried with the status; this class only stores it.
		/// </summary>
		private readonly bool stop;
		public bool Stop
		{
			get { return stop; }
		}

		/// <summary>
		/// Stores the status and stop flag after the base has stored the trigger fields.
		/// </summary>
		public FSM_SkipToEndAction(string sourceQuestionId, string sourcePrecode, string expectedAnswer, string status, bool stop)
            : base(sourceQuestionId, sourcePrecode, expectedAnswer)
		{
			this.status = status;
			this.stop = stop;
		}

		/// <summary>
		/// Same reason as in the page skip: the call is compiled against this subclass type.
		/// </summary>
		public override void Traverse(IStateMachineConverter converter)
		{
			converter.SkipAction(this);
		}
	}
}
