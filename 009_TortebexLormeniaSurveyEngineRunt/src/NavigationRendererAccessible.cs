/*
 * Builds navigation button HTML for the Android channel as plain text inputs, and hands every
 * other channel to the inherited NavigationRendererLegacy.Render. On Android it reads the page's
 * navigation type and resolves button captions from page texts or localized alternative-text
 * resources. It then composes next, back and OK inputs and picks which of them fill the main
 * navigation slot. The slot, next and back strings go to SubstituteNavigation for the current page
 * master and, when one is active, the page layout. The click attribute properties it sets are
 * shared with the base class helpers.
 */
using System;

using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	class NavigationRendererAccessible : NavigationRendererLegacy
	{
		internal NavigationRendererAccessible(Renderer renderer) : base(renderer)
		{
		}

		public override void Render()
		{
			// Older Androids < android 7 has issues with inputs type image
			if (_renderer.Kernel.CurrentSurveyChannel != SurveyChannels.Android)
			{
				// Non-Android channels get the legacy rendering, including image inputs for image
				// navigation, and nothing below runs.
				base.Render();
				return;
			}

			int navigationType = _renderer.FsmPage.NavType;

			if (navigationType == NavEnable.NavigationTypeWebPoll && _renderer.IsPoll)
			{
				//Poll Navigation has been performed in controller Method
				return;
			}

			var slot1HtmlString = string.Empty;
			var nextButtonHtml = string.Empty;
			var backButtonHtml = string.Empty;

			// When the type is poll but the renderer is not a poll, no buttons are built, and the
			// three empty strings are still passed to SubstituteNavigation below.
			if (navigationType != NavEnable.NavigationTypeWebPoll)
			{
				navigationType = _renderer.GetNavigationType();

				// The variable names are crossed: finalNavigationNext holds the page's back text
				// and finalNavigationBack holds the next text. Each is later used for the matching
				// button, so the back input shows NavigationBack and the next input shows
				// NavigationNext.
				string finalNavigationNext = XssHelper.StripTags(_renderer.FsmPage.NavigationBack.Get(_renderer.Kernel.Respondent.LanguageId));
				string finalNavigationBack = XssHelper.StripTags(_renderer.FsmPage.NavigationNext.Get(_renderer.Kernel.Respondent.LanguageId));
				string finalNavigationOk = XssHelper.StripTags(_renderer.FsmPage.NavigationOk.Get(_renderer.Kernel.Respondent.LanguageId));

				// If localized alternative texts not defined then use default
				if (string.IsNullOrEmpty(finalNavigationNext) || _renderer.FsmPage.NavigationType == Enums.NavImage)
					finalNavigationNext = XssHelper.Strip(_renderer.Kernel.GetResource(ResourceNames.ResWIAltBack).Get(_renderer.Kernel.Respondent.LanguageId));

				// With image navigation the page texts are replaced by the alt-text resources even
				// when set, because the legacy renderer uses those same texts as image sources; on
				// this path every button shows text.
				if (string.IsNullOrEmpty(finalNavigationBack) || _renderer.FsmPage.NavigationType == Enums.NavImage)
					finalNavigationBack = XssHelper.Strip(_renderer.Kernel.GetResource(ResourceNames.ResWIAltNext).Get(_renderer.Kernel.Respondent.LanguageId));

				if (string.IsNullOrEmpty(finalNavigationOk) || _renderer.FsmPage.NavigationType == Enums.NavImage)
					finalNavigationOk = XssHelper.Strip(_renderer.Kernel.GetResource(ResourceNames.ResWIAltOk).Get(_renderer.Kernel.Respondent.LanguageId));

				if (navigationType == NavEnable.NavigationTypeWebTable)
				{
					// Table navigation becomes forward-only when the master's NavigationNext has
					// one instance, or the layout's does when the layout and its NavigationNext
					// exist; the float styles below are then empty.
					if (_renderer.CurrentPageMaster.NavigationNext.HasOneInstance || (_renderer.CurrentPageLayout != null && _renderer.CurrentPageLayout.NavigationNext != null
						&& _renderer.CurrentPageLayout.NavigationNext.HasOneInstance))
						navigationType = NavEnable.NavigationTypeWebForward;
				}

				// For table navigation on left-to-right pages, next floats left and back floats
				// right; RTL swaps both so the buttons mirror.
				string navigationButtonStyle = (navigationType == NavEnable.NavigationTypeWebTable) ? string.Format(" style=\"float:{0}\"", _renderer.IsRtl ? "right" : "left") : "";
				string backButtonStyle = (navigationType == NavEnable.NavigationTypeWebTable) ? string.Format(" style=\"float:{0}\"", _renderer.IsRtl ? "left" : "right") : "";

				string nextButtonAttributes = $@" id=""{ForwardButtonId}"" name=""{ForwardButtonName}""" + navigationButtonStyle;
				string backButtonAttributes = $@" id=""{BackButtonId}"" name=""{BackButtonName}""" + backButtonStyle;
				// The OK input shares ForwardButtonName with the next input, so it is submitted
				// under the forward name.
				string okButtonAttributes = $@" id=""{OkButtonId}"" name=""{ForwardButtonName}""";

				// Preview and inline callbacks get type button so the browser does not post the
				// form; the back input below reuses this same type.
				string nextButtonInputType = (_renderer.IsPreview || _renderer.RequestInfo.IsInlineSurveyCallback) ? @"""button""" : @"""submit""";

				// Reset on each call so an earlier render's value cannot carry over. They stay
				// empty in preview, and in accessible rendering without an inline callback, which
				// leaves plain form submission.
				NextClickAttribute = string.Empty;
				BackClickAttribute = string.Empty;
				if (!_renderer.IsPreview)
				{
					// NOTE: in inline callback scenario or in NON mixed mode (accessibility) - we use js functions to navigate
					if (_renderer.RequestInfo.IsInlineSurveyCallback || !_renderer.RequestInfo.UseAccessibleRendering)
					{
						NextClickAttribute = GetNextClick();
						BackClickAttribute = GetBackClick();
					}
				}

				// NOTE: In inline callback scenario we need generate callbacks!
				// actually we have no reason to generate callbacks for normal scenario - but need to check, that it was not removed somehow by other transormations in the middle
				if (_renderer.RequestInfo.IsInlineSurveyCallback)
				{
					GenerateInlineCallbacks();
				}

				// The padded literal caption is used only when both the page text and the resource
				// are empty; otherwise the caption passes through HtmlAttributeEncodeIfEnabled.
				nextButtonHtml = "<input type=" + nextButtonInputType +
					NextClickAttribute + @" __TEMP__NAVIGATION__NEXT___" + nextButtonAttributes +
					@" value=""" + (string.IsNullOrEmpty(finalNavigationBack)
						? "  Next  "
						: HtmlHelper.HtmlAttributeEncodeIfEnabled(finalNavigationBack)) + @"""" + _renderer.SelfClosingTag;

				backButtonHtml = "<input type=" + nextButtonInputType +
					BackClickAttribute + @" __TEMP__NAVIGATION__BACK___" + backButtonAttributes +
					@" value=""" + (string.IsNullOrEmpty(finalNavigationNext)
						? "  Back  "
						: HtmlHelper.HtmlAttributeEncodeIfEnabled(finalNavigationNext)) + @"""" + _renderer.SelfClosingTag;

				// Used only for the no-navigation type, where it replaces both the slot and the
				// next HTML; the redirect warning text follows the input.
				string nextButtonHtmlDefaultOkChannel = "<input type=" + nextButtonInputType + NextClickAttribute +
					@" __TEMP__NAVIGATION__OK___" + okButtonAttributes + @" value=""" + (string.IsNullOrEmpty(finalNavigationOk)
						? "  OK  "
						: HtmlHelper.HtmlAttributeEncodeIfEnabled(finalNavigationOk)) + @"""" + _renderer.SelfClosingTag + GetRedirectWarningText();

				// With fast forward on and a question to redo, the next button is renamed. Replace
				// rewrites every occurrence of ForwardButtonName in the string, not only the
				// name attribute.
				if (_renderer.Kernel.IsFastForwardSupported && !string.IsNullOrEmpty(RuntimeContextProvider.CurrentContext.QuestionToRedo))
				{
					nextButtonHtml = nextButtonHtml.Replace(ForwardButtonName, FastForwardButtonName);
				}

				// A type other than table, forward or none leaves the slot empty, while next and
				// back keep their built HTML.
				switch (navigationType)
				{
					// Default
					case (NavEnable.NavigationTypeWebTable):
						// Example: LTR puts next in the lormenia-fwdfirstnav-next span and back in
						// the -prev span; RTL swaps the class names but keeps next first in the
						// markup.
						slot1HtmlString = $"<span class=\"lormenia-fwdfirstnav-{(_renderer.IsRtl ? "prev" : "next")}\">{nextButtonHtml}</span><span class=\"lormenia-fwdfirstnav-{(_renderer.IsRtl ? "next" : "prev")}\">{backButtonHtml}</span><div class=\"clear_b\"></div>";

						break;

						// Forward
					case (NavEnable.NavigationTypeWebForward):
						slot1HtmlString = nextButtonHtml;
						backButtonHtml = string.Empty;

						break;

						// No Navigation
					case (NavEnable.NavigationTypeWebNone):
						slot1HtmlString = nextButtonHtmlDefaultOkChannel;
						nextButtonHtml = nextButtonHtmlDefaultOkChannel;
						backButtonHtml = string.Empty;
						break;
				}
			}

			// set HTML for next button in parameters 2-5 
			// page master
			SubstituteNavigation(_renderer.CurrentPageMaster.Navigation,
				_renderer.CurrentPageMaster.NavigationBack, _renderer.CurrentPageMaster.NavigationNext, slot1HtmlString, nextButtonHtml, backButtonHtml);

			// The master always gets substitution; the layout only when one is active, with the
			// same three strings.
			if (_renderer.CurrentPageLayout != null)
			{
				// page layout
				SubstituteNavigation(_renderer.CurrentPageLayout.Navigation, _renderer.CurrentPageLayout.NavigationBack,
					_renderer.CurrentPageLayout.NavigationNext, slot1HtmlString, nextButtonHtml, backButtonHtml);
			}
		}
	}
}
