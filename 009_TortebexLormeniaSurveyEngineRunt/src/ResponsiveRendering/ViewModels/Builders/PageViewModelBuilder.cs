/*
 * Assembles the PageViewModel that a responsive survey page is rendered from. It combines the
 * current page node, the page master's layout settings, the request info and the rendering facade
 * given to the constructor. The constructor only stores its inputs. GetPageViewModel then calls
 * one private helper per view-model property, and each helper reads those inputs and returns a
 * finished value. The helpers switch on the execution mode, the preview and test flags and the
 * numeric page state to choose the form action, stylesheets, scripts and visibility, and text
 * shown to the respondent is resolved for the respondent's language and encoded before it goes
 * into the model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.PageHeader;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class PageViewModelBuilder
	{
		/// <summary>
		/// Footer link text and target, encoded again on each build in GetPoweredBy.
		/// </summary>
		const string PoweredByText = "Powered by Lormenia";
		const string PoweredByUrl = "https://www.lormenia.example";

		FSM_Page FsmPage { get; }
		IRuntimeContext RuntimeContext { get; }
		SurveyPackageCacheEntry SurveyPackageCacheEntry { get; }
		PageMaster PageMaster { get; }
		/// <summary>
		/// Numeric page state; the values -2 and -8 select special handling of the form's
		/// visibility and action URL.
		/// </summary>
		int? State { get; }
		IResponsiveRenderingFacade RenderingFacade { get; }
		/// <summary>
		/// Name/value pairs passed to the view model unchanged as the form's hidden inputs.
		/// </summary>
		Dictionary<string, string> HiddenInputs { get; }
		ResponsiveScriptBootstrapper ScriptBootstrapper { get; }
		ErrorMessageDictionary ErrorMessageDictionary { get; }
		RenderedVisualElement[] RenderedVisualElements { get; }
		IFormInfo RequestInfo => RuntimeContext.RequestInfo;
		bool IsPreview => SurveyPackageCacheEntry.IsPreview;
		bool IsQuickTest => SurveyPackageCacheEntry.IsQuickTest;
		bool IsTest => SurveyExecutionModeFunctions.IsTest(RequestInfo.SurveyExecutionMode);
		bool IsSinglePage => RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.SinglePage;
		bool IsDigitalFeedbackRequest => RequestInfo.IsDigitalFeedbackRequest;
		/// <summary>
		/// False when the request has no operating system info, because the null-conditional yields
		/// null, which never equals "iOS".
		/// </summary>
		bool IsIos => RequestInfo.OperatingSystem?.Family == "iOS";
		/// <summary>
		/// Null means no progress bar is built.
		/// </summary>
		int? Progress { get; }
		bool IsRtl { get; }

		/// <summary>
		/// Only stores the arguments; no work happens until GetPageViewModel, so every input must
		/// be ready before that call.
		/// </summary>
		public PageViewModelBuilder(FSM_Page fsmPage, IRuntimeContext runtimeContext, SurveyPackageCacheEntry surveyPackageCacheEntry, PageMaster pageMaster, int? state, IResponsiveRenderingFacade renderingFacade, Dictionary<string, string> hiddenInputs, ResponsiveScriptBootstrapper scriptBootstrapper, ErrorMessageDictionary errorMessageDictionary, RenderedVisualElement[] renderedVisualElements, int? progress, bool isRtl)
		{
			FsmPage = fsmPage;
			RuntimeContext = runtimeContext;
			SurveyPackageCacheEntry = surveyPackageCacheEntry;
			PageMaster = pageMaster;
			State = state;
			RenderingFacade = renderingFacade;
			HiddenInputs = hiddenInputs;
			ScriptBootstrapper = scriptBootstrapper;
			ErrorMessageDictionary = errorMessageDictionary;
			RenderedVisualElements = renderedVisualElements;
			Progress = progress;
			IsRtl = isRtl;
		}

		/// <summary>
		/// Properties are computed in initializer order. PageEndScriptFiles is copied with ToArray,
		/// so scripts added to the links container after this call are not included.
		/// AddIosIframeFix is set only for digital feedback requests from iOS.
		/// </summary>
		public PageViewModel GetPageViewModel()
		{
			return new PageViewModel
			{
				Title = GetHtmlTitle(),
				PageTitle = GetFsmPageTitle(),
				BodyStyleClass = GetPageBodyStyleClasses(),
				BodyAttributes =  PageMaster.BodyAttributes,
				HtmlTagAttributes = GetHtmlTagAttributes(),
				FormAttributes = GetFormTagAttributes(),
				HiddenInputs = HiddenInputs,
				MetaTags = GetMetaTags(),
				HeadScript = GetHeadScriptContent(),
				StyleSheetReferences = GetStylesheetReferences(),
				InlineStyleSheets = GetInlineStyleSheets(),
				HeadScriptFiles = GetHeadScriptFiles(),
				PageEndScriptFiles = RenderingFacade.ScriptLinksContainer.GetScripts().ToArray(),
				StartupScript = GetStartupScript(),
				NavigationViewModel = BuildNavigationViewModel(),
				PageErrors = GetPageErrors(),
				SurveyTitle = GetSurveyTitle(),
				HelpLink = GetHelpLink(),
				PoweredBy = GetPoweredBy(),
				Progress = BuildProgressBarViewModel(),
				PageAreaViewModel = new PageAreaViewModel
				{
					RenderedVisualElements = RenderedVisualElements
				},
				SmartBannerViewModel = GetSmartBannerViewModel(),
				AddIosIframeFix = IsDigitalFeedbackRequest && IsIos,
				IsRtl = IsRtl,
				Header = GetPageHeader()
			};
		}

		/// <summary>
		/// Returns null unless both a help link and a help text are configured; the address is
		/// attribute-encoded and the text body-encoded, each in the respondent's language.
		/// </summary>
		HyperLinkViewModel GetHelpLink()
		{
			if (RuntimeContext.SurveyInfo.HelpLink != null && RuntimeContext.SurveyInfo.HelpText != null)
			{
				return new HyperLinkViewModel
				{
					Address = HttpUtil.HtmlAttributeEncode(RuntimeContext.SurveyInfo.HelpLink.get(RuntimeContext.RespondentLangId)),
					Text = HttpUtil.HtmlEncode(RuntimeContext.SurveyInfo.HelpText.get(RuntimeContext.RespondentLangId))
				};
			}

			return null;
		}

		HyperLinkViewModel GetPoweredBy()
		{
			return new HyperLinkViewModel
			{
				Address = HttpUtil.HtmlAttributeEncode(PoweredByUrl),
				Text = HttpUtil.HtmlEncode(PoweredByText)
			};
		}

		string GetSurveyTitle()
		{
			return HtmlHelper.HtmlEncodeIfEnabled(PageMaster.StrippedSurveyName.Text);
		}
		/// <summary>
		/// Empty when the survey hides its name in the browser title; otherwise the encoded page
		/// master title.
		/// </summary>
		string GetHtmlTitle()
		{
			if (RuntimeContext.SurveyInfo.DontShowSurveyNameInBrowserTitle)
				return String.Empty;

			return HttpUtil.HtmlEncode(PageMaster.Title.ToString());
		}

		string GetFsmPageTitle()
		{
			return HtmlHelper.HtmlEncodeIfEnabled(FsmPage.Title?.get(RuntimeContext.RespondentLangId));
		}

		/// <summary>
		/// Collects raw attribute fragments for the html element: the respondent's encoding
		/// direction and the page master's extra attributes when non-empty, then always a lang
		/// attribute last, built from the specific culture id of the respondent's language.
		/// </summary>
		string[] GetHtmlTagAttributes()
		{
			var attributes = new List<string>();
			if (!string.IsNullOrEmpty(RuntimeContext.Respondent.EncodingDir))
			{
				attributes.Add(RuntimeContext.Respondent.EncodingDir);
			}
			if (!string.IsNullOrEmpty(PageMaster.HtmlAttributes))
			{
				attributes.Add(PageMaster.HtmlAttributes);
			}
			attributes.Add("lang=\"" + EncodingManager.GetSpecificCultureId(RuntimeContext.RespondentLangId) + "\"");
			return attributes.ToArray();
		}

		/// <summary>
		/// Starts from fixed form defaults; in preview, onsubmit is added to cancel submission.
		/// </summary>
		Dictionary<string, string> GetFormTagAttributes()
		{
			var attrs = new Dictionary<string, string>
			{
				{"action", GetFormAction()},
				{"method", "post"},
				{"novalidate", "novalidate"},
				{"class", "cf-page__form"},
				{"id", "page_form"},
				{"autocomplete", "off"}
			};

			if (IsPreview)
			{
				attrs.Add("onsubmit", "return false;");
			}

			// && binds tighter than ||, so in invitation-page mode the form is hidden when the
			// state is -2, or when the page has exactly one visual element and it is a Telephone.
			if (RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Survey_InvitationPage &&
				(State == -2 ||
				 FsmPage.VisualElements.Count == 1 && FsmPage.VisualElements[0] is Telephone))
			{
				attrs.Add("style", "display:none;");
			}

			// Overrides run last and use the indexer, so they replace any default above, including
			// action and style, and can add new keys.
			foreach (var attr in RenderingFacade.GetHtmlFormAttributeOverrides())
			{
				attrs[attr.Key] = attr.Value;
			}

			return attrs;
		}

		/// <summary>
		/// Starts from the request URL, or empty if it is null, and appends at most one of three
		/// query branches, tested in order. Example: URL /s/x for an in-memory survey in preview
		/// with poet id p1 gives /s/x?__inmemorytest=1&amp;__poetid=p1, and an inline callback then
		/// appends &amp;__inline_survey=1.
		/// </summary>
		string GetFormAction()
		{
			var url = RequestInfo.Url ?? string.Empty;
			// For state -8 or a failed or over-limit login, the encoded query string is appended
			// directly, with no separator added here.
			if ((State == -8 || States.IsLoginFailedOrTooManyAttempts(State)) && RequestInfo.QueryString != null)
			{
				url += HttpUtil.HtmlAttributeEncode(RequestInfo.QueryString);
			}
			else if (RequestInfo.IsInMemoryGeneratedSurvey)
			{
				url += string.Format("?{0}=1", "__inmemorytest");
				if (IsPreview && !string.IsNullOrEmpty(RequestInfo.PoetId))
				{
					url += string.Format("&{0}={1}", "__poetid", HttpUtil.HtmlAttributeEncode(RequestInfo.PoetId));
				}
			}
			else if (!string.IsNullOrEmpty(RequestInfo.ExternalTestKey))
			{
				url += string.Format("?{0}={1}", "__etk", HttpUtil.HtmlAttributeEncode(RequestInfo.ExternalTestKey));
			}

			// This step and the next pick ? or & depending on whether the URL already carries a
			// query.
			if (RequestInfo.IsInlineSurveyCallback)
			{
				url = url + (url.Contains("?") ? "&" : "?") +
						string.Format("{0}=1", "__inline_survey");
			}

			// Adds a fresh random number on each render, so two renders of the same page produce
			// different action URLs.
			if (RequestInfo.UseAccessibleRendering)
			{
				url = url + (url.Contains("?") ? "&" : "?") +
					  $"__acctoken={Guid.NewGuid().GetHashCode()}";
			}

			return url;
		}

		/// <summary>
		/// Returns attribute fragments for meta elements rather than whole tags: four fixed entries
		/// first, then any from the page master.
		/// </summary>
		string[] GetMetaTags()
		{
			var tags = new List<string>();

			tags.Add("name=\"robots\" content=\"noindex\"");

			// Charset falls back to utf-8 when the request has no page encoding.
			tags.Add("http-equiv=\"Content-Type\" content=\"text/html;charset=" + (RequestInfo.PageEncoding?.BodyName ?? "utf-8") + "\"");

			tags.Add("name=\"viewport\" content=\"width=device-width, initial-scale=1.0\"");
			tags.Add("http-equiv=\"X-UA-Compatible\" content=\"IE=edge\"");

			if (PageMaster.MetaTags != null)
			{
				foreach (PageMetaTag metaTag in PageMaster.MetaTags)
				{
					// A non-empty tag name takes precedence; otherwise the http-equiv value is
					// used. The content value is inserted as is.
					var tag = (!string.IsNullOrEmpty(metaTag.TagName)
								  ? "name=\"" + metaTag.TagName
								  : "http-equiv=\"" + metaTag.HttpEquiv) + "\" content=\"" + metaTag.TagValue + "\"";
					tags.Add(tag);
				}
			}

			return tags.ToArray();
		}

		/// <summary>
		/// Empty string when the client cannot run scripts; otherwise the provider gets the preview
		/// and test flags, the first question's entity id and the page master name.
		/// </summary>
		string GetHeadScriptContent()
		{
			if (!RequestInfo.IsScriptSupported)
				return "";

			return HeaderScriptProvider.GetHeadScriptContent(IsPreview, IsQuickTest, IsTest, GetFirstQuestionEntityId(), PageMaster?.Name);
		}

		/// <summary>
		/// Finds the identifier key mapped to the page's first visual statement by scanning the
		/// whole map; Value is typed object, so == compares references. Null when the page has no
		/// visual elements or no entry matches.
		/// </summary>
		Framework.Node.EntityId GetFirstQuestionEntityId()
		{
			if (FsmPage.VisualElements.Count > 0)
			{
				foreach (DictionaryEntry entry in SurveyPackageCacheEntry.SurveyPackage.UniqueIdentStatementMap)
				{
					if (entry.Value == FsmPage.VisualElements[0].VisualStmt)
					{
						return new Framework.Node.LegacyId(entry.Key as string).EntityId;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Merges three sources in order: the built-in sheets, the page master's external sheets,
		/// then Google font links. For the first two sources an earlier key is kept when keys
		/// collide.
		/// </summary>
		Dictionary<string, string> GetStylesheetReferences()
		{
			var stylesheetReferences = new Dictionary<string, string>();

			foreach (var sref in GetLormeniaStyleSheetReferences())
			{
				if (!stylesheetReferences.ContainsKey(sref.Key))
				{
					stylesheetReferences.Add(sref.Key, sref.Value);
				}
			}

			var externalStyleSheet = PageMaster.ExternalStyleSheet.ToString();
			if (!string.IsNullOrEmpty(externalStyleSheet))
			{
				// A comma list keeps each part's index in its key and skips empty parts without
				// trimming: a.css,,b.css yields ss__es__0 = a.css and ss__es__2 = b.css. A single
				// sheet uses the key ss__es.
				if (externalStyleSheet.Contains(','))
				{
					var styleSheets = externalStyleSheet.Split(',');
					for (var i = 0; i < styleSheets.Length; i++)
					{
						if (!string.IsNullOrEmpty(styleSheets[i]))
						{
							var key = "ss__es__" + i;
							if (!stylesheetReferences.ContainsKey(key))
							{
								stylesheetReferences.Add(key, styleSheets[i]);
							}
						}
					}
				}
				else if (!stylesheetReferences.ContainsKey("ss__es"))
				{
					stylesheetReferences.Add("ss__es", externalStyleSheet);
				}
			}

			if (PageMaster.Fonts != null)
			{
				foreach (var font in PageMaster.Fonts)
				{
					if (font.Type == FontType.GoogleFonts)
					{
						stylesheetReferences.Add(font.Alias + "-google-fonts", font.Link);
					}
				}
			}


			return stylesheetReferences;
		}

		/// <summary>
		/// In single-page mode the facade is not asked: the static bundle URL for the layout's
		/// rendering version is returned under ss__stylebundle, or an empty map when the bundle
		/// info says not to use it.
		/// </summary>
		IDictionary<string, string> GetLormeniaStyleSheetReferences()
		{
			if (IsSinglePage)
			{
				StyleBundleInfo info = new StyleBundleInfo(this.PageMaster, SurveyPackageCacheEntry.SurveyPackage.SurveyLayout.ResposiveLayoutSettings.GetRenderingVersionOrFallback());
				if (!info.UseStaticBundle)
					return new Dictionary<string, string>();

				return new Dictionary<string, string>
				{
					{ "ss__stylebundle", info.StaticBundleUrl}
				};
			}

			return RenderingFacade.GetStyleSheets(RequestInfo, SurveyPackageCacheEntry, PageMaster.Name);
		}

		Dictionary<string, string> GetInlineStyleSheets()
		{
			var inlineStyleSheets = new Dictionary<string, string>();
			if (IsSinglePage)
			{
				inlineStyleSheets.Add("ss__custom", PageMaster.CustomCSS);
			}

			var fontFaceStylesheet = string.Empty;
			if (PageMaster.Fonts != null)
			{
				foreach (var font in PageMaster.Fonts)
				{
					if (font.Type == FontType.Custom)
					{
						fontFaceStylesheet += GenerateFontFace(font.Alias, font.Link);
					}
				}
			}
			if (!string.IsNullOrEmpty(fontFaceStylesheet))
			{
				inlineStyleSheets.Add("custom-fonts", fontFaceStylesheet);
			}

			return inlineStyleSheets;
		}

		/// <summary>
		/// The versioned responsive.js for the layout's rendering version always comes first. The
		/// page master's comma-separated external files follow, trimmed and with blank entries
		/// dropped, so " a.js, ,b.js" gives a.js and b.js.
		/// </summary>
		string[] GetHeadScriptFiles()
		{
			var result = new List<string>();

			var version = SurveyPackageCacheEntry.SurveyPackage.SurveyLayout.ResposiveLayoutSettings.GetRenderingVersionOrFallback();

			result.Add(RenderingFacade.ScriptLinksContainer.AddVersionToResource($"/cf_clientutil/se/{version}/responsive.js"));

			var externalFile = PageMaster.ExternalFile.ToString();
			if (!string.IsNullOrEmpty(externalFile))
			{
				result.AddRange(externalFile.Split(',').Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()));
			}

			return result.ToArray();
		}

		/// <summary>
		/// Joins the bootstrapper's startup script and its responsive init script with a CRLF.
		/// </summary>
		string GetStartupScript()
		{
			return this.ScriptBootstrapper.GetStartupScript() + "\r\n" + this.ScriptBootstrapper.GetResponsiveInitScript();
		}

		/// <summary>
		/// Returns an empty array when there is no error dictionary or no messages in the
		/// respondent's language; otherwise each error's messages are flattened in order and
		/// encoded.
		/// </summary>
		string[] GetPageErrors()
		{
			if (ErrorMessageDictionary == null)
			{
				return new string[0];
			}

			var errorsForCurrentLanguageId = ErrorMessageDictionary.GetErrorMessages(RuntimeContext.RespondentLangId);
			if (errorsForCurrentLanguageId.Length == 0)
			{
				return new string[0];
			}

			return errorsForCurrentLanguageId.SelectMany(x => x.Messages).Select(HtmlHelper.HtmlEncodeIfEnabled).ToArray();
		}

		/// <summary>
		/// Maps the runtime navigation type to button flags; any value other than 2, 4 or 0 gives
		/// None.
		/// </summary>
		NavigationButtons GetNavigationButtons()
		{
			switch (RuntimeContext.NavigationType)
			{
				case 2:
					return NavigationButtons.Forward;
				case 4:
					return NavigationButtons.Back | NavigationButtons.Forward;
				case 0:
					return NavigationButtons.Ok;
			}

			return NavigationButtons.None;
		}

		/// <summary>
		/// A page-level button text, with tags stripped, takes priority; an empty one falls back to
		/// the WI_BACK, WI_NEXT or WI_OK resource in the respondent's language. Each final text is
		/// then attribute-encoded when encoding is enabled.
		/// </summary>
		NavigationViewModel BuildNavigationViewModel()
		{
			var navigationNext = XssHelper.StripTags(FsmPage.NavigationNext.get(RuntimeContext.RespondentLangId));
			var navigationBack = XssHelper.StripTags(FsmPage.NavigationBack.get(RuntimeContext.RespondentLangId));
			var navigationOk = XssHelper.StripTags(FsmPage.NavigationOk.get(RuntimeContext.RespondentLangId));

			//Default texts for overriden navigation txt
			var backButtonText =
				!string.IsNullOrEmpty(navigationBack)
					? navigationBack
					: XssHelper.Strip(RuntimeContext.GetResource("WI_BACK").get(RuntimeContext.RespondentLangId));
			var forwardButtonText =
				!string.IsNullOrEmpty(navigationNext)
					? navigationNext
					: XssHelper.Strip(RuntimeContext.GetResource("WI_NEXT").get(RuntimeContext.RespondentLangId));
			var okButtonText =
				!string.IsNullOrEmpty(navigationOk)
					? navigationOk
					: XssHelper.Strip(RuntimeContext.GetResource("WI_OK").get(RuntimeContext.RespondentLangId));

			var isRtl = IsRtl;

			backButtonText = HtmlHelper.HtmlAttributeEncodeIfEnabled(backButtonText);
			forwardButtonText = HtmlHelper.HtmlAttributeEncodeIfEnabled(forwardButtonText);
			okButtonText = HtmlHelper.HtmlAttributeEncodeIfEnabled(okButtonText);

			var buttons = GetNavigationButtons();

			return new NavigationViewModel()
			{
				NavigationButtons = buttons,
				BackButtonText = backButtonText,
				ForwardButtonText = forwardButtonText,
				OkButtonText = okButtonText,
				IsRtl = isRtl
			};
		}

		/// <summary>
		/// The provider is created before the operating system check, and null is returned when the
		/// request has no operating system info.
		/// </summary>
		SmartBannerViewModel GetSmartBannerViewModel()
		{
			var provider = new Managers.Rendering.SelfCompletion.SmartBannerProvider(
				RequestInfo, RuntimeContext.Respondent, SurveyPackageCacheEntry.SurveyPackage.AvailableSurveyChannels.GetValueOrDefault(),
				RuntimeContext.SurveyInfo.SelfCompletionApp, RuntimeContext.SurveyInfo.SelfCompletionMultiCompletes);

			var operatingSystem = RequestInfo.OperatingSystem;
			if (operatingSystem == null)
				return null;

			var isIos = operatingSystem.Family == "iOS";
			var isAndroid = operatingSystem.Family == "Android";
			var isMacOsX = operatingSystem.Family == "Mac OS X";
			// Joins major and minor into a decimal under invariant culture, so 16 and 4 give 16.4;
			// if parsing fails the value stays 0.
			double.TryParse(operatingSystem.Major + "." + operatingSystem.Minor, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out double osMajorMinor);
			// Only iOS, Android and Mac OS X can qualify, each against its own minimum version
			// from the provider.
			var isMinimumVersion = isIos && osMajorMinor >= provider.MinIosVersion
				|| isAndroid && osMajorMinor >= provider.MinAndroidVersion || isMacOsX && osMajorMinor >= provider.MinMacVersion;

			// Mac OS X is given the iOS install URL, and Android gets the Android one.
			if (provider.ShouldRenderSmartBanner && isMinimumVersion)
			{
				return new SmartBannerViewModel
				{
					OpenAppUrl = provider.OpenAppUrl,
					InstallUrl = isIos || isMacOsX ? provider.IosInstallUrl : provider.AndroidInstallUrl,
					AppIconUrl = provider.SmartBannerViewModel.AppIconUrl,
					AppLabel = provider.SmartBannerViewModel.AppLabel,
					CompanyLabel = provider.SmartBannerViewModel.CompanyLabel,
					ButtonBackgroundColor = provider.SmartBannerViewModel.ButtonBackgroundColor,
					ButtonTextColor = provider.SmartBannerViewModel.ButtonTextColor,
					IsRtl = IsRtl
				};
			}

			return null;
		}

		/// <summary>
		/// Null when no progress was supplied; the label comes from the WI_SURVEY_PROGRESS
		/// resource.
		/// </summary>
		ProgressBarViewModel BuildProgressBarViewModel()
		{
			if(!Progress.HasValue)
				return null;

			return new ProgressBarViewModel
			{
				Value = Progress.Value,
				Text = RuntimeContext.GetResource("WI_SURVEY_PROGRESS").get(RuntimeContext.RespondentLangId),
				IsRtl = IsRtl
			};
		}

		/// <summary>
		/// When accessibility is enabled, appends the accessible modifier class to the page
		/// master's body style name, separated by a space.
		/// </summary>
		string GetPageBodyStyleClasses()
		{
			string styleClasses = PageMaster.BodyStyleName;
			if (PageMaster.IsAccessibilityEnabled)
			{
				styleClasses += " cf-page--accessible";
			}

			return styleClasses;
		}

		/// <summary>
		/// The header is built by its own builder from the page master's header settings.
		/// </summary>
		PageHeaderViewModel GetPageHeader()
		{
			return new PageHeaderViewModelBuilder(RuntimeContext).Build(PageMaster.Header);
		}

		string GenerateFontFace(string fontAlias, string fontSourceUrl)
		{
			return "\n@font-face {\n" +
				   "    font-family: \"" + fontAlias + "\";\n" +
				   "    src: url(\"" + fontSourceUrl + "\");\n" +
				   "}";
		}
	}
}
