/*
 * Survey settings: project code, name, script language, flags for sync, limited and error surveys,
 * and whether completes may be modified. They also say which navigation buttons to hide and where
 * custom questions live.
 */
using System.Collections.Generic;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileSurveyInfo
	{
		public MobileSurveyInfo()
		{
		}

		/// <summary>
		/// Sets only the project code and the error flag; every other property keeps its default,
		/// so all Hide flags are false.
		/// </summary>
		public MobileSurveyInfo(string projectCode, bool isErrorSurvey)
		{
			ProjectCode = projectCode;
			IsErrorSurvey = isErrorSurvey;
		}

		public string ProjectCode { get; set; }
		public string SurveyName { get; set; }
		public CommonConstants.SurveyScriptCodeType ScriptCodeType { get; set; }
		public bool IsSynchronizationEnabled { get; set; }
		public bool IsCapiLimitedSurvey { get; set; }
		public bool IsErrorSurvey { get; set; }
		/// <summary>
		/// Nullable, so null is a third state apart from true and false.
		/// </summary>
		public bool? AllowModifyComplete { get; set; }

		public bool HideBackButton { get; set; }
		public bool HideNextButton { get; set; }
		public bool HideBackToQuestionButton { get; set; }
		public bool HideFastForwardButton { get; set; }
		public bool HideCancelInterviewButton { get; set; }
		public bool HideNavigationButtons { get; set; }

		public IEnumerable<MobileCustomQuestionInfo> CustomQuestions { get; set; }
	}
}
