/*
 * Parses the legacy stored loop context, made of semicolon-separated "loopId=index" pairs, into
 * LoopContext objects lazily. It sets no domain index and does not clamp the index.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Loop
{
    internal class LoopContextLegacyDbProvider : ILoopContextProvider
    {
        private readonly ILoopStmtProvider loopStmtProvider;
        public LoopContextLegacyDbProvider(ILoopStmtProvider loopStmtProvider)
        {
            this.loopStmtProvider = loopStmtProvider;
        }

        public IEnumerable<LoopContext> GetLoopContext(string context)
        {
            if (string.IsNullOrEmpty(context))
            {
                yield break;
            }

            var loopIndexes = context.Split(';');
            foreach (var loopIndex in loopIndexes)
            {
                var indexPair = loopIndex.Split('=');
                // A pair without "=" throws when indexPair[1] is read, and a non-numeric index
                // makes int.Parse throw; either happens only when enumeration reaches that pair.
                yield return new LoopContext(loopStmtProvider.GetLoopStmt(indexPair[0]), int.Parse(indexPair[1]), null);
            }
        }
    }
}
