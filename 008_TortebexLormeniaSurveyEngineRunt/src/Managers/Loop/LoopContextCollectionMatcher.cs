/*
 * Decides whether two loop context sequences describe the same position by comparing them
 * pairwise, in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Loop
{
    /// <summary>
    /// Compares two LoopContext collections and determines whether they represent the same set of indexes
    /// </summary>
    internal class LoopContextCollectionMatcher : ILoopContextCollectionMatcher
    {
        public bool IsMatch(IEnumerable<LoopContext> context1, IEnumerable<LoopContext> context2)
        {
            if (context1.Count() != context2.Count())
            {
                return false;
            }
       
            for (var i = 0; i < context1.Count(); i++)
            {
                var item = context1.ElementAt(i);
                var otheritem = context2.ElementAt(i);

                // Only loop id and index are compared, so contexts that differ only in DomainIndex
                // still match. Order matters, so the same pairs in another order do not match.
                if (item.LoopStmt.LoopId != otheritem.LoopStmt.LoopId || item.Index != otheritem.Index)
                {
                    return false;
                }
            } 

            return true;
        }
    }
}
