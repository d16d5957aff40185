/*
 * Parses a form loop context string into LoopContext objects, lazily as the caller enumerates. The
 * string is a list of semicolon-separated entries, each "loopId,index" or
 * "loopId,index,domainIndex".
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Loop
{
    internal class LoopContextFormProvider: ILoopContextProvider
    {
        private readonly ILoopStmtProvider loopStmtProvider;

        public LoopContextFormProvider(ILoopStmtProvider loopStmtProvider)
        {
            this.loopStmtProvider = loopStmtProvider;
        }

        public IEnumerable<LoopContext> GetLoopContext(string context)
        {
            // A null or empty context yields an empty sequence instead of failing.
            if (string.IsNullOrEmpty(context))
            {
                yield break;
            }

            var loopIndexes = context.Split(';');
            foreach (var loopIndex in loopIndexes)
            {
                var indexPair = loopIndex.Split(',');
                var loopStmt = loopStmtProvider.GetLoopStmt(indexPair[0]);
                var currentIndex = int.Parse(indexPair[1]);
                // The loop's Decl must be a Declarator, or this cast throws.
                var memberCount = ((Declarator)loopStmt.Decl).Domain.Members.Count;
                
                // For loops that are not auto increment, an index past the domain is clamped to
                // the last member: with 4 members, an index of 7 becomes 3.
                if (!loopStmt.IsAutoIncrement && currentIndex > memberCount - 1)
                {
                    currentIndex = memberCount - 1;
                }
                
                // A third field becomes the domain index; with only two fields it stays null.
                yield return new LoopContext(loopStmt, currentIndex, indexPair.Length == 3 ? int.Parse(indexPair[2]) : (int?)null);
            }
        }
    }
}
