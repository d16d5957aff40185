/*
 * Typed list of FSM_Action built on CollectionBase. Add appends to the inner list, and the indexer
 * casts each stored item back to FSM_Action, so insertion order is kept.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_ActionCollection : System.Collections.CollectionBase
    {
        public FSM_ActionCollection()
        {
        }
        
        public FSM_Action this[int idx]
        {
            get
            {
                return (FSM_Action)InnerList[idx];
            }
            set
            {
                InnerList[idx] = value;
            }
        }

        public void Add(FSM_Action c)
        {
            InnerList.Add(c);
        }
    }
}
