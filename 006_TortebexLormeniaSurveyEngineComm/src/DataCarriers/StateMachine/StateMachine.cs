using System.Collections;
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// The <b>StateMachine</b> class represents a complete state machine
	/// that is built of a number of <see cref="FSM_Section"/>s, where each
	/// <see cref="FSM_Section"/> represents a survey topic in a computerized
	/// self-administered questionnaire, for example.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
	public class StateMachine
	{
		/// <summary>
		/// Built-in states the kernel moves to. They share the negative codes of States where one
		/// stands for the same state; the others take negative codes of their own, so no
		/// generated state id matches them.
		/// </summary>
		public enum StateId
		{
			SYS_START = global::Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.States.INTERVIEW_START,
			SYS_EXIT = global::Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.States.EXIT,
			SYS_EXIT_SURVEY_COMPLETE = global::Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.States.COMPLETED,
			LOG_LOGGEDOUT = global::Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.States.LOGIN,
			LOG_LOGIN_FAILED = global::Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.States.LOGIN_FAILED,
			SYS_SURVEY_ERROR = global::Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.States.INTERNAL_ERROR,
			LOG_TOO_MANY_ATTEMPTS = global::Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.States.TOO_MANY_LOGIN_ATTEMPTS,
			SYS_ENTER_IVU = -19,
			SYS_EXIT_IVU = -20,
			SYS_EXIT_FORWARD = -21,
			SYS_EXIT_MISSING_FIRST_REQUEST = -22,
			SYS_EXIT_MISSING_ID = -23,
			SYS_EXIT_PREVIEW = -24,
			SYS_EXIT_RESPONDENT_NOT_FOUND = -25,
			SYS_EXIT_SURVEY_CLOSED = -26,
			SYS_EXIT_SURVEY_MODIFY_NOT_ALLOWED = -27
		}

        private FSM_SectionCollection sections = new FSM_SectionCollection();
        public FSM_SectionCollection Sections
		{
			get { return sections; }
		}

        private FSM_StateDictionary states = new FSM_StateDictionary();

        public FSM_StateDictionary States
		{
			get { return states; }
		}

        /// <summary>
        /// Not marked NonSerialized, so the order is kept across serialization; it is created on
        /// first read.
        /// </summary>
        private List<int> _stateOrder;

        internal List<int> StateOrder
	    {
	        get
	        {
                if (_stateOrder == null)
                {
                    _stateOrder = new List<int>();
                }
		        return _stateOrder;
	        }
	    }

		public StateMachine() { }

		/// <summary>
		/// Visitor pattern entry point.
		/// </summary>
		public void Traverse(IStateMachineConverter converter)
		{
			ArrayList keys = new ArrayList();
			foreach (int k in States.Keys)
			{
				keys.Add(k);
			}
            
			keys.Sort();
			
			foreach (int k in keys)
			{
                States[k].Traverse(converter);
			}
		}

        /// <summary>
        /// The dictionary gives the state an id first, so state.Id is final by the time it is
        /// recorded.
        /// </summary>
        public void AddState(FSM_State state)
        {
            States.Add(state);
            // Keeps order for id 0 and positive ids only; a built-in state with a negative id is
            // in the dictionary but not in StateOrder.
            if (state.Id >= 0)
            {
                StateOrder.Add(state.Id);
            }
        }

        /// <summary>
        /// Compares by order of insertion; when either id is missing from StateOrder, it falls back
        /// to comparing the ids.
        /// </summary>
        public bool IsRequestdStateAfterDbState(int requestedState, int dbstate)
        {
            int reqIdx = StateOrder.IndexOf(requestedState);
            int dbIdx = StateOrder.IndexOf(dbstate);
            if (reqIdx == -1 || dbIdx == -1)
            {
                return dbstate > requestedState;
            }

            return dbIdx > reqIdx;
        }
    }
}
