/*
 * Picks the loop context parser for the stored format: the optimized database format gets the
 * optimized provider, anything else the legacy one, both reading from the same loop statement
 * source.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Loop
{
    internal class LoopContextFactory
    {
        public static ILoopContextProvider GetLoopContextProvider(ILoopStmtProvider loopStmtProvider, bool optimizedDatabaseFormat)
        {
            return optimizedDatabaseFormat 
                ? (ILoopContextProvider)new LoopContextOptimizedDbProvider(loopStmtProvider) 
                : new LoopContextLegacyDbProvider(loopStmtProvider);
        }
    }
}
