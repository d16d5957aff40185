/*
 * Renders a page's navigation buttons as markup strings and substitutes them into the navigation
 * slots of the current page master and page layout. Render returns early for poll pages. Otherwise
 * it resolves the navigation type and captions, and builds next, back and OK buttons as image or
 * text inputs through the two private builders. The navigation type then decides which of them
 * fill the main slot. Click attributes set here are properties shared with the base class, and the
 * accessible renderer derives from this class and calls this Render for non-Android channels.
 */
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	class NavigationRendererLegacy : NavigationRenderer
	{
		/// <summary>
		/// Resolved from the service locator on each access; it supplies the folder that holds the
		/// default button images.
		/// </summary>
		private IRendererPaths RendererPaths => ServiceLocator.Locator.GetService<IRendererPaths>();

		internal NavigationRendererLegacy(Renderer renderer) : base(renderer)
		{
		}

		public override void Render()
		{

			int navigationType = _renderer.FsmPage.NavType;

			// Poll pages on a poll renderer return without calling SubstituteNavigation at all.
			if (navigationType == NavEnable.NavigationTypeWebPoll && _renderer.IsPoll)
			{
				//Poll Navigation has been performed in controller Method
				return;
			}

			var slot1HtmlString = string.Empty;
			var nextButtonHtml = string.Empty;
			var backButtonHtml = string.Empty;

			// For the poll type on a non-poll renderer, the strings stay empty and are still
			// substituted below.
			if (navigationType != NavEnable.NavigationTypeWebPoll)
			{
				navigationType = _renderer.GetNavigationType();

				// Note: strip HTML from navigation button texts
				string finalNavigationNext = XssHelper.StripTags(_renderer.FsmPage.NavigationNext.Get(_renderer.Kernel.Respondent.LanguageId));
				// With image navigation these page texts serve as image URLs rather than captions;
				// empty ones fall back to the default gif files.
				string finalNavigationBack = XssHelper.StripTags(_renderer.FsmPage.NavigationBack.Get(_renderer.Kernel.Respondent.LanguageId));
				string finalNavigationOk = XssHelper.StripTags(_renderer.FsmPage.NavigationOk.Get(_renderer.Kernel.Respondent.LanguageId));

				// Both click attributes are always computed here; whether a button carries them
				// depends on UseScriptNavigation below.
				NextClickAttribute = GetNextClick();
				BackClickAttribute = GetBackClick();

				// NOTE: In inline callback scenario we need generate callbacks!
				// actually we have no reason to generate callbacks for normal scenario - but need to check, that it was not removed somehow by other transormations in the middle
				if (_renderer.RequestInfo.IsInlineSurveyCallback)
				{
					GenerateInlineCallbacks();
				}

				string okButtonHtml;

				// Now render the navigation button HTML strings: they will be injected into the webpoll snippet
				if (_renderer.FsmPage.NavigationEnabled && _renderer.FsmPage.NavigationType == Enums.NavImage)
				{
					// Preview renders next and back as plain img tags, which cannot submit the
					// form; otherwise they are image inputs.
					var inputType = _renderer.IsPreview ? "<img" : "<input type=\"image\"";

					// The OK button follows quick test mode instead of preview.
					var nextButtonInputType = _renderer.IsQuickTest ? "<img" : "<input type=\"image\"";

					nextButtonHtml = GetImageButtonHtml(
						inputType,
						ForwardButtonId,
						ForwardButtonName,
						"9998",
						TemporaryNextStyle,
						_renderer.UseScriptNavigation ? NextClickAttribute : string.Empty,
						!string.IsNullOrEmpty(finalNavigationNext) ? finalNavigationNext : _renderer.FixUrl(RendererPaths.BehaviorsImages + "next_big.gif"),
						XssHelper.Strip(_renderer.Kernel.GetResource(ResourceNames.ResWIAltNext).Get(_renderer.Kernel.Respondent.LanguageId)));

					// With script navigation, back is always an img with a pointer cursor and the
					// click handler, so it navigates only through script; without script
					// navigation it gets no click attribute.
					backButtonHtml = GetImageButtonHtml(
						_renderer.UseScriptNavigation ? "<img" : inputType,
						BackButtonId,
						BackButtonName,
						BackButtonTabIndex,
						TemporaryBackStyle,
						_renderer.UseScriptNavigation ? " style=\"cursor:pointer;\" " + BackClickAttribute : string.Empty,
						!string.IsNullOrEmpty(finalNavigationBack) ? finalNavigationBack : _renderer.FixUrl(RendererPaths.BehaviorsImages + "back_big.gif"),
						XssHelper.Strip(_renderer.Kernel.GetResource(ResourceNames.ResWIAltBack).Get(_renderer.Kernel.Respondent.LanguageId)));

					// OK always gets OkClickAttribute, regardless of script navigation, and is
					// named ForwardButtonName like next.
					okButtonHtml = GetImageButtonHtml(
						nextButtonInputType,
						OkButtonId,
						ForwardButtonName,
						"9998",
						TemporaryOkStyle,
						OkClickAttribute,
						!string.IsNullOrEmpty(finalNavigationOk) ? finalNavigationOk : _renderer.FixUrl(RendererPaths.BehaviorsImages + "ok_big.gif"),
						XssHelper.Strip(_renderer.Kernel.GetResource(ResourceNames.ResWIAltOk).Get(_renderer.Kernel.Respondent.LanguageId)));
				}
				else
				{
					// Text buttons: preview and inline callbacks use type button so the browser
					// does not post the form.
					string nextButtonInputType = (_renderer.IsPreview || _renderer.RequestInfo.IsInlineSurveyCallback) ? "button" : "submit";

					// Script navigation makes back a plain button even outside preview, leaving
					// navigation to its click handler.
					var backButtonInputType = _renderer.UseScriptNavigation ? "button" : nextButtonInputType;

					// OK is a submit except in quick test, as in the image branch.
					var nextButtonInputTypeDefault = (_renderer.IsQuickTest) ? "button" : "submit";


					// Each empty page text falls back to its localized resource.
					var backButtonText = !string.IsNullOrEmpty(finalNavigationBack) ? finalNavigationBack : XssHelper.Strip(_renderer.Kernel.GetResource(ResourceNames.ResWIBack).Get(_renderer.Kernel.Respondent.LanguageId));

					var nextButtonText = !string.IsNullOrEmpty(finalNavigationNext) ? finalNavigationNext : XssHelper.Strip(_renderer.Kernel.GetResource(ResourceNames.ResWINext).Get(_renderer.Kernel.Respondent.LanguageId));

					var okButtonText = !string.IsNullOrEmpty(finalNavigationOk) ? finalNavigationOk : XssHelper.Strip(_renderer.Kernel.GetResource(ResourceNames.ResWIOk).Get(_renderer.Kernel.Respondent.LanguageId));

					nextButtonHtml = GetButtonHtml(nextButtonInputType, ForwardButtonId, ForwardButtonName, "9998", TemporaryNextStyle, _renderer.UseScriptNavigation ? NextClickAttribute : string.Empty, nextButtonText);

					backButtonHtml = GetButtonHtml(backButtonInputType, BackButtonId, BackButtonName, BackButtonTabIndex, TemporaryBackStyle, _renderer.UseScriptNavigation ? BackClickAttribute : string.Empty, backButtonText);
					
					// Redirect warning text follows the OK input only, so it reaches the page only
					// for the no-navigation type.
					okButtonHtml = GetButtonHtml(nextButtonInputTypeDefault, OkButtonId, ForwardButtonName, "9998", TemporaryOkStyle, OkClickAttribute, okButtonText) + GetRedirectWarningText();
				}

				// Replace rewrites every occurrence of ForwardButtonName in the next button
				// HTML.
				if (_renderer.Kernel.IsFastForwardSupported && !string.IsNullOrEmpty(RuntimeContextProvider.CurrentContext.QuestionToRedo))
				{
					nextButtonHtml = nextButtonHtml.Replace(ForwardButtonName, FastForwardButtonName);
				}

				// Example: table gives back then next in one string, forward drops back entirely,
				// and none uses OK for both the slot and next. Any other value leaves the slot
				// empty.
				switch (navigationType)
				{
					case (NavEnable.NavigationTypeWebTable):  // Default
						slot1HtmlString = backButtonHtml + nextButtonHtml;

						break;

					case (NavEnable.NavigationTypeWebForward):    // Forward
						slot1HtmlString = nextButtonHtml;
						backButtonHtml = string.Empty;

						break;

					case (NavEnable.NavigationTypeWebNone):  // No Navigation
						slot1HtmlString = okButtonHtml;
						nextButtonHtml = okButtonHtml;
						backButtonHtml = string.Empty;

						break;
				}
			}

			// set HTML for next button in parameters 2-5 
			// page master
			SubstituteNavigation(_renderer.CurrentPageMaster.Navigation,
				_renderer.CurrentPageMaster.NavigationBack, _renderer.CurrentPageMaster.NavigationNext,
				slot1HtmlString, nextButtonHtml, backButtonHtml);

			// The master always gets substitution; the layout only when one is active.
			if (_renderer.CurrentPageLayout != null)
			{
				// page layout
				SubstituteNavigation(_renderer.CurrentPageLayout.Navigation, _renderer.CurrentPageLayout.NavigationBack,
					_renderer.CurrentPageLayout.NavigationNext, slot1HtmlString, nextButtonHtml, backButtonHtml);
			}
		}

		/// <summary>
		/// Only name and value pass through HtmlAttributeEncodeIfEnabled; type, id, tab index,
		/// class and click text are inserted verbatim. classAttribute and onClickAttribute are
		/// joined with no separator between them.
		/// </summary>
		private string GetButtonHtml(string inputType, string id, string name, string tabIndex, string classAttribute, string onClickAttribute, string value)
		{
			return $"<input type=\"{inputType}\" id=\"{id}\" name=\"{HtmlHelper.HtmlAttributeEncodeIfEnabled(name)}\" tabindex=\"{tabIndex}\" {classAttribute}{onClickAttribute} value=\"{HtmlHelper.HtmlAttributeEncodeIfEnabled(value)}\"{_renderer.SelfClosingTag}";
		}

		/// <summary>
		/// Same layout as GetButtonHtml, but it opens with the caller's tag, img or an image input,
		/// and writes src and alt, both encoded, instead of value.
		/// </summary>
		private string GetImageButtonHtml(string openingTag, string id, string name, string tabIndex, string classAttribute, string onClickAttribute, string src, string alt)
		{
			return $"{openingTag} id=\"{id}\" name=\"{HtmlHelper.HtmlAttributeEncodeIfEnabled(name)}\" tabindex=\"{tabIndex}\" {classAttribute}{onClickAttribute} src=\"{HtmlHelper.HtmlAttributeEncodeIfEnabled(src)}\" alt=\"{HtmlHelper.HtmlAttributeEncodeIfEnabled(alt)}\"{_renderer.SelfClosingTag}";
		}
	}
}
