/*
 * Tracks overall survey progress for pages outside loops. The previous page's values are read
 * lazily, once, from the request field "__prevPageProgress" when a property or an update first
 * needs them. Going forward adds the current page's relative fraction, and going back subtracts
 * the previous page's. The parameterless recalculation subtracts the stored relative fraction and
 * arms the overload that subtracts further amounts.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using System.Collections;
using System.Diagnostics;
using System.Globalization;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Progress
{
	/// <summary>
	/// Manages progress on block level
	/// </summary>
	public class BlockProgressManager
	{
		private readonly IFormInfo requestInfo;
		private double progressFraction;
		private double relativeProgressFraction;
		private bool progressFractionComputed;
		private bool isRecalculatingProgressFraction;

		/// <summary>
		/// Initializes a new instance of the <see cref="BlockProgressManager"/> class.
		/// </summary>
		/// <param name="requestInfo">The request info.</param>
		public BlockProgressManager(IFormInfo requestInfo) => this.requestInfo = requestInfo;

		/// <summary>
		/// Gets the progress fraction.
		/// </summary>
		public double ProgressFraction
		{
			get
			{
				ParseProgressFraction();
				return progressFraction;
			}
		}

		/// <summary>
		/// Gets the relative progress fraction of the previous page.
		/// </summary>
		public double PreviousPageRelativeProgressFraction
		{
			get
			{
				ParseProgressFraction();
				return relativeProgressFraction;
			}
		}

		/// <summary>
		/// Resets the progress.
		/// </summary>
		internal void ResetProgress()
		{
			progressFraction = 0;
			// Marking the value as computed stops a later parse from overwriting the reset with
			// the request value.
			progressFractionComputed = true;
		}

		/// <summary>
		/// Parses the progress fraction.
		/// </summary>
		private void ParseProgressFraction()
		{
			if (progressFractionComputed)
			{
				return;
			}

			progressFractionComputed = true;

			// The field holds "absolute;relative" in invariant culture. For example, "0.4;0.1"
			// sets progressFraction to 0.4 and relativeProgressFraction to 0.1.
			string progressString = requestInfo.GetString("__prevPageProgress");
			if (string.IsNullOrEmpty(progressString))
			{
				progressFraction = 0;
				return;
			}

			try
			{
				string[] progressValueArray = progressString.Split(';');
				progressFraction = double.Parse(progressValueArray[0], CultureInfo.InvariantCulture);
				// If the second part is missing, progressFraction keeps the parsed first value and
				// relativeProgressFraction stays 0. The exception is only traced.
				relativeProgressFraction = double.Parse(progressValueArray[1], CultureInfo.InvariantCulture);
			}
			catch (System.Exception e)
			{
				System.Diagnostics.Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, "Progress fraction parsing error: " + e, "Exception");
			}
		}

		internal void RecalculateProgressFraction()
		{
			isRecalculatingProgressFraction = true;
			ParseProgressFraction();
			progressFraction -= relativeProgressFraction;
		}

		public void RecalculateProgressFraction(double fractionToSubtract)
		{
			// Has an effect only after the parameterless overload has set the flag, which nothing
			// in this class clears.
			if (isRecalculatingProgressFraction)
			{
				progressFraction -= fractionToSubtract;
			}
		}

		public void UpdateProgressForPage(FSM_Page fsmPage, ArrayList loopContext, bool errorFlag)
		{
			// Pages that carry their own fraction, pages inside a loop, and error submissions
			// leave progress unchanged. LoopProgressManager's update acts only when the loop
			// context is non-empty.
			if ((fsmPage.ProgressFraction > 0 || loopContext.Count > 0) | errorFlag)
			{
				return;
			}

			ParseProgressFraction();
			// Example: with "0.4;0.1" stored, going back gives 0.3, and going forward onto a page
			// with relative fraction 0.2 gives 0.6.
			progressFraction += requestInfo.Forward ? fsmPage.RelativeProgressFraction : -PreviousPageRelativeProgressFraction;
		}
	}
}
