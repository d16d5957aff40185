/*
 * Drives a survey interview inside a mobile web view. It turns URLs the page loads into form
 * requests, runs the survey engine on them, and raises events that carry page HTML,
 * end-of-interview reasons or device actions such as uploads, playback and geolocation. Each
 * request goes from ConstructInprocFormInfo to RunSurveyManagerAndReturnHtml to RunSurveyManager,
 * which follows internal redirects recursively and records an end reason in shared state that the
 * caller turns into InterviewEnd. Language, rendering mode, loop context and navigation type carry
 * over from one request into the next form. RenderFirstPage is expected to run first: it fixes the
 * initial rendering mode, and its run fills the CurrentRespondentInfo that Redo reads.
 */
using System;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.Authoring.InterviewHistory;
using Lormenia.Extensibility.Sdk.SurveyEngine;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;

namespace Lormenia.SurveyEngine.Mobile.Handlers
{
    public class SurveyPageHandler
    {
        /// <summary>
        /// Cap on consecutive internal redirects within one request; reaching it ends the interview
        /// with RedirectLoop instead of recursing further.
        /// </summary>
        private const int MAX_REDIRECT_ALLOWED = 10;

        private readonly string _projectId;
        private readonly int _appLanguageId;
        /// <summary>
        /// Starts at the requested language and is replaced when a request carries an "l" parameter
        /// or the engine reports another language; each change raises LanguageChanged.
        /// </summary>
        private int _currentLanguageId;
        private readonly SurveyExecutionMode _executionMode;
        /// <summary>
        /// Navigation type of the last run that did not end the interview; passed with the HTML in
        /// SurveyPageReady.
        /// </summary>
        private NavigationType _currentNavigationType;
        private RespondentStatus _respondentStatus;
        /// <summary>
        /// Counts internal redirects; reset to zero at the start of RunSurveyManagerAndReturnHtml,
        /// so the cap applies to each request separately.
        /// </summary>
        private int _numOfTimeRedirect;
        /// <summary>
        /// Loop context of the latest engine run, copied into the upload and code-capture event
        /// args.
        /// </summary>
        private string _currentLoopContext;
        private readonly int _interviewerId;
        private readonly Data.Model.Respondent _openedRespondent;
        /// <summary>
        /// Rendering mode for the next form; replaced whenever a request carries "__rm".
        /// </summary>
        private SurveyPageRenderingMode _currentRenderingMode;
        /// <summary>
        /// Mode of the first page, passed with every later form alongside the current mode.
        /// </summary>
        private SurveyPageRenderingMode _initialRenderingMode;
        /// <summary>
        /// Set by RunSurveyManager when a run pauses, exits, redirects externally, redirects too
        /// often or throws; null means the interview goes on. Cleared at the start of each request.
        /// </summary>
        private InterviewEndReason? _interviewEndReason;

        private readonly FileLibraryUrlsNormalizer _fileLibraryUrlsNormalizer;
        private readonly UploadedMediaUrlsNormalizer _uploadedMediaUrlsNormalizer;
        private readonly ISurveyEngineLogger _logger;

        public event Action<InterviewEndReason> InterviewEnd;
        public event Action<string, NavigationType> SurveyPageReady;
        public event Action<string> JavascripCallback;
        public event Action<ImageUploadEventArgs> ImageUpload;
        public event Action<int> LanguageChanged;
        public event Action<String> Geolocation;
        public event Action DomReady;
        public event Action<string> MailTo;
        public event Action<string, bool> PlayVideo;
        public event Action<string, bool> PlayAudio;
        public event Action<VideoUploadEventArgs> VideoUpload;
        public event Action<AudioUploadEventArgs> AudioUpload;
        public event Action<CodeCaptureEventArgs> CodeCapture;
        public event Action Print;
        public event Action<string> OpenWebView;

        /// <summary>
        /// Serialises ProcessAjaxUrl calls; the engine run itself locks on the handler instance.
        /// </summary>
        private readonly object _lockObject = new object();

        protected virtual void OnInterviewEnd(InterviewEndReason message)
        {
            this.InterviewEnd?.Invoke(message);
        }
        protected virtual void OnSurveyPageReady(string html, NavigationType navigationType)
        {
            SurveyPageReady?.Invoke(html, navigationType);
        }

