/*
 * Looks up a parsed LoopStmt by its loop id.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	internal interface ILoopStmtProvider
	{
		LoopStmt GetLoopStmt(string loopId);
	}
}
