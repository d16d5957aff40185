/*
 * Renders a whole survey page with the responsive engine. Visual elements are rendered into view
 * models and HTML fragments, hidden form fields are collected into a dictionary, and a
 * version-specific renderer turns a page view model into the final markup. Init must run before
 * Display, because it captures the page master and survey layout that later steps read. Display
 * resets per-page state, renders elements in calculated order, adds hidden inputs, registers
 * startup scripts, and then calls RenderPage, which subclasses override to produce other output
 * such as JSON. Several helpers are created lazily and cached for the renderer's lifetime.
 */
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StrategyFactory;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.TestNavigator;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;
using Question = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	public class ResponsiveRenderer : RendererBase, IRendererInit, ISurveyPageRenderer
	{
		/// <summary>
		/// Set when any rendered or masked element is a dynamic question. It causes the __hasdq
		/// hidden field to be added.
		/// </summary>
		private bool _hasDynamicQuestions;
		/// <summary>
		/// Hidden field values keyed by name. RenderHiddenInput writes here instead of to a buffer,
		/// and the page view model builder receives this dictionary. A later write to the same name
		/// overwrites the earlier value.
		/// </summary>
		private readonly Dictionary<string, string> _hiddenInputs = new Dictionary<string, string>();
		private IStyleSheetUrlBuilder _styleSheetUrlBuilder;
		private IResponsiveRenderingFacade _renderingFacade;
		private ResponsiveScriptBootstrapper _scriptBootstrapper;
		private IResponsiveVersion _responsiveVersion;
		private SurveyLayout _surveyLayout;
		private PageMaster _currentPageMaster;

		public ResponsiveRenderer()
		{
			RenderingMonitor.IsResponsiveRendering = true;
			RendererType = RendererType.Responsive;
		}

		public override void Init(Kernel k, Executor e)
		{
			// Captured from the executor before base initialization. Later rendering steps and
			// RenderingMonitor read it.
			_currentPageMaster = e.CurrentPageMaster;
			base.Init(k, e);
			// The survey layout comes from the cached survey package and supplies the rendering
			// version.
			_surveyLayout = surveyPackageCacheEntry.SurveyPackage.SurveyLayout;
			RenderingMonitor.RenderingVersion = SurveyRenderingVersion;
			RenderingMonitor.StyleBundleName = _currentPageMaster.StyleBundleName;
		}

		protected virtual IStyleSheetUrlBuilder StyleSheetUrlBuilder => _styleSheetUrlBuilder ?? (_styleSheetUrlBuilder = new StyleSheetUrlBuilder(RendererPaths));

		/// <summary>
		/// Created once through the strategy factory and bound to the page buffer and stylesheet
		/// URL builder present at first access.
		/// </summary>
		protected IResponsiveRenderingFacade RenderingFacade => _renderingFacade ?? (_renderingFacade = ServiceLocator.Locator.GetService<IRenderingStrategyFactory>().CreateResponsive(PageAreaBuffer, StyleSheetUrlBuilder));

		protected virtual ResponsiveScriptBootstrapper ScriptBootstrapper => _scriptBootstrapper ?? (_scriptBootstrapper = new ResponsiveScriptBootstrapper(_currentPageMaster));

		/// <summary>
		/// Lazily creates the inherited page buffer field if it is still null.
		/// </summary>
		private StringBuffer PageAreaBuffer => pagebuf ?? (pagebuf = new StringBuffer());

		private SurveyInfo SurveyInfo => runtimeCtxt.SurveyInfo;

		private string SurveyRenderingVersion => _surveyLayout.ResposiveLayoutSettings.GetRenderingVersionOrFallback();

		/// <summary>
		/// The version object is built once from the layout's rendering version and handles element
		/// and page rendering.
		/// </summary>
		private IResponsiveVersion ResponsiveVersion => _responsiveVersion ?? (_responsiveVersion = ResponsiveVersionFactory.CreateResponsiveVersion(SurveyRenderingVersion));

		/// <summary>
		/// The order of steps matters. Per-page state is reset first, and the page master is
		/// mutated before any element renders. Hidden inputs are added after the elements, so
		/// fields produced by question rendering are included. Scripts are registered before
		/// RenderPage builds the view model.
		/// </summary>
		public virtual StringBuffer Display(FSM_Page fsmPage)
		{
			// Clearing the bootstrapper forces a new one on each page, so startup scripts from an
			// earlier Display are not carried over.
			_scriptBootstrapper = null;
			StateBag.Clear();
			RenderingFacade.ScriptLinksContainer.Clear();

			FsmPage = fsmPage;
			CreateLoopContextString();
			GetNavigationType();
			MutatePageMaster();

			PageAreaBuffer.clear();

			HandleFrameBreaker();

			var renderedQuestions = RenderVisualElements();

			AddHiddenInputs();

			PageAreaBuffer.ProcessBufferContents();

			ScriptBootstrapper.AppendResponsiveModels(runtimeCtxt, GetSurveyInfo());
			RenderingFacade.RegisterEnvironmentSpecificScripts();

			// Only CATI interviews can get the domain override script, and only when the helper
			// reports that it applies.
			if (kernel.CurrentSurveyChannel == SurveyChannels.Cati)
				AddDomainOverrideScript();

			AddDigitalFeedbackAutoHeightScript();

			var pageHtml = RenderPage(fsmPage, renderedQuestions);

			var result = new StringBuffer();
			result.append(pageHtml);
			return result;
		}

		private void AddDomainOverrideScript()
		{
			var domainOverrideHelper = new DomainOverrideHelper(RequestInfo);
			if (domainOverrideHelper.UseDomainOverride)
			{
				ScriptBootstrapper.AddStartupScript(domainOverrideHelper.DomainOverrideScript);
			}
		}
		
		private void AddDigitalFeedbackAutoHeightScript()
		{
			// Digital feedback pages get a script that checks the content height every 200 ms and
			// posts a cf-height-change message to the parent window whenever the height changes.
			// If an element with class cf-ios-content exists, its height plus 10 px is measured
			// instead of the document's.
			if (RequestInfo.IsDigitalFeedbackRequest)
			{
				const string script = @"
(function(){
    var last = undefined;
    var iosDoc = document.querySelector('.cf-ios-content');
    var doc = document.documentElement;
    var checkHeight = function() {
      var current = iosDoc 
        ? iosDoc.offsetHeight + 10
        : doc.offsetHeight;
      if (last !== current) {
        if (window.parent && typeof(window.parent.postMessage) === 'function') {
    	    window.parent.postMessage({type: 'cf-height-change', value: current}, '*');
        }
        last = current;
      }
      setTimeout(checkHeight, 200);
    };
    checkHeight();
})();
";
				ScriptBootstrapper.AddStartupScript(script);
			}
		}

		private void HandleFrameBreaker()
		{
			// The frame-breaker response header is set only when the survey and request settings
			// call for it.
			if (FrameBreaker.UseFrameBreaker(SurveyInfo, RequestInfo))
			{
				FrameBreaker.SetResponseHeader();
			}
		}

		protected virtual PageViewModel BuildPageViewModel(FSM_Page fsmPage, RenderedVisualElement[] renderedQuestions)
		{
			var pageViewModelBuilder = new PageViewModelBuilder(fsmPage, runtimeCtxt, surveyPackageCacheEntry, _currentPageMaster, kernel.State, RenderingFacade, _hiddenInputs, ScriptBootstrapper, Kernel.ErrorManager.ErrorMessageDictionary, renderedQuestions, GetProgressInPercent(), IsRtl);
			return pageViewModelBuilder.GetPageViewModel();
		}

		protected virtual string RenderPage(FSM_Page fsmPage, RenderedVisualElement[] renderedQuestions)
		{
			var pageViewModel = BuildPageViewModel(fsmPage, renderedQuestions);
			return ResponsiveVersion.RenderPage(pageViewModel, _currentPageMaster);
		}

		private void MutatePageMaster()
		{
			// The stripped survey name uses the survey title in the respondent's language, and
			// falls back to the survey name when that title is empty.
			var commonLanguage = runtimeCtxt.SurveyInfo.title.get(runtimeCtxt.RespondentLangId);

			if (string.IsNullOrEmpty(commonLanguage))
			{
				commonLanguage = SurveyInfo.Name;
			}

			_currentPageMaster.StrippedSurveyName.Text = commonLanguage;

			var strippedPageHeader = ((IResourceMessageReader)runtimeCtxt).GetResource("WI_PAGE_HEADER_TEXT").get(runtimeCtxt.RespondentLangId);
			// The page header text is replaced only when a resource text exists and the page
			// master has a header element.
			if (!string.IsNullOrEmpty(strippedPageHeader) && _currentPageMaster.StrippedPageHeaderText != null)
			{
				_currentPageMaster.StrippedPageHeaderText.Text = strippedPageHeader;
			}

		}

		/// <summary>
		/// Walks the elements in the directory's calculated order. An element passes its mask when
		/// it has no visual statement, has mask id 0, has a true mask condition, or the request is
		/// a legacy dynamic list search. Passing elements are rendered unless they are skipped.
		/// Failing elements that belong to DynamicQuestions are still rendered as dynamic
		/// questions.
		/// </summary>
		protected virtual RenderedVisualElement[] RenderVisualElements()
		{
			var questionRenderer = GetQuestionRenderer();

			var order = FsmPage.Dir.CalculatedOrder;
			bool hadChart = false;
			
			foreach (DirEnt dirEntry in order)
			{
				var element = FsmPage.VisualElements[dirEntry.Index];
				// Set for each element so that code reached during rendering knows the current
				// question. After the loop it is reset to the first rendered question.
				kernel.CurrentQuestionIdRendered = element.Id;

				System.Boolean maskEvalue = element.VisualStmt == null
				                            || element.VisualStmt.QuestionMaskId == 0
				                            || runtimeCtxt.EvalCondition(element.VisualStmt.QuestionMaskId) || RequestInfo.IsLegacyDynamicListSearchRequest;

				if (maskEvalue)
				{
					// hadChart becomes true once a chart info element is met before anything has
					// been rendered, and it then stays true.
					hadChart = hadChart || (element as Info)?.IsChart == true
					           && !questionRenderer.RenderedVisualElements.Any();

					// After such a leading chart, further elements are rendered only for polls,
					// for previews, or while nothing has been rendered yet. Otherwise the chart is
					// the only element on the page.
					if (ShouldSkipElement(element) == false &&
					    (!hadChart || !(!SurveyInfo.IsPoll && !IsPreview && questionRenderer.RenderedVisualElements.Any())))
					{
						// FirstQuestionID records the first element actually rendered, not the
						// first one in order.
						if (FirstQuestionID == null)
							FirstQuestionID = element.Id;

						element.Traverse(questionRenderer);
						if (DynamicQuestions.Contains(element.Id))
							_hasDynamicQuestions = true;
					}

				}
				else if (DynamicQuestions.Contains(element.Id))
				{
					questionRenderer.RenderDynamicQuestion(element);
					_hasDynamicQuestions = true;
				}
			}

			// The page counts as empty when neither a visible element nor a hidden field was
			// rendered.
			kernel.EmptyPage = questionRenderer.RenderedVisualElements.Any() == false && questionRenderer.RenderedHiddenFields.Any() == false;

			kernel.CurrentQuestionIdRendered = FirstQuestionID;

			// Hidden fields produced by question rendering go into the same dictionary as the
			// page's own hidden inputs.
			foreach (var hidden in questionRenderer.RenderedHiddenFields)
			{
				AddHiddenInput(hidden.Key, hidden.Value);
			}

			return questionRenderer.RenderedVisualElements.ToArray();
		}

		private ResponsiveQuestionRenderer GetQuestionRenderer()
		{
			// Per-page settings handed to the question renderer. The image size setting is
			// multiplied by 1024, so a setting of 500 becomes 512000.
			var pageContext = new PageContext
			{
				IsAccessible = _currentPageMaster.IsAccessibilityEnabled,
				IsRtl = IsRtl,
				LanguageId = runtimeCtxt.RespondentLangId,
				ValidationSettings = new ValidationSettings
				{
					ValidateRequired = SurveyInfo.ValidateRequired,
					ValidateOther = SurveyInfo.ValidateOtherSpecify
				},
				ImageUploadSettings = new ImageUploadSettings
				{
					MaxImageFileSize = LormeniaCfgSettings.ImageUploadMaxFileSize * 1024,
					MaxImageWidth = LormeniaCfgSettings.ImageUploadMaxWidth,
					MaxImageHeight = LormeniaCfgSettings.ImageUploadMaxHeight
				},
				DynamicQuestionTriggers = DynamicQuestionTriggers,
				DisplayAnswerCodes = kernel.CurrentSurveyChannel == SurveyChannels.Cati && SurveyInfo.DisplayPrecodesInCATI
			};

			var errorProvider = new QuestionErrorProvider(kernel.ErrorManager, runtimeCtxt, runtimeCtxt.RespondentLangId);
			// In-memory generated surveys pass the request's question layout override name. All
			// other surveys pass null.
			var pageMasterName = RequestInfo.IsInMemoryGeneratedSurvey ? RequestInfo.OverrideQuestionLayoutName : null;
			var layoutProvider = new ResponsiveQuestionLayoutProvider(_surveyLayout, _currentPageMaster, pageMasterName);
			var hierarchyApiService = ServiceLocator.Locator.GetService<IHierarchyApiService>();
		
			var questionRenderer = new ResponsiveQuestionRenderer(ResponsiveVersion, ScriptBootstrapper, pageContext, errorProvider, runtimeCtxt, runtimeCtxt, layoutProvider, RenderingMonitor, kernel.Respondent, hierarchyApiService, runtimeCtxt);
		
			return questionRenderer;
		}

		/// <summary>
		/// Telephone elements are skipped outside CATI. Video-capture and image questions are
		/// skipped when the facade reports no media capture support. Subclasses extend this method
		/// to filter further.
		/// </summary>
		protected virtual bool ShouldSkipElement(VisualElement element)
		{
			if (element is Telephone && kernel.CurrentSurveyChannel != SurveyChannels.Cati)
			{
				return true;
			}

			if (element.VisualStmt is QuestionStmt q)
			{
				if (q.QuestionType == QuestionType.VideoCapture || q.QuestionType == QuestionType.Image)
				{
					if (!RenderingFacade.IsMediaCaptureSupported()) return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The buffer is not read afterwards. RenderHiddenInput in this class stores values in
		/// _hiddenInputs rather than in a buffer.
		/// </summary>
		private void AddHiddenInput(string name, string value)
		{
			var buffer = new StringBuffer();
			AddHiddenInput(buffer, name, value, false, false);
		}

		private void AddHiddenInput(string name, int? value)
		{
			var buffer = new StringBuffer();
			AddHiddenInput(buffer, name, value, false, false);
		}

		/// <summary>
		/// System fields are added in a fixed order. Values are stored by name, so a later call for
		/// the same name replaces the earlier value.
		/// </summary>
		protected void AddHiddenInputs()
		{
			// Quick tests carry the page master and question layout override names into the form
			// as hidden fields.
			if (IsQuickTest && !string.IsNullOrEmpty(RequestInfo.OverridePageMasterName))
			{
				AddHiddenInput("__pagemastername", RequestInfo.OverridePageMasterName);
			}

			if (IsQuickTest && !string.IsNullOrEmpty(RequestInfo.OverrideQuestionLayoutName))
			{
				AddHiddenInput("__questionlayoutname", RequestInfo.OverrideQuestionLayoutName);
			}

			RendererCommonSystemFields();

			if (RequestInfo.RedirectCount != null)
				AddHiddenInput("__rc", RequestInfo.RedirectCount);

			if (RequestInfo.RedirectCount != null)
				AddHiddenInput("__rc", RequestInfo.RedirectCount);

			if (executor.CurrentPageMaster != null)
			{
				AddHiddenInput("__pagemasterid", HttpUtil.UrlEncode(executor.CurrentPageMaster.EntityId));
				AddHiddenInput("__theme", HttpUtil.UrlEncode(executor.CurrentPageMaster.Name));
			}

			if (kernel.PanelManager.IsSampleOnlyPanelist)
				AddHiddenInput("__sampleonlystate", ((int)kernel.PanelManager.SampleOnlyState).ToString("d"));

			if (!string.IsNullOrEmpty(RequestInfo.GetString("__panelistid")))
				AddHiddenInput("__panelistid", RequestInfo.GetString("__panelistid"));

			// CATI pages get empty __its and __dialstatus fields and the channel marker. On
			// forward moves they also get the appointment, call transfer and screen recording
			// flags when those apply.
			if (kernel.CurrentSurveyChannel == SurveyChannels.Cati)
			{
				AddHiddenInput("__its", (int?)null);
				AddHiddenInput("__dialstatus", (int?)null);

				if (RequestInfo.IsConsoleExit)
				{
					AddHiddenInput("__consoleExit", "1");
				}

				if (!string.IsNullOrEmpty(runtimeCtxt.QuestionToRedo))
				{
					AddHiddenInput("__redoing", runtimeCtxt.QuestionToRedo);
				}

				AddHiddenInput("__channel", "cati");

				if (kernel.Forward)
				{
					if (kernel.RenderForcedAppointmentFlag)
						AddHiddenInput("__forceappointment", "true");

					if (kernel.CatiCallTransferConfiguration != null)
						AddHiddenInput("__catiCallTransferConfiguration", JsonHelper.ToJson(kernel.CatiCallTransferConfiguration, false));
	
					if (kernel.CatiScreenRecordingEnabled)
						AddHiddenInput("__catiScreenRecordingEnabled", "true");
				}

				if (kernel.IsInEndBlock)
					AddHiddenInput("__isInEndBlock", "true");
			}

			if (runtimeCtxt.ReviewingManager.IsInReviewingMode)
			{
				AddHiddenInput("__reviewing", "1");
			}

			AddHiddenInput("l", runtimeCtxt.RespondentLangId);

			if (_hasDynamicQuestions)
				AddHiddenInput("__hasdq", "1");

			// Final CATI status fields. With a response set, they carry its, the status, and the
			// time from interview start to end in whole seconds, using now when there is no end
			// yet and converting both values to UTC first; a start of 10:00:00 and an end of
			// 10:02:30.9 give 150. Without a response set, they report the remote-killed its
			// value, error, and 0.
			if (kernel.CurrentSurveyChannel == SurveyChannels.Cati)
			{
				string its;
				string interviewEnd = null;
				string interviewDurationSec = null;
				if (kernel.ResponseSet != null)
				{
					its = kernel.Its?.ToString();
					interviewEnd = kernel.Status;
					var end = kernel.InterviewEnd ?? DateTime.Now;
					if (kernel.InterviewStart != null)
					{
						var duration = end.ToUniversalTime() - kernel.InterviewStart.Value.ToUniversalTime();
						interviewDurationSec = ((int)duration.TotalSeconds).ToString();
					}
				}
				else
				{
					its = LormeniaConstants.ITS.REMOTE_KILLED.ToString("d");
					interviewEnd = "error";
					interviewDurationSec = "0";
				}

				AddHiddenInput("__statusFinal", interviewEnd);
				AddHiddenInput("__itsFinal", its);
				AddHiddenInput("__interviewDurationFinal", interviewDurationSec);
			}

			if (kernel.CurrentSurveyChannel == SurveyChannels.Cati && !string.IsNullOrEmpty(runtimeCtxt.CatiSoundFile))
			{
				AddHiddenInput("__soundFileName", runtimeCtxt.CatiSoundFile);
				AddHiddenInput("__autoStartPlaying", runtimeCtxt.CatiAutoStartPlaying ? "true" : "false");
			}

			if (RequestInfo.IsDigitalFeedbackRequest)
			{
				AddHiddenInput("__digital_feedback_ctx", RequestInfo.DigitalFeedbackContext);
				AddHiddenInput("__digital_feedback", "1");
			}
		}

		/// <summary>
		/// Replaces the base buffer output. Values are kept in _hiddenInputs by name, and the
		/// setId, xhtml and buffer arguments are ignored.
		/// </summary>
		public override void RenderHiddenInput(string name, string textValue, bool setId, bool xhtml,
			StringBuffer stringBuffer)
		{
			_hiddenInputs[name] = textValue;
		}

		public string QuoteBegin => "«";

		public string QuoteEnd => "»";

		public IPlaceholder CreatePlaceholder()
		{
			return new TemplatePlaceholder();
		}

		public ISubstitutionElement CreateSubstitutionElement()
		{
			return new TemplateElement();
		}

		public override void QuestionBegin(Question q) { }

		public override DocumentType DocumentType => DocumentType.Html5;

		/// <summary>
		/// The mobile threshold comes from the theme settings of the current page master, or is
		/// 640px when the layout has no responsive settings. The page's auto-submit interval is
		/// parsed from its string form, and any value that is not an integer leaves
		/// AutoNextInterval null.
		/// </summary>
		protected virtual ResponsiveSurveyInfo GetSurveyInfo()
		{
			var mobileThreshold = _surveyLayout.ResposiveLayoutSettings != null ? _surveyLayout.ResposiveLayoutSettings.ThemesSettings[_currentPageMaster.Name].MobileThreshold : "640px";
			int? autoSubmitInterval = null;
			int intInterval;
			if (int.TryParse(FsmPage.AutoSubmitInterval?.ToString(), out intInterval))
			{
				autoSubmitInterval = intInterval;
			}
			
			var surveyComponentUrlProvider = ServiceLocator.Locator.GetService<ISurveyComponentUrlProvider>();
			
			return new ResponsiveSurveyInfo
			{
				SurveyChannel = kernel.CurrentSurveyChannelOverride,
				IsAccessible = _currentPageMaster.IsAccessibilityEnabled,
				MobileThreshold = mobileThreshold,
				Progress = GetProgressInPercent(),
				Language = runtimeCtxt.RespondentLangId,
				IsTest = RequestInfo.SurveyExecutionMode.IsTest(),
				AllowBackNavigation = AllowBackNavigation,
				AllowNextNavigation = AllowNextNavigation,
				DisableValidationBanner = runtimeCtxt.SurveyInfo.DisableValidationBanner,
				Messages = new SurveyMessages
				{
					ToastErrorMessage = kernel.GetResource("WI_ERROR_TOAST").get(runtimeCtxt.RespondentLangId),
					NoResponseMessage = kernel.GetResource("WI_NO_RESPONSE").get(runtimeCtxt.RespondentLangId),
					SearchWatermarkMessage = kernel.GetResource("WI_HIERARCHY_SEARCH").get(runtimeCtxt.RespondentLangId),
					SearchableLoadMoreMessage = kernel.GetResource("WI_SEARCHABLEMULTI_LOADMORE").get(runtimeCtxt.RespondentLangId),
					SearchableSelectedAnswersMessage = kernel.GetResource("WI_SL_SELECTED").get(runtimeCtxt.RespondentLangId),
					SearchableNoResultMessage = kernel.GetResource("WI_SL_NORESULT").get(runtimeCtxt.RespondentLangId)
				},
				Endpoints = new SurveyEndpoints
				{
					ImageUploadEndpoint = surveyComponentUrlProvider.FormatUploadSurveyImageUrl(RequestInfo.Uri, RespondentAuth),
					HierarchyApiEndpoint = surveyComponentUrlProvider.FormatHierarchyLookupUrl(RequestInfo.Uri, RespondentAuth),
					SearchableAnswerListEndpoint = surveyComponentUrlProvider.FormatSearchableAnswerListUrl(RequestInfo.Uri, RespondentAuth)
				},
				TestNavigator = GetTestNavigatorInfo(),
				AutoNext = runtimeCtxt.SurveyInfo.AutoNext,
				AutoNextInterval = autoSubmitInterval
            };
		}

		private bool AllowNextNavigation
		{
			// Next is allowed outside preview for navigation types 0, 2 and 4, except for type 0
			// during a quick test.
			get { return IsPreview == false && !(IsQuickTest && runtimeCtxt.NavigationType == 0) && new[] {2, 4, 0}.Contains(runtimeCtxt.NavigationType); }
		}

		private bool AllowBackNavigation
		{
			// Back is allowed only outside preview and only with navigation type 4.
			get { return IsPreview == false && runtimeCtxt.NavigationType == 4; }
		}

		private TestNavigatorInfo GetTestNavigatorInfo()
		{
			// The test navigator is built only in test-tool mode, when it is not disabled, the
			// request is not a dynamic question callback, and a question map exists. Otherwise the
			// method returns null.
			if (RequestInfo.SurveyExecutionMode != LormeniaConstants.SurveyExecutionMode.TestTool || SurveyInfo.DisableTestNavigator || RequestInfo.IsDynamicQuestionCallback || surveyPackageCacheEntry.SurveyPackage.TestNavigatorQuestionStmtMap == null)
				return null;

			var links = new TestNavigator(ServiceLocator.Locator.GetService<ISurveyLinkService>(), surveyPackageCacheEntry.SurveyPackage.TestNavigatorQuestionStmtMap, SurveyInfo, kernel.RequestInfo, kernel.Respondent);
			var questions = links.GetQuestions();

			// The current question is the GoTo target if one is given, otherwise the first
			// question on the page, otherwise the runtime's current question.
			var currentQuestionId = RequestInfo.GoTo ?? (runtimeCtxt.QuestionsOnCurrentPage.Count > 0 ? (string)runtimeCtxt.QuestionsOnCurrentPage[0] : runtimeCtxt.CurrentQuestionId);
			
			return new TestNavigatorInfo
			{
				Questions = questions.ToArray(),
				CurrentQuestionId = currentQuestionId
			};
		}

		private int? GetProgressInPercent()
		{
			var progressHelper = new ProgressHelper(progressManager, FsmPage, _currentPageMaster, kernel.CallBlockState, kernel.LoopContext, surveyPackageCacheEntry.IsPreview);
			return progressHelper.GetProgressInPercent();
		}
		
		/// <summary>
		/// Built anew on every access. Sid prefers the freshly saved encrypted state bag and falls
		/// back to the request's __sid__ value. The external quick-test key is included only when
		/// the form info provider allows it as authentication.
		/// </summary>
		private SurveyEngineApiAuthentication RespondentAuth
		{
			get
			{
				return new SurveyEngineApiAuthentication
				{
					RespondentId = Kernel.Respondent.RespondentId.ToString(),
					RespondentSid = Kernel.Respondent.Sid,
					Sid = StateBag.SaveEncryptedState() ?? RequestInfo.GetString("__sid__"),
					ExternalQuickTestKey = FormInfoProvider.UseExternalQuickTestKeyAsAuthentication(RequestInfo) ? RequestInfo.ExternalQuickTestKey : null
				};
			}
		}
	}
}
