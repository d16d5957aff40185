/*
 * Holds one loop position: the loop statement, the current iteration index and an optional domain
 * index that stays null unless given. The setters are private, so values come only from the
 * constructor.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Loop
{
    public class LoopContext
    {
        public LoopStmt LoopStmt { get; private set; }
        public int Index { get; private set; }
        public int? DomainIndex { get; private set; }

        public LoopContext(LoopStmt loopStmt, int index, int? domainIndex = null)
        {
            LoopStmt = loopStmt;
            DomainIndex = domainIndex;
            Index = index;
        }
    }
}