        protected virtual void OnJavascripCallback(string js)
        {
            JavascripCallback?.Invoke(js);
        }

        protected virtual void OnImageUpload(ImageUploadEventArgs eventArgs)
        {
            ImageUpload?.Invoke(eventArgs);
        }

        protected virtual void OnLanguageChanged()
        {
            LanguageChanged?.Invoke(_currentLanguageId);
        }

        protected virtual void OnGeolocation(string questionID)
        {
            Geolocation?.Invoke(questionID);
        }

        protected virtual void OnDomReady()
        {
            DomReady?.Invoke();
        }

        protected virtual void OnMailTo(string mailUrl)
        {
            MailTo?.Invoke(mailUrl);
        }

        protected virtual void OnPlayVideo(string videoUrl, bool externalApp)
        {
            // File-library conversion runs first and uploaded-media conversion second, so
            // listeners receive the URL after both.
            videoUrl = _fileLibraryUrlsNormalizer.ConvertFileLibraryUrlToAbsolute(videoUrl);
            videoUrl = _uploadedMediaUrlsNormalizer.ConvertUploadedMediaUrlToAbsolute(videoUrl);
            PlayVideo?.Invoke(videoUrl, externalApp);
        }

        protected virtual void OnPlayAudio(string audioUrl, bool externalApp)
        {
            audioUrl = _fileLibraryUrlsNormalizer.ConvertFileLibraryUrlToAbsolute(audioUrl);
            audioUrl = _uploadedMediaUrlsNormalizer.ConvertUploadedMediaUrlToAbsolute(audioUrl);
            PlayAudio?.Invoke(audioUrl, externalApp);
        }

        public CurrentRespondentInfo CurrentRespondentInfo { get; private set; }
        public SurveyExecutionMode ExecutionMode
        {
            get { return this._executionMode; }
        }

        public SurveyPageHandler(SurveyEngineWebViewParameters parameters, ISurveyEngineLogger logger)
        {
            this._projectId = parameters.ProjectId;
            this._appLanguageId = parameters.AppLanguageId;
            this._currentLanguageId = parameters.LanguageId;
            this._executionMode = parameters.SurveyExecutionMode;
            this._interviewerId = parameters.InterviewerId;
            _openedRespondent = parameters.OpenedRespondent;
            _respondentStatus = parameters.RespondentStatus;
            _fileLibraryUrlsNormalizer = new FileLibraryUrlsNormalizer();
            _uploadedMediaUrlsNormalizer = new UploadedMediaUrlsNormalizer();
            _logger = logger;
        }

        /// <summary>
        /// Builds a GET form that uses the given mode as both current and initial rendering mode,
        /// runs the engine and raises SurveyPageReady; the HTML is null if the interview ended in a
        /// redirect loop.
        /// </summary>
        public void RenderFirstPage(SurveyPageRenderingMode renderingMode)
        {
            var form = new InprocFormInfo(this._projectId, this._executionMode, RequestType.GET,
                 _appLanguageId, _currentLanguageId, true, _interviewerId, _openedRespondent);

            form.SetPageRenderingMode(renderingMode, renderingMode);
            _initialRenderingMode = form.InitialRenderingMode;
            _currentRenderingMode = form.SurveyPageRenderingMode;

            // Only postponed or incomplete respondents get "__enter"=1 in the first request.
            if (_respondentStatus == RespondentStatus.Postponed || _respondentStatus == RespondentStatus.Incomplete)
                form.InsertRequestInfo("__enter", "1");

            CapiSurveyManager un;
            var html = RunSurveyManagerAndReturnHtml(form, out un);
            OnSurveyPageReady(html, _currentNavigationType);
        }

