using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	/// <summary>
	/// Keeps a survey page from being shown inside another site's frame: the response header
	/// forbids foreign framing, the header script hides the page and the bottom script shows it
	/// again only when the page is the top window, otherwise it moves the top window to the page.
	/// </summary>
	public static class FrameBreaker
	{
		private const string StyleId = "lormeniaFrameBreaker";

		public static bool UseFrameBreaker(SurveyInfo surveyInfo, IFormInfo requestInfo)
		{
			return surveyInfo != null && surveyInfo.FrameBreaker;
		}

		public static void SetResponseHeader()
		{
			Common.ServiceLocator.Locator.GetService<IHttpContextService>().SetHeader("X-Frame-Options", "SAMEORIGIN");
		}

		public static string GetHeaderScript()
		{
			return "<style id=\"" + StyleId + "\">body{display:none !important;}</style>\n";
		}

		/// <summary>
		/// The field named by focusFieldId, if any, gets the focus once the page is shown, as a
		/// hidden page cannot focus it on load.
		/// </summary>
		public static string GetBottomScript(string focusFieldId = "")
		{
			string focus = string.IsNullOrEmpty(focusFieldId)
				? string.Empty
				: " var f = document.getElementById(\"" + focusFieldId + "\"); if (f) { f.focus(); }";
			return "<script type=\"text/javascript\">if (self === top) { var s = document.getElementById(\"" + StyleId + "\"); if (s) { s.parentNode.removeChild(s); }" + focus + " } else { top.location = self.location; }</script>\n";
		}
	}
}
