/*
 * Decides whether two sequences of loop contexts match each other.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Loop
{
	internal interface ILoopContextCollectionMatcher
	{
		bool IsMatch(IEnumerable<LoopContext> context1, IEnumerable<LoopContext> context2);
	}
}