        /// <summary>
        /// Runs one request from a clean state. When an end reason was recorded, it raises
        /// InterviewEnd and returns early, skipping the updates to navigation type, respondent info
        /// and language. Returns null only for a redirect loop.
        /// </summary>
        private string RunSurveyManagerAndReturnHtml(InprocFormInfo pageForm, out CapiSurveyManager surveyManager)
        {
            _numOfTimeRedirect = 0;
            _interviewEndReason = null;

            surveyManager = RunSurveyManager(pageForm);

            var html = surveyManager.ResultHtml;

            //This is a redirect in an iframe, outside of iframe we return empty string
            if (surveyManager.IsExternalRedirect && pageForm.RequestType == RequestType.POST)
                html = JsonHelper.ToJson(new { location = "", target = "", source = "", href = "/" }, false);

            //Whenever we end the interview
            if (_interviewEndReason != null)
            {
                // InterviewEnd fires before the HTML is returned, so listeners get it before any
                // SurveyPageReady raised by the caller.
                OnInterviewEnd(_interviewEndReason.Value);

                if (_interviewEndReason == InterviewEndReason.RedirectLoop)
                    return null;

                return html;
            }

            _currentNavigationType = surveyManager.NavigationType;

            //if current respondent info is null, pass value from survey manager to current respondent info object
            if (CurrentRespondentInfo == null)
                CurrentRespondentInfo = new CurrentRespondentInfo
                {
                    RespondentId = surveyManager.RespondentId.Value,
                    ResponseId = surveyManager.ResponseId,
                    RespondentSid = surveyManager.RespondentSid,
                };

            // Picks up a language switch made by the survey itself: if the current language is 1
            // and the engine reports 2, the field becomes 2 and LanguageChanged fires once.
            if (_currentLanguageId != surveyManager.LanguageId)
            {
                _currentLanguageId = surveyManager.LanguageId;
                OnLanguageChanged();
            }

            return html;
        }

        /// <summary>
        /// Runs the engine once and classifies the outcome in order: exception, postponed, exit,
        /// external redirect, internal redirect. An internal redirect is followed by parsing its
        /// query into a new form and recursing. The counter starts at 0, so nine redirects are
        /// followed and the tenth ends the interview instead.
        /// </summary>
        private CapiSurveyManager RunSurveyManager(InprocFormInfo pageForm)
        {
            CapiSurveyManager surveyMgr = new CapiSurveyManager();

            // Once an end reason is recorded, no further run happens and a manager that has not
            // run is returned.
            if (_interviewEndReason != null)
                return surveyMgr;

            try
            {
                //Do not allow concurrent runs
                lock (this)
                {
                    surveyMgr.Run(pageForm);
                }
            }
            catch (Exception ex)
            {
                // Any engine failure is logged and turned into an InternalError end, so callers
                // see InterviewEnd rather than an exception.
                _logger?.LogSurveyEngineEvent($"Internal Error: {ex.Message}", ex);
                _interviewEndReason = InterviewEndReason.InternalError;
                return surveyMgr;
            }

            // Recorded before the state checks, so it reflects the latest run even when the
            // interview ends.
            _currentLoopContext = surveyMgr.LoopContext;

            if (surveyMgr.IsPostponedState)
            {
                _interviewEndReason = InterviewEndReason.Pause;
                return surveyMgr;
            }

            if (surveyMgr.IsExitState)
            {
                _interviewEndReason = InterviewEndReason.Normal;
                return surveyMgr;
            }

            if (surveyMgr.IsExternalRedirect)
            {
                _interviewEndReason = InterviewEndReason.ExternalRedirect;
                return surveyMgr;
            }

            if (surveyMgr.IsInternalRedirect)
            {
                if (++_numOfTimeRedirect >= MAX_REDIRECT_ALLOWED)
                {
                    _interviewEndReason = InterviewEndReason.RedirectLoop;
                    return surveyMgr;
                }

                var dic = UrlParser.ExtractQueryValues(surveyMgr.RedirectString);
                // Redirects keep the original request type and always count as forward.
                var form = ConstructInprocFormInfo(dic, true, pageForm.RequestType);
                return RunSurveyManager(form);
            }

            return surveyMgr;
        }

        /// <summary>
        /// Builds a POST form from the page parameters and runs it; isForward false marks backward
        /// navigation.
        /// </summary>
        private string Navigate(IReadOnlyDictionary<string, string> dic, bool isForward)
        {
            var form = ConstructInprocFormInfo(dic, isForward, RequestType.POST);
            CapiSurveyManager un;
            return RunSurveyManagerAndReturnHtml(form, out un);
        }

