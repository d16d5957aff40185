/*
 * Computes the progress bar value for the current page, either as a fraction or as a whole
 * percent. It returns null when the bar is hidden. The state machine page, page master, call-block
 * stack and loop context are captured in the constructor and passed to ProgressManager on each
 * call.
 */
using System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Progress;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
	internal class ProgressHelper
	{
		private readonly ProgressManager _progressManager;
		private readonly FSM_Page _fsmPage;
		private readonly PageMaster _currentPageMaster;

		private readonly ProcedureBlockStack _callBlockState;
		private readonly ArrayList _loopContext;
		private readonly bool _isPreview;

		public ProgressHelper(
			ProgressManager progressManager,
			FSM_Page fsmPage,
			PageMaster currentPageMaster,
			ProcedureBlockStack callBlockState,
			ArrayList loopContext,
			bool isPreview)
		{
			_progressManager = progressManager;
			_fsmPage = fsmPage;
			_currentPageMaster = currentPageMaster;
			_callBlockState = callBlockState;
			_loopContext = loopContext;

			_isPreview = isPreview;
		}

		/// <summary>
		/// Returns null when the manager reports the bar as hidden for this page and call stack, or
		/// when the page master has no progress bar instance.
		/// </summary>
		public double? GetProgressFraction()
		{
			if (!_progressManager.IsProgressBarVisible(_fsmPage, _callBlockState))
			{
				return null;
			}

			if (_currentPageMaster.Progressbar.InstanceCount == 0)
			{
				return null;
			}

			if (_isPreview)
			{
				_fsmPage.ProgressFraction = 0.36; //to show Progressbar item in design time even though no questions data available
			}

			return _progressManager.GetProgressFraction(_fsmPage, _loopContext);
		}

	    public int? GetProgressInPercent()
	    {
	        var progressFraction = GetProgressFraction();
	        if (!progressFraction.HasValue)
	            return null;
	        // Math.Round uses banker's rounding. A computed 0 is raised to 1, so a shown bar never
	        // reads 0%: a fraction of 0.004 gives 0.4, which rounds to 0 and is returned as 1. No
	        // upper clamp is applied.
	        var progressValue = (int) Math.Round(progressFraction.Value * 100);
	        if (progressValue == 0)
	            progressValue = 1;
	        return progressValue;
	    }
    }
}
