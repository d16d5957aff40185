/*
 * Parses a context string into a sequence of LoopContext values.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Loop
{
	public interface ILoopContextProvider
	{
		IEnumerable<LoopContext> GetLoopContext(string context);
	}
}
