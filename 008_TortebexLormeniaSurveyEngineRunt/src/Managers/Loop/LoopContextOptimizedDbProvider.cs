/*
 * Turns a context string such as L1=3;L2=A into LoopContext items, one per semicolon-separated
 * pair, and resolves each loop id through the injected ILoopStmtProvider. Auto-increment loops
 * parse the value as an int. Other loops use the position of the value in the loop's calculated
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Loop
{
	internal class LoopContextOptimizedDbProvider: ILoopContextProvider
	{
		private readonly ILoopStmtProvider loopStmtProvider;

		public LoopContextOptimizedDbProvider(ILoopStmtProvider loopStmtProvider)
		{
			this.loopStmtProvider = loopStmtProvider;
		}

		public IEnumerable<LoopContext> GetLoopContext(string context)
		{
			if (string.IsNullOrEmpty(context))
				yield break;

			var loopCodesList = context.Split(';');
			foreach (var loopCodeString in loopCodesList)
			{
				var loopCodeInfo = loopCodeString.Split('=');
				var loopStmt = loopStmtProvider.GetLoopStmt(loopCodeInfo[0]);

				{
					if (loopStmt.IsAutoIncrement)
					{
						var increment = int.Parse(loopCodeInfo[1]);
						yield return new LoopContext(loopStmt, increment);
					}
					else
					{
						var index = GetIndex(loopStmt, loopCodeInfo[1]);
						yield return new LoopContext(loopStmt, index);
					}
				}
			}
		}

		/// <summary>
		/// Gives the position in CalculatedOrder of the first entry whose maskID equals precode.
		/// When no entry matches, FirstOrDefault returns 0, which looks the same as a match at the
		/// first position.
		/// </summary>
		private static int GetIndex(LoopStmt loopStmt, string precode) => 
			loopStmt.Dir.CalculatedOrder.Cast<DirEnt>().Where(dirEnt => dirEnt.maskID == precode).Select(dirEnt => loopStmt.Dir.CalculatedOrder.IndexOf(dirEnt)).FirstOrDefault();
	}
}
