/*
 * Runs one survey request through an Executor and keeps the outcome in fields that callers read
 * through the properties. Run takes the current form info and the cached survey package, builds an
 * executor, authenticates, and attaches user code when scripting is supported. It then either
 * fast-forwards or runs the executor, and its finally block copies the kernel's error, language,
 * state and redirect into fields and fills a SurveyMonitor with timing, SQL and rendering data
 * before logging it. Execute is a separate path that runs a submitted PageForm and turns the
 * kernel's redirect into a follow-up PageForm. The _executor field is shared: Run sets it,
 * FastForward may replace it, and the touch and redirect helpers read it, so those helpers only
 * work while Run is in progress.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Data.SqlClient;
using Lormenia.Configuration;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.Core.Common.SurveyEngine;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch;
using Tortebex.Lormenia.SurveyEngine.Runtime.Services;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.Licensing;
using Lormenia.DataServices.RDataAccess;
using Lormenia.Extensibility.Framework;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Question = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Question;
using HierarchyQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.HierarchyQuestion;
using SurveyEnginePerformanceCounters = Tortebex.Lormenia.SurveyEngine.Runtime.Support.SurveyEnginePerformanceCounters;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	/// <summary>
	/// Results are read through the properties after Run or Execute returns; each call overwrites
	/// most result fields, but _languageId is only filled by Run's finally block while it has no
	/// value.
	/// </summary>
	public class SurveyManager
	{
		/// <summary>
		/// Stays States.UNDEFINED until Run's finally block sees a kernel state that has a value.
		/// </summary>
		private int _surveyState = States.UNDEFINED;
		private string _resultHtml;
		private string _userCodeErrorMessage;
		private string _internalErrorMessage;
		private string _redirectString;
		/// <summary>
		/// Null until a non-zero respondent language is seen; LanguageId returns 9 while it is
		/// null.
		/// </summary>
		private int? _languageId;
		private ProcedureBlockType _procedureBlockType;
		private bool _doStartAndEndBlockExist;

		/// <summary>
		/// Assigned in Run and possibly replaced by FastForward; the helper methods dereference it
		/// without null checks, so they may only run after Run has assigned it.
		/// </summary>
		private Executor _executor;
		private readonly IUserCodeFactory _userCodeFactory;
		/// <summary>
		/// Built from the same user code factory this instance uses, so fast-forwarded executors
		/// get the same kind of user code.
		/// </summary>
		private readonly FastForwardManager _fastForwardManager;


		/// <summary>
		/// Resolves the user code factory from the service locator with an empty key.
		/// </summary>
		public SurveyManager()
			: this(ServiceLocator.Locator.GetService<IUserCodeFactory>(""))
		{
		}

		public SurveyManager(IUserCodeFactory userCodeFactory)
		{
			_userCodeFactory = userCodeFactory;
			_fastForwardManager = new FastForwardManager(_userCodeFactory);
		}

		public Page Page { get; set; }
		public string ResultHtml => _resultHtml;
		public string UserCodeErrorMessage => _userCodeErrorMessage;
		public string InternalErrorMessage => _internalErrorMessage;
		public string RedirectString => _redirectString;
		public InternalRedirectInfo InternalRedirectInfo { get; private set; }
		public int LanguageId => _languageId ?? 9;
		public int SurveyState => _surveyState;
		public ProcedureBlockType ProcedureBlockType => _procedureBlockType;
		public bool DoStartAndEndBlockExist => _doStartAndEndBlockExist;

		/// <summary>
		/// Always authenticates the API user first. The license check is skipped for the channel
		/// excluded below, and also skipped when PDI is enabled and the primary SQL connection is
		/// marked lost.
		/// </summary>
		private static void AuthenticateHack(SurveyChannels surveyChannel)
		{
			AuthenticationUtil.AuthenticateApiUser();

			/*The streambox clients cannot handle if the Javascript does not load. So we cannot give them any error messages*/
			if (surveyChannel != SurveyChannels.Streambox)
			{
				//To bypass this logic the pdi must be enabled, and the sql connection to the primary database must be down
                if (!LormeniaCfgSettings.PDIEnabled || !PrimarySqlConnectionChecker.LostConnection)
                {
                    // A SqlException from the license check is passed to
                    // PrimarySqlConnectionChecker.Reset and swallowed only when PDI is enabled;
                    // otherwise it is rethrown. Other exception types always propagate to the
                    // caller.
                    try
                    {
                        LicenseServices.CheckLicense();
                    }
                    catch (SqlException ex)
                    {
                        // If PDI is enabled and the question is where the database is down then go on as if nothing happened.
                        if (LormeniaCfgSettings.PDIEnabled)
                            PrimarySqlConnectionChecker.Reset(ex);
                        else
                            throw;
                    }
                }
			}
		}

		/// <summary>
		/// Returns the full path of a file in the survey folder, or null when the combined path
		/// resolves outside the folder or the file does not exist. For example, "../other/x.css"
		/// resolves above the survey folder and yields null. An absolute filename makes
		/// Path.Combine return that filename unchanged, and it is then accepted only if it lies
		/// inside the folder.
		/// </summary>
		public string GetFullFilenameForStaticFileIfExists(IFormInfo formInfo, string filename)
		{
		    var pathProvider = new SurveyPathProvider();

		    var surveyFolder = pathProvider.GetSurveyFolder(formInfo.ProjectId, false, formInfo.SurveyExecutionMode);
            var fullName = Path.Combine(surveyFolder, filename);

		    if (!IsInsideFolder(surveyFolder, fullName))
				return null;

		    if (!File.Exists(fullName))
				return null;

			return fullName;
		}

		/// <summary>
		/// Both paths are made absolute and compared as text. An empty folder counts as the current
		/// directory. The trailing separator keeps a folder "...\survey" from matching
		/// "...\survey2\f.css". Ordinal comparison means a path that differs only in letter case
		/// counts as outside.
		/// </summary>
		private static bool IsInsideFolder(string folder, string path)
		{
			var folderFullPath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
			if (!folderFullPath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
				folderFullPath += Path.DirectorySeparatorChar;

			return Path.GetFullPath(path).StartsWith(folderFullPath, StringComparison.Ordinal);
		}

		/// <summary>
		/// True only when the rendered page holds exactly one question and its id is
		/// "Internal_Stop".
		/// </summary>
		private bool IsOnInternalStopPage()
		{
			return _executor.Renderer.Page.Questions.Count == 1
				&& _executor.Renderer.Page.Questions[0].QuestionId == "Internal_Stop";
		}

		/// <summary>
		/// Test forms map to the temporary database; all others map to the survey database.
		/// </summary>
		private static LormeniaConstants.DatabaseType GetDatabaseType(IFormInfo formInfo)
		{
			return formInfo.IsTest ? LormeniaConstants.DatabaseType.TemporaryDatabase : LormeniaConstants.DatabaseType.SurveyDatabase;
		}

		/// <summary>
		/// Registers the submitted form as the current form info before anything reads it, then
		/// runs a data-entry renderer. The PageForm it returns depends on the redirect: a parsed
		/// goto or question id, an exit state, a fresh form carrying the kernel state, or the
		/// renderer's own form passed through pageFormFill.
		/// </summary>
		public PageForm Execute(PageForm submittedPageForm, bool overrideUserCodeValidation, PageFormFill pageFormFill)
		{
			if (TraceSwitches.ExecutionModeSwitch.Enabled)
				Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Execute({0})", submittedPageForm.SurveyExecutionMode), "ExecutionMode");
				
			FormInfoProvider.SetCurrentFormInfo(submittedPageForm);

			PageForm pageForm;

			using (var stopwatch = new ThreadTimer())
			{
				var surveyMonitor = new SurveyMonitor();
				var sqlStatistics = new SqlStatisticsAggregator(ConfigSettings.AggregateSqlStatistics);
				sqlStatistics.SetAsCurrent();

				var package = SurveyPackageCache.GetSurveyPackageCacheEntry(submittedPageForm.ProjectId, submittedPageForm.SurveyExecutionMode);
				var renderer = ServiceLocator.Locator.GetService<IRdgService>().CreateDataEntryRenderer();
				// The executor is disposed at the end of this block, so everything that reads
				// executor or kernel data must stay inside it.
				using (var executor = new Executor(renderer, submittedPageForm, package, overrideUserCodeValidation))
				{
					// User code must be attached before cookies are retrieved and before Run,
					// matching the order used in Run.
					IUserCode userCode = _userCodeFactory.Create(executor.Kernel.ScriptSupportManager, executor.Kernel.RequestInfo, package.SurveyPackage.SurveyInfo.ScriptCodeType);
					executor.Kernel.ScriptCodeHelper.SetUserCode(userCode);
					
					ServiceLocator.Locator.GetService<IHttpContextService>().RetrieveCookies();
					executor.Run();
					// Call-block state is captured before cookies are saved so the properties
					// reflect this run.
					SetCallBlockState(executor);
					ServiceLocator.Locator.GetService<IHttpContextService>().SaveCookies();

					pageForm = renderer.PageForm;

					var redirect = executor.Kernel.Redirect;

					// Only redirects that contain "__qid=", "__goto=" or "__sid__=" are parsed;
					// any other redirect marks the renderer's form with the exit state.
					if (redirect != null)
					{
						if (RedirectContains(redirect, "__qid") || RedirectContains(redirect, "__goto") || RedirectContains(redirect, "__sid__"))
						{
							Uri redirectUri;
							if (!Uri.TryCreate(redirect, UriKind.Absolute, out redirectUri))
							{
								//this is a special case for urls like this: http://:8888/?__qid   how it become with Firefox && Opera
								//we replace this string with standard url
								if (redirect.StartsWith("http:///?", true, CultureInfo.CurrentCulture) || redirect.StartsWith("https:///?", true, CultureInfo.CurrentCulture))
									redirect = redirect.Replace("///?", "//hostname/path?");
								//also the scheme can be not http or https
								else if (!redirect.StartsWith("http", true, CultureInfo.CurrentCulture))
									redirect = "http://hostname/path?" + redirect;

								// If the rewritten string still is not an absolute URI, a
								// SurveyEngineException with the redirect text is thrown.
								if (!Uri.TryCreate(redirect, UriKind.Absolute, out redirectUri))
									throw new SurveyEngineException(string.Format("Failed to parse redirect URI '{0}'", redirect));
							}

							var parameters = HttpUtil.ParseQueryString(redirectUri.Query);
							var questionId = parameters["__qid"];

							//first we search __goto in query string, if there is no __goto, we search it in __sid__
							var goTo = parameters["__goto"]; //for ReturnToDisqualification

							//Resolves 122111 - Executing from an answer site skips a question (Goto failing)
							if (goTo == null)
							{
								// With no "__goto" in the query, the encrypted "__sid__" value is
								// decrypted into a state bag and its "__goto" entry is used. An
								// empty or missing sid leaves goTo null.
								var sidParameter = parameters["__sid__"];
								if (!string.IsNullOrEmpty(sidParameter))
								{
									var stateBag = new SurveyStateBag();
									stateBag.LoadEncryptedState(sidParameter);
									goTo = stateBag["__goto"];
								}
							}

							// The replacement form carries only the project, test flag, language,
							// respondent id and sid. When both values are present, the goto wins
							// over the question id.
							if (!string.IsNullOrEmpty(questionId) || !string.IsNullOrEmpty(goTo))
							{
								//this is needed because we have lost in pageForm the ProgressType, and there is no way to retrieve it back...
								pageForm = new PageForm(submittedPageForm.ProjectId, submittedPageForm.IsTest, submittedPageForm.RespondentLangId)
								{
									RespondentId = submittedPageForm.RespondentId,
									Sid = submittedPageForm.Sid
								};
						                    
								if (!string.IsNullOrEmpty(goTo))
									pageForm.GoTo = goTo;
								else
									pageForm.GoToQuestionId = questionId;
							}
						}
						else
						{
							//generic redirect link
							pageForm.State = States.EXIT;
						}
					}
					else if (pageForm == submittedPageForm)
					{
						//if no redirect needed we should send the same state to restart the procedure...
						pageForm = new PageForm(submittedPageForm.ProjectId, submittedPageForm.IsTest, submittedPageForm.RespondentLangId)
						{
							State = executor.Kernel.State
						};
					}
					else
					{
						//after last finish state we need this PageForm but we don't know why...
						pageFormFill(pageForm);
					}

					//Seems like the track page has been called. Lets add this to EP performance counters
					surveyMonitor.CpuMilliseconds = (int)stopwatch.ElapsedCpuMillis;
					// Timings are read here, before the executor is disposed and before the
					// counter entry is written, so neither of those is counted.
					surveyMonitor.RealMilliseconds = (int)stopwatch.ElapsedRealMillis;
					surveyMonitor.UserCodeCpuMilliseconds = userCode.UserCodeCpuMilliseconds;

					// Statistics are copied before ClearCurrent detaches the aggregator that
					// SetAsCurrent attached at the start.
					surveyMonitor.SqlCompileCpu = sqlStatistics.SqlCompileCPU;
					surveyMonitor.SqlCompileElapsed = sqlStatistics.SqlCompileElapsed;
					surveyMonitor.SqlExecutionCpu = sqlStatistics.SqlExecutionCPU;
					surveyMonitor.SqlExecutionElapsed = sqlStatistics.SqlExecutionElapsed;
					surveyMonitor.SqlLogicalReads = sqlStatistics.SqLogicalReads;
					surveyMonitor.SqlPhysicalReads = sqlStatistics.SqlPhysicalReads;
					surveyMonitor.SqlScanCount = sqlStatistics.SqlScanCount;
					surveyMonitor.SqlConnectCount = sqlStatistics.SqlConnectCount;
					sqlStatistics.ClearCurrent();

					// A user code error marks the monitor as failed. If an internal error string
					// also exists, it is assigned next and replaces this ErrorString.
					_userCodeErrorMessage = executor.Kernel.UserCodeErrorMessage;
					if (!string.IsNullOrEmpty(_userCodeErrorMessage))
					{
						surveyMonitor.ErrorString = _userCodeErrorMessage;
						surveyMonitor.ErrorFlag = 1;
					}

					var errorString = GetErrorString(executor.Kernel.ErrorManager);
					if (!string.IsNullOrEmpty(errorString))
					{
						surveyMonitor.ErrorString = errorString;
						surveyMonitor.ErrorFlag = 1;
					}
				}

				// Execute only feeds the performance counters; unlike Run, it does not call Log.
				SurveyEnginePerformanceCounters.SurveyMonitorEntry(surveyMonitor);
			}

			return pageForm;
		}

		/// <summary>
		/// Matches "name=" anywhere in the redirect text, so "x__qid=1" also counts as containing
		/// "__qid".
		/// </summary>
		private bool RedirectContains(string redirect, string questionIdParameterName)
		{
			return redirect.Contains(string.Format("{0}=", questionIdParameterName));
		}

		internal static ISurveyPageRenderer GetRenderer(SurveyPackage package, IFormInfo requestInfo)
		{
			return ServiceLocator.Locator.GetService<IRendererFactory>().CreateRenderer(package, requestInfo);
		}

		/// <summary>
		/// A layout registered for the current page master id wins. Otherwise the package's default
		/// layout is used, or a new default MobileLayoutSettings when the package has none. For
		/// example, a null id or a missing collection skips the lookup.
		/// </summary>
		internal static MobileLayoutSettings GetMobileLayoutFromSurveyPackage(SurveyPackage package, string currentPageMasterId)
		{
			var layout = package.MobileLayoutSettings ?? new MobileLayoutSettings();

			MobileLayoutSettings pageMasterConfig;
			if (!string.IsNullOrEmpty(currentPageMasterId) && package.MobileLayoutCollection != null)
				if (package.MobileLayoutCollection.TryGetValue(currentPageMasterId, out pageMasterConfig))
					return pageMasterConfig;

			return layout;
		}

		/// <summary>
		/// The procedure block type is only overwritten when the kernel has a call-block state, so
		/// an earlier value survives a run without one.
		/// </summary>
		public void SetCallBlockState(Executor ex)
		{
			// Record if doing CALL FINAL, so ASP.NET Management Consolce can determine if a redirect should go to the parent 
			if (ex.Kernel.CallBlockState != null)
			{
				_procedureBlockType = ex.Kernel.CallBlockState.CalledProcedureBlockType;
			}
			// Record of the Main procedure has any START or END blocks (used by ASP.NET Management Console CATI calls)
			_doStartAndEndBlockExist = ex.Kernel.DoStartAndEndBlockExist;
		}

		/// <summary>
		/// Reads FormInfoProvider.CurrentFormInfo, so the current form info must be set before this
		/// is called. Results are left in the fields behind the properties rather than returned.
		/// </summary>
		public void Run()
		{
			using (var stopwatch = new ThreadTimer())
			{
				var sqlStatistics = new SqlStatisticsAggregator(ConfigSettings.AggregateSqlStatistics);
				sqlStatistics.SetAsCurrent();

				var requestInfo = FormInfoProvider.CurrentFormInfo;
				
				if (TraceSwitches.ExecutionModeSwitch.Enabled)
					Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Run({0})", requestInfo.SurveyExecutionMode), "ExecutionMode");
					
				var package = SurveyPackageCache.GetSurveyPackageCacheEntry(requestInfo.ProjectId, requestInfo.SurveyExecutionMode);

				var surveyMonitor = new SurveyMonitor();
				// The executor is kept both in a local and in the field, because FastForward can
				// replace the field. The outer finally disposes both when they differ.
				var executor = _executor = new Executor(GetRenderer(package.SurveyPackage, requestInfo), requestInfo, package, false);

				try
				{
					// Runs inside the outer try, so the executor is still disposed if this throws.
					// It runs before the inner try, so a failure here writes no monitor entry and
					// no log.
					AuthenticateHack(_executor.Kernel.CurrentSurveyChannel);

					// Stays null when the execution mode does not support scripting; the finally
					// block checks for that before reading user code CPU time.
					IUserCode userCode = null;
					IHttpContextService httpContextService = ServiceLocator.Locator.GetService<IHttpContextService>();

					try
					{
						surveyMonitor.SurveyPackageVersion = package.SurveyPackage.Version;
						surveyMonitor.ProjectId = requestInfo.ProjectId;
						surveyMonitor.Test = requestInfo.SurveyExecutionMode.IsTest();
						surveyMonitor.IPAddress = requestInfo.IPAddress;
						surveyMonitor.UserAgent = requestInfo.UserAgent;
						surveyMonitor.DBServer = package.SurveyConfig.SqlServer;
						surveyMonitor.WebServer = LormeniaConfiguration.InstallationId;
						surveyMonitor.IsDynamicQuestionCallback = requestInfo.IsDynamicQuestionCallback;
						surveyMonitor.ScriptEngine = package.SurveyPackage.SurveyInfo.ScriptCodeType;
						surveyMonitor.TlsVersion = httpContextService.GetHeader("TLS-Version");
						surveyMonitor.TlsCipher = httpContextService.GetHeader("TLS-Cipher");
						surveyMonitor.IsDigitalFeedbackRequest = requestInfo.IsDigitalFeedbackRequest;

						//we are not creating script for CHART and AJAXREDIRECT
						//for next question calls script is still needed in case of dynamic repeat or goto labels
						if (requestInfo.SurveyExecutionMode.ScriptingSupported())
						{
							userCode = _userCodeFactory.Create(
								_executor.Kernel.ScriptSupportManager,
								_executor.Kernel.RequestInfo,
								package.SurveyPackage.SurveyInfo.ScriptCodeType);

							_executor.Kernel.ScriptCodeHelper.SetUserCode(userCode);

							//Note! Cookies retrieval should be done only after CreateUserCode()
							httpContextService.RetrieveCookies();
						}

						// Throws after the monitor fields are filled, so the inner finally still
						// records and logs this request.
						if (requestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.ListenerUnitTest && !package.IsCati)
							throw new SurveyEngineException("Survey is not CATI based");

						//fast forward only if IsFastForwardSupported is true and not FinalStop (only call FastForward for pages that the respondent has seen before)
						if (_executor.Kernel.IsFastForwardSupported
							&& requestInfo.State != States.EXIT
							&& (requestInfo.IsFastForward || RuntimeContextProvider.CurrentContext.ReviewingManager.IsInReviewingMode))
						{
							// Fast-forward replaces the executor, HTML, page and language and
							// skips the normal run. The finally block then reads from the
							// replacement executor.
							FastForward(requestInfo, package);

							if (requestInfo.SurveyPageRenderingMode == LormeniaConstants.SurveyPageRenderingMode.Touch)
								HandleTouchRendering(requestInfo, httpContextService, surveyMonitor);

							return;
						}

						// Non-HTML content types are sent as "application/" plus the lowercased
						// enum name. Dynamic question and inline survey callbacks that are HTML
						// are sent as JavaScript.
						if (requestInfo.SurveyPageContentType != SurveyPageContentType.Html)
							httpContextService.SetContentType(string.Format("application/{0}",
								requestInfo.SurveyPageContentType.ToString().ToLowerInvariant()));
						else if (requestInfo.IsDynamicQuestionCallback || requestInfo.IsInlineSurveyCallback)
							httpContextService.SetContentType("application/javascript");

						// The executor returns the page HTML; Page is read from the renderer only
						// after Run so that it holds the rendered page.
						_resultHtml = _executor.Run();
						ActiveTheme = _executor.Kernel.ActiveTheme;

						Page = _executor.Renderer.Page;
						// A touch request whose kernel forces desktop is redirected to a desktop
						// link built from the current respondent and state.
						if (requestInfo.SurveyPageRenderingMode == LormeniaConstants.SurveyPageRenderingMode.Touch && _executor.Kernel.ForceDesktop)
							_executor.Kernel.Redirect = GetDesktopLinkRedirect(requestInfo);

						//if we have gotten page we are in survey which can be measured by EP counters
						if (_executor.Renderer.Page != null)
						{
							// A "__sid__" value in the page's system fields takes precedence over
							// the one in the request.
							var sidString = _executor.Renderer.Page.SystemFields.FirstOrDefault(f => f.Key == "__sid__");

							var auth = new SurveyEngineApiAuthentication
							{
								RespondentId = _executor.Kernel.Respondent.RespondentId.ToString(),
								RespondentSid = _executor.Kernel.Respondent.Sid,
								Sid = sidString == null? requestInfo.GetString("__sid__") : sidString.Value
							};
				            
							var state = _executor.Kernel.State.ToString();
				            
							// Searchable multi questions fall back to parsing requestInfo.Url when
							// Uri is null; hierarchy questions receive requestInfo.Uri as it is.
							foreach (var question in _executor.Renderer.Page.Questions.OfType<IApiSearchNode>())
							{
								if (question is SearchableMultiQuestion)
									question.SearchUrl = ServiceLocator.Locator.GetService<ISurveyComponentUrlProvider>().FormatSearchableMultiSearchUrl(requestInfo.Uri ?? new Uri(requestInfo.Url), question.QuestionId, auth, state);
				                
								if (question is HierarchyQuestion)
									question.SearchUrl = ServiceLocator.Locator.GetService<ISurveyComponentUrlProvider>().FormatHierarchySearchUrl(requestInfo.Uri, question.QuestionId, auth, state);
							}

							// Touch rendering replaces _resultHtml with output from TouchRenderer,
							// using the same Page.
							if (requestInfo.SurveyPageRenderingMode == LormeniaConstants.SurveyPageRenderingMode.Touch)
								HandleTouchRendering(requestInfo, httpContextService, surveyMonitor);
						}
						// If we are not on a Survey Page then what did we render? Lets see how the redirect looks!

						else if (requestInfo.InitialRenderingMode != LormeniaConstants.SurveyPageRenderingMode.Desktop
								&& !_executor.Kernel.ForceDesktop
								&& !requestInfo.IsDynamicQuestionCallback
								&& !_executor.Kernel.IsRedirect)
							_executor.Kernel.Redirect = GetRestoredRenderingRedirect(new ContinueLinkParameters
							{
								CurrentRenderingMode = requestInfo.InitialRenderingMode,
								PreviousRenderingMode = requestInfo.SurveyPageRenderingMode
							});

						// Let ASP.NET frontend developers use the object model developed for the extension points if the API was called through an API page (i.e. not the survey engine)
						if (requestInfo.IsLegacyModelApiRequest() && !surveyMonitor.Test)
						{
							// Only legacy model API requests outside test mode reach the extension
							// point, and a null extension point skips monitoring. The returned
							// entry id is recorded only when it is not null.
							var surveyFrontEndExtensionPoint = SurveyFrontEndExtensionPointFactory.GetSurveyFrontEndExtensionPoint(requestInfo.ProjectId, ServiceLocator.Locator.GetService<IExtensibilityFrameworkLicenseChecker>());
							if (surveyFrontEndExtensionPoint != null)
							{
								var extensionMonitorEntryId = surveyFrontEndExtensionPoint.AddOrUpdateExtensionMonitorEntry(_executor.Kernel.RespondentId, GetErrorString(_executor.Kernel.ErrorManager));

								if (extensionMonitorEntryId != null)
									surveyMonitor.CEFExtensionId = extensionMonitorEntryId.Value;

								surveyMonitor.SurveyPageContentType = requestInfo.SurveyPageContentType.ToString();
							}
						}

						// Not reached on the fast-forward path; FastForward copies the call-block
						// values from its own result instead.
						SetCallBlockState(_executor);
					}
					finally
					{
						try
						{
							// Error, language, state, redirect and cookie handling are skipped
							// when the executor has no kernel.
							if (_executor.Kernel != null)
							{
								_internalErrorMessage = _executor.Kernel.ErrorManager.InternalError;

								// Only the first non-zero respondent language is kept, so a
								// language set earlier, for example by FastForward, is not
								// overwritten here.
								if (_executor.Kernel.RespondentLanguageId != 0 && !_languageId.HasValue)
									_languageId = _executor.Kernel.RespondentLanguageId;

								if (_executor.Kernel.State.HasValue)
									_surveyState = _executor.Kernel.State.Value;

								_redirectString = _executor.Kernel.Redirect;

								InternalRedirectInfo = _executor.Kernel.InternalRedirectInfo;

								surveyMonitor.Forward = _executor.Kernel.Forward;
								surveyMonitor.RespondentId = _executor.Kernel.RespondentId;
								//have to do it outside Kernel.State check as we need to provide data from "FinalStop" renderer too
								SetRenderingMonitorData(surveyMonitor);

								// On an internal error, the monitor also stores the query string
								// and form string joined with "&".
								var errorString = GetErrorString(_executor.Kernel.ErrorManager);
								if (!string.IsNullOrEmpty(errorString))
								{
									// Add more info to the error string
									surveyMonitor.QueryString = requestInfo.QueryString + "&" + requestInfo.FormString;
									surveyMonitor.ErrorString = errorString;
									surveyMonitor.ErrorFlag = 1;
								}

								// Assigned after the internal error string, so a user code error
								// replaces it as the monitor's ErrorString.
								_userCodeErrorMessage = _executor.Kernel.UserCodeErrorMessage;
								if (!string.IsNullOrEmpty(_userCodeErrorMessage))
								{
									surveyMonitor.ErrorString = _userCodeErrorMessage;
									surveyMonitor.ErrorFlag = 1;
								}
								
								httpContextService.SaveCookies();
								
							}

							//Seems like the track page has been called. Lets add this to EP performance counters

							surveyMonitor.CpuMilliseconds = (int)stopwatch.ElapsedCpuMillis;
							surveyMonitor.RealMilliseconds = (int)stopwatch.ElapsedRealMillis;
							if (userCode != null)
								surveyMonitor.UserCodeCpuMilliseconds = userCode.UserCodeCpuMilliseconds;

							// A request without a state is recorded as 0.
							surveyMonitor.State = requestInfo.State ?? 0;
							surveyMonitor.LoopState = requestInfo.Loop;

							surveyMonitor.SqlCompileCpu = sqlStatistics.SqlCompileCPU;
							surveyMonitor.SqlCompileElapsed = sqlStatistics.SqlCompileElapsed;
							surveyMonitor.SqlExecutionCpu = sqlStatistics.SqlExecutionCPU;
							surveyMonitor.SqlExecutionElapsed = sqlStatistics.SqlExecutionElapsed;
							surveyMonitor.SqlLogicalReads = sqlStatistics.SqLogicalReads;
							surveyMonitor.SqlPhysicalReads = sqlStatistics.SqlPhysicalReads;
							surveyMonitor.SqlScanCount = sqlStatistics.SqlScanCount;
							surveyMonitor.SqlConnectCount = sqlStatistics.SqlConnectCount;
							// Traces only when the switch is on and the aggregator reports
							// unclosed SQL connections.
							Trace.WriteLineIf(TraceSwitches.ConnectionCountSwitch.Enabled && sqlStatistics.SqlUnclosedConnections != 0, 
								requestInfo.ProjectId + "\tSql Connection Count = " + sqlStatistics.SqlUnclosedConnections, "ConnectionLeak");
							sqlStatistics.ClearCurrent();

							surveyMonitor.SurveyExecutionMode = requestInfo.SurveyExecutionMode;
							surveyMonitor.SurveyPageRenderingMode = requestInfo.SurveyPageRenderingMode;
							surveyMonitor.DeviceType = requestInfo.DeviceInfo.DeviceType;

							// The performance counter entry is always written; Log then keeps only
							// some execution modes.
							SurveyEnginePerformanceCounters.SurveyMonitorEntry(surveyMonitor);
							Log(surveyMonitor);

							// Written for every request, with the error flag taken from the
							// monitor.
							var pdiHitStatusMonitor = new PdiHitStatusMonitor()
							{
								SqlServer = package.SurveyConfig.SqlServer,
								HasError = surveyMonitor.ErrorFlag != 0
							};
							Log(pdiHitStatusMonitor);
						}
						catch (Exception e)
						{
							// Any failure while recording monitoring data is logged and swallowed.
							// An exception already propagating from the inner try keeps
							// propagating.
							ServiceLocator.Locator.GetService<IExceptionLogger>().LogException(e);
						}
					}
				}
				finally
				{
					// Both references are disposed when FastForward has replaced the field, and
					// only once when they are the same object.
					if (executor != null)
						((IDisposable)executor).Dispose();
					if (_executor != null && !ReferenceEquals(_executor, executor))
						((IDisposable)_executor).Dispose();
				}
			}
		}

		/// <summary>
		/// Copies the fast-forward result into the shared fields. The executor and HTML are always
		/// replaced; the language is replaced unless it is null or 0; the page, procedure block
		/// type and start/end flag are replaced only when the result has them.
		/// </summary>
		private void FastForward(IFormInfo requestInfo, SurveyPackageCacheEntry entry)
		{
			var result = _fastForwardManager.FastForward(_executor, requestInfo, entry);
			_executor = result.Executor;
			_resultHtml = result.Html;
			if (result.Language != null && result.Language != 0)
				_languageId = result.Language;
			if (result.Page != null)
				Page = result.Page;

			if (result.ProcedureBlockType.HasValue)
                _procedureBlockType = result.ProcedureBlockType.Value;
            if (result.DoStartAndEndBlockExist.HasValue)
                _doStartAndEndBlockExist = result.DoStartAndEndBlockExist.Value;
		}

		/// <summary>
		/// Rendering counts come from the renderer of the current executor, which may be the
		/// fast-forward replacement.
		/// </summary>
		private void SetRenderingMonitorData(SurveyMonitor monitor)
		{
			var info = _executor.Renderer.RenderingMonitor;
			monitor.FirstQuestionId = info.FirstQuestionId;
			monitor.IsResponsiveRendering = info.IsResponsiveRendering;
			monitor.RenderingVersion = info.RenderingVersion;
			monitor.StyleBundleName = info.StyleBundleName;
			monitor.QuestionsCount = info.QuestionsCount;

			monitor.SingleHorizontalRatingScaleCount = info.SingleHorizontalRatingScaleCount;
			monitor.SingleSlidersCount = info.SingleSlidersCount;
			monitor.NumericSlidersCount = info.NumericSlidersCount;
			monitor.NumericListSlidersCount = info.NumericListSlidersCount;

			monitor.GridSlidersCount = info.GridSlidersCount;
			monitor.GridsCount = info.GridsCount;
			monitor.GridDropDownCount = info.GridDropDownCount;
			monitor.GridAnswerButtonCount = info.GridAnswerButtonCount;
			monitor.GridAnswerImagesCount = info.GridAnswerImagesCount;
			monitor.CardSortCount = info.CardSortCount;

			monitor.GridStarRatingCount = info.GridStarRatingCount;
			monitor.GridGridBarsCount = info.GridGridBarsCount;
			monitor.GridHorizontalRatingScaleCount = info.GridHorizontalRatingScaleCount;

			monitor.CarouselCount = info.CarouselCount;
			monitor.CarouselStarRatingCount = info.CarouselStarRatingCount;
			monitor.CarouselGridBarsCount = info.CarouselGridBarsCount;
			monitor.CarouselAnswerImagesCount = info.CarouselAnswerImagesCount;
		}

		/// <summary>
		/// Picks the page master and renders touch HTML. When a non-callback request names a
		/// different page master, the internal stop page switches to the default theme's master,
		/// while any other page gets a continue-link redirect back into touch mode. An override
		/// page master name beats both choices.
		/// </summary>
		private void HandleTouchRendering(IFormInfo requestInfo, IHttpContextService httpContextService, SurveyMonitor monitor)
		{
			var pageMaster = _executor.CurrentPageMaster;

			if (!requestInfo.IsDynamicQuestionCallback && 
				requestInfo.CurrentPageMasterEntityId != null 
				&& (string)requestInfo.CurrentPageMasterEntityId != _executor.CurrentPageMaster.EntityId)
			{
				if (IsOnInternalStopPage())
					pageMaster = _executor.GetPageMaster(_executor.Kernel.CurrentDefaultTheme); 
				else //we don't want to switch the theme till we reach some next question (aka leave the stop-page)
					_executor.Kernel.Redirect = GetRestoredRenderingRedirect(new ContinueLinkParameters
					{
						CurrentRenderingMode = LormeniaConstants.SurveyPageRenderingMode.Touch,
						PreviousRenderingMode = requestInfo.SurveyPageRenderingMode
					});
			}

			if (!string.IsNullOrEmpty(requestInfo.OverridePageMasterName))
				pageMaster = _executor.GetPageMaster(requestInfo.OverridePageMasterName);

			_resultHtml = TouchRenderer.Render(
				_executor.Kernel,
				Page,
				requestInfo,
				((RendererBase)_executor.Renderer).GetGoogleAnalyticsScript(true),
				pageMaster,
				monitor);

			// When the kernel forces desktop, any redirect set so far is cleared, including one
			// set earlier in Run.
			if (_executor.Kernel.ForceDesktop)
				_executor.Kernel.Redirect = null;

			// Dynamic JavaScript calls, except on the excluded channel, get no redirect and a
			// JavaScript content type.
			if (requestInfo.RequestType == RequestType.DynamicJavascriptCall && _executor.Kernel.CurrentSurveyChannel != SurveyChannels.Streambox)
			{
				_executor.Kernel.Redirect = null;
				httpContextService.SetContentType("application/x-javascript");
			}
		}

		/// <summary>
		/// Builds a continue link for the current state and loop context, carrying the theme,
		/// forward flag, page and loop progress, and the call-block progress stack. State.Value
		/// throws InvalidOperationException when the kernel state is null.
		/// </summary>
		private string GetRestoredRenderingRedirect(ContinueLinkParameters continueLinkParameters)
		{
			continueLinkParameters.CurrentDefaultTheme = _executor.Kernel.CurrentDefaultTheme;
			continueLinkParameters.Forward = _executor.Kernel.RequestInfo.Forward;
			continueLinkParameters.PrevPageProgress = _executor.Kernel.RequestInfo.GetString("__prevPageProgress");
			continueLinkParameters.LoopProgress = _executor.Kernel.RequestInfo.GetString("__loopProgress");
            continueLinkParameters.ProgressFractionStack = _executor.Kernel.ProgressManager.CallBlockProgressStack;

			int state = _executor.Kernel.State.Value;

			return _executor.Kernel.GetContinueLink(state, _executor.Kernel.LoopContextManager.LoopContextString, continueLinkParameters);
		}

		/// <summary>
		/// Initial-request respondents have their id and sid cleared. At the start state a fresh
		/// respondent URL is built with "__rm" set to 1 and "__fdr" set to the numeric rendering
		/// mode. Otherwise a continue link is built that asks for desktop rendering.
		/// </summary>
		private string GetDesktopLinkRedirect(IFormInfo requestInfo)
		{
			int? respondentId = _executor.Kernel.RespondentId;
			var respondentSid = _executor.Kernel.Respondent.Sid;
			var surveyPageRenderingMode = requestInfo.SurveyPageRenderingMode;

			if (_executor.Kernel.Respondent is IInitialRequestRespondent)
			{
				respondentId = null;
				respondentSid = null;
			}

			// When the survey starts and you are not using a respondent with pre-poluated data. There is no default-link so just generate one 
			if (_executor.Kernel.IsFromStartState)
			{
				var parameters = new Dictionary<string, string>
				{
					{"__rm", 1.ToString(CultureInfo.InvariantCulture)},
					{"__fdr", ((int) surveyPageRenderingMode).ToString(CultureInfo.InvariantCulture)},
				};

				return ServiceLocator.Locator.GetService<ISurveyLinkService>().GetRespondentUrl(_executor.Kernel.RequestInfo.ProjectId, GetDatabaseType(requestInfo), requestInfo.Url, respondentId, respondentSid, requestInfo.SurveyExecutionMode, parameters);
			}
			// Just create a link to get the renderer back!
			else
				return GetRestoredRenderingRedirect(new ContinueLinkParameters
				{
					CurrentRenderingMode = LormeniaConstants.SurveyPageRenderingMode.Desktop,
					PreviousRenderingMode = surveyPageRenderingMode
				});
		}

		internal string ActiveTheme { get; private set; }

		/// <summary>
		/// User code exceptions are reported without a stack trace; every other internal error
		/// keeps the full text.
		/// </summary>
		private static string GetErrorString(ErrorManager errorManager)
		{
			var userCodeEx = errorManager.InternalErrorException as UserCodeException;
			if (userCodeEx != null)
				return errorManager.InternalErrorWithoutStackTrace;
			else
				return errorManager.InternalError; 
		}

		/// <summary>
		/// Only Live, Test, TemporaryTest and ListenerUnitTest requests are sent to the survey
		/// monitor logger; other modes are dropped.
		/// </summary>
		internal void Log(SurveyMonitor monitor)
		{
			if (monitor.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Live
				|| monitor.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Test
				|| monitor.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.TemporaryTest
				|| monitor.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.ListenerUnitTest)
			{
				ServiceLocator.Locator.GetService<ISurveyMonitorLogger>().Log(monitor);
			}
		}

		/// <summary>
		/// Logged without any mode filter.
		/// </summary>
		internal void Log(PdiHitStatusMonitor monitor)
		{
			ServiceLocator.Locator.GetService<IPdiHitStatusLogger>().Log(monitor);
		}

		/// <summary>
		/// Called by Execute only when there is no redirect and the renderer produced a form other
		/// than the submitted one.
		/// </summary>
		public delegate void PageFormFill(PageForm pageForm);
	}
}