        /// <summary>
        /// Applies any "l" language before the form captures the current language, copies every
        /// parameter into the form, then takes the rendering mode from "__rm" before setting it on
        /// the form.
        /// </summary>
        private InprocFormInfo ConstructInprocFormInfo(IReadOnlyDictionary<string, string> dic, bool isForward, RequestType requestType)
        {
            // Must precede the constructor, which reads _currentLanguageId as it stands.
            TryToGetLanguageFromRequestParameters(dic);
            var form = new InprocFormInfo(this._projectId, this._executionMode, requestType,
                _appLanguageId, _currentLanguageId, isForward, _interviewerId, _openedRespondent);

            foreach (var keyValuePair in dic)
                form.InsertRequestInfo(keyValuePair.Key, keyValuePair.Value);

            if (dic.ContainsKey("__rm"))
                _currentRenderingMode = (SurveyPageRenderingMode)Convert.ToInt32(dic["__rm"]);

            form.SetPageRenderingMode(_currentRenderingMode, _initialRenderingMode);

            return form;
        }

        /// <summary>
        /// Does nothing for null parameters, a missing or empty "l", or the language already in
        /// use. Otherwise it switches language and raises LanguageChanged. A non-numeric value
        /// makes int.Parse throw.
        /// </summary>
        private void TryToGetLanguageFromRequestParameters(IReadOnlyDictionary<string, string> requestParameters)
        {
            if (requestParameters == null || !requestParameters.ContainsKey("l"))
                return;

            var language = requestParameters["l"];
            if (string.IsNullOrEmpty(language))
                return;

            var languageValue = int.Parse(language, System.Globalization.CultureInfo.InvariantCulture);
            if (languageValue == _currentLanguageId)
                return;

            _currentLanguageId = languageValue;
            OnLanguageChanged();
        }

