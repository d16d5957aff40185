/*
 * Turns a move within a section into a position in o, then turns that position into the id of a
 * state or an exit state.
 */
using System;

using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	internal static class SectionDirectionHelper
	{
		internal static int GetNewSectionIdx(FSM_Section section, int idxPos, DirEntCollection o, SectionDirection direction)
		{
            // Positions -1 and o.Count lie outside o and are stepped directly, so -1 moved
            // backward gives -2.
            if (idxPos == -1 || idxPos == o.Count)
            {
                if (direction == SectionDirection.StayOnSamePage) return idxPos;
                return direction == SectionDirection.Forward ? idxPos + 1 : idxPos - 1;
			}
            
            // Other positions index the static order; the entry found there is looked up in o, and
            // the step applies from its position in o.
            DirEnt target = section.Dir.StaticOrder[idxPos];
            int idx = o.IndexOf(target);
            if (direction == SectionDirection.StayOnSamePage) return idx;
            return direction == SectionDirection.Forward ? idx + 1 : idx - 1;
		}

        internal static int GetNextSectionState(FSM_Section section, DirEntCollection o, int newidx)
        {
            // A position of -2 picks the state of the last entry in o, or the backward exit when o
            // is empty.
            if (newidx == -2)
            {
                if (o.Count > 0)
                {
                    DirEnt last = o[o.Count - 1];
                    return section.States[last.Index].Id;
                }
                return section.BckExitState.Id;
            }
            // A position of -1 selects the backward exit, and any position past the end selects
            // the forward exit.
            if (newidx == -1) return section.BckExitState.Id;
            if (newidx >= o.Count) return section.FwdExitState.Id;

            DirEnt target = o[newidx];
            return section.States[target.Index].Id;
        }
	}
}
