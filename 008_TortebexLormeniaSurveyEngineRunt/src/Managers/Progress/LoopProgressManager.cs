/*
 * Keeps one progress record per loop, keyed by loop id, and ProgressFraction sums the records'
 * relative progress. The records are loaded lazily from the request field "__loopProgress" and
 * written back in the same format by GetLoopProgressFractionString. BeginLoop and
 * UpdateLoopProgressForIteration set the flattened iteration index and the iteration total. The
 * iteration update then resets a loop's progress to its completed-iterations share, and
 * UpdateProgressForPage adds a per-page increment on top. A flag lets an iteration reset going
 * backward suppress the next page increment.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Progress
{
	/// <summary>
	/// Manages progress in loops
	/// </summary>
	internal class LoopProgressManager
	{
		private readonly IFormInfo requestInfo;
		private Dictionary<string, LoopProgress> loopProgressDictionary;
		private int loopIndex;
		/// <summary>
		/// Total iterations across the nested loop context. It is the divisor for the
		/// completed-iterations share.
		/// </summary>
		private int totalLoopIndex;
		private readonly LoopContextManager loopContextManager;
		/// <summary>
		/// One-shot switch: cleared after a backward iteration reset so the following page adds
		/// nothing, then set again after each page update.
		/// </summary>
		private bool addPageProcessFraction = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="LoopProgressManager"/> class.
		/// </summary>
		/// <param name="requestInfo">The request info.</param>
		/// <param name="loopContextManager">loopContext</param>
		public LoopProgressManager(IFormInfo requestInfo, LoopContextManager loopContextManager)
		{
			this.requestInfo = requestInfo;
			this.loopContextManager = loopContextManager;
		}

		public bool IsRelativeProgressSupported { get; private set; }

		/// <summary>
		/// Gets the loop progress fraction string.
		/// </summary>
		internal string GetLoopProgressFractionString()
		{
			Dictionary<string, LoopProgress> dictionary = GetLoopProgressDictionary();
			return string.Join(",", dictionary.Values.Select(loopProgress =>
			{
				// Each entry looks like "L1=30;2" and entries are joined with commas, the format
				// GetLoopProgressDictionary parses back.
				return string.Format("{0}={1};{2}", loopProgress.LoopIdent, loopProgress.RelativeProgress.ToString(CultureInfo.InvariantCulture), loopProgress.LastPageFraction.ToString(CultureInfo.InvariantCulture));
			}).ToArray());
		}

		internal void BeginLoop(ArrayList loopContext)
		{
			// An empty loop context leaves both index fields at their previous values.
			if (loopContext.Count == 0)
			{
				return;
			}

			loopIndex = GetLoopIndex(loopContext);
			totalLoopIndex = GetNumberOfLoopIterations(GetLoopStatement(loopContext), loopContext);
		}

		internal void UpdateLoopProgressForIteration(Common.DataCarriers.ParseTree.LoopStmt loopStatement, ArrayList loopContext, LoopDirection loopDirection)
		{
			addPageProcessFraction = true;
			// For First and ExitGoingForward, the index and total from the last BeginLoop or
			// iteration update are reused.
			if (loopDirection != LoopDirection.ExitGoingForward && loopDirection != LoopDirection.First)
			{
				loopIndex = GetLoopIndex(loopContext);
				totalLoopIndex = GetNumberOfLoopIterations(loopStatement, loopContext);
			}

			// Counts the current iteration as completed before the share below is computed.
			if (loopDirection == LoopDirection.ExitGoingForward || loopDirection == LoopDirection.GoingBack)
				loopIndex++;

			LoopProgress loopProgress = GetLoopProgress(loopStatement);
			// Example: loop fraction 60, index 2 of 4 iterations gives 60 * 2 / 4 = 30. A zero
			// total avoids the division.
			if (totalLoopIndex > 0)
				loopProgress.RelativeProgress = loopStatement.RelativeProgressFraction * loopIndex / totalLoopIndex;
			else
				loopProgress.RelativeProgress = 0;

			if (!requestInfo.Forward)
			{
				addPageProcessFraction = false;
			}
		}

		internal void UpdateProgressForPage(FSM_Page fsmPage, ArrayList loopContext, bool errorFlag)
		{
			// The non-short-circuit | evaluates both operands, and either condition ends the
			// update.
			if (loopContext.Count == 0 | errorFlag)
			{
				return;
			}

			Common.DataCarriers.ParseTree.LoopStmt loopStatement = GetLoopStatement(loopContext);
			LoopProgress loopProgress = GetLoopProgress(loopStatement);
			if (addPageProcessFraction)
			{
				loopProgress.RelativeProgress += GetLoopFraction(loopStatement, loopContext, fsmPage, loopProgress);
			}

			addPageProcessFraction = true;
			// The truncated page fraction is kept so that, when going back, GetLoopFraction can
			// subtract what this page contributed.
			loopProgress.LastPageFraction = (int)fsmPage.RelativeProgressFraction;
		}

		/// <summary>
		/// Needs a non-empty context, because Last() throws on an empty sequence.
		/// </summary>
		public static bool IsRelativeFractionSupported(ArrayList loopContext)
		{
			Common.DataCarriers.ParseTree.LoopStmt loopStatement = GetLoopStatement(loopContext);
			//legacy scripts handling - they have no value in RelativeProgressFraction and NumberOfQuestionsInLoop
			if (loopStatement.RelativeProgressFraction == 0 && loopStatement.NumberOfQuestionsInLoop == 0)
				return false;

			return true;
		}

		/// <summary>
		/// Gets the loop fraction for the specified page.
		/// </summary>
		/// <param name="loopStmt">The loopStmt.</param>
		/// <param name="loopContext">The loop context.</param>
		/// <param name="fsmPage">The page.</param>
		private double GetLoopFraction(Common.DataCarriers.ParseTree.LoopStmt loopStmt, ArrayList loopContext, FSM_Page fsmPage, LoopProgress loopProgress)
		{
			if (loopStmt.NumberOfQuestionsInLoop == 0)
				return 0;

			// Example: loop fraction 60, page fraction 2, 4 questions and 3 iterations give 60 * 2
			// / (4 * 3) = 10. Going back uses the negated LastPageFraction.
			return loopStmt.RelativeProgressFraction *
				(requestInfo.Forward ? fsmPage.RelativeProgressFraction : -loopProgress.LastPageFraction) /
				(loopStmt.NumberOfQuestionsInLoop * GetNumberOfLoopIterations(loopStmt, loopContext));
		}

		/// <summary>
		/// Gets the loop statement.
		/// </summary>
		/// <param name="loopContext">The loop context.</param>
		private static Common.DataCarriers.ParseTree.LoopStmt GetLoopStatement(ArrayList loopContext) => loopContext.Cast<Common.DataCarriers.ParseTree.LoopStmt>().Last();

		internal double ProgressFraction => GetLoopProgressDictionary().Values.Sum(loopProgress => loopProgress.RelativeProgress);

		private int GetNumberOfLoopIterations(Common.DataCarriers.ParseTree.LoopStmt loopStatement, ArrayList loopContext)
		{
			if (LoopContextManager.IsAutoIncrement(loopStatement))
			{
				return System.Math.Max(loopStatement.ProgressBarWeight, loopContextManager.GetNumberOfLoopIterations(loopStatement));
			}

			// The product over all nested loops. For example, outer and inner orders of 3 and 4
			// items give 12 iterations.
			return loopContext.Cast<Common.DataCarriers.ParseTree.LoopStmt>().Aggregate(1, (current, loopStmt) => current * loopStmt.Dir.CalculatedOrder.Count);
		}

		internal int GetLoopIndex(ArrayList loopContext)
		{
			// Flattens nested loop states as mixed-radix digits. Example: outer state 1, inner
			// state 2, inner order count 4 give 1 * 4 + 2 = 6. A missing state counts as 0.
			int loopIndex = 0;
			var loopStmtList = loopContext.Cast<Common.DataCarriers.ParseTree.LoopStmt>().ToList();
			while (loopStmtList.Count() > 0)
			{
				Common.DataCarriers.ParseTree.LoopStmt loopStatement = loopStmtList.First();
				loopStmtList.Remove(loopStatement);
				int loopLength = loopStmtList.Aggregate(1, (current, loopStmt) => current * loopStmt.Dir.CalculatedOrder.Count);
				loopIndex += loopLength * loopContextManager.GetLoopStmtState(loopStatement).GetValueOrDefault();
			}

			return loopIndex;
		}

		private LoopProgress GetLoopProgress(Common.DataCarriers.ParseTree.LoopStmt loopStatement)
		{
			Dictionary<string, LoopProgress> dict = GetLoopProgressDictionary();
			LoopProgress loopProgress;
			// Gets or creates the record, so every loop seen gets an entry that is later
			// serialized.
			if (dict.ContainsKey(loopStatement.LoopId))
			{
				loopProgress = dict[loopStatement.LoopId];
			}
			else
			{
				loopProgress = new LoopProgress(loopStatement.LoopId);
				dict.Add(loopStatement.LoopId, loopProgress);
			}

			return loopProgress;
		}

		private Dictionary<string, LoopProgress> GetLoopProgressDictionary()
		{
			// Loaded only once, so later calls see the in-memory changes rather than re-reading
			// the request.
			if (loopProgressDictionary != null)
				return loopProgressDictionary;

			string loopString = requestInfo.GetString("__loopProgress");
			loopProgressDictionary = new Dictionary<string, LoopProgress>();

			if (string.IsNullOrEmpty(loopString))
				return loopProgressDictionary;

			foreach (string loopProperty in loopString.Split(','))
			{
				// Entries must look like "ident=progress;lastPageFraction". A malformed entry
				// makes the indexing or Parse throw, and a repeated ident makes Add throw.
				string[] loopProgressString = loopProperty.Split('=');
				string ident = loopProgressString[0];

				string[] progressAndFraction = loopProgressString[1].Split(';');
				var loopProgress = new LoopProgress(ident)
				{
					RelativeProgress = double.Parse(progressAndFraction[0], CultureInfo.InvariantCulture),
					LastPageFraction = int.Parse(progressAndFraction[1], CultureInfo.InvariantCulture)
				};

				loopProgressDictionary.Add(ident, loopProgress);
			}

			return loopProgressDictionary;
		}

		private class LoopProgress
		{
			public LoopProgress(string ident)
			{
				LoopIdent = ident;
			}

			public string LoopIdent { get; private set; }

			public double RelativeProgress { get; set; }

			public int LastPageFraction { get; set; }
		}
	}
}