        public bool ProcessUrl(string url)
        {
            // Parsed once and shared by every branch below.
            var paramsDictionary = UrlParser.ExtractQueryValues(url);

            if (url.StartsWith("mailto:"))
            {
                OnMailTo(url);
                return false;
            }

            if (url.StartsWith("mobile://geo"))
            {
                OnGeolocation(paramsDictionary["qid"]);
                return true;
            }

            if (url.StartsWith("mobile://domready"))
            {
                OnDomReady();
                return true;
            }

            // Upload types other than image, video and audio fall through to the later checks.
            if (url.StartsWith("mobile://upload") && paramsDictionary["qid"] != null)
            {
                if (paramsDictionary["type"] == "image")
                {
                    var e = new ImageUploadEventArgs
                    {
                        QuestionId = paramsDictionary["qid"],
                        LoopContext = _currentLoopContext,
                        CameraOnly = paramsDictionary["cameraOnly"] == "true"
                    };
                    OnImageUpload(e);
                    return true;
                }

                if (paramsDictionary["type"] == "video")
                {
                    // Duration limits are read from the query and converted to whole seconds.
                    var e = new VideoUploadEventArgs
                    {
                        QuestionId = paramsDictionary["qid"],
                        LoopContext = _currentLoopContext,
                        MinDurationInSeconds = Convert.ToInt32(paramsDictionary["minDurationInSeconds"]),
                        MaxDurationInSeconds = Convert.ToInt32(paramsDictionary["maxDurationInSeconds"])
                    };
                    OnVideoUpload(e);
                    return true;
                }

                if (paramsDictionary["type"] == "audio")
                {
                    var e = new AudioUploadEventArgs
                    {
                        QuestionId = paramsDictionary["qid"],
                        LoopContext = _currentLoopContext,
                        MinDurationInSeconds = Convert.ToInt32(paramsDictionary["minDurationInSeconds"]),
                        MaxDurationInSeconds = Convert.ToInt32(paramsDictionary["maxDurationInSeconds"])
                    };
                    OnAudioUpload(e);
                    return true;
                }
            }

            if (url.StartsWith("mobile://play"))
            {
                // Defaults to true when the parameter is absent; when it is present, only the
                // exact string "true" counts.
                bool externalApp = paramsDictionary.ContainsKey("externalApp") ? paramsDictionary["externalApp"] == "true" : true;

                // A URL carrying both video and audio plays only the video.
                if (paramsDictionary.ContainsKey("video"))
                {
                    OnPlayVideo(paramsDictionary["video"], externalApp);
                    return true;
                }

                if (paramsDictionary.ContainsKey("audio"))
                {
                    OnPlayAudio(paramsDictionary["audio"], externalApp);
                    return true;
                }
            }

            if (url.StartsWith("mobile://codecapture") && paramsDictionary["qid"] != null)
            {
                var e = new CodeCaptureEventArgs
                {
                    QuestionId = paramsDictionary["qid"],
                    LoopContext = _currentLoopContext,
                };
                OnCodeCapture(e);
                return true;
            }

            if (url.StartsWith("mobile://print"))
            {
                OnPrint();
                return true;
            }

            if (url.StartsWith("mobile://openwebview"))
            {
                OnOpenWebView(paramsDictionary["url"]);
                return true;
            }

            // Dynamic updates run the engine forward but raise no SurveyPageReady, so the shown
            // page is not replaced.
            if (paramsDictionary.ContainsKey("__dynamicUpdate"))
            {
                Navigate(paramsDictionary, true);
                return true;
            }

            // Either the plain key or its ".x" variant triggers back navigation.
            if (paramsDictionary.ContainsKey("__bck") || paramsDictionary.ContainsKey("__bck.x"))
            {
                var html = Navigate(paramsDictionary, false);
                OnSurveyPageReady(html, _currentNavigationType);
                return true;
            }

            // && binds tighter than ||, so this goes forward when both r and s are present, or
            // when __sid__ is present alone.
            if (paramsDictionary.ContainsKey("r") && paramsDictionary.ContainsKey("s") || paramsDictionary.ContainsKey("__sid__"))
            {
                var html = Navigate(paramsDictionary, true);
                OnSurveyPageReady(html, _currentNavigationType);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs the engine, then picks the single searchable multi question whose
        /// "&lt;id&gt;-filter" value is present in the current form and returns it as JSON. If none
        /// matches, it throws with the title of an "Internal_" info question, or with a generic
        /// message.
        /// </summary>
        public string ProcessSearchableMultiUrl(string url)
        {
            var paramsDictionary = UrlParser.ExtractQueryValues(url);
            var form = ConstructInprocFormInfo(paramsDictionary, true, RequestType.POST);
            form.SetSearchableMultiUrl();
            CapiSurveyManager surveyManager;
            RunSurveyManagerAndReturnHtml(form, out surveyManager);

            var question = surveyManager.Page.Questions.OfType<SearchableMultiQuestion>().SingleOrDefault(q => FormInfoProvider.CurrentFormInfo.GetString(q.QuestionId + "-filter") != null);

            if (question == null)
            {
                var iq = surveyManager.Page.Questions.OfType<InfoQuestion>().SingleOrDefault(q => q.QuestionId.StartsWith("Internal_"));
                throw new SurveyEngineException(iq == null ? "Question not found." : iq.Title);
            }

            var responseObj = new SurveyQuestionResponse { SurveyQuestion = question };
            var result = JsonHelper.ToJson(responseObj, true);
            string callback;
            // With callback "cb" the result becomes cb({...}).
            if (paramsDictionary.TryGetValue("callback", out callback) && !string.IsNullOrEmpty(callback))
                result = $"{callback}({result})";

            return result;
        }

        public string ProcessAjaxUrl(string url)
        {
            // Forward unless neither "__fwd" nor "__fwd.x" is present; the HTML is returned
            // directly and no SurveyPageReady is raised.
            lock (_lockObject)
            {
                var paramsDictionary = UrlParser.ExtractQueryValues(url);
                var forward = paramsDictionary.ContainsKey("__fwd") || paramsDictionary.ContainsKey("__fwd.x");
                var form = ConstructInprocFormInfo(paramsDictionary, forward, RequestType.POST);
                CapiSurveyManager un;
                return RunSurveyManagerAndReturnHtml(form, out un);
            }
        }

        /// <summary>
        /// Back, forward, fast-forward and pause are handed to page script functions through
        /// JavascripCallback.
        /// </summary>
        public void NavigateBack()
        {
            OnJavascripCallback("__NavigateBack()");
        }

        public void NavigateForward()
        {
            OnJavascripCallback("__NavigateForward()");
        }

        public void FastForward()
        {
            OnJavascripCallback("__FastForward()");
        }

        /// <summary>
        /// Rebuilds a GET request for the current respondent from r and s. It adds __goto, __loop
        /// and __callblockstate only for non-empty history fields, then renders the result. It
        /// needs CurrentRespondentInfo, which is set only after a run that did not end the
        /// interview.
        /// </summary>
        public void Redo(InterviewHistoryEntry interviewHistory)
        {
            var paramsDictionary = new Dictionary<string, string>
            {
                { "r", this.CurrentRespondentInfo.RespondentId.ToString(System.Globalization.CultureInfo.InvariantCulture) },
                { "s", this.CurrentRespondentInfo.RespondentSid }
            };
            if (!string.IsNullOrEmpty(interviewHistory.QuestionId))
                paramsDictionary["__goto"] = interviewHistory.QuestionId;
            if (!string.IsNullOrEmpty(interviewHistory.LoopContext))
                paramsDictionary["__loop"] = interviewHistory.LoopContext;
            if (!string.IsNullOrEmpty(interviewHistory.CallBlockState))
                paramsDictionary["__callblockstate"] = interviewHistory.CallBlockState;

            var form = ConstructInprocFormInfo(paramsDictionary, true, RequestType.GET);
            CapiSurveyManager un;
            var html = RunSurveyManagerAndReturnHtml(form, out un);
            OnSurveyPageReady(html, _currentNavigationType);
        }

        public void Pause()
        {
            OnJavascripCallback("__Pause()");
        }

        protected virtual void OnVideoUpload(VideoUploadEventArgs eventArgs)
        {
            VideoUpload?.Invoke(eventArgs);
        }

        protected virtual void OnAudioUpload(AudioUploadEventArgs eventArgs)
        {
            AudioUpload?.Invoke(eventArgs);
        }

        protected virtual void OnCodeCapture(CodeCaptureEventArgs eventArgs)
        {
            CodeCapture?.Invoke(eventArgs);
        }

        protected virtual void OnPrint()
        {
            Print?.Invoke();
        }

        protected virtual void OnOpenWebView(string url)
        {
            OpenWebView?.Invoke(url);
        }

        /// <summary>
        /// Runs the engine on the request, then looks up question "q" in the cached survey package
        /// and returns one page of answers matching "search", starting at "skip".
        /// </summary>
        public string ProcessSearchableAnswerListUrl(string url)
        {
            var paramsDictionary = UrlParser.ExtractQueryValues(url);
            var form = ConstructInprocFormInfo(paramsDictionary, true, RequestType.POST);
            CapiSurveyManager un;
            RunSurveyManagerAndReturnHtml(form, out un);

            var questionId = paramsDictionary["q"];
            var skip = Convert.ToInt32(paramsDictionary["skip"]);
            var keyword = paramsDictionary["search"];
            var questionModel = SurveyPackageCache.GetSurveyPackageCacheEntry(form.ProjectId, form.SurveyExecutionMode).SurveyPackage.QuestionStmtMap[questionId] as QuestionStmt;

            if (questionModel?.Question == null)
                throw new SurveyEngineException("Question not found.");

            // Only questions with answer models can be searched; any other kind is reported as not
            // found.
            var question = questionModel?.Question.Model as QuestionWithAnswersModel;
            if (question == null)
                throw new SurveyEngineException("Question not found.");

            var respondentLanguageId = form.RespondentLangId;
            var answerBuilder = new AnswerViewModelBuilder(RuntimeContextProvider.CurrentContext, respondentLanguageId, false);
            // Asks for one more than MaxNumberToShow so that HasMore needs no count. If the
            // maximum were 50, 51 results would set HasMore and be trimmed to 50.
            var answerVisModelList = RuntimeContextProvider.CurrentContext.GetSearchableAnswerList(question, respondentLanguageId)
                                    .Search(keyword, skip, ResponsiveSearchableAnswerListController.MaxNumberToShow + 1)
                                    .Select(answer => answerBuilder.Build(question.Id, answer, null)).ToArray();
            var fromResult = answerVisModelList.Length > ResponsiveSearchableAnswerListController.MaxNumberToShow;
            answerVisModelList = answerVisModelList.Take(ResponsiveSearchableAnswerListController.MaxNumberToShow).ToArray();
            var option = new { HasMore = fromResult, Items = answerVisModelList };
            return ResponsiveJsonHelper.ToJson(option);
        }
    }
}
