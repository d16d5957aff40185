/*
 * Decides whether a form's loop context matches the one stored in the database. A non-empty
 * optimized form value is compared with the stored value as a plain string. Otherwise both values
 * are parsed into LoopContext sequences and passed to the injected collection matcher.
 */
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Loop
{
	internal class LoopMatcher
	{
		private readonly ILoopStmtProvider loopStmtProvider;
		private readonly ILoopContextCollectionMatcher loopContextCollectionMatcher;
		private readonly bool optimizedDatabaseFormat;

		internal LoopMatcher(ILoopStmtProvider loopStmtProvider, ILoopContextCollectionMatcher loopContextCollectionMatcher, bool optimizedDatabaseFormat)
		{
			this.loopStmtProvider = loopStmtProvider;
			this.loopContextCollectionMatcher = loopContextCollectionMatcher;
			this.optimizedDatabaseFormat = optimizedDatabaseFormat;
		}

		internal bool IsLoopMatch(string formValue, string dbValue, string formOptimizedValue)
		{
			if (!string.IsNullOrEmpty(formOptimizedValue))
				return dbValue == formOptimizedValue;

			var dbLoopContextCollection = LoopContextFactory.GetLoopContextProvider(loopStmtProvider, optimizedDatabaseFormat).GetLoopContext(dbValue);
			// When the stored value parses to no loop contexts, any form value matches.
			if (dbLoopContextCollection.Count() == 0)
				return true;

			var formLoopContextCollection = new LoopContextFormProvider(loopStmtProvider).GetLoopContext(formValue);

			return loopContextCollectionMatcher.IsMatch(dbLoopContextCollection, formLoopContextCollection); 
		}
	}
}
