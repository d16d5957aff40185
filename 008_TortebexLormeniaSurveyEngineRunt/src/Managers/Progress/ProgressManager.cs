using System;
using System.Collections;
using System.Globalization;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Progress
{
    /// <summary>
    /// This manager is responsible for handling progress display and progress calculations
    /// </summary>
    public class ProgressManager
    {
        private readonly IFormInfo requestInfo;
        private readonly SurveyInfo surveyInfo;

        private readonly BlockProgressManager blockProgressManager;
        private readonly LoopProgressManager loopProgressManager;
        private readonly CallBlockProgressManager callBlockProgressManager;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressManager" /> class.
        /// </summary>
        /// <param name="requestInfo">The request info.</param>
        /// <param name="surveyInfo">The survey info.</param>
        /// <param name="loopContextManager">The loop context manager.</param>
        public ProgressManager(IFormInfo requestInfo, SurveyInfo surveyInfo, LoopContextManager loopContextManager)
        {
            this.requestInfo = requestInfo;
            this.surveyInfo = surveyInfo;

            blockProgressManager = new BlockProgressManager(requestInfo);
            loopProgressManager = new LoopProgressManager(requestInfo, loopContextManager);
            callBlockProgressManager = new CallBlockProgressManager(this.requestInfo.ProgressFractionStack);
        }

        /// <summary>
        /// Gets progress fraction.
        /// </summary>
        /// <param name="fsmPage">The page.</param>
        /// <param name="loopContext">The loop context.</param>
        /// <returns>A decimal number between 0 and 1 indicating the percentage of completeness for the interview.</returns>
        public double GetProgressFraction(FSM_Page fsmPage, ArrayList loopContext)
        {
            // The private overload can return values outside 0..1 because it adds block,
            // call-block and loop fractions together; this public entry clamps the sum, so a total
            // of 1.08 is shown as 1.
            var result = GetProgressFraction(fsmPage, loopContext, true);

            if (result > 1)
            {
                result = 1;
            }

            if (result < 0)
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Gets progress fraction string of the previous page.
        /// THIS IS A NON-STANDARD PROGRESS BAR CASE:
        /// In case if the loop progress is fixed (is set in DEC file) 
        /// then the page progress fraction must be omitted because the task for the loop progress 
        /// in this case is als provided from DEC file.
        /// This case the most important one from the customer point of view
        /// so our page-by-page progress bar is submitted to this case.
        /// </summary>
        internal string GetPreviousProgressFractionString(FSM_Page fsmPage, ArrayList loopContext)
        {
            // The loop fraction is left out (includeLoop false), so a fixed loop progress from the
            // survey definition is not counted twice; the invariant culture keeps the decimal
            // point a dot, e.g. "0.35;0.1", whatever the device locale.
            return string.Format(CultureInfo.InvariantCulture, "{0};{1}", GetProgressFraction(fsmPage, loopContext, false), fsmPage.RelativeProgressFraction);
        }
        
        /// <summary>
        /// Gets the progress fraction.
        /// </summary>
        /// <param name="fsmPage">The FSM page.</param>
        /// <param name="loopContext">The loop context.</param>
        /// <param name="includeLoop">if set to <c>true</c> [include loop].</param>
        /// <returns></returns>
        private double GetProgressFraction(FSM_Page fsmPage, ArrayList loopContext, bool includeLoop)
        {
            // Inside a loop, the relative loop fraction is added only when the loop context
            // supports it; otherwise the page's fixed fraction plus the call-block fraction is
            // used.
            if (loopContext.Count > 0)
            {
                if (includeLoop)
                {
                    return LoopProgressManager.IsRelativeFractionSupported(loopContext)
                        ? blockProgressManager.ProgressFraction + callBlockProgressManager.ProgressFraction + loopProgressManager.ProgressFraction
                        : GetStaticProgressFraction(fsmPage);
                }

                return blockProgressManager.ProgressFraction + callBlockProgressManager.ProgressFraction;
            }

            // Outside loops, a page with its own positive fraction overrides the block total; zero
            // or negative means none was set.
            if (fsmPage.ProgressFraction > 0)
            {
                return GetStaticProgressFraction(fsmPage);
            }
            
            return blockProgressManager.ProgressFraction;
        }

        /// <summary>
        /// Gets progress fraction for page which is specified inside loop
        /// </summary>
        /// <param name="fsmPage">The FSM page.</param>
        /// <returns>Progress fraction double value</returns>
        private double GetStaticProgressFraction(FSM_Page fsmPage)
        {
            // The call-block fraction is added so that a fixed page fraction inside a called block
            // is offset by the progress already reached before the call.
            return fsmPage.ProgressFraction + callBlockProgressManager.ProgressFraction;
        }
        
        /// <summary>
        /// Determines whether [is progress bar visible].
        /// </summary>
        /// <param name="fsmPage">The FSM page info <see cref="FSM_Page" />.</param>
        /// <param name="callBlockState">State of the callblock.</param>
        /// <returns>
        /// <c>true</c> if [is progress bar visible]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsProgressBarVisible(FSM_Page fsmPage, ProcedureBlockStack callBlockState)
        {
            // A closed loop block hides the bar before any other check, even when the survey
            // enables it.
            if(callBlockState != null && callBlockState.IsInClosedLoopBlock)
            {
                return false;
            }

            if (surveyInfo.ProgressBar)
            {
                // A page with neither a fixed nor a relative fraction has nothing to show.
                if (fsmPage.ProgressFraction != 0 || fsmPage.RelativeProgressFraction != 0)
                {
                    // Inside a called block the bar shows only once a call-block fraction has been
                    // pushed; an empty stack string counts as not being in a called block.
                    return callBlockState == null || string.IsNullOrEmpty(callBlockState.StackString) || callBlockProgressManager.HasProgress;
                }
            }

            return false;
        }

        /// <summary>
        /// Resets the progress.
        /// </summary>
        internal void ResetProgress()
        {
            blockProgressManager.ResetProgress();
        }

        /// <summary>
        /// Updates the progress.
        /// </summary>
        /// <param name="page">The page <see cref="FSM_Page" />.</param>
        /// <param name="loopContext">The loop context.</param>
        /// <param name="errorFlag">if set to <c>true</c> [error flag].</param>
        public void UpdateProgressForPage(FSM_Page page, ArrayList loopContext, bool errorFlag)
        {
            // Block progress is updated before loop progress, and both receive the same error
            // flag.
            blockProgressManager.UpdateProgressForPage(page, loopContext, errorFlag);
            loopProgressManager.UpdateProgressForPage(page, loopContext, errorFlag);
        }

        /// <summary>
        /// Gets the loop progress fraction string.
        /// </summary>
        /// <returns>The loop progress fraction string.</returns>
        public string GetLoopProgressFractionString()
        {
            return loopProgressManager.GetLoopProgressFractionString();
        }

        /// <summary>
        /// Begins progress tracking for a loop.
        /// </summary>
        internal void BeginLoop(ArrayList loopContext)
        {
            // At top level (empty context), block progress is recalculated only when moving
            // backwards.
            if (loopContext.Count == 0 && !requestInfo.Forward)
            {
                blockProgressManager.RecalculateProgressFraction();
            }

            loopProgressManager.BeginLoop(loopContext);
        }

        internal void UpdateLoopProgressForIteration(Common.DataCarriers.ParseTree.LoopStmt loopStatement, ArrayList loopContext, LoopDirection loopDirection)
        {
            // Block progress is recalculated with the loop's relative fraction before the loop
            // manager moves to the next iteration.
            blockProgressManager.RecalculateProgressFraction(loopStatement.RelativeProgressFraction);
            loopProgressManager.UpdateLoopProgressForIteration(loopStatement, loopContext, loopDirection);
        }
        
        /// <summary>
        /// Pushes the progress fraction.
        /// </summary>
        /// <param name="value">The new progress fraction.</param>
        public void PushProgressFraction(double value)
        {
            // Each push should be paired with a PopProgressFraction when the called block returns.
            callBlockProgressManager.PushProgressFraction(value);
        }
        
        /// <summary>
        /// Pops the progress fraction.
        /// </summary>
        /// <returns>The added progress fraction.</returns>
        public double? PopProgressFraction()
        {
            // Returns null when there is nothing to pop.
            return callBlockProgressManager.PopProgressFraction();
        }

        /// <summary>
        /// Gets the call block progress stack.
        /// </summary>
        public string CallBlockProgressStack => callBlockProgressManager.ProgressStack;
    }
}
