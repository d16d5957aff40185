/*
 * Turns one survey page into the HTML that touch devices get, and wraps it in JSON for AJAX posts
 * and dynamic question callbacks. The static Render method builds one TouchRenderer per request.
 * That instance shares a TouchRenderingContext with its QuestionRenderer, the touch rendering
 * facade and the grid components. Before any question is written, TransformPage rewrites the
 * page's question list in place. It moves geolocation questions into a hidden list, splits some
 * grids into one question per answer row, and expands 3D grids into start, info, child and end
 * items. RenderQuestions then writes that list and afterwards removes the component and
 * placeholder items, so the question definitions sent to the client no longer include them.
 */
#region

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lormenia.Configuration;
using Lormenia.Extensibility.Sdk.SurveyEngine;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Facade;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Grid3D;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.SelfCompletion;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StrategyFactory;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Framework.Collections;
using GridQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.GridQuestion;
using Answer = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Answer;
using QuestionWithAnswers = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.QuestionWithAnswers;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

#endregion

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch
{
    /// <summary>
    /// Built only through the static Render method, because its constructor is private, so each
    /// request gets a new instance with its own context.
    /// </summary>
    public class TouchRenderer
    {
        private readonly IFormInfo _requestInfo;
        private readonly SurveyPackage _package;
        private readonly MobileLayoutSettings _layoutSettings;
        /// <summary>
        /// Shared with the question renderer and the grid components; TransformPage fills its
        /// HiddenGeolocationQuestions and OtherAnswersIn3DGrid lists, which later rendering steps
        /// read.
        /// </summary>
        private readonly TouchRenderingContext _context;
        private readonly ITouchRenderingFacade _renderingFacade;
        private readonly QuestionRenderer _questionRenderer;
        private readonly SmartBannerProvider _smartBannerProvider;
        /// <summary>
        /// Returns null when there is no page. A dynamic question callback returns the callback
        /// JSON before anything else is rendered. A POST returns a JSON object holding the body
        /// fragment and page data, and a GET returns the full HTML document; both of these also set
        /// the monitor's custom-theme flag.
        /// </summary>
        public static string Render(Kernel kernel, Page page, IFormInfo requestInfo, string gaScript, PageMaster currentPageMaster, SurveyMonitor monitor)
        {
            // With no current page master, the name is null and the mobile layout is looked up
            // with a null name.
            var pageMasterName = currentPageMaster?.EntityId;
            string text = null;

            if (page != null)
            {
                var stringWriter = new StringWriter(new StringBuilder(), CultureInfo.CurrentCulture);
                var w = new IndentedTextWriter(stringWriter);

                var renderer = new TouchRenderer(kernel, requestInfo, kernel.SurveyPackageCacheEntry.SurveyPackage, page, pageMasterName);

                if (requestInfo.IsDynamicQuestionCallback)
                {
                    // This return happens before RenderPage, so the string writer stays unused and
                    // the monitor is not updated for callbacks.
                    return renderer.HandleDynamicCallback(page, requestInfo);
                }
                renderer.RenderPage(w, gaScript);
                text = stringWriter.ToString();
                // The comparison ignores case, and ThemeName was set to "default" whenever the
                // layout had no theme name, so only a layout theme named "custom" in any casing
                // sets the flag.
                monitor.IsCustomMobileTheme = string.Equals(renderer._context.ThemeName, "custom", StringComparison.OrdinalIgnoreCase);

                if (requestInfo.RequestType == RequestType.Post)
                {
                    // RenderPage has run by this point, so page.Questions is the transformed list
                    // with marker items removed, and the hidden geolocation list holds the
                    // questions TransformPage moved out.
                    return JsonHelper.ToJson(
                        new { html = text, isRightToLeft = page.IsRightToLeftLanguage, questions = page.Questions, hiddenGeolocationQuestions = renderer._context.HiddenGeolocationQuestions, autoSubmit = page.AutoSubmit(renderer._context.LayoutSettings), redirect = kernel.Redirect, smartBannerConfig = renderer.GetSmartBannerConfig() }, true);
                }
            }
            return text;
        }

        private TouchRenderer(Kernel kernel, IFormInfo requestInfo, SurveyPackage package, Page page, string pageMasterName)
        {
            _package = package;
            _requestInfo = requestInfo;
            // Layout settings come from the package for the given page master; the context's
            // ThemeName falls back to "default" when the layout has none.
            _layoutSettings = SurveyManager.GetMobileLayoutFromSurveyPackage(_package, pageMasterName);
            _context = new TouchRenderingContext(_package, page)
            {
                HiddenGeolocationQuestions = new List<GeolocationQuestion>(),
                Kernel = kernel,
                LayoutSettings = _layoutSettings,
                IsPreview = _requestInfo.IsPreview,
                IsDynamicCallback = _requestInfo.IsDynamicQuestionCallback,
                DynamicQuestionTrigger = _requestInfo.DynamicQuestionTrigger,
                ThemeName = _layoutSettings.ThemeName ?? "default",
                ThemeId = _layoutSettings.ThemeId,
                IsPost = requestInfo.RequestType == RequestType.Post,
            };
            // The touch rendering strategy supplies form attribute overrides, style sheets and the
            // base script block used later in this class.
            _renderingFacade = ServiceLocator.Locator.GetService<IRenderingStrategyFactory>().CreateTouch();
            _questionRenderer = new QuestionRenderer(_context, _renderingFacade);
			_smartBannerProvider = new SmartBannerProvider(_requestInfo, _context.Kernel.Respondent, _context.Kernel.AvailableSurveyChannels, _package.SurveyInfo.SelfCompletionApp, _package.SurveyInfo.SelfCompletionMultiCompletes);
        }


        /// <summary>
        /// A POST writes only the body content (system fields, questions, hidden navigation); the
        /// document start and end are written only for a full page request.
        /// </summary>
        private void RenderPage(IndentedTextWriter w, string gaScript)
        {
            if (!_context.IsPost)
            {
                RenderPageStart(w, _context.Page);
            }

            _context.Page.RenderSystemFields(w, _requestInfo.ProjectId);
            RenderQuestionsWithWrapper(w);
            RenderHiddenNavigation(w);

            if (!_context.IsPost)
            {
                RenderPageEnd(w, _context.Page, gaScript);
            }
        }

        /// <summary>
        /// Opens html, head and body, then the loader div and the form. The body and form
        /// indentation opened here is closed again in RenderPageEnd.
        /// </summary>
        private void RenderPageStart(IndentedTextWriter w, Page page)
        {
            w.WriteLine("<!doctype html>");
            w.WriteLine("<html>");
            RenderHeader(page, w);
            w.Indent++;
            // Null format arguments print as empty text, so an RTL page with a custom footer gets
            // class "portrait lormenia-rtl custom-footer-enabled" and a plain page gets
            // "portrait". The doubled braces print literal braces in the inline handler.
            w.WriteLine("<body class=\"portrait{0}{1}\" onorientationchange=\"if(typeof survey !== 'undefined'){{survey.checkOrientation(event);}}\">",
                page.IsRightToLeftLanguage ? " lormenia-rtl" : null,
                _context.LayoutSettings.CustomFooterEnabled ? " custom-footer-enabled" : null);
            w.Indent++;
            w.WriteLine("<div class=\"page-loader\">");
            w.Indent++;
            w.WriteLine("<div class=\"loadingbar\"></div>");
            w.Indent--;
            w.WriteLine("</div>");

            RenderFormTag(w);
        }

        /// <summary>
        /// Starts from default form attributes. Any override from the facade replaces the value
        /// under the same key or adds a new one, and values are written as given.
        /// </summary>
        private void RenderFormTag(IndentedTextWriter w)
        {
            var formAttributes = new Dictionary<string, string>
            {
                { "novalidate", "novalidate" },
                { "autocomplete", "off" },
                { "name", "ctlform" },
                { "id", "ctlform" },
                { "action", GetFormAction() },
                { "method", "post" },
            };

            foreach (var formAttributeOverride in _renderingFacade.GetHtmlFormAttributeOverrides())
            {
                formAttributes[formAttributeOverride.Key] = formAttributeOverride.Value;
            }

            var sb = new StringBuilder("<form");

            foreach (var attr in formAttributes)
            {
                sb.AppendFormat(" {0}=\"{1}\"", attr.Key, attr.Value);
            }

            sb.Append(">");

            w.WriteLine(sb);
        }

        /// <summary>
        /// Adds at most one test marker to the post URL, checked in this order: in-memory survey,
        /// external test key, then quick test key. For example, with only ExternalTestKey "ab c"
        /// set, the result is the URL followed by "?__etk=" and the URL-encoded key.
        /// </summary>
        private string GetFormAction()
        {
            var url = _requestInfo.Url;
            var queryParams = new Dictionary<string, string>();

            if (_requestInfo.IsInMemoryGeneratedSurvey)
            {
                queryParams.Add("__inmemorytest", "1");
            }
            else if (!string.IsNullOrEmpty(_requestInfo.ExternalTestKey))
            {
                queryParams.Add("__etk", _requestInfo.ExternalTestKey);
            }
            else if (!string.IsNullOrEmpty(_requestInfo.ExternalQuickTestKey))
            {
                queryParams.Add("__qtkey", _requestInfo.ExternalQuickTestKey);
            }

            if (queryParams.Count == 0)
            {
                return url;
            }
            else
            {
                // Only the values are URL-encoded; the keys are fixed literals.
                var queryString = string.Join("&", queryParams.Select(x => string.Format("{0}={1}", x.Key, HttpUtil.UrlEncode(x.Value))).ToArray());
                return string.Format("{0}?{1}", url, queryString);
            }
        }

        /// <summary>
        /// Closes form and body, then writes the scripts, the analytics script and the optional
        /// frame-breaker script after the body. Its two indent decrements match the two increments
        /// made in RenderPageStart.
        /// </summary>
        private void RenderPageEnd(IndentedTextWriter w, Page page, string gaScript)
        {
            w.WriteLine("</form>");
            w.Indent--;
            w.WriteLine("</body>");
            RenderScripts(w, page);
            w.WriteLine(gaScript);
            if (FrameBreaker.UseFrameBreaker(_package.SurveyInfo, _requestInfo))
            {
                w.Write(FrameBreaker.GetBottomScript());
            }
            w.Indent--;
            w.WriteLine("</html>");
        }

        /// <summary>
        /// Writes the client-side survey settings as JavaScript assignments. survey.setup() comes
        /// last, so every setting is assigned before it runs.
        /// </summary>
        private void RenderScripts(IndentedTextWriter w, Page page)
        {
            // In preview, the window error handler returns true, which keeps script errors from
            // being reported by the browser.
            if (_requestInfo.IsPreview)
            {
                w.WriteLine("<script type=\"text/javascript\">");
                w.WriteLine(" window.onerror = function(){return true;};");
                w.WriteLine("</script>");
            }

            _renderingFacade.RenderScript(w);

            var resources = new Dictionary<string, string>();
            // Each resource text is resolved in the respondent's language and later sent to the
            // client as survey.resourceTexts.
            resources.Add("WI_ERRORMSG_PREFIX", _context.Kernel.GetResource("WI_ERRORMSG_PREFIX").get(_context.Kernel.Respondent.LanguageId));
            resources.Add("WI_SEARCHABLEMULTI_EXLUSIVE_WARNING", _context.Kernel.GetResource("WI_SEARCHABLEMULTI_EXLUSIVE_WARNING").get(_context.Kernel.Respondent.LanguageId));
            resources.Add("WI_TOUCH_INTERNET_CONNECTION_LOST", _context.Kernel.GetResource("WI_TOUCH_INTERNET_CONNECTION_LOST").get(_context.Kernel.Respondent.LanguageId));

            w.WriteLine("<script type=\"text/javascript\">");
            EnumToJson(w, "survey.questionTypes", typeof(QuestionType));
            EnumToJson(w, "survey.surveyStatusCodes", typeof(SurveyPageStatus));
            EnumToJson(w, "survey.validationRules", typeof(ValidationRule));
            EnumToJson(w, "survey.lowerLimitType", typeof(LowerLimitDataType));
            EnumToJson(w, "survey.upperLimitType", typeof(UpperLimitDataType));
            EnumToJson(w, "survey.resourceKey", typeof(StaticResource));

            w.WriteLine("survey.resourceTexts = " + JsonHelper.ToJson(resources, false) + ";");
            // Uses the context page's question list, which by now has been transformed and
            // stripped of component items.
            w.WriteLine("survey.questionDefinitions = " + JsonHelper.ToJson(_context.Page.Questions, true) + ";");
            w.WriteLine("survey.hiddenGeolocationQuestionDefinitions = " + JsonHelper.ToJson(_context.HiddenGeolocationQuestions, false) + ";");
            w.WriteLine("survey.redirectUrl = " + JsonHelper.ToJson(_context.Kernel.Redirect, false) + ";");
            w.WriteLine("survey.debug = " + JsonHelper.ToJson(new DebugInfo().IsDebug, false) + ";");
            w.WriteLine("survey.preview = " + JsonHelper.ToJson(_requestInfo.IsPreview, false) + ";");
            w.WriteLine("survey.quickTest = " + JsonHelper.ToJson(_requestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.QuickTest, false) + ";");
            w.WriteLine("survey.theme = " + JsonHelper.ToJson(_context.ThemeName, false) + ";");
            w.WriteLine("survey.build = " + JsonHelper.ToJson(LormeniaCfgSettings.Build, false) + ";");
            w.WriteLine("survey.autoSubmit = " + JsonHelper.ToJson(page.AutoSubmit(_context.LayoutSettings), false) + ";");
            var imageUploadParams = new
            {
                url = ServiceLocator.Locator.GetService<ISurveyComponentUrlProvider>().FormatUploadSurveyImageUrl(_requestInfo.Uri, null),
                maxFileSize = LormeniaCfgSettings.ImageUploadMaxFileSize * 1024, //local storage is in kb
                maxWidth = LormeniaCfgSettings.ImageUploadMaxWidth,
                maxHeight = LormeniaCfgSettings.ImageUploadMaxHeight
            };
            w.WriteLine("survey.imageUploadParams = " + JsonHelper.ToJson(imageUploadParams, false) + ";");
            w.WriteLine("survey.projectId = " + JsonHelper.ToJson(_requestInfo.ProjectId, false) + ";");
            w.WriteLine("survey.smartBannerConfig = " + JsonHelper.ToJson(GetSmartBannerConfig(), false) + ";");
            w.WriteLine("survey.setup();");
            w.WriteLine("</script>");
        }

		/// <summary>
		/// Returns null when no banner should be shown, and the null is serialized as is into both
		/// the script variable and the POST JSON.
		/// </summary>
		private object GetSmartBannerConfig()
		{
			if (!_smartBannerProvider.ShouldRenderSmartBanner)
			{
				return null;
			}

			const int androidIconImageType = 6;
			const int iosIconImageType = 7;
			// In an interpolated string the doubled braces print a literal "{callback}" in the
			// URL. The r value selects the Android (6) or iOS (7) icon resource.
			var androidAppIconUrl = $"get_resource.aspx?r={androidIconImageType}&callback={{callback}}&v={LormeniaConfiguration.Patch}";
			var iosAppIconUrl = $"get_resource.aspx?r={iosIconImageType}&callback={{callback}}&v={LormeniaConfiguration.Patch}";

			return new
			{
				openAppUrl = _smartBannerProvider.OpenAppUrl,
				androidMinVersion = _smartBannerProvider.MinAndroidVersion,
				androidIconUrl = androidAppIconUrl,
				androidInstallUrl = _smartBannerProvider.AndroidInstallUrl,
				iosMinVersion = _smartBannerProvider.MinIosVersion,
				iosIconUrl = iosAppIconUrl,
				iosInstallUrl = _smartBannerProvider.IosInstallUrl,
				label = _smartBannerProvider.SmartBannerViewModel.AppLabel,
				companyLabel = _smartBannerProvider.SmartBannerViewModel.CompanyLabel,
				icon = _smartBannerProvider.SmartBannerViewModel.AppIconUrl,
				backgroundColor = _smartBannerProvider.SmartBannerViewModel.ButtonBackgroundColor,
				textColor = _smartBannerProvider.SmartBannerViewModel.ButtonTextColor
			};
		}

        /// <summary>
        /// Writes an empty container one indent level deeper than the current level.
        /// </summary>
        private void RenderHiddenNavigation(IndentedTextWriter w)
        {
            w.Indent++;
            w.WriteLine("<div class=\"hiddenNavigation\"></div>");
            w.Indent--;
        }

        /// <summary>
        /// Transforms the question list first, because RenderQuestions relies on the hidden
        /// geolocation list and on the inserted 3D grid items. The wrapper div opened here, and the
        /// multi-question div when there is one, are closed at the end of RenderQuestions.
        /// </summary>
        private void RenderQuestionsWithWrapper(IndentedTextWriter w)
        {
            _context.Page.Questions = TransformPage(_context.Page.Questions);

            w.Indent++;
            w.WriteLine("<div class=\"wrapper wrapper-navigating {0} {1}\">", _context.MultipleQuestionsPerPage ? "multiple-questions-per-page" : "one-question-per-page", _context.LayoutSettings.TopBarVisible ? "visible-top-bar" : "hidden-top-bar");
            if (_context.MultipleQuestionsPerPage)
            {
                w.Indent++;
                // Both format arguments carry a leading space, so the class text gets an extra
                // space before "previous" or "next".
                w.WriteLine("<div class=\"multiple-questions animated current {0} transparent\">", _context.Kernel.RequestInfo.Backward ? " previous" : " next");
                _context.Page.RenderCustomHeader(w, _context);
                _context.Page.RenderTopNavigation(w, 0, _context);
            }
            var removeThese = RenderQuestions(w);
            // Removal runs after rendering is done, since changing the list while its ForEach is
            // running would modify the list being enumerated.
            removeThese.ForEach(toRemove => _context.Page.Questions.Remove(toRemove));
        }

        /// <summary>
        /// Renders the hidden geolocation questions first, then each item of the transformed list.
        /// 3D grid components render themselves, and placeholder items emit an empty div only
        /// outside callbacks. An ordinary question that some dynamic trigger targets is wrapped in
        /// a placeholder div. Component and placeholder items are returned so the caller can remove
        /// them.
        /// </summary>
        private List<Question> RenderQuestions(IndentedTextWriter w)
        {
            _context.HiddenGeolocationQuestions.ForEach(question => question.Render(w));
            var removeThese = new List<Question>();
            // This is a deferred query, so the trigger sets are read again for every question
            // checked.
            var triggers = _context.DynamicQuestionTriggers.Select(t => t.Value);
            _context.Page.Questions.ForEach(question =>
            {
                // A question counts as dynamic when its id appears in any trigger set; questions
                // with an empty id never do.
                var isDynamicQuestionWithTriggers = !string.IsNullOrEmpty(question.QuestionId) && triggers.Any(s => s.Contains(question.QuestionId));
                var renderPlaceholder = !_context.IsDynamicCallback && isDynamicQuestionWithTriggers;
                if (question is IGrid3DComponent)
                {
                    ((IGrid3DComponent)question).RenderComponent(w, _context);
                    removeThese.Add(question);
                }
                else if (question is DynamicQuestionPlaceholder)
                {
                    if (!_context.IsDynamicCallback)
                    {
                        w.Indent++;
                        w.WriteLine("<div id=\"{0}_placeholder\" data-questionid=\"{0}\" class=\"dq-placeholder\"></div>", question.QuestionId);
                        w.WriteLine();
                        w.Indent--;
                    }
                    removeThese.Add(question);
                }
                else
                {
                    if (renderPlaceholder)
                    {
                        w.Indent++;
                        w.WriteLine("<div id=\"{0}_placeholder\" data-questionid=\"{0}\" class=\"dq-placeholder\">", question.QuestionId);
                    }

                    _questionRenderer.Render(w, question);

                    if (renderPlaceholder)
                    {
                        w.Indent--;
                        w.WriteLine("</div>");
                    }
                }
            });

            if (_context.MultipleQuestionsPerPage)
            {
                _context.Page.RenderProgress(w, "bottom-progress");
                // The navigation index is the last position in the list as it stands here, before
                // the component and placeholder items are removed.
                _context.Page.RenderBottomNavigation(w, _context.Page.Questions.Count - 1, _context);
                _context.Page.RenderCustomFooter(w, _context);
                w.WriteLine("</div>");
                w.Indent--;
            }
            // Closes the wrapper div opened in RenderQuestionsWithWrapper.
            w.WriteLine("</div>");
            w.Indent--;

            return removeThese;
        }

        /// <summary>
        /// Rewrites the list in place and returns that same list. New items are always inserted
        /// before the original question, which is then removed. The index is then stepped back, so
        /// the loop goes on at the first inserted item, or at the next item when nothing was
        /// inserted.
        /// </summary>
        private List<Question> TransformPage(List<Question> questions)
        {
            TransferPageErrors(questions);
            int qIdx = 0;
            // Taken as an array once, because the list of triggers does not change during the
            // loop.
            Set<string>[] triggers = _context.DynamicQuestionTriggers.Select(t => t.Value).ToArray();
            for (; qIdx < questions.Count; qIdx++)
            {
                bool moveToPageLevel = false;
                Question question = questions[qIdx];

                bool isDynamicQuestionWithTriggers = !string.IsNullOrEmpty(question.QuestionId) && triggers.Any(s => s.Contains(question.QuestionId));
                bool addPlaceholder = !_context.IsDynamicCallback && isDynamicQuestionWithTriggers;
                int newQIdx = qIdx;

                switch (question.QuestionType)
                {
                    case QuestionType.Geolocation:

                        // A geolocation question is moved out only when the list holds more than
                        // one item at that moment. As the single question of a page, or of a
                        // callback, it stays in place.
                        if (questions.Count > 1)
                        {
                            moveToPageLevel = true;
                            _context.HiddenGeolocationQuestions.Add(question as GeolocationQuestion);
                        }
                        break;

                    case QuestionType.Grid:

                        GridQuestion grid = (GridQuestion)question;
                        // Grids are split only in one-question-per-page mode without single-page
                        // grids, and only when the grid itself asks to be split.
                        if (!_context.MultipleQuestionsPerPage && !_context.SinglePageGrids && grid.SplitAcrossPages())
                        {
                            moveToPageLevel = true;
                            newQIdx = InsertSplitGrid(newQIdx, questions, grid);
                        }

                        break;

                    case QuestionType.Grid3D:
                    case QuestionType.Mobile3DGrid:

                        // Example for a 3D grid with two child questions and no placeholder:
                        // Start, Info, child 1, child 2 and End are inserted ahead of it, and the
                        // grid itself is then removed. With a placeholder, the list gains
                        // PlaceholderStart before these items and PlaceholderEnd after them.
                        moveToPageLevel = true;
                        Grid3DQuestion grid3D = (Grid3DQuestion)question;
                        if (addPlaceholder)
                        {
                            questions.Insert(newQIdx, new Grid3DPlaceholderStart() { QuestionId = grid3D.QuestionId });
                            newQIdx++;
                        }
                        questions.Insert(newQIdx, new Grid3DStart() { QuestionId = grid3D.QuestionId });
                        newQIdx++;
                        newQIdx = Insert3DGridInfo(newQIdx, questions, grid3D);
                        newQIdx = Transfer3DGridQuestions(newQIdx, questions, grid3D);
                        questions.Insert(newQIdx, new Grid3DEnd() { QuestionId = grid3D.QuestionId });
                        newQIdx++;
                        if (addPlaceholder)
                        {
                            questions.Insert(newQIdx, new Grid3DPlaceholderEnd() { QuestionId = grid3D.QuestionId });
                            newQIdx++;
                        }
                        break;
                }

                // Trace for [A, Geo, B] with qIdx at 1: Geo is removed, leaving [A, B]. qIdx drops
                // to 0, and the loop increment brings it back to 1, so B is checked next.
                if (moveToPageLevel)
                {
                    questions.Remove(question);
                    newQIdx--;
                    qIdx--;
                }
            }
            return questions;
        }

        /// <summary>
        /// Copies page-level errors onto the first question only, and does nothing when the list is
        /// empty. Each error is inserted at the front, so page errors [E1, E2] ahead of question
        /// errors [Q] give [E2, E1, Q].
        /// </summary>
        private void TransferPageErrors(IEnumerable<Question> questions)
        {
            if (_context.Page.Errors != null)
            {
                var question = questions.FirstOrDefault();
                if (question != null)
                {
                    question.Errors = question.Errors ?? new List<QuestionError>();
                    foreach (var err in _context.Page.Errors)
                    {
                        question.Errors.Insert(0, err);
                    }
                }
            }
        }

        /// <summary>
        /// Adds an info item carrying the 3D grid's title, text and instructions, with the id
        /// suffix "__info__". It returns the index just after that item.
        /// </summary>
        private int Insert3DGridInfo(int currIdx, List<Question> questions, Grid3DQuestion grid3D)
        {
            questions.Insert(
                currIdx,
                new InfoQuestion
                {
                    Title = grid3D.Title,
                    Text = grid3D.Text,
                    Instructions = grid3D.Instructions,
                    QuestionType = QuestionType.Info,
                    QuestionId = grid3D.QuestionId + "__info__"
                });
            currIdx++;
            return currIdx;
        }

        /// <summary>
        /// Inserts one single-row grid question per non-header answer. A header answer is not
        /// inserted itself; it becomes the Header of every later row until another header appears.
        /// The lambda advances the captured currIdx, so the returned value is the index just after
        /// the last inserted row.
        /// </summary>
        private int InsertSplitGrid(int currIdx, List<Question> questions, GridQuestion grid)
        {
            HeaderAnswer header = null;

            grid.Answers.ForEach(answer =>
                {
                    var headerAnswer = answer as HeaderAnswer;
                    if (headerAnswer != null)
                    {
                        header = headerAnswer;
                        return;
                    }

                    // A row is required only when the grid is required and that answer has no
                    // Other field.
                    var anyPrevToDisplay = grid.Required && answer.Other == null;

                    // Errors, validations, scales and trigger targets are assigned by reference,
                    // so every row refers to the grid's own objects. Row ids are the grid id, an
                    // underscore and the answer code, such as "Q5_3".
                    var splitGridQuestion = new SplitGridQuestion
                    {
                        QuestionType = QuestionType.Grid,
                        Title = grid.Title,
                        Text = grid.Text,
                        StarRating = grid.StarRating,
                        Instructions = grid.Instructions,
                        Errors = grid.Errors,
                        ReadOnly = grid.ReadOnly,
                        QuestionId = grid.QuestionId + "_" + answer.Code,
                        Required = anyPrevToDisplay,
                        Validations = grid.Validations,
                        Scales = grid.Scales,
                        Answers = new List<Answer>()
                        {
                            answer
                        },
                        TriggerTargets = grid.TriggerTargets,
                        Header = header,
                        UseImagesInAnswers = grid.UseImagesInAnswers,
                        AnswerImagesSettings = grid.AnswerImagesSettings,
                    };

                    questions.Insert(currIdx, splitGridQuestion);
                    currIdx++;
                });

            return currIdx;
        }

        /// <summary>
        /// Inserts each child question of the 3D grid at the current index and gives it the
        /// parent's title. For children that have answers, the parent's answers are matched by
        /// position. A parent answer with an Other field has that field copied onto the first such
        /// child only, while the matching answer of every such child is recorded in
        /// OtherAnswersIn3DGrid.
        /// </summary>
        private int Transfer3DGridQuestions(int currIdx, List<Question> questions, Grid3DQuestion grid3D)
        {
            var firstQuestion = true;

            foreach (var currQuestion in grid3D.Questions)
            {
                QuestionWithAnswers qwa = currQuestion as QuestionWithAnswers;
                if (qwa != null)
                {
                    var aIdx = 0;
                    grid3D.Answers.ForEach(answer =>
                    {
                        if (answer.Other != null)
                        {
                            if (firstQuestion)
                            {
                                // Indexing by the parent's answer position requires each child to
                                // have at least as many answers as the parent; fewer answers would
                                // throw ArgumentOutOfRangeException.
                                qwa.Answers[aIdx].Other = answer.Other;
                            }
                            _context.OtherAnswersIn3DGrid.Add(qwa.Answers[aIdx]);
                        }

                        aIdx++;
                    });

                    firstQuestion = false;
                    qwa.TriggerTargets = grid3D.TriggerTargets;
                }
                currQuestion.Title = grid3D.Title;
                questions.Insert(currIdx, currQuestion);
                currIdx++;
            }

            return currIdx;
        }

        /// <summary>
        /// Writes a JavaScript assignment of the enum's JSON form to the given variable name.
        /// </summary>
        private void EnumToJson(IndentedTextWriter w, string jsonName, Type type)
        {
            w.WriteLine(jsonName + " = " + JsonHelper.EnumToJson(type));
        }

        /// <summary>
        /// Renders each non-placeholder question on its own through TransformPage, so the page's
        /// errors are copied onto every one of them and a geolocation question is never moved out.
        /// In a callback, placeholder wrappers and markers are not added. The results are keyed by
        /// question id, and a duplicate id makes Dictionary.Add throw.
        /// </summary>
        private string HandleDynamicCallback(Page page, IFormInfo requestInfo)
        {
            Dictionary<string, object> questions = new Dictionary<string, object>();
            page.Questions.FindAll(q => q.QuestionType != QuestionType.DynamicQuestionPlaceholder).ForEach(q =>
            {
                var stringWriter = new StringWriter(new StringBuilder(), CultureInfo.CurrentCulture);
                var w = new IndentedTextWriter(stringWriter);
                var transformedQuestions = TransformPage(new List<Question>(new[] { q }));
                transformedQuestions.ForEach(question =>
                {
                    if (question is IGrid3DComponent)
                    {
                        ((IGrid3DComponent)question).RenderComponent(w, _context);
                    }
                    else
                    {
                        _questionRenderer.Render(w, question);
                    }
                });
                // ctlIds lists the rendered items that are not 3D grid components, meaning the
                // real questions produced for this question.
                questions.Add(q.QuestionId, new { id = q.QuestionId, html = stringWriter.ToString(), ctlIds = transformedQuestions.FindAll(rq => !(rq is IGrid3DComponent)) });
            });

            // Reports an error only when one of the page's errors belongs to the question that
            // triggered the callback.
            var hasError = page.Errors != null && page.Errors.Exists(e => e.QuestionId == requestInfo.DynamicQuestionTrigger);
            return JsonHelper.ToJson(new
            {
                questions = questions.Values,
                hasError
            }, true);

        }

        /// <summary>
        /// Writes the head one level deeper and keeps the increments and decrements balanced. The
        /// survey title is written as given, and the frame breaker, when active, sets its response
        /// header and writes its head script.
        /// </summary>
        private void RenderHeader(Page page, IndentedTextWriter w)
        {
            w.Indent++;
            w.WriteLine("<head>");
            w.Indent++;
            w.WriteLine("<meta name=\"robots\" content=\"noindex\" />");
            w.WriteLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">");
            w.WriteLine("<meta name=\"viewport\" content=\"initial-scale=1.0, maximum-scale=1.0, minimum-scale=1.0, user-scalable=no, width=device-width\">");
            w.WriteLine("<title>" + page.SurveyTitle + "</title>");
            RenderStyleSheets(w);
            if (FrameBreaker.UseFrameBreaker(_package.SurveyInfo, _requestInfo))
            {
                FrameBreaker.SetResponseHeader();
                w.Write(FrameBreaker.GetHeaderScript());
            }
            w.Indent--;
            w.WriteLine("</head>");
            w.Indent--;
        }

        /// <summary>
        /// Writes a link for each id and URL pair from the facade. In preview the custom style
        /// block is always written, giving an element with id ss__custom even without custom CSS.
        /// Its content is the custom CSS only when CustomCssEnabled is set, and otherwise an empty
        /// line.
        /// </summary>
        private void RenderStyleSheets(IndentedTextWriter w)
        {
            foreach (var styleSheet in _renderingFacade.GetStyleSheets(_requestInfo, _layoutSettings, _package.Version))
            {
                RenderStyleSheetLink(w, styleSheet.Key, styleSheet.Value);
            }

            if (_requestInfo.IsPreview || !string.IsNullOrEmpty(_layoutSettings.CustomCss))
            {
                w.WriteLine("<style id=\"ss__custom\" type=\"text/css\">");
                w.WriteLine(_layoutSettings.CustomCssEnabled ? _layoutSettings.CustomCss : string.Empty);
                w.WriteLine("</style>");
            }
        }

        private void RenderStyleSheetLink(TextWriter w, string id, string url)
        {
            w.WriteLine("<link rel=\"stylesheet\" id=\"{0}\" type=\"text/css\" media=\"screen\" href=\"{1}\" />", id, url);
        }
    }
}
