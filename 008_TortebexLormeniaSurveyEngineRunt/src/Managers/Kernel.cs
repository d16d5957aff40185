/*
 * Runs one survey request through the compiled state machine of a survey package. The constructor
 * wires the buffer, loop-context, validation, progress, chart and runtime-context managers
 * together, and it creates the quota provider. Run calls OnEnter to resolve the respondent, the
 * response set and the starting State. It then runs states through the executor until a state sets
 * Break or Exit, after which OnBreak persists and closes the response and OnExit renders the end
 * page. State actions steer the run through shared flags (Break, Exit, Skipping, Forward, the
 * error flag) and through JumpToState, JumpToSection, CallBlock and ProcedureReturn. Exceptions
 * are counted in Faults and routed through OnError back into Run at the survey error state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Lormenia.Configuration;
using Lormenia.Extensibility.Framework;
using Lormenia.Extensibility.Framework.SurveyEventExtensions;
using Tortebex.Lormenia.Authoring.InterviewHistory;
using Tortebex.Lormenia.Authoring.ProjectManagement;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.Core.Common.SurveyEngine;
using Tortebex.Lormenia.Licensing;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Runtime.Services;
using Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Progress;
using Tortebex.Framework.Collections;
using Tortebex.Framework.DataService.RDataAccess;
using Tortebex.EnterpriseInstrumentation;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Holds the whole interview state for a single request. The call-block, skip and navigation
    /// stacks are built lazily from the request or the stored response row. Dispose releases the
    /// panel and respondent that CloseResponse already closes at the end of OnBreak.
    /// </summary>
    public sealed class Kernel : IDisposable
    {
        /// <summary>
        /// Set in OnEnter, either to a database respondent or to a QuasiRespondent placeholder on
        /// every path that cannot serve a real one.
        /// </summary>
        private IRespondent respondent;
        private Tortebex.Lormenia.SurveyEngine.Common.Interfaces.IPanel panel;
        /// <summary>
        /// Backing field for Break. The Run loop stops once this or exit is true, and OnError
        /// clears it before re-running.
        /// </summary>
        private bool brk;
        private bool exit;
        private bool skipping;        
        /// <summary>
        /// When a traversed state leaves this true, RunState clears Break again so a page with
        /// nothing to show does not end the request.
        /// </summary>
        private bool emptyPage;
        /// <summary>
        /// Stays false until OnEnter copies the request's direction into it. The constructor passes
        /// requestInfo.Forward to LoopContextManager directly instead.
        /// </summary>
        private bool fwd;
        /// <summary>
        /// Last status that LogStatusInternal computed an activity for. UpdateInterviewHistory
        /// deletes the history once it is Complete.
        /// </summary>
        private LormeniaConstants.InterviewStatus loggedStatus;
        private SkipStatementStack skipStatementStack;        
        private string clink;
        /// <summary>
        /// Created only in HandleRespondent. It stays null for quasi respondents and early exits,
        /// which is why most writers check it first.
        /// </summary>
        private IResponseSet rs;
        /// <summary>
        /// Number of exceptions caught by Run in this request. Zero means OnEnter still has to run
        /// and that CloseResponse may commit.
        /// </summary>
        private int faults;
        /// <summary>
        /// Computed at the end of OnEnter and cleared by OnError. UpdateResponseSet writes the
        /// state and stack columns only while it is true.
        /// </summary>
        private bool dumpStatePrecondition;
        private readonly DeclaratorStatementManager declaratorStatementManager;
        private readonly ScriptCodeHelper scriptCodeHelper;
        private readonly BufferManager bufferManager;
        private readonly ChartManager chartManager;
        private readonly LoopContextManager loopContextManager;
        private readonly RuntimeContext runtimeContext;
        private readonly SurveyInfo surveyInfo;
        private readonly IFormInfo requestInfo;
        private readonly StateMachine stateMachine;
        private readonly SurveyPackageCacheEntry surveyPackageCacheEntry;
        private readonly ISurveyPageRenderer renderer;
        private readonly ErrorManager errorManager;
        private readonly ValidationManager validationManager;
        private readonly ScriptSupportManager scriptSupportManager;
        private readonly ProgressManager progressManager;
        private readonly IQuotaProvider quotaProvider;
        /// <summary>
        /// Built from the latest cached package for the project, not from the package serving this
        /// request.
        /// </summary>
        private readonly OptimisticQuotasCache optimisticQuotasCache;
        /// <summary>
        /// Captured in the Run loop only while the channel is CATI, so it stays null on other
        /// channels.
        /// </summary>
        private int? _catiInterviewerId;

        internal LoopContextManager LoopContextManager => loopContextManager;

        /// <summary>
        /// Lazily split form of the __goto parameter. It stays null when the parameter is absent.
        /// </summary>
        private string[] goToContext = null;

        private Tortebex.Lormenia.SurveyEngine.Common.Interfaces.IPanelManager m_PanelManager = null;
        /// <summary>
        /// Backing field for CallBlockState. UpdateResponseSet and IsInEndBlock read it directly,
        /// so they never trigger the lazy load.
        /// </summary>
        private ProcedureBlockStack callBlockState = null;
        private NavigationButtonStack _navigationButtonStack = null;        
        /// <summary>
        /// Set by StopInterview. It enables review-on-complete, the creation of initial-request
        /// rows and the flag passed to the aggregate count update.
        /// </summary>
        private bool isStopInterviewCalled = false;

        /// <summary>
        /// Current state machine state id. It stays null until OnEnter or a jump assigns it.
        /// </summary>
        public int? State { get; set; }
        internal ScriptCodeHelper ScriptCodeHelper => scriptCodeHelper;

        /// <summary>
        /// Keeps optimistic live quota counters in step with answers. It is subscribed only when
        /// the cache holds optimistic quotas.
        /// </summary>
        void OnAfterResponseUpdated(object sender, ResponseUpdatedArgs args)
        {
            // An unchanged value needs no recount. Once the permanent quotas_updated flag is set,
            // this response is already counted for good.
            if (args.OldValue == args.NewValue || IsQuotaUpdated())
            {
                return;
            }

            foreach (var optimisticQuota in optimisticQuotasCache.GetRelatedOptimisticQuotas(args.Decl))
            {
                var values = optimisticQuota.QuotaFieldNames.Select(field => this.RuntimeContext.GetResponse(field)).ToArray();
                // The counter is reset first so that this response is counted once, under its
                // current values. For fields A and B with B = "3", changing A from "1" to "2"
                // resets the counter and then increments it with ["2","3"]. If B were empty, the
                // counter would stay reset.
                QuotaProvider.ResetLiveCounter(rs.ResponseId, optimisticQuota);

                if (!values.Any(string.IsNullOrEmpty))
                {
                    QuotaProvider.IncrementLiveCounter(rs.ResponseId, optimisticQuota, values);
                }
            }
        }        

        /// <summary>
        /// Page output buffer. Renderer output arrives through AppendRendererStringBuffer and
        /// OnExit appends the end page. Errors and open-end review clear it.
        /// </summary>
        private readonly StringBuffer sb;
        internal StartPageContext StartPageContext { get; private set; }
        /// <summary>
        /// First exception caught in Run. Later faults report this exception rather than their own.
        /// </summary>
        private Exception initialException = null;
        /// <summary>
        /// Set by StartInterview and by the empty-state rerun in Run. GetCallBlockReturnState keeps
        /// the call-block stack only while it is false.
        /// </summary>
        private bool isFromStartState;
        /// <summary>
        /// Starts true for dynamic question callbacks and search requests, which makes
        /// SectionDirection resolve to StayOnSamePage.
        /// </summary>
        private bool stayOnTheSamePage = false;
        private string userCodeErrorMessage = null;
        private const string StartBlockName = "Start block";
        private const string EndBlockName = "End block";
        private bool isInDynamicallyBlockCall = false;
        /// <summary>
        /// Cache for DoStartAndEndBlockExist.
        /// </summary>
        private bool? doStartAndEndBlockExist = null;
        private IAggregateCountService _aggregateCountManager = null;
        private IInitialRequestService _initialRequestManager = null;        
        public string CurrentDefaultTheme { get; set; }
        internal string ActiveTheme { get; set; }

        /// <summary>
        /// Both arguments are accepted, and the lookup is made through the quota provider's chart
        /// quota definition by infoId.
        /// </summary>
        internal Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.Quota GetQuotaDefinition(LormeniaConstants.DatabaseType dbType, string infoId)
        {
            return quotaProvider.GetChartQuotaDefinition(infoId);
        }

        public DeclaratorStatementManager DeclaratorStatementManager => declaratorStatementManager;

        public IRuntimeContext RuntimeContext => runtimeContext;

        public BufferManager BufferManager => bufferManager;

        public IFormInfo RequestInfo => requestInfo;

        private int maxSequenceNumber = -1;
        /// <summary>
        /// Stays -1 unless HandleRespondent reads it from interview history, so NextSequenceNumber
        /// is 0 for a response without history.
        /// </summary>
        public int MaxSequenceNumber => maxSequenceNumber;

        public int NextSequenceNumber => maxSequenceNumber + 1;

        public string CurrentProjectId => requestInfo.ProjectId;

        /// <summary>
        /// Checks are ordered. An offline package is always Email, even in CATI mode. CATI needs
        /// both the request mode and a CATI package. Random data generation maps to CapiPad, and
        /// everything else is Web.
        /// </summary>
        public SurveyChannels CurrentSurveyChannel
        {
            get
            {
                if (surveyPackageCacheEntry.IsOffline)
                {
                    return SurveyChannels.Email;
                }
                if (requestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Cati  && surveyPackageCacheEntry.IsCati)
                {
                    return SurveyChannels.Cati;
                }
                if (IsInRdgMode)
                {
                    return SurveyChannels.CapiPad;
                }
                return SurveyChannels.Web;
            }
        }

        /// <summary>
        /// Uses the override provider's channel when it returns one and falls back to the computed
        /// channel otherwise.
        /// </summary>
        public SurveyChannels CurrentSurveyChannelOverride => ServiceLocator.Locator.GetService<ISurveyChannelOverrideProvider>().GetChannel() ?? CurrentSurveyChannel;

        public SurveyChannels AvailableSurveyChannels
        {
            // A package without channel flags yields the enum's default value.
            get { return  surveyPackageCacheEntry.SurveyPackage.AvailableSurveyChannels.GetValueOrDefault();}
        }

        public ArrayList LoopContext
        {
            get { return this.LoopContextManager.LoopContext; }
        }

        public string CLink
        {
            get { return clink; }
        }

        public InternalRedirectInfo InternalRedirectInfo { get; set; }

        public RendererType RendererType => renderer.RendererType;

        /// <summary>
        /// The States indexer returns null for ids the machine does not contain. This is used to
        /// test whether SYS_ENTER_IVU exists.
        /// </summary>
        bool IsValidState(int state)
        {
            return stateMachine.States[state] != null;
        }

        internal int GetSectionIndex(FSM_Section section)
        {
            return stateMachine.Sections.IndexOf(section);
        }

        internal void CallBlock(FSM_CallBlock callBlock)
        {
            // A block without a fraction of its own pushes its caller's again (the top of the
            // stack, read from a copy), so the pop on its return leaves the caller's entry.
            double? progressFraction = callBlock.ProgressFraction ?? new CallBlockProgressManager(progressManager.CallBlockProgressStack).PopProgressFraction();
            if (progressFraction.HasValue)
            {
                progressManager.PushProgressFraction(progressFraction.Value);
            }

            // The return state and the current loop context go into the frame, so ProcedureReturn
            // can come back to the caller's loop position.
            JumpToCallBlock(callBlock.BlockName,
                            IsInDynamicallyBlockCall ? ProcedureBlockCallContext.Dynamic : ProcedureBlockCallContext.Normal,
                            callBlock.ReturnState.Id, callBlock.ProcedureBlockType, this.LoopContextManager.LoopContextString);
        }

        /// <summary>
        /// Pushes the return frame and then clears the loop context, because the block starts
        /// outside any loop. It then jumps into the named section with -1 as the starting index.
        /// </summary>
        private void JumpToCallBlock(string blockName, ProcedureBlockCallContext callContext, int returnStateId, ProcedureBlockType procedureBlockType, string loopContextString)
        {
            CallBlockState.Push(returnStateId, procedureBlockType, callContext, loopContextString);
            this.LoopContextManager.Clear();
            JumpToSection(stateMachine.Sections[blockName], -1);
        }

        /// <summary>
        /// Set by ProcedureReturn. StopInterview then writes InterviewEnd only if the stack is
        /// still in a closed-loop block.
        /// </summary>
        private bool HasReturnedFromClosedLoopBlock { get; set; }

        /// <summary>
        /// Progress fraction is popped unconditionally; CallBlock pushes one for every block
        /// called inside another that has one, and a pop of an empty stack does nothing.
        /// </summary>
        internal void ProcedureReturn()
        {
            // The loop context is read from the top frame before GetCallBlockReturnState pops it.
            string loopContext = CallBlockState.CurrentLoopContext;
            progressManager.PopProgressFraction();
            if (!string.IsNullOrEmpty(loopContext))
            {
                this.LoopContextManager.RestoreLoopContextFromForm(loopContext);
            }

            // An empty stack in test mode means the test started inside the block, so there is no
            // caller to return to.
            if (string.IsNullOrEmpty(CallBlockState.StackString) && requestInfo.IsTest)
            {
                throw new TestModeException("<p>This test was initiated from inside of a call block. You are attempting to proceed out of this call block, so test interviewing cannot continue.</p><p>If you wish to continue testing select a node from the questionnaire tree.</p>");
            }

            // Captured before the pop, so it describes the block being left.
            HasReturnedFromClosedLoopBlock = CallBlockState.IsInClosedLoopBlock;
            JumpToState(GetCallBlockReturnState());
        }

        /// <summary>
        /// Pops the return frame and resolves its state. When the request had no start page
        /// context, the stack is remembered first. If the pop empties it on a backward, non-start
        /// move, the stack is put back and recorded as the start page context, so the outermost
        /// frame survives the move.
        /// </summary>
        private FSM_State GetCallBlockReturnState()
        {
            string startPageContext = StartPageContext.Context;
            string callBlockStack = null;
            if (string.IsNullOrEmpty(startPageContext))
            {
                callBlockStack = CallBlockState.StackString;
            }

            var returnState = stateMachine.States[CallBlockState.Pop()];
            if (callBlockStack != null && string.IsNullOrEmpty(CallBlockState.StackString) && !Forward && !IsFromStartState)
            {
                CallBlockState.Reset(callBlockStack);
                StartPageContext.Context = callBlockStack;
            }

            return returnState;
        }

        /// <summary>
        /// Wiring order matters. The buffer manager must exist before the loop context manager gets
        /// it, and the runtime context needs the validation and panel managers. The quota provider
        /// comes last because it needs CurrentSurveyChannel.
        /// </summary>
        public Kernel(SurveyPackageCacheEntry surveyPackageCacheEntry, IFormInfo requestInfo, ISurveyPageRenderer renderer, bool overrideUserCodeValidation)
        {
            if (surveyPackageCacheEntry == null)
                throw new ArgumentNullException(nameof(surveyPackageCacheEntry));

            if (requestInfo == null)
                throw new ArgumentNullException(nameof(requestInfo));

            if (renderer == null)
                throw new ArgumentNullException(nameof(renderer));

            var surveyPackage = surveyPackageCacheEntry.SurveyPackage;
            if (surveyPackage == null)
                throw new NullReferenceException("surveyPackageCacheEntry.SurveyPackage is null");

            this.requestInfo = requestInfo;
            this.renderer = renderer;
            this.surveyPackageCacheEntry = surveyPackageCacheEntry;
            this.sb = new StringBuffer();
            this.isFromStartState = false;
            this.surveyInfo = surveyPackage.SurveyInfo;
            RenderForcedAppointmentFlag = false;

            // Optimistic quotas are read from the newest package for the project and execution
            // mode, so a missing entry is fatal even if the request's own package is present.
            var latestSurveyPackageCacheEntry = SurveyPackageCache.GetLatestSurveyPackageCacheEntry(requestInfo.ProjectId, requestInfo.SurveyExecutionMode);
            if (latestSurveyPackageCacheEntry == null)
                throw new NullReferenceException("latestSurveyPackageCacheEntry is null");
            if (latestSurveyPackageCacheEntry.SurveyPackage == null)
                throw new NullReferenceException("latestSurveyPackageCacheEntry.SurveyPackage is null");

            this.optimisticQuotasCache = new OptimisticQuotasCache(latestSurveyPackageCacheEntry.SurveyPackage.SurveyInfo);

            // In-memory surveys have no SQL configuration, so database initialization applies only
            // to stored surveys.
            if (!IsInMemoryMode)
            {
                if (surveyPackageCacheEntry.SurveyConfig == null)
                    throw new NullReferenceException("surveyPackageCacheEntry.SurveyConfig is null");
                var databaseProviderService = ServiceLocator.Locator.GetService<IDatabaseProviderService>();
                databaseProviderService.Initialize(requestInfo.ProjectId, requestInfo.IsTest, surveyPackageCacheEntry.SurveyConfig.SqlServer, true,
                    surveyInfo.DatabaseName, surveyInfo.ReusableDBSupport, surveyInfo.OptimizedDatabaseFormat);
            }

            scriptCodeHelper = new ScriptCodeHelper(requestInfo.RespondentLangId, requestInfo.IsDynamicQuestionCallback, requestInfo.HasDynamicQuestions);
            errorManager = new ErrorManager(this.renderer, overrideUserCodeValidation);
            _initialRequestManager = ServiceLocator.Locator.GetService<IInitialRequestService>();
            declaratorStatementManager = new DeclaratorStatementManager(surveyInfo, surveyPackage.QuestionStmtMap);
            loopContextManager = new LoopContextManager(scriptCodeHelper, declaratorStatementManager, requestInfo.Forward,
                                                       IsInMemoryMode || surveyInfo.OptimizedDatabaseFormat);
            var exprObjRequestCache = new ExprObjRequestCache(declaratorStatementManager);
            var reviewingManager = ServiceLocator.Locator.GetService<IReviewingManagerFactory>().CreateReviewingManager(requestInfo, declaratorStatementManager);

            bufferManager = new BufferManager(requestInfo, loopContextManager, errorManager, exprObjRequestCache, reviewingManager);
            chartManager = new ChartManager(surveyPackage);

            // Lets the chart manager act on quota charts in CloseResponse, before the response set
            // is closed.
            BeforeResponseClosed += chartManager.QuotaChartResponseClosed;

            if (!optimisticQuotasCache.IsEmpty)
            {
                // The update hook costs a quota lookup on every answer change, so it is attached
                // only when there are optimistic quotas.
                this.bufferManager.AfterResponseUpdated += OnAfterResponseUpdated;
            }

            loopContextManager.SetBufferManager(bufferManager);
            validationManager = new ValidationManager(this.renderer, errorManager, requestInfo, scriptCodeHelper, bufferManager);
            scriptSupportManager = new ScriptSupportManager(this, surveyPackageCacheEntry, validationManager);

            StartPageContext = new StartPageContext(requestInfo, bufferManager);
            stateMachine = surveyPackage.FSM;
            // Dynamic question callbacks and searches re-render the current page instead of moving
            // on.
            stayOnTheSamePage = requestInfo.IsDynamicQuestionCallback || requestInfo.IsSearchRequest();

            progressManager = new ProgressManager(requestInfo, surveyInfo, loopContextManager);

            // The request's theme wins. When it is empty and the package has a layout, the
            // layout's default page master is used instead.
            CurrentDefaultTheme = string.IsNullOrEmpty(RequestInfo.CurrentDefaultTheme) && surveyPackage.SurveyLayout != null ? surveyPackage.SurveyLayout.DefaultPageMasterName : RequestInfo.CurrentDefaultTheme;

            var defaultDateCultureInfoProvider = ServiceLocator.Locator.GetService<IDefaultDateCultureInfoProvider>();
            // PanelManager is read here, which creates the panel manager on first access while
            // respondent is still null.
            runtimeContext = new RuntimeContext(loopContextManager, surveyInfo, declaratorStatementManager, surveyPackageCacheEntry, requestInfo,
                                                bufferManager, scriptCodeHelper, reviewingManager, validationManager, PanelManager, exprObjRequestCache,
                                                this, defaultDateCultureInfoProvider);

            quotaProvider = ServiceLocator.Locator.GetService<IDatabaseProviderService>()
                                          .CreateQuotaProvider(requestInfo.ProjectId, requestInfo.IsTest, surveyPackageCacheEntry.SurveyPackage.AvailableSurveyChannels,
                                                               requestInfo.SurveyExecutionMode, CurrentSurveyChannel, surveyInfo);
        }      

        /// <summary>
        /// Resolves the respondent, the response set and the starting State for the request. Each
        /// early return leaves State at an exit state and skips the rest, including the response
        /// set creation in HandleRespondent.
        /// </summary>
        public void OnEnter()
        {
            if (ServiceLocator.Locator.GetService<ISurveyDatabaseConnectionChecker>().LostConnection)
            {
                // With the survey database unreachable, the request goes straight to SYS_EXIT_IVU.
                // rs stays null, so the response writes in OnBreak that check it do nothing.
                State = (int)StateMachine.StateId.SYS_EXIT_IVU;
                SetQuasiRespondent();

                return;
            }

            var requestedState = requestInfo.State;
            var databaseProviderService = ServiceLocator.Locator.GetService<IDatabaseProviderService>();

            // In-memory mode reports "run" with an empty status, so IsInUnavailableState passes
            // it.
            var mode = IsInMemoryMode ? "run" : databaseProviderService.SurveyMode;
            var status = IsInMemoryMode ? "" : databaseProviderService.SurveyStatus;
            IVisualStmt qGotoStmt = null;

            // Without an explicit state, a __goto, qid or poetId target can pick the starting
            // state, unless the survey is closed.
            if (requestedState == null)
            {
                requestedState = States.UNDEFINED;
                var surveyPackage = surveyPackageCacheEntry.SurveyPackage;
                if (!status.Equals("closed") &&
                    surveyPackage.UniqueIdentStatementMap != null && surveyPackage.StatementStateMap != null)
                {
                    qGotoStmt = GetVisualStatementFromQuestionOrPoetId(surveyPackage);
                    if (qGotoStmt != null && surveyPackage.StatementStateMap[qGotoStmt] != null)
                    {
                        // The map stores the state boxed, so the cast turns it into a nullable
                        // int.
                        requestedState = surveyPackage.StatementStateMap[qGotoStmt] as int?;
                    }
                }
            }

            fwd = requestInfo.Forward;

            if (IsInUnavailableState(requestedState, mode, status))
            {
                // IsInUnavailableState has already chosen the exit state.
                SetQuasiRespondent();
                return;
            }

            respondent = databaseProviderService.CreateRespondent(requestInfo, surveyInfo, requestedState ?? States.UNDEFINED);
            // Values in __initialRespondentValues are applied twice: to prepare the respondent
            // before initialization and, after it is attached, as respondent values.
            var initialRespondentValues = RequestValuesConverter.GetValuesFromString(RequestInfo.GetString("__initialRespondentValues"));
            _initialRequestManager.InitializeInitialRespondent(respondent, initialRespondentValues);
            InitializeRespondent(respondent);

            // A dynamic question refresh for an unknown respondent has nothing to re-render, so
            // the request ends at SYS_EXIT and Break keeps the loop from starting.
            if (requestInfo.IsDynamicQuestionCallback && respondent.RespondentId == null)
            {
                Break = true;
                State = (int)StateMachine.StateId.SYS_EXIT;
                return;
            }

            ((RuntimeContext)RuntimeContext).SetRespondent(respondent);
            _initialRequestManager.SetRespondentValues(respondent, initialRespondentValues);

            // A request that is already exiting stays at SYS_EXIT and skips the closure checks
            // below.
            if (requestedState == (int)StateMachine.StateId.SYS_EXIT)
            {
                State = (int)StateMachine.StateId.SYS_EXIT;
                return;
            }

            if (status != null && status.Equals("closed"))
            {
                State = (int)StateMachine.StateId.SYS_EXIT_SURVEY_CLOSED;
                return;
            }

            if (RequestInfo.RequestType == RequestType.Get && string.IsNullOrEmpty(requestInfo.GoToCallBlock)
                && CurrentSurveyChannel == SurveyChannels.Web && respondent.FirstEmailedDate != null && surveyInfo.RespondentExpirationDays != null)
            {
                // The deadline is midnight at the start of the day that lies
                // RespondentExpirationDays after the first email. A first email on day D at 15:00
                // with 3 days closes the survey for that respondent from the start of day D+3.
                if (DateTime.Now > respondent.FirstEmailedDate.Value.AddDays(surveyInfo.RespondentExpirationDays.Value).Date)
                {
                    State = (int)StateMachine.StateId.SYS_EXIT_SURVEY_CLOSED;
                    return;
                }
            }

            if (RequestInfo.RequestType == RequestType.Get && string.IsNullOrEmpty(requestInfo.GoToCallBlock)
                && CurrentSurveyChannel == SurveyChannels.Web && !requestInfo.IsTest)
            {
                // When PDI is enabled and the primary connection is lost, the expiry check is
                // skipped because it would write to the survey database.
                if (!LormeniaCfgSettings.PDIEnabled || !PrimarySqlConnectionChecker.LostConnection)
                {
                    if (surveyInfo.SurveyExpirationDate != null)
                    {
                        if (surveyInfo.SurveyExpirationDate.Value <= DateTime.Now)
                        {
                            // Besides ending this request, the survey is marked Closed in the
                            // database, so later requests see the closed status.
                            State = (int) StateMachine.StateId.SYS_EXIT_SURVEY_CLOSED;
                            ServiceLocator.Locator
                                          .GetService<ISurveyDataService>()
                                          .SetSurveyStatus(this.CurrentProjectId, SurveyStatusType.Closed, true);
                            return;
                        }
                    }
                }
            }

            // Script reads during the rest of the request return values.
            runtimeContext.TraverseMode = TraverseModeType.ReadValue;

            if (respondent.RespondentId == null)
            {
                // No respondent id means no response set, so the request ends in a login or
                // not-found state.
                HandleRespondentIdNotFound(requestedState);
            }
            else if (!IsRequiredMethodCorrect())
            {
                // A respondent link opened with the wrong HTTP method is treated like an unknown
                // respondent.
                HandleRespondentIdNotFound(requestedState);
            }
            else if (this.surveyInfo.Login && requestedState.IsLoginState() && requestInfo.SurveyPageContentType == SurveyPageContentType.Survey)
            {
                // A successful login hands over to an internal redirect. Run then returns ""
                // because State is still null.
                InternalRedirectInfo = HandleLogin();
                if (InternalRedirectInfo != null)
                {
                    return;
                }
                // A login with a state bag that does not match this respondent falls back to the
                // login-failure handling.
                HandleRespondentIdNotFound(requestedState);

            }
            else
            {
                HandleRespondent(requestedState, qGotoStmt);
            }

            if (CurrentSurveyChannel == SurveyChannels.Web)
            {
                // Only web requests follow a survey router target stored on the response.
                HandleSurveyRouterAutomaticRedirection();
            }

            // Background variables from an external respondent source become survey variables
            // before the first state runs.
            if (respondent is RespondentBase resp && SurveyInfo.ExternalRespondents && resp.ExternalRespondentInfo.IsValid)
            {
                VariablesDeployer.DeployVariables(RuntimeContextProvider.CurrentContext,
                                                  resp.ExternalRespondentInfo.BackgroundVariables,
                                                  this.DeclaratorStatementManager);
            }

            // Errors left over from resolving the respondent must not suppress jumps in the first
            // traversed state.
            this.ErrorManager.ErrorFlag = false;
            this.ErrorManager.ClearErrorMessage();
            // Exposes the respondent's language to scripts under the transient key "l".
            this.BufferManager.Transients["l"] = respondent.LanguageId;
            // The entry, missing-request, missing-id and modify-not-allowed states must never
            // overwrite the state stored on the response, so the flag is false for them and
            // whenever rs is null.
            dumpStatePrecondition = rs != null && State != (int)StateMachine.StateId.SYS_ENTER_IVU
                && State != (int)StateMachine.StateId.SYS_EXIT_MISSING_FIRST_REQUEST && State != (int)StateMachine.StateId.SYS_EXIT_MISSING_ID
                && State != (int)StateMachine.StateId.SYS_EXIT_SURVEY_MODIFY_NOT_ALLOWED;

            this.LoopContextManager.SetCurrentLoopQualifier();

            // A sample-only panelist arriving while the sample is open is closed out at once. The
            // status comes from the request's status parameter, or "complete" when it has none.
            if (!surveyInfo.Login && PanelManager.IsSampleOnlyPanelist
                && PanelManager.SampleOnlyState == SampleOnlyStateType.Open)
            {
                string setStatus = RequestInfo.GetString("status");
                if (string.IsNullOrEmpty(setStatus))
                {
                    setStatus = "complete";
                }
                SetStatus(setStatus);
                PanelManager.SampleOnlyState = SampleOnlyStateType.Closed;
            }

            string dbPanelistId = RequestInfo.GetString("__panelistid");
            // The panelist id from the request is written both to the respondent and, when the
            // survey declares PanelistId, to that answer.
            if (!string.IsNullOrEmpty(dbPanelistId) && respondent.RespondentId != null)
            {
                SetRespondentValue("PanelistId", dbPanelistId);
                var decl = declaratorStatementManager.GetDecl("PanelistId");
                if (decl != null)
                {
                    BufferManager.SetResponse(decl, dbPanelistId);
                }
            }

            if (IsExtensionCallAllowed)
            {
                if (!LormeniaCfgSettings.PDIEnabled || !PrimarySqlConnectionChecker.LostConnection)
                {
                    try
                    {
                        var surveyStartExtensionPoint = SurveyEventExtensionPointFactory.GetSurveyStartExtensionPoint(CurrentProjectId,
                            DatabaseTypeHelper.GetDatabaseType(RequestInfo.IsTest), ServiceLocator.Locator.GetService<IExtensibilityFrameworkLicenseChecker>());

                        // RespondentCreated fires only for a fresh entry with no requested state,
                        // not for continued pages.
                        if (requestedState == States.UNDEFINED)
                        {
                            if (respondent.RespondentId != null && surveyStartExtensionPoint != null)
                            {
                                surveyStartExtensionPoint.RespondentCreated(respondent.RespondentId.Value);
                            }
                        }
                    }
                    catch (System.Data.SqlClient.SqlException e)
                    {
                        if (LormeniaCfgSettings.PDIEnabled)
                        {
                            PrimarySqlConnectionChecker.Reset(e);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }

            // Live counters are prepared only when the provider supports them, the response is not
            // yet permanently counted, and there are optimistic quotas to track.
            if (rs != null && QuotaProvider.IsOptimisticQuotasSupported() && !IsQuotaUpdated() && !optimisticQuotasCache.IsEmpty)
            {
                InitializeOptimisticQuotas();
            }
        }

        /// <summary>
        /// Replaces any current respondent with a placeholder in the request's language and gives
        /// it to the runtime context, so error and exit pages can still render.
        /// </summary>
        private void SetQuasiRespondent()
        {
            respondent = GetQuasiRespondent();
            ((RuntimeContext)RuntimeContext).SetRespondent(respondent);
        }

        /// <summary>
        /// Enforces the __requiredmethod parameter of respondent links. Surveys allowing POST,
        /// email, inline callbacks and non-survey pages skip the check, and a missing or unparsable
        /// value passes. A value of "Post" on a GET request fails.
        /// </summary>
        private bool IsRequiredMethodCorrect()
        {
            if (surveyInfo.AllowPostRequestsForRespondentLinks
                || CurrentSurveyChannel == SurveyChannels.Email
                || requestInfo.IsInlineSurveyCallback
                || requestInfo.SurveyPageContentType != SurveyPageContentType.Survey)
            {
                return true;
            }

            var requiredMethod = RequestInfo.GetString("__requiredmethod");
            if (requiredMethod == null)
            {
                return true;
            }

            if (!Enum.TryParse(requiredMethod, out RequestType requiredMethodRequestType))
            {
                return true;
            }

            return RequestInfo.RequestType == requiredMethodRequestType;
        }

        private InternalRedirectInfo HandleLogin()
        {
            // The encrypted __sid__ state bag can carry the respondent id (r), the sid (s) and a
            // goto target.
            string state = requestInfo.GetQueryParameters()["__sid__"];
            string urlRespondentId = null;
            string urlSid = null;
            string goTo = null;
            if (!string.IsNullOrEmpty(state))
            {
                var stateBag = new StateBag();
                stateBag.LoadEncryptedState(state);
                urlRespondentId = stateBag["r"];
                urlSid = stateBag["s"];
                goTo = stateBag["__goto"];
            }
            // Each value from the bag must match the respondent, and a missing value counts as a
            // match. With no __sid__ at all, any logged-in respondent is redirected. This runs
            // only after the respondent id is known to be non-null.
            if ((urlRespondentId == null || urlRespondentId == respondent.RespondentId.Value.ToString(CultureInfo.InvariantCulture))
                && (urlSid == null || urlSid == respondent.Sid))
            {
                return new InternalRedirectInfo
                {
                    Sid = respondent.Sid,
                    RespondentId = respondent.RespondentId,
                    GoTo = goTo,
                    IsLoginPageRedirect = true
                };
            }
            return null;
        }

        public bool IsInRdgMode => RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.RandomDataGeneration;

        private IRespondent GetQuasiRespondent()
        {
            return new QuasiRespondent { LanguageId = requestInfo.RespondentLangId };
        }

        public SurveyInfo SurveyInfo => surveyInfo;

        /// <summary>
        /// Reads a target URL stored on the response control row and redirects there with the
        /// redirect-count parameter appended. Break stops the state loop before any state runs.
        /// </summary>
        private void HandleSurveyRouterAutomaticRedirection()
        {
            if (rs == null)
            {
                return;
            }

            string redirectUrl = rs.GetControlValueAsString(ColumnDefinitions.response_control.surveyRouterTargetUrl.Name);
            if (!string.IsNullOrEmpty(redirectUrl))
            {
                Break = true;
                Redirect = $"{redirectUrl}&{SurveyRouterRedirectCountParameterBuilder.GetQueryParameter(RequestInfo.RedirectCount, LormeniaCfgSettings.SurveyRouterMaxChainLength)}";
            }
        }

        private void InitializeRespondent(IRespondent aRespondent)
        {
            // The company key is set before Initialize is called on the respondent.
            aRespondent.CompanyAesKey = this.SurveyPackageCacheEntry.SurveyPackage.CompanyAesKey;
            aRespondent.Initialize(surveyInfo.PublicSurvey, IsInRdgMode || requestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.PapiDesk,
                                   surveyInfo.Login, surveyInfo.SingleSignOn, surveyInfo.OnlyUserId, surveyInfo.ExternalRespondents);
        }

        /// <summary>
        /// Drives the live_quota_state column. Null means first use, so it is only marked active.
        /// False means the counters were reset, so it is reactivated and this response's counters
        /// are restored. True means active, and the row is refreshed when its last_touched
        /// timestamp is close to the timeout.
        /// </summary>
        private void InitializeOptimisticQuotas()
        {
            var columnName = ColumnDefinitions.response_control.live_quota_state.Name;
            var liveQuotasState = rs.GetControlValueAsBool(columnName);
            if (liveQuotasState == null)
            {
                rs.SetControlValue(columnName, true);
                return;
            }

            if (liveQuotasState == false)
            {
                rs.SetControlValue(columnName, true);
                RestoreOptimisticQuotaLiveCounters();
                return;
            }

            var liveQuotaTimeout = this.RuntimeContext.SurveyInfo.OverrideOptimisticQuotaTimeout ? this.RuntimeContext.SurveyInfo.OptimisticQuotaTimeout : LormeniaCfgSettings.DefaultOptimisticQuotaTimeout;
            var lastTouched = rs.GetControlValueAsDateTime(ColumnDefinitions.response_control.last_touched.Name);
            // The 10-second margin refreshes ahead of expiry. With a 20-minute timeout and
            // last_touched 19m55s ago, last_touched plus 20 minutes is 5 seconds from now, which
            // is earlier than now plus 10 seconds, so it refreshes.
            var expirationDate = DateTime.Now.AddSeconds(10);
            if (!lastTouched.HasValue || lastTouched.Value.AddMinutes(liveQuotaTimeout) < expirationDate)
            {
                // When the direct update reports no live state, the counters for this response are
                // incremented again.
                var isUpdated = rs.UpdateLastTouchedAndGetLiveQuotaStateDirectly();
                if (!isUpdated)
                {
                    RestoreOptimisticQuotaLiveCounters();
                }
            }
        }

        /// <summary>
        /// Increments every optimistic quota whose fields all have answers. Nothing is reset first,
        /// so callers use it only when the counters are known to be cleared.
        /// </summary>
        private void RestoreOptimisticQuotaLiveCounters()
        {
            foreach (var optimisticQuota in optimisticQuotasCache.GetAllOptimisticQuotas())
            {
                var values = optimisticQuota.QuotaFieldNames.Select(field => this.RuntimeContext.GetResponse(field)).ToArray();
                if (!values.Any(string.IsNullOrEmpty))
                {
                    QuotaProvider.IncrementLiveCounter(rs.ResponseId, optimisticQuota, values);
                }
            }
        }

        /// <summary>
        /// Extension points are called only for database-backed execution modes.
        /// </summary>
        private bool IsExtensionCallAllowed
        {
            get
            {
                return requestInfo != null && !DatabaseProviderMode.Instance.IsInMemoryMode(requestInfo.SurveyExecutionMode);
            }
        }

        /// <summary>
        /// Returns true and sets an exit state when the survey cannot take interviews. A requested
        /// SYS_EXIT is kept, so an exiting request still leaves cleanly. With both values null the
        /// survey info lookup returned nothing, which is treated as fatal.
        /// </summary>
        private bool IsInUnavailableState(int? requestedState, string mode, string status)
        {
            if (mode == null && status == null)
            {
                SetQuasiRespondent();
                throw new SurveyEngineException("GetSurveyInfo sp did not return any data");
            }

            if (mode == null || !mode.Equals("run"))
            {
                System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "onEnter() Projectid: {0} Time: {1} Mode: {2} SurveyStatus: {3} rstate: {4}", requestInfo.ProjectId, DateTime.Now, mode, status, requestedState), "InServiceCategory");
                State = requestedState == (int)StateMachine.StateId.SYS_EXIT ? (int)StateMachine.StateId.SYS_EXIT : (int)StateMachine.StateId.SYS_EXIT_IVU;
                return true;
            }

            if (status == "closed")
            {
                State = requestedState == (int)StateMachine.StateId.SYS_EXIT ? (int)StateMachine.StateId.SYS_EXIT : (int)StateMachine.StateId.SYS_EXIT_SURVEY_CLOSED;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Chooses the state for a request without a usable respondent. Single sign-on with an
        /// external user id redirects out. Login surveys go to login failed first, and then to too
        /// many attempts or logged out. Everything else is respondent not found.
        /// </summary>
        private void HandleRespondentIdNotFound(int? requestedState)
        {
            SetQuasiRespondent();
            if (LormeniaCfgSettings.SingleSignOn && surveyInfo.SingleSignOn && respondent.ExternalUserId.Length > 0)
            {
                State = (int)StateMachine.StateId.SYS_EXIT;
                Redirect = requestInfo.ExternalRedirectUrl;

                return;
            }

            if (surveyInfo.Login || (surveyInfo.SingleSignOn && surveyInfo.SingleSignOnFallback))
            {
                // The first failure only shows the login-failed state. The stricter outcomes apply
                // once the request already comes from a failure state.
                if ((requestedState != (int)StateMachine.StateId.LOG_LOGIN_FAILED) && !requestedState.IsLoginFailedOrTooManyAttempts())
                {
                    State = (int)StateMachine.StateId.LOG_LOGIN_FAILED;
                    return;
                }

                // More than 10 failed attempts, for example 11, locks out non-SSO logins.
                if (!surveyInfo.SingleSignOn && respondent.FailedLoginAttempts > 10)
                {
                    State = (int)StateMachine.StateId.LOG_TOO_MANY_ATTEMPTS;
                    return;
                }

                State = (int)StateMachine.StateId.LOG_LOGGEDOUT;
                return;
            }

            State = (int)StateMachine.StateId.SYS_EXIT_RESPONDENT_NOT_FOUND;
        }

        /// <summary>
        /// Creates the response set for a known respondent and decides where the interview resumes.
        /// The decision depends on whether modifications are allowed, the state stored on the
        /// response (dbState), the requested state and any goto target. Whatever is chosen is
        /// written back to the response at the end.
        /// </summary>
        private void HandleRespondent(int? requestedState, IVisualStmt gotoStmt)
        {
            if (respondent.IsPanelist())
            {
                // A panelist needs a valid panel-project link before the panel is created for this
                // respondent.
                PanelManager.DemandValidPanelProjectLink();
                this.panel = ServiceLocator.Locator.GetService<IPanelFactory>()
                                         .CreatePanel(respondent.PanelId, requestInfo.SurveyExecutionMode, IsInMemoryMode,
                                                      this.surveyInfo.OptimizedDatabaseFormat, respondent.PanelistId);
            }
            ((RuntimeContext)RuntimeContext).SetPanel(panel);

            var databaseProvider = ServiceLocator.Locator.GetService<IDatabaseProviderService>();
            rs = databaseProvider.CreateResponseSet(requestInfo, respondent, this.surveyInfo, requestedState ?? States.UNDEFINED);
            _aggregateCountManager = databaseProvider.CreateAggregateCountService(IsInMemoryMode);
            // Aggregate counts are kept only when the provider says they are used for this
            // database, or always in memory mode. Only responses that are new or already started
            // register a starting entry.
            if (_aggregateCountManager != null && (IsInMemoryMode || _aggregateCountManager.UseAggregateCount(RuntimeContext.DbVersion, surveyInfo.OptimizedDatabaseFormat)))
            {
                if (rs.ResponseControlRowCreated || rs.InterviewStart != null)
                {
                    _aggregateCountManager.ShouldUpdate = true;
                    if (rs.InterviewStart != null)
                    {
                        _aggregateCountManager.RegisterRequestBeginAggregateEntry(AggregateEntryFactory.Create(rs));
                    }
                }
            }

            runtimeContext.SetResponseSet(rs);
            this.BufferManager.SetResponseSetCache(rs);
            // The requested state is stored early unless this is a dynamic block call with an end
            // block requested.
            if (!isInDynamicallyBlockCall || !IsDynamicEndBlockRequested) 
            {
                rs.SetSurveyState(requestedState, Forward);
            }

            _initialRequestManager.SetResponseControlValues(rs, 
                RequestValuesConverter.GetValuesFromString(RequestInfo.GetString("__initialResponseControlValues")));
            _initialRequestManager.SetResponseValues(declaratorStatementManager, 
                rs, RequestValuesConverter.GetValuesFromString(RequestInfo.GetString("__initialResponseValues")));
            // The language is settled before the Content-Language header and the script helper
            // read it.
            respondent.OverrideDefaultLangId();
            ServiceLocator.Locator.GetService<IHttpContextService>().SetHeader("Content-Language", EncodingManager.GetSpecificCultureId(RespondentLanguageId));
            scriptCodeHelper.RespondentLanguageId = RespondentLanguageId;
            // Seeding shuffles with the response id makes a given response see the same random
            // order on every request.
            scriptCodeHelper.SetShufflerSeed(rs.ResponseId);

            // A CATI resume keeps the stack loaded from the response. Other requests take the
            // call-block stack carried in the request.
            if (!IsCatiResume)
            {
                string knownCallBlockState = requestInfo.CallBlockState;
                if (knownCallBlockState != null && this.CallBlockState != null)
                    this.CallBlockState.Reset(knownCallBlockState);
            }
            this.LoopContextManager.RestoreLoopContextFromForm(GetLoopQualifierString(gotoStmt));
            if (IsValidState((int)StateMachine.StateId.SYS_ENTER_IVU))
            {
                var interviewHistoryManager = GetInterviewerHistoryManagerIfEnabled();
                if (interviewHistoryManager != null)
                {
                    // The history numbering continues from the largest sequence already stored for
                    // this response.
                    maxSequenceNumber =
                        interviewHistoryManager.GetMaxSequenceNumber(requestInfo.ProjectId,
                            requestInfo.IsTest ? LormeniaConstants.DatabaseType.Test : LormeniaConstants.DatabaseType.Production,
                            rs.ResponseId);
                }
            }

            var dbState = rs.GetControlValueAsInt("state");
            if (requestedState != (int)StateMachine.StateId.SYS_ENTER_IVU)
            {
                // Resuming applies only outside reviewing mode, and only for CAPI enter, a CATI
                // resume or reload, or a web entry with continue-from-question-reached. A valid
                // stored state then wins over the requested one, except for a CATI resume of a
                // completed interview.
                if (ModificationsAllowed(requestedState, dbState))
                {
                    if (!runtimeContext.ReviewingManager.IsInReviewingMode && ResumeInterview(requestedState))
                    {
                        bool isCompletedCatiResume = IsCatiResume && dbState == (int)StateMachine.StateId.SYS_EXIT_SURVEY_COMPLETE;
                        if (dbState != null && !isCompletedCatiResume && stateMachine.States[dbState.Value] != null)
                        {
                            this.LoopContextManager.RestoreLoopContextFromDatabase(rs.GetControlValueAsString("loopstate"));
                            State = dbState;

                            // The continue link lets the respondent come back later. It is not
                            // offered on email or CATI.
                            if(surveyInfo.ContinueLinkEnabled && CurrentSurveyChannel != SurveyChannels.Email && CurrentSurveyChannel != SurveyChannels.Cati)
                                EnableContinueLink();
                        }
                    }
                }
                else
                {
                    // Without modification rights, the stored state guards against revisiting
                    // pages. Call blocks run outside that flow and are exempt.
                    bool isInCallBlock = !string.IsNullOrEmpty(requestInfo.GoToCallBlock) || (CallBlockState != null && CallBlockState.IsInClosedLoopBlock);
                    if (dbState != null && !isInCallBlock)
                    {
                        if (dbState == (int)StateMachine.StateId.SYS_EXIT_SURVEY_COMPLETE)
                        {
                            // A completed response cannot be modified at all.
                            State = (int)StateMachine.StateId.SYS_EXIT_SURVEY_MODIFY_NOT_ALLOWED;
                        }
                        else if (!surveyInfo.AllowModify)
                        {
                            if (IsEnteringSurvey(requestedState))
                            {
                                // Entering again without modification rights is treated as a
                                // missing id.
                                State = (int)StateMachine.StateId.SYS_EXIT_MISSING_ID;
                            }
                            else if (requestedState == (int)StateMachine.StateId.SYS_EXIT_MISSING_FIRST_REQUEST || requestedState == (int)StateMachine.StateId.SYS_EXIT_MISSING_ID)
                            {
                                // A request already sent to a missing-request page resumes at the
                                // stored state and loop position.
                                this.LoopContextManager.RestoreLoopContextFromDatabase(rs.GetControlValueAsString("loopstate"));
                                State = dbState;
                            }
                            else if (stateMachine.IsRequestdStateAfterDbState(requestedState.Value, dbState.Value) ||
                                     (gotoStmt == null && !this.LoopContextManager.IsLoopMatch(requestInfo.Loop,
                                         rs.GetControlValueAsString("loopstate"), requestInfo.GetString("__loopoptimized")))
                                     || !Forward)
                            {

                                // Requesting a page beyond the stored one, a loop position that
                                // does not match the stored one when no goto target is given, or
                                // any backward move is refused.
                                State = (int)StateMachine.StateId.SYS_EXIT_MISSING_FIRST_REQUEST;
                            }
                        }
                    }

                }
            }
            else
            {
                // The SYS_ENTER_IVU state resumes the stored state and loop whenever the response
                // has one.
                if (dbState != null)
                {
                    this.LoopContextManager.RestoreLoopContextFromDatabase(rs.GetControlValueAsString("loopstate"));
                    State = dbState;
                }
            }

            if (State == null)
            {
                // When no branch chose a state, a fresh entry starts at SYS_START and any other
                // request keeps its requested state.
                if (IsEnteringSurvey(requestedState))
                {
                    State = (int)StateMachine.StateId.SYS_START;
                    if(surveyInfo.ContinueLinkEnabled)
                        EnableContinueLink();
                }
                else
                {
                    State = requestedState;
                }
            }

            rs.SetSurveyState(State, Forward);
        }

        /// <summary>
        /// True for the SYS_ENTER_IVU state, an exiting request, any CATI request, or a survey that
        /// allows modification. Completed responses count only when AllowModifyComplete is also
        /// set.
        /// </summary>
        private bool ModificationsAllowed(int? requestedState, int? dbState)
        {
            return State == (int)StateMachine.StateId.SYS_ENTER_IVU ||
                   requestedState == (int)StateMachine.StateId.SYS_EXIT ||
                   CurrentSurveyChannel == SurveyChannels.Cati ||
                   (surveyInfo.AllowModify && (surveyInfo.AllowModifyComplete || dbState != (int)StateMachine.StateId.SYS_EXIT_SURVEY_COMPLETE));

        }

        /// <summary>
        /// A login state, the undefined state and no state all count as entering the survey.
        /// </summary>
        private static bool IsEnteringSurvey(int? requestedState)
        {
            return requestedState.IsLoginState() ||
                    requestedState == States.UNDEFINED ||
                    requestedState == null;
        }

        /// <summary>
        /// Builds the continue link from the state stored on the response. A failure reading it is
        /// traced and leaves clink unset.
        /// </summary>
        private void EnableContinueLink()
        {
            int? state;
            try
            {
                state = rs.GetControlValueAsInt("state");
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLineIf((Support.TraceSwitches.ExceptionSwitch.TraceVerbose), exception, "Exception");
                state = null;
            }
            // The optimized format stores the loop context on the response set, so it is converted
            // there. The legacy format keeps a loopstate string.
            if (state != null)
                clink = GetContinueLink(state.Value, surveyInfo.OptimizedDatabaseFormat
                    ? this.LoopContextManager.GetLoopStateForOptimizedFormat(rs.GetLoopContext())
                    : rs.GetControlValueAsString("loopstate"));
        }

        /// <summary>
        /// Each of these flags is true when its request parameter is present and not empty.
        /// </summary>
        private bool IsCatiResume => !string.IsNullOrEmpty(requestInfo.GetString("__resume"));

        private bool IsCatiReload => !string.IsNullOrEmpty(requestInfo.GetString("__catiReload"));

        private bool IsCapiEnter => !string.IsNullOrEmpty(RequestInfo.GetString("__enter"));


        /// <summary>
        /// The first item of __goto is a question id and the remaining items are loop qualifiers.
        /// For example, "q5,2,3" names q5 at qualifiers 2 and 3.
        /// </summary>
        private string[] GoToContext
        {
            get
            {
                if (goToContext == null)
                {
                    string gotoParam = HttpUtil.UrlDecode(requestInfo.GoTo);
                    if (!string.IsNullOrEmpty(gotoParam))
                    {
                        goToContext = gotoParam.Split(',');
                    }
                }
                return goToContext;
            }
        }

        /// <summary>
        /// The priority is __goto, then qid unless the survey disables it, then poetId except in
        /// preview. An invalid id throws.
        /// </summary>
        private IVisualStmt GetVisualStatementFromQuestionOrPoetId(SurveyPackage sp)
        {
            if (GoToContext != null)
            {
                return GetVisualStatementByQuestionId(sp, GoToContext[0]);
            }
            if (!surveyInfo.DisableQIDRequestParameter)
            {
                string qid = HttpUtil.UrlDecode(requestInfo.GoToQuestionId);
                if (qid != null)
                {
                    return GetVisualStatementByQuestionId(sp, qid);
                }
            }
            string gotopoetid = HttpUtil.UrlDecode(requestInfo.PoetId);
            if (gotopoetid != null && !requestInfo.IsPreview)
            {
                return GetVisualStatementByPoetId(sp, gotopoetid);
            }
            return null;
        }

        /// <summary>
        /// An explicit loop parameter wins. Otherwise the qualifiers come from the goto statement
        /// and the rest of __goto, so "q5,2,3" passes [2,3].
        /// </summary>
        private string GetLoopQualifierString(IVisualStmt gotoStmt)
        {
            if (requestInfo.Loop != null || gotoStmt == null)
            {
                return requestInfo.Loop;
            }
            var gotoLoopQualifierList = GetLoopQualifierList(gotoStmt);
            ArrayList gotoContextLoopQualifierList;
            if (GoToContext != null)
            {
                gotoContextLoopQualifierList = new ArrayList();
                gotoContextLoopQualifierList.AddRange(GoToContext);
                gotoContextLoopQualifierList.RemoveAt(0);
            }
            else
            {
                gotoContextLoopQualifierList = null;
            }

            return this.LoopContextManager.GetLoopQualifierString(gotoLoopQualifierList, gotoContextLoopQualifierList);
        }

        /// <summary>
        /// Only question and info statements carry loop qualifiers. Any other statement yields
        /// null.
        /// </summary>
        private static ArrayList GetLoopQualifierList(IVisualStmt visualStmt)
        {
            QuestionStmt qs = visualStmt as QuestionStmt;
            if (qs != null)
            {
                return qs.LoopQualifierList;
            }
            InfoStmt infs = visualStmt as InfoStmt;
            if (infs != null)
            {
                return infs.LoopQualifierList;
            }
            return null;
        }

        private IVisualStmt GetVisualStatementByPoetId(SurveyPackage sp, string poetId)
        {
            var statement = sp.UniqueIdentStatementMap[poetId] as IVisualStmt;
            // An unknown id, or a statement with no state, is rejected. Test mode shows a message
            // asking for another node.
            if (statement == null || sp.StatementStateMap[statement] == null)
            {
                if (requestInfo.IsTest)
                {
                    throw new TestModeException("<p>Please select another node.</p>");
                }
                // The placeholder respondent is set before throwing so the error page can render.
                SetQuasiRespondent();
                throw new UserCodeException(string.Format(NumberFormat.NumberFormatInfo, "Invalid object id '{0}' used in __poetId parameter", poetId));
            }
            return statement;
        }

        private IVisualStmt GetVisualStatementByQuestionId(SurveyPackage sp, string qId)
        {
            var statement = sp.QuestionStmtMap[qId] as IVisualStmt;
            if (statement == null || sp.StatementStateMap[statement] == null)
            {
                SetQuasiRespondent();
                throw new UserCodeException(string.Format(NumberFormat.NumberFormatInfo, "Invalid question id '{0}' used in qId parameter", qId));
            }
            return statement;
        }

        /// <summary>
        /// Packs the state, loop state and the supported stacks into a RespondentState for the link
        /// service. An initial-request respondent gets a link without respondent id or sid.
        /// </summary>
        internal string GetContinueLink(int dbstate, string loopsState, ContinueLinkParameters continueLinkParameters = null)
        {
            int? respondentId = respondent.RespondentId;
            string sid = respondent.Sid;

            if (respondent is IInitialRequestRespondent)
            {
                respondentId = null;
                sid = null;
            }

            var respondentState = new RespondentState
            {
                State = dbstate,
                LoopState = loopsState,
                ProcedureCallStack = CallBlockState == null ? null : this.CallBlockState.StackString,
                SkipStateStack = SkipStatementStack.IsSupported ? SkipStatementStack.StackString : null,
                NavigationState = NavigationButtonStack.IsSupported ? NavigationButtonStack.StackString : null
            };
            return ServiceLocator.Locator.GetService<ISurveyLinkService>()
                                 .GetContinueLink(requestInfo.SurveyExecutionMode, requestInfo.ProjectId,
                                                  DatabaseTypeHelper.GetDatabaseType(RequestInfo.IsTest),
                                                  SurveyInfo.EncryptSystemRequestParameters, requestInfo.Url,
                                                  respondentId, sid, respondent.LanguageId, respondentState,
                                                  requestInfo.IsInMemoryGeneratedSurvey, requestInfo.ExternalQuickTestKey,
                                                  requestInfo.ExternalTestKey, continueLinkParameters);
        }

        /// <summary>
        /// Finishes the request in this order: review page, page-complete extensions, interview
        /// history, response columns, commit and close, empty loop rows, initial-request rows, CATI
        /// enrolment and aggregate counts. Dynamic callbacks and searches persist nothing.
        /// </summary>
        public void OnBreak()
        {
            if (RequestInfo.IsDynamicQuestionCallback || RequestInfo.IsSearchRequest())
            {
                return;
            }

            HandleOpenEndReview();
            CallSurveyPageCompleteExtensions();
            UpdateInterviewHistory();
            UpdateResponseSet();
            CloseResponse();
            InsertEmptyRowInLoopTables();

            HandleInitialRespondentRequest();

            AddRespondentToCati();
            UpdateAggregateCounts();
        }

        /// <summary>
        /// Builds a small page holding a hidden REVIEW value and, for CATI with a domain override,
        /// its script. The page replaces the buffered output only when review on complete applies.
        /// </summary>
        private void HandleOpenEndReview()
        {
            var reviewHtml = new List<string>();

            if (RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Cati)
            {
                var domainOverrideHelper = new DomainOverrideHelper(RequestInfo);

                if (domainOverrideHelper.UseDomainOverride)
                {
                    reviewHtml.Add(domainOverrideHelper.DomainOverrideScript);
                }
            }

            var html = "<html>\n" +
                       "<input type=\"hidden\" value=\"REVIEW\">\n" +
                       "<script type=\"text/javascript\">" + string.Join("\n", reviewHtml) + "</script>\n" +
                       "</html>";

            if (ShouldEnableReviewingOnComplete())
            {
                sb.clear();
                sb.append(html);
            }
        }

        private void CallSurveyPageCompleteExtensions()
        {
            if (IsExtensionCallAllowed)
            {
                if (!LormeniaCfgSettings.PDIEnabled || !PrimarySqlConnectionChecker.LostConnection)
                {
                    try
                    {
                        ISurveyPageCompleteExtensionPoint sp = SurveyEventExtensionPointFactory.GetSurveyPageCompleteExtensionPoint(CurrentProjectId,
                            DatabaseTypeHelper.GetDatabaseType(RequestInfo.IsTest), ServiceLocator.Locator.GetService<IExtensibilityFrameworkLicenseChecker>());

                        if (sp != null)
                        {
                            // The response id is preferred, and the request's respondent id is the
                            // fallback when no response set exists.
                            int? respondentId = rs != null ? rs.ResponseId : requestInfo.RespondentId;
                            if (respondentId != null)
                            {
                                sp.PageCompleteEvent(requestInfo.IPAddress, requestInfo.ToNameValueCollection(), respondentId.Value);
                            }
                        }
                    }
                    catch (System.Data.SqlClient.SqlException e)
                    {
                        if (LormeniaCfgSettings.PDIEnabled)
                        {
                            PrimarySqlConnectionChecker.Reset(e);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maintains interview history when the machine has SYS_ENTER_IVU and a response exists. A
        /// completion without review deletes the entries. Otherwise the page's questions are
        /// recorded with a direction, except in reviewing mode.
        /// </summary>
        private void UpdateInterviewHistory()
        {
            if (!IsValidState((int)StateMachine.StateId.SYS_ENTER_IVU) || rs == null)
            {
                return;
            }

            var interviewHistoryManager = GetInterviewerHistoryManagerIfEnabled();
            if (interviewHistoryManager == null)
            {
                return;
            }

            var databaseType = requestInfo.IsTest ? LormeniaConstants.DatabaseType.Test : LormeniaConstants.DatabaseType.Production;

            if (loggedStatus == LormeniaConstants.InterviewStatus.Complete && !ShouldEnableReviewingOnComplete())
            {
                interviewHistoryManager.DeleteHistoryEntries(requestInfo.ProjectId, databaseType, rs.ResponseId);
            }
            else
            {
                if (runtimeContext.ReviewingManager.IsInReviewingMode)
                {
                    return;
                }

                var goDirection = Direction.Unchanged;

                // Fast forward takes precedence. A POST follows Forward, and a GET with a question
                // or poet id counts as a jump. Any other request stays Unchanged.
                if (RequestInfo.IsFastForward)
                {
                    goDirection = Direction.FastForward;
                }
                else if (RequestInfo.RequestType == RequestType.Post)
                {
                    goDirection = RequestInfo.Forward ? Direction.Forward : Direction.Back;
                }
                else if (!string.IsNullOrEmpty(RequestInfo.GoToQuestionId))
                {
                    goDirection = Direction.GoToQuestionId;
                }
                else if (!string.IsNullOrEmpty(RequestInfo.PoetId))
                {
                    goDirection = Direction.GoToQuestionId;
                }

                interviewHistoryManager.AddInterviewHistoryEntries(requestInfo.ProjectId, databaseType, rs.ResponseId,
                    (string[])this.RuntimeContext.QuestionsOnCurrentPage.ToArray(typeof(String)),
                    this.LoopContextManager.LoopContextString, NextSequenceNumber, goDirection, CallBlockState.StackString);

                // Entries are marked invalid for back navigation after a backward move, after an
                // ordinary GET unless suppressed, or when the page had errors.
                if (!Forward || (requestInfo.RequestType == RequestType.Get
                    && !requestInfo.SuppressInterviewHistoryInvalidBackTo) || this.ErrorManager.ErrorFlag)
                {
                    // force SetEntriesInvalidForBackTo to be called before the response is updated
                    // to accomplish that Close(Flush) is called after SetEntriesInvalidForBackTo call
                    interviewHistoryManager.SetEntriesInvalidForBackTo(requestInfo.ProjectId, databaseType, rs.ResponseId);
                }
            }
        }

        private void UpdateResponseSet()
        {
            if (rs != null)
            {
                rs.SetRespondentEnvironment(CurrentSurveyChannelOverride, RequestInfo);
                rs.SetSurveyPackageVersion(this.surveyPackageCacheEntry.SurveyPackage.Version);
            }

            // When this is true, the state and stack columns below are not written. That covers
            // SYS_EXIT_FORWARD, a CATI console exit at completion, and time spent inside
            // closed-loop or call blocks or a dynamic or CATI end block, so the stored resume
            // point stays outside them.
            bool isWritingEnabled =
                State == (int)StateMachine.StateId.SYS_EXIT_FORWARD ||
                (requestInfo.IsConsoleExit && State == (int)StateMachine.StateId.SYS_EXIT_SURVEY_COMPLETE && CurrentSurveyChannel == SurveyChannels.Cati) ||
                (CallBlockState != null && (CallBlockState.IsInClosedLoopBlock || CallBlockState.CalledProcedureBlockType == ProcedureBlockType.CallBlock ||
                                               (CallBlockState.CalledProcedureBlockType == ProcedureBlockType.EndBlock && (CallBlockState.IsDynamic || CurrentSurveyChannel == SurveyChannels.Cati))));

            if (rs != null && dumpStatePrecondition && !isWritingEnabled && !this.RuntimeContext.ReviewingManager.IsInReviewingMode)
            {
                if (SkipStatementStack.IsSupported)
                {
                    rs.SetControlValue("skipstate", SkipStatementStack.StackString);
                }

                if (NavigationButtonStack.IsSupported)
                {
                    rs.SetControlValue("navigationstate", NavigationButtonStack.StackString);
                }

                // This uses the field, so the stack is written only if something loaded it during
                // this request.
                if (callBlockState != null)
                {
                    rs.SetControlValue("callblockstate", callBlockState.StackString);
                }

                rs.SetControlValue("state", State);
                rs.SetControlValue("loopstate", LoopContextManager.GetLoopContextForResponseControl());
            }

            // Reaching SYS_EXIT stamps the interview end and clears this response's live quota
            // counters.
            if (State == (int)StateMachine.StateId.SYS_EXIT && rs!=null)
            {
                rs.InterviewEnd = DateTime.Now;
                ResetLiveCountersIfNeeded();
            }
        }

        /// <summary>
        /// Raises BeforeResponseClosed, closes the respondent and panel, and then closes the
        /// response set, committing only when no fault occurred. AfterResponseClosed follows, and
        /// is skipped when the close throws.
        /// </summary>
        private void CloseResponse()
        {
            OnBeforeResponseClosed(this, new ResponseClosedArgs
            {
                Respondent = respondent,
                ResponseSet = rs,
                InMemory = IsInMemoryMode
            });

            respondent?.Close();
            panel?.Close();

            if (rs != null)
            {
                // After any fault the close runs without a commit.
                bool isValidCommit = Faults == 0;
                try
                {
                    rs.Close(isValidCommit);
                    if (isValidCommit &&
                        surveyInfo.OptimizedDatabaseFormat &&
                        validationManager.SuspectedUpdates.Count > 0)
                    {
                        foreach (var item in validationManager.SuspectedUpdates)
                        {
                            item.SendWarningMessage(WarningMessageType.UnknownPrecodeUpdateSuccessful);
                        }
                    }
                }
                catch (SurveyEngineException ex)
                {
                    // When validation flagged suspicious precode updates, the database failure is
                    // rethrown with them listed. For example, "Q1: 5, Q2: 7".
                    if (validationManager.SuspectedUpdates.Count > 0)
                    {
                        string strSuspectCodes = string.Empty;
                        foreach (var item in validationManager.SuspectedUpdates)
                        {
                            if (strSuspectCodes != string.Empty)
                                strSuspectCodes += ", ";

                            strSuspectCodes += item.Declarator.Ident + ": " + item.Value;
                        }
                        throw new UserCodeException($"Database update failed. The one or more of following questions and codes may have caused the update to fail {strSuspectCodes}", ex);
                    }
                    throw;
                }
            }

            OnAfterResponseClosed(this, new ResponseClosedArgs
            {
                Respondent = respondent,
                ResponseSet = rs,
                InMemory = IsInMemoryMode
            });
        }

        /// <summary>
        /// An initial-request respondent gets real database rows only when the interview stopped, a
        /// respondent URL was requested, CATI enrolment is queued, or an image upload question was
        /// shown.
        /// </summary>
        private void HandleInitialRespondentRequest()
        {
            if (respondent is IInitialRequestRespondent initialRequestRespondent)
            {
                if (isStopInterviewCalled
                    || initialRequestRespondent.IsGetRespondentUrlCalled
                    || _addRespondentToCatiItsValues.Count > 0
                    || initialRequestRespondent.IsImageUploadQuestionRendered)
                {
                    if (rs is IInitialRequestResponseSet initialRequestResponseSet)
                    {
                        CreateDatabaseRowsForInitialRequest(initialRequestRespondent, initialRequestResponseSet);
                    }
                }
            }
        }

        /// <summary>
        /// Each its value queued by AddRespondentToCati is sent as a separate enrolment for the
        /// current respondent.
        /// </summary>
        private void AddRespondentToCati()
        {
            foreach (var its in _addRespondentToCatiItsValues)
            {
                FusionIntegrationService.Instance.AddRespondentToCati(SurveyInfo.CompanyId, CurrentProjectId, Respondent.RespondentId.Value, its);
            }
        }

        private void UpdateAggregateCounts()
        {
            // The update needs both the flag set in HandleRespondent and a started interview.
            if (_aggregateCountManager != null && _aggregateCountManager.ShouldUpdate)
            {
                if (rs.InterviewStart != null)
                {
                    _aggregateCountManager.Update(AggregateEntryFactory.Create(rs),
                        (rs is IInitialRequestResponseSet) && !isStopInterviewCalled,
                        _initialRequestManager.ContainsInitialRequestData(requestInfo));
                }
            }
        }

        public delegate void BeforeResponseClosedHandler(object sender, ResponseClosedArgs args);
        public event BeforeResponseClosedHandler BeforeResponseClosed;
        void OnBeforeResponseClosed(object sender, ResponseClosedArgs args)
        {
            if (BeforeResponseClosed != null)
                BeforeResponseClosed(sender, args);
        }

        public delegate void AfterResponseClosedHandler(object sender, ResponseClosedArgs args);
        public event AfterResponseClosedHandler AfterResponseClosed;
        void OnAfterResponseClosed(object sender, ResponseClosedArgs args)
        {
            if (AfterResponseClosed != null)
                AfterResponseClosed(sender, args);
        }

        /// <summary>
        /// Chooses the history store. In memory mode it is a project file or a memory buffer for
        /// the respondent id, which is -1 when there is none. A CATI-capable survey uses the
        /// database. Otherwise it returns null, which disables history.
        /// </summary>
        internal InterviewHistoryManager GetInterviewerHistoryManagerIfEnabled()
        {
            InterviewHistoryManager interviewHistoryManager = null;

            if (IsInMemoryMode)
            {
                if (UseFileBackupInMemoryMode)
                {
                    interviewHistoryManager = new InterviewHistoryManager(InterviewHistoryProvider.ProjectFile, RespondentId);
                }
                else
                {
                    interviewHistoryManager = new InterviewHistoryManager(InterviewHistoryProvider.MemoryBuffer, RespondentId);
                }
            }
            else if (AvailableSurveyChannels.Contains(SurveyChannels.Cati))
            {
                interviewHistoryManager = new InterviewHistoryManager(InterviewHistoryProvider.Database, -1);
            }

            return interviewHistoryManager;
        }

        /// <summary>
        /// Custom end-page HTML takes priority. Otherwise an end redirect is recorded and the page
        /// body is empty.
        /// </summary>
        string OnExit()
        {
            ExitPageRenderer exitPageRenderer = new ExitPageRenderer(RequestInfo, SurveyInfo, respondent, InlineSurveyClientObjectId, this.IsRedirect);

            var interviewEndHtml = exitPageRenderer.GetInterviewEndHtml();

            if (!string.IsNullOrEmpty(interviewEndHtml))
                return interviewEndHtml;

            var interviewEndRedirect = exitPageRenderer.GetInterviewEndRedirect();
            if (!string.IsNullOrEmpty(interviewEndRedirect))
                Redirect = interviewEndRedirect;

            return "";
        }

        /// <summary>
        /// Sent only for a real respondent with a response and a CATI interviewer. The end time
        /// defaults to now when the interview has not ended.
        /// </summary>
        void SendProductivityReportData()
        {
            if (respondent is QuasiRespondent || respondent == null || rs == null || respondent.RespondentId == null || respondent.CatiInterviewerId == null)
            {
                return;
            }

            FusionIntegrationService.Instance.SendReport(new FusionReportData(
                                                             Status,
                                                             Its,
                                                             InterviewEnd ?? DateTime.Now,
                                                             GetCurrentInterviewDuration(),
                                                             LormeniaConstants.FusionDataRoleID.Cati,
                                                             respondent.CatiInterviewerId.Value,
                                                             respondent.RespondentId.Value,
                                                             respondent.LastChannelId.Value,
                                                             requestInfo.ProjectId,
                                                             surveyInfo.CompanyId,
                                                             respondent.RespondentName,
                                                             respondent.TelephoneNumber));
        }

        /// <summary>
        /// Clears the error and break flags and stops the state from being stored. It reports only
        /// the first fault, then re-runs the machine from SYS_SURVEY_ERROR. Run skips OnEnter
        /// because Faults is no longer zero.
        /// </summary>
        public void OnError(Exception e, IStateMachineConverter executor)
        {
            ErrorManager.ErrorFlag = false;
            dumpStatePrecondition = false;
            brk = false;

            if (faults == 1)
            {
                FormatAndSendError(e);
            }
            State = (int)StateMachine.StateId.SYS_SURVEY_ERROR;
            Run(executor);
        }

        public void FormatAndSendError(Exception e)
        {
            ErrorManager.FormatAndSendError(e, surveyInfo, respondent, RequestInfo, IsInRdgMode, CurrentSurveyChannel == SurveyChannels.Email);
        }

        public void SetRespondentValue(string ident, string val)
        {
            CheckIfRespondentValueIsAccessible(ident);
            respondent.SetRespondentValue(ident, val);
        }

        /// <summary>
        /// respid, sid and rowguid are rejected in any letter case.
        /// </summary>
        private static void CheckIfRespondentValueIsAccessible(string ident)
        {
            var noSurveyRunIdent = ident.ToLower(CultureInfo.InvariantCulture);
            if(noSurveyRunIdent == "respid" || noSurveyRunIdent == "sid" || noSurveyRunIdent == "rowguid")
            {
                throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("KERNEL_RESPONDENT_VALUE_CANNOT_BE_ACCESSED", ident));
            }
        }

        internal Tortebex.Lormenia.SurveyEngine.Common.Interfaces.IPanel Panel
        {
            // Creates the panel on first use. HandleRespondent sets it directly for panelists.
            get { return panel ?? (panel = ServiceLocator.Locator.GetService<IDatabaseProviderService>()
                                                                          .CreatePanel(RequestInfo.ProjectId, RequestInfo.IsTest,
                                                                                       RequestInfo.SurveyExecutionMode, IsInMemoryMode,
                                                                                       this.DeclaratorStatementManager.SurveyInfo.OptimizedDatabaseFormat,
                                                                                       this.DeclaratorStatementManager)); }
        }

        public Tortebex.Lormenia.SurveyEngine.Common.Interfaces.IPanelManager PanelManager
        {
            get
            {
                if (m_PanelManager == null)
                {
                    // Created once per request with whatever respondent exists at first access.
                    m_PanelManager = ServiceLocator.Locator.GetService<IPanelFactory>().CreatePanelManager(Respondent, IsInMemoryMode, IsInRdgMode,
                                                                                                               surveyPackageCacheEntry.IsInMemorySurveyPackage,
                                                                                                               requestInfo.ProjectId,
                                                                                                               requestInfo.IsTest, RequestInfo.SurveyExecutionMode,
                                                                                                               surveyInfo.EnterprisePanelId,
                                                                                                               requestInfo.SampleOnlyState);
                }
                return m_PanelManager;
            }
        }

        public void SetFirstQuestionOnLastPageDisplayed(string questionId)
        {
            if (rs != null)
            {
                rs.SetFirstQuestionOnLastPageDisplayed(questionId);
            }
        }

        public void UpdateActiveQuestionInCati(string questionId)
        {
            if (CurrentSurveyChannel == SurveyChannels.Cati)
            {
                if (CatiInterviewerId != null)
                {
                    FusionIntegrationService.Instance.UpdateActiveQuestion(surveyInfo.CompanyId, requestInfo.ProjectId, CatiInterviewerId.Value, questionId);
                }
            }
        }

        public void PushSkipStatesToStack(FSM_SkipToPageAction skipToPageAction)
        {
            if (SkipStatementStack.IsSupported)
            {
                // Both ends are needed so that a backward move into the trigger state can return
                // to the return state.
                if (skipToPageAction.TriggerState != null && skipToPageAction.ReturnState != null)
                {
                    SkipStatementStack.Push(skipToPageAction.TriggerState.Id, skipToPageAction.ReturnState.Id);
                }
            }
        }

        /// <summary>
        /// Created once per request. The request's skipstate wins over the value stored on the
        /// response, and with neither the stack is reset from null.
        /// </summary>
        private SkipStatementStack SkipStatementStack
        {
            get
            {
                if (skipStatementStack == null)
                {
                    skipStatementStack = new SkipStatementStack(IsInMemoryMode, requestInfo.ProjectId, DatabaseTypeHelper.GetDatabaseType(requestInfo.IsTest));
                    if (skipStatementStack.IsSupported)
                    {
                        var skipState = requestInfo.SkipState;
                        if (!string.IsNullOrEmpty(skipState))
                        {
                            skipStatementStack.Reset(skipState);
                        }
                        else
                        {
                            skipStatementStack.Reset(rs == null ? null : rs.GetControlValueAsString("skipstate"));
                        }
                    }
                }
                return skipStatementStack;
            }
        }

        /// <summary>
        /// Exists only for in-memory, email or optimized-format surveys and is null otherwise. The
        /// request's stack wins over the callblockstate stored on the response.
        /// </summary>
        public ProcedureBlockStack CallBlockState
        {
            get
            {
                if (IsInMemoryMode || CurrentSurveyChannel == SurveyChannels.Email || surveyInfo.OptimizedDatabaseFormat)
                {
                    if (callBlockState == null)
                    {
                        string state = RequestInfo.CallBlockState;
                        if (!string.IsNullOrEmpty(state))
                        {
                            callBlockState = new ProcedureBlockStack(state);
                        }
                        else
                        {
                            callBlockState = new ProcedureBlockStack(this.rs == null ? null : this.rs.GetControlValueAsString("callblockstate"));
                        }
                    }
                    return callBlockState;
                }
                return null;
            }
        }
        /// <summary>
        /// Never null. It is filled from __navigationButtonStack or the stored navigationstate only
        /// for in-memory surveys or when the database version is high enough for the format.
        /// Otherwise the instance is left uninitialized.
        /// </summary>
        public NavigationButtonStack NavigationButtonStack
        {
            get
            {
                if (_navigationButtonStack != null)
                {
                    return _navigationButtonStack;
                }
                _navigationButtonStack = new NavigationButtonStack();
                if (IsInMemoryMode || (surveyInfo.OptimizedDatabaseFormat && surveyPackageCacheEntry.DbVersion >= 40
                                        || (!surveyInfo.OptimizedDatabaseFormat && surveyPackageCacheEntry.DbVersion >= 143)))
                {
                    var navigationButtonState = RequestInfo.GetString("__navigationButtonStack");
                    if (string.IsNullOrEmpty(navigationButtonState))
                    {
                        navigationButtonState = rs?.GetControlValueAsString("navigationstate");
                    }
                    _navigationButtonStack.Initialize(navigationButtonState);
                }

                return _navigationButtonStack;
            }
        }

        public int? Its
        {
            get
            {
                // Its exists only in the optimized or in-memory format.
                if (!(IsInMemoryMode || surveyInfo.OptimizedDatabaseFormat))
                {
                    throw LormeniaExceptions.NewInvalidOperationException(this, "DB_LEGACY_DBFORMAT_OPERATION_EXCEPTION");
                }

                // Outside test mode it requires a CATI-capable survey served over CATI or Web.
                if (!AvailableSurveyChannels.Contains(SurveyChannels.Cati) || !(CurrentSurveyChannel == SurveyChannels.Cati || CurrentSurveyChannel == SurveyChannels.Web))
                {
                    if (!RequestInfo.IsTest)
                    {
                        throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("EXECUTOR_PROPERTY_ACCESS_VIOLATION", "Its"));
                    }
                }

                return ResponseSet?.GetControlValueAsInt(ColumnDefinitions.response_control.its.Name);
            }
            set
            {
                // Reviewing mode ignores writes before any format or channel checks.
                if (this.RuntimeContext.ReviewingManager.IsInReviewingMode)
                {
                    return;
                }

                if (!(IsInMemoryMode || surveyInfo.OptimizedDatabaseFormat))
                {
                    throw LormeniaExceptions.NewInvalidOperationException(this, "DB_LEGACY_DBFORMAT_OPERATION_EXCEPTION");
                }

                if (!AvailableSurveyChannels.Contains(SurveyChannels.Cati) || !(CurrentSurveyChannel == SurveyChannels.Cati || CurrentSurveyChannel == SurveyChannels.Web))
                {
                    if (!RequestInfo.IsTest)
                    {
                        throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("EXECUTOR_PROPERTY_ACCESS_VIOLATION", "Its"));
                    }
                }

                if (ResponseSet == null)
                {
                    return;
                }

                ResponseSet.SetControlValue(ColumnDefinitions.response_control.its.Name, value);
            }
        }

        public string Status
        {
            get
            {
                return rs.GetControlValueAsString("status");
            }
            set
            {
                SetStatus(value);
            }
        }

        /// <summary>
        /// Caches on the shared SurveyInfo whether the project's pctl.inc file exists. The double
        /// check under the lock makes concurrent requests probe the file once.
        /// </summary>
        private bool IsBasicPanel()
        {
            if (surveyInfo.IsBasicPanel == null)
            {
                lock (surveyInfo)
                {
                    if (surveyInfo.IsBasicPanel == null)
                    {
                        string file = LormeniaConfiguration.ConfirmData + "\\web\\" + (requestInfo.IsTest ? "witest" : "wi") + "\\" + requestInfo.ProjectId + "\\pctl.inc";
                        surveyInfo.IsBasicPanel = File.Exists(file);
                    }
                }
            }
            return surveyInfo.IsBasicPanel.Value;
        }

        /// <summary>
        /// Sets the response status and cascades the change. It updates community panel or panel
        /// records, maps the text to an InterviewStatus and stamps the last completion. It then
        /// updates panel pending counts, logs the status, updates quotas on completion, and raises
        /// the change handling when the text differs from before.
        /// </summary>
        private void SetStatus(string value)
        {
            if (this.RuntimeContext.ReviewingManager.IsInReviewingMode)
            {
                return;
            }

            if (rs == null)
                return;

            var oldStatus = Status;

            // The status column holds at most 20 characters.
            if (value.Length > 20)
                throw new UserCodeException(string.Format("Status field can only be {0} characters long", 20));

            if (PanelManager.IsCommunityPanelist)
            {
                // A sample-only panelist whose sample is already closed keeps its status.
                if (PanelManager.IsSampleOnlyPanelist && PanelManager.SampleOnlyState == SampleOnlyStateType.Closed) return;
                PanelManager.UpdateCommunityPanelistStatus(value, DateTime.Now);
            }
            else if (respondent.IsPanelist())
            {
                panel.SetPanelStatus(requestInfo.ProjectId, respondent.RespondentId, value);
                panel.SetPanelTime(requestInfo.ProjectId, respondent.RespondentId, "StatusDate", DateTime.Now);
            }
            rs.SetControlValue("status", value);

            LormeniaConstants.InterviewStatus status = LormeniaConstants.InterviewStatus.Unknown;
            // Matching ignores case, so "complete" and "COMPLETE" both map to Complete.
            // Unrecognised text maps to Unknown.
            if (String.Compare(value, "COMPLETE", true, CultureInfo.InvariantCulture) == 0)
            {
                status = LormeniaConstants.InterviewStatus.Complete;
            }
            else if (String.Compare(value, "QUOTAFULL", true, CultureInfo.InvariantCulture) == 0)
            {
                status = LormeniaConstants.InterviewStatus.QuotaFull;
            }
            else if (String.Compare(value, "SCREENED", true, CultureInfo.InvariantCulture) == 0)
            {
                status = LormeniaConstants.InterviewStatus.Screened;
            }

            string panelId = null;
            int panelistId = 0;
            if (PanelManager.IsCommunityPanelist)
            {
                if (!IsInRdgMode)
                {
                    panelId = PanelManager.CommunityPanelId;
                }
                panelistId = int.Parse(respondent.CommunityPanelistId);
            }
            else if (Respondent.IsPanelist())
            {
                panelId = Respondent.PanelId;
                panelistId = Respondent.PanelistId;
            }
            else if (IsBasicPanel())
            {
                panelId = RequestInfo.ProjectId;
                // A basic panel uses the project itself as the panel and the respondent id as the
                // panelist id.
                panelistId = Respondent.RespondentId.Value;
            }

            if (!IsInMemoryMode && status == LormeniaConstants.InterviewStatus.Complete)
                rs.UpdateLastComplete();

            if (!IsInMemoryMode && panelId != null)
            {
                LormeniaConstants.DatabaseType dbType = GetProjectDatabaseType();
                if (ServiceLocator.Locator.GetService<ISurveyInfoService>().GetDBVersion(panelId, dbType) > 89 || PanelManager.IsCommunityPanelist)
                {
                    PanelManager.UpdatePending(panelId, panelistId, -1, requestInfo.ProjectId, false, GetProjectDatabaseType());
                }
            }

            if (GetShouldLogInterviewStatus())
            {
                LogStatusInternal(status);
            }

            // Completion counts permanent quotas once. The quotas_updated flag prevents a second
            // count.
            if (status == LormeniaConstants.InterviewStatus.Complete && !IsQuotaUpdated())
            {
                UpdateQuotas();
            }

            // The old and new text are compared without case, so changing "complete" to "COMPLETE"
            // raises nothing.
            if (string.Compare(value, oldStatus, StringComparison.OrdinalIgnoreCase) != 0)
            {
                SurveyStatusChanged(status, oldStatus);
            }
        }

        /// <summary>
        /// A web interview in a CATI survey with scheduling sends a productivity report on its
        /// first status. A completion publishes the general and digital feedback events when their
        /// rules allow.
        /// </summary>
        private void SurveyStatusChanged(LormeniaConstants.InterviewStatus status, string previousStatus)
        {
            if (requestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Inet
                && AvailableSurveyChannels.Contains(SurveyChannels.Cati)
                && surveyInfo.EnableSchedulingForWebInterviewing
                && string.IsNullOrEmpty(previousStatus))
            {
                SendProductivityReportData();
            }

            if (status == LormeniaConstants.InterviewStatus.Complete)
            {
                var messagesPublisher = ServiceLocator.Locator.GetService<IMessageBrokerPublisher>();
                if (ShouldEmitGeneralSurveyResponseEvents())
                {
                    messagesPublisher.PublishGeneralSurveyComplete(
                        surveyInfo.CompanyId,
                        requestInfo.ProjectId,
                        GetSurveyResponseDatabaseType(),
                        RespondentId,
                        rs.ResponseId);
                }

                if (requestInfo.IsDigitalFeedbackRequest && GetShouldLogInterviewStatus())
                {
                    messagesPublisher.PublishDigitalFeedbackSurveyComplete(
                        requestInfo.ProjectId,
                        requestInfo.DigitalFeedbackContext);
                }
            }
        }

        /// <summary>
        /// True when the status is logged, for relay execution, and for database-backed test runs.
        /// </summary>
        private bool ShouldEmitGeneralSurveyResponseEvents()
        {
            if (GetShouldLogInterviewStatus())
            {
                return true;
            }

            if (requestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Rel)
            {
                // when the complete details of respondents are synced from enterprise server to relay, relay should emit events
                return true;
            }

            if(requestInfo.IsTest && !IsInMemoryMode)
            {
                // when testing interviewer related scripts, we should emit events, so there is a way to test them properly
                return true;
            }

            return false;
        }

        private SurveyResponseDatabaseType GetSurveyResponseDatabaseType()
        {
            if (requestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Rel)
            {
                return SurveyResponseDatabaseType.Relay;
            }

            if (!requestInfo.IsTest)
            {
                return SurveyResponseDatabaseType.Enterprise;
            }

            return SurveyResponseDatabaseType.Test;
        }

        private LormeniaConstants.DatabaseType GetProjectDatabaseType()
        {
            if (!requestInfo.IsTest)
            {
                return LormeniaConstants.DatabaseType.Production;
            }

            return LormeniaConstants.DatabaseType.Test;
        }

        /// <summary>
        /// Test and reviewing never log. Polls log only new responses, and other surveys also log
        /// when the last completion is older than the threshold.
        /// </summary>
        private bool GetShouldLogInterviewStatus()
        {
            if (requestInfo.IsTest || runtimeContext.ReviewingManager.IsInReviewingMode)
            {
                return false;
            }

            if (surveyInfo.IsPoll)
                return rs.IsNewResponse;

            return rs.IsNewResponse || rs.IsLastCompleteOverTimeThreshold;
        }

        /// <summary>
        /// Only a stored flag of 1 counts as updated. Null counts as not updated.
        /// </summary>
        private bool IsQuotaUpdated()
        {
            int? quotaUpdatedFlag = rs.GetControlValueAsInt(ColumnDefinitions.response_control.quotas_updated_flag.Name);
            return quotaUpdatedFlag == 1;
        }

        /// <summary>
        /// An activity is logged on every call. The activity type is computed only when the status
        /// differs from the last one logged, so a repeated Complete logs InterviewUnknown.
        /// </summary>
        internal void LogStatusInternal(LormeniaConstants.InterviewStatus currentStatus)
        {
            LormeniaConstants.ActivityType? logActivityType = null;

            if (loggedStatus != currentStatus)
            {
                if (CurrentSurveyChannel == SurveyChannels.Cati)
                {
                    logActivityType = GetActivityTypeForCati(currentStatus);
                }
                else if (surveyInfo.IsPulseSurvey)
                {
                    logActivityType = GetActivityTypeForPulse(currentStatus);
                }
                else
                {
                    logActivityType = GetActivityTypeCommon(currentStatus);
                }

                loggedStatus = currentStatus;
            }

            LogActivity(logActivityType ?? LormeniaConstants.ActivityType.InterviewUnknown);
        }

        /// <summary>
        /// QuotaFull, Screened and Unknown map directly. Complete gets a more specific type, and
        /// any other status returns null.
        /// </summary>
        private LormeniaConstants.ActivityType? GetActivityTypeCommon(LormeniaConstants.InterviewStatus currentStatus)
        {
            var activityMap = new Dictionary<LormeniaConstants.InterviewStatus, LormeniaConstants.ActivityType>()
            {
                {LormeniaConstants.InterviewStatus.QuotaFull, LormeniaConstants.ActivityType.InterviewQuotaFull},
                {LormeniaConstants.InterviewStatus.Screened, LormeniaConstants.ActivityType.InterviewScreened},
                {LormeniaConstants.InterviewStatus.Unknown, LormeniaConstants.ActivityType.InterviewUnknown}
            };

            if (activityMap.ContainsKey(currentStatus))
            {
                return activityMap[currentStatus];
            }

            if (currentStatus == LormeniaConstants.InterviewStatus.Complete)
            {
                return GetSpecificInterviewCompleteType();
            }

            return null;
        }

        /// <summary>
        /// Digital feedback, panelist registration, sample-only and poll completions are checked in
        /// that order before the transaction-type map. A transaction type missing from the map
        /// throws KeyNotFoundException.
        /// </summary>
        private  LormeniaConstants.ActivityType GetSpecificInterviewCompleteType()
        {
            if (RequestInfo.IsDigitalFeedbackRequest)
            {
                return LormeniaConstants.ActivityType.InterviewCompleteDigitalFeedback;
            }

            if (surveyInfo.PanelistRegistrationSurvey && PanelManager.IsCommunityPanelist)
            {
                return LormeniaConstants.ActivityType.PanelistRegistrationSurveyComplete;
            }

            if (PanelManager.IsSampleOnlyPanelist)
            {
                return LormeniaConstants.ActivityType.InterviewCompleteSampleOnly;
            }

            if (surveyInfo.IsPoll)
            {
                return LormeniaConstants.ActivityType.InterviewPoll;
            }

            var transactionTypeMap = new Dictionary<SurveyTransactionType, LormeniaConstants.ActivityType>
            {
                { SurveyTransactionType.Normal, LormeniaConstants.ActivityType.InterviewComplete},
                { SurveyTransactionType.Interview, LormeniaConstants.ActivityType.InterviewComplete},
                { SurveyTransactionType.Assessment, LormeniaConstants.ActivityType.QuestionnaireAssessmentComplete },
                { SurveyTransactionType.Web360, LormeniaConstants.ActivityType.QuestionnaireWeb360Complete },
                { SurveyTransactionType.Education, LormeniaConstants.ActivityType.QuestionnaireEducationComplete }
            };

            return transactionTypeMap[surveyInfo.TransactionType];
        }

        private LormeniaConstants.ActivityType? GetActivityTypeForCati(LormeniaConstants.InterviewStatus currentStatus)
        {
            var activityMap = new Dictionary<LormeniaConstants.InterviewStatus, LormeniaConstants.ActivityType>()
            {
                {LormeniaConstants.InterviewStatus.Complete, LormeniaConstants.ActivityType.InterviewCompleteCati},
                {LormeniaConstants.InterviewStatus.QuotaFull, LormeniaConstants.ActivityType.InterviewQuotaFullCati},
                {LormeniaConstants.InterviewStatus.Screened, LormeniaConstants.ActivityType.InterviewScreenedCati},
                {LormeniaConstants.InterviewStatus.Unknown, LormeniaConstants.ActivityType.InterviewUnknownCati}
            };

            if (activityMap.ContainsKey(currentStatus))
            {
                return activityMap[currentStatus];
            }

            return null;
        }

        private LormeniaConstants.ActivityType? GetActivityTypeForPulse(LormeniaConstants.InterviewStatus currentStatus)
        {
            var activityMap = new Dictionary<LormeniaConstants.InterviewStatus, LormeniaConstants.ActivityType>()
            {
                {LormeniaConstants.InterviewStatus.Complete, LormeniaConstants.ActivityType.InterviewCompletePulseSurvey},
                {LormeniaConstants.InterviewStatus.QuotaFull, LormeniaConstants.ActivityType.InterviewQuotaFullPulseSurvey},
                {LormeniaConstants.InterviewStatus.Screened, LormeniaConstants.ActivityType.InterviewScreenedPulseSurvey},
                {LormeniaConstants.InterviewStatus.Unknown, LormeniaConstants.ActivityType.InterviewUnknownPulseSurvey}
            };

            if (activityMap.ContainsKey(currentStatus))
            {
                return activityMap[currentStatus];
            }

            return null;
        }

        internal void LogDeleteCurrentResponseStatus()
        {
            LogActivity(LormeniaConstants.ActivityType.DashboardDeleted);
        }

        /// <summary>
        /// Nothing is logged in memory mode. The aggregated log is skipped when logging
        /// configuration disables it.
        /// </summary>
        internal void LogActivity(LormeniaConstants.ActivityType activityType)
        {
            var deviceType = requestInfo.DeviceInfo?.DeviceType.ToString();

            if (!IsInMemoryMode)
            {
                ActivityLoggingServices.LogActivity(activityType,
                                                    LormeniaConstants.ActivityApplication.Lormenia, requestInfo.ProjectId,
                                                    null, 0, surveyInfo.CompanyId, 0, null, deviceType, Respondent?.RespondentId?.ToString(),
                                                    null, (int)surveyInfo.SurveyLogicMode);

                if (!ServiceLocator.Locator.GetService<ILoggingService>().IsAggregatedLoggingForInterviewDisabled())
                {
                    ActivityLoggingServices.LogAggregatedActivity(activityType, LormeniaConstants.ActivityApplication.Lormenia, requestInfo.ProjectId);
                }
            }
        }

        /// <summary>
        /// After the permanent quota update the live counters for this response are cleared.
        /// </summary>
        private void UpdateQuotas()
        {
            quotaProvider.UpdateQuotas(rs.ResponseId, chartManager.ChartQuotaNames);

            ResetLiveCountersIfNeeded();
        }

        /// <summary>
        /// Acts only while live counting is active. Setting the state to false lets
        /// InitializeOptimisticQuotas restore the counters on a later request.
        /// </summary>
        private void ResetLiveCountersIfNeeded()
        {
            if (rs != null && QuotaProvider.IsOptimisticQuotasSupported())
            {
                var isEnabled = rs.GetControlValueAsBool(ColumnDefinitions.response_control.live_quota_state.Name);
                if (isEnabled == true)
                {
                    rs.SetControlValue(ColumnDefinitions.response_control.live_quota_state.Name, false);
                    QuotaProvider.ResetLiveCounters(rs.ResponseId, optimisticQuotasCache.GetAllOptimisticQuotas());
                }
            }

        }

        /// <summary>
        /// Inserts an empty row for each level of the current loop context, innermost first. For
        /// context [a,b,c] it inserts for [a,b,c], then [a,b], then [a]. It runs only on forward
        /// requests when the loop manager asks for it.
        /// </summary>
        private void InsertEmptyRowInLoopTables()
        {
            if (!this.LoopContextManager.DoInsertEmptyRowInLoopTablesOnBreak)
            {
                return;
            }

            if (!fwd || LoopContextManager.LoopContext == null || LoopContextManager.LoopContext.Count == 0)
                return;

            // A clone is trimmed so the live loop context stays intact.
            ArrayList lc = (ArrayList)LoopContextManager.LoopContext.Clone();
            do
            {
                rs.InsertEmptyRowInRootLoopTable(lc, surveyInfo);
                lc.RemoveAt(lc.Count - 1);
            } while (lc.Count > 0);
        }

        public bool IsInMemoryMode => DatabaseProviderMode.Instance.IsInMemoryMode(RequestInfo.SurveyExecutionMode);

        public bool EmptyPage
        {
            get { return emptyPage; }
            set { emptyPage = value; }
        }

        public bool UseFileBackupInMemoryMode => SurveyExecutionModeFunctions.UseFileBackupInMemoryMode(RequestInfo.SurveyExecutionMode);

        /// <summary>
        /// Starts a fresh interview. It empties the call-block, skip and navigation stacks and
        /// publishes the digital feedback start when logged. For CATI-capable surveys it records
        /// attempts, and it returns the start time stored on the response.
        /// </summary>
        public DateTime StartInterview()
        {
            isFromStartState = true;
            if (CallBlockState != null)
            {
                CallBlockState.Reset("");
            }

            if (SkipStatementStack.IsSupported)
            {
                SkipStatementStack.Reset("");
            }

            if (NavigationButtonStack.IsSupported)
            {
                NavigationButtonStack.Initialize("");
            }

            if (requestInfo.IsDigitalFeedbackRequest && GetShouldLogInterviewStatus())
            {
                ServiceLocator.Locator
                    .GetService<IMessageBrokerPublisher>()
                    .PublishDigitalFeedbackSurveyStarted(
                        requestInfo.ProjectId,
                        requestInfo.DigitalFeedbackContext);
            }

            var interviewStart = DateTime.Now;

            if (AvailableSurveyChannels.Contains(SurveyChannels.Cati))
            {
                CatiStartInterview(interviewStart);
            }

            return SetInterviewStart(interviewStart);
        }

        /// <summary>
        /// TotalAttempts grows for CATI, Web and Email, and CallAttemptCount only for CATI, with
        /// null counting as zero. Neither changes in reviewing mode or on relay. The last channel
        /// is always recorded.
        /// </summary>
        private void CatiStartInterview(DateTime startTime)
        {
            if (AvailableSurveyChannels.Contains(SurveyChannels.Cati) && !runtimeContext.ReviewingManager.IsInReviewingMode &&
                RequestInfo.SurveyExecutionMode != LormeniaConstants.SurveyExecutionMode.Rel)
            {
                if (CurrentSurveyChannel == SurveyChannels.Cati || CurrentSurveyChannel == SurveyChannels.Web || CurrentSurveyChannel == SurveyChannels.Email)
                {
                    if (respondent.TotalAttempts == null)
                    {
                        respondent.TotalAttempts = 0;
                    }
                    respondent.TotalAttempts = respondent.TotalAttempts + 1;
                    if (CurrentSurveyChannel == SurveyChannels.Cati || CurrentSurveyChannel == SurveyChannels.Web)
                    {
                        if (CurrentSurveyChannel == SurveyChannels.Cati)
                        {
                            if (respondent.CallAttemptCount == null)
                            {
                                respondent.CallAttemptCount = 0;
                            }
                            respondent.CallAttemptCount = respondent.CallAttemptCount + 1;
                        }
                    }
                }
            }
            Respondent.LastChannelId = (int)CurrentSurveyChannel;
            if (CurrentSurveyChannel == SurveyChannels.Cati)
            {
                Respondent.LastInterviewStart = startTime;
                // CATI stores the start here as well. StartInterview then sets the same time
                // again.
                SetInterviewStart(startTime);
            }
        }

        /// <summary>
        /// Stores the start on the response and on the community panel or panel. It is skipped
        /// without a response or in reviewing mode, and the given time is returned either way.
        /// </summary>
        public DateTime SetInterviewStart(DateTime startDate)
        {
            if (rs == null || runtimeContext.ReviewingManager.IsInReviewingMode)
            {
                return startDate;
            }

            rs.InterviewStart = startDate;

            if (PanelManager.IsCommunityPanelist)
            {
                PanelManager.UpdateCommunityPanelistStatus(Status, startDate);
            }
            else if (respondent.IsPanelist() && panel != null)
            {
                panel.SetPanelTime(requestInfo.ProjectId, respondent.RespondentId, "interview_start", startDate);
            }

            return startDate;
        }

        /// <summary>
        /// Ends the interview. Review on complete returns the current time without storing
        /// anything. Otherwise it stamps the end, clears the live counters, updates the panel
        /// records and, for CATI interviews, adds this session's seconds to TotalDuration.
        /// </summary>
        public DateTime StopInterview()
        {
            isStopInterviewCalled = true;

            if (ShouldEnableReviewingOnComplete())
            {
                return DateTime.Now;
            }

            var interviewEnd = DateTime.Now;

            if (rs != null)
            {
                // After returning from a closed-loop block the end time is written only while
                // still inside one.
                if (!HasReturnedFromClosedLoopBlock || CallBlockState.IsInClosedLoopBlock)
                {
                    rs.InterviewEnd = interviewEnd;
                }

                ResetLiveCountersIfNeeded();
            }

            if (PanelManager.IsCommunityPanelist)
            {
                // A community panelist without a status is reported as COMPLETE.
                PanelManager.UpdateCommunityPanelistStatus(string.IsNullOrEmpty(Status) ? "COMPLETE" : Status,
                                                           interviewEnd);
            }
            else if (respondent.IsPanelist() && panel != null)
            {
                panel.SetPanelTime(requestInfo.ProjectId, respondent.RespondentId, "interview_end", interviewEnd);
            }

            if (requestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Cati
                || (requestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Inet
                    && AvailableSurveyChannels.Contains(SurveyChannels.Cati)))
            {
                respondent.TotalDuration += GetCurrentInterviewDuration();
            }

            return interviewEnd;
        }

        /// <summary>
        /// Review on complete needs a stopped CATI interview outside reviewing mode in a survey
        /// with open-end review enabled.
        /// </summary>
        private bool ShouldEnableReviewingOnComplete()
        {
            return CurrentSurveyChannel == SurveyChannels.Cati &&
                isStopInterviewCalled &&
                !runtimeContext.ReviewingManager.IsInReviewingMode &&
                surveyInfo.OpenEndedReviewEnabled;
        }

        /// <summary>
        /// Whole seconds between start and end, in UTC. The end defaults to now. A start at
        /// 10:00:00 and an end at 10:05:30.9 give 330.
        /// </summary>
        private int GetCurrentInterviewDuration()
        {
            if (InterviewStart == null)
                return 0;
            return (int)(((InterviewEnd ?? DateTime.Now).ToUniversalTime() - InterviewStart.Value.ToUniversalTime()).TotalSeconds);
        }

        public DateTime? InterviewStart
        {
            get
            {
                if (rs == null)
                {
                    return null;
                }

                return rs.InterviewStart;
            }
        }

        public DateTime? InterviewEnd
        {
            get
            {
                if (rs == null)
                {
                    return null;
                }

                return rs.InterviewEnd;
            }
        }

        public string UserCodeErrorMessage
        {
            get { return userCodeErrorMessage; }
        }

        public ErrorManager ErrorManager
        {
            get { return errorManager; }
        }


        public bool IsFromStartState
        {
            get { return isFromStartState; }
            set { isFromStartState = value; }
        }

        public bool StayOnTheSamePage => stayOnTheSamePage;
        public bool RenderForcedAppointmentFlag { get; set; }

        internal void AppendRendererStringBuffer(StringBuffer rendererStringBuffer)
        {
            sb.append(rendererStringBuffer);
        }

        /// <summary>
        /// Ignored while the error flag or skipping is set, so the first error or skip decides
        /// where the request goes.
        /// </summary>
        internal void JumpToState(FSM_State fsmState)
        {
            if (this.ErrorManager.ErrorFlag || Skipping)
            {
                if (Support.TraceSwitches.StatemachineSwitch.Enabled)
                {
                    System.Diagnostics.Trace.WriteLine("   Jump ( ErrorFlag=" + this.ErrorManager.ErrorFlag + ", Skipping=" + Skipping + " )", "fsm");
                }
                return;
            }

            if (Support.TraceSwitches.StatemachineSwitch.Enabled)
            {
                System.Diagnostics.Trace.WriteLine("   Jump ( State=" + fsmState.Id + " )", "fsm");
            }
            State = fsmState.Id;
        }

        /// <summary>
        /// This jump takes effect only once an error has been flagged, the reverse of JumpToState.
        /// </summary>
        internal void JumpToErrorState(FSM_State fsmState)
        {
            if (this.ErrorManager.ErrorFlag)
            {
                if (Support.TraceSwitches.StatemachineSwitch.Enabled)
                {
                    System.Diagnostics.Trace.WriteLine("   ErrorJump ( State=" + fsmState.Id + " )", "fsm");
                }
                State = fsmState.Id;
                return;
            }

            if (Support.TraceSwitches.StatemachineSwitch.Enabled)
            {
                System.Diagnostics.Trace.WriteLine("   ErrorJump ( ErrorFlag=" + this.ErrorManager.ErrorFlag + " )", "fsm");
            }
        }

        /// <summary>
        /// Switches TraverseMode to DoNothing while the clear runs, then sets ReadValue, not the
        /// previous mode.
        /// </summary>
        internal void ClearVariable(VarCol vc, bool isInCondition)
        {
            runtimeContext.TraverseMode = TraverseModeType.DoNothing;
            this.BufferManager.AddClearDeclarators(vc, isInCondition, requestInfo.IsDynamicQuestionCallback);
            runtimeContext.TraverseMode = TraverseModeType.ReadValue;
        }

        internal void ClearLoopStatements(List<LoopStmt> loopStatements)
        {
            runtimeContext.TraverseMode = TraverseModeType.DoNothing;
            loopContextManager.ClearLoopStatements(loopStatements);
            runtimeContext.TraverseMode = TraverseModeType.ReadValue;
        }

        /// <summary>
        /// Staying on the page takes precedence over direction.
        /// </summary>
        private SectionDirection SectionDirection
        {
            get
            {
                if (stayOnTheSamePage)
                    return SectionDirection.StayOnSamePage;
                if (!Forward)
                    return SectionDirection.Backward;
                return SectionDirection.Forward;
            }
        }

        /// <summary>
        /// Ignored while breaking, erroring, redirecting or skipping. Otherwise the helper picks
        /// the next entry from the section's calculated order in the current direction and sets
        /// State to that entry's state.
        /// </summary>
        internal void JumpToSection(FSM_Section section, int idxPos)
        {
            if (Break || this.ErrorManager.ErrorFlag || IsRedirect || Skipping)
            {
                if (Support.TraceSwitches.StatemachineSwitch.Enabled)
                {
                    System.Diagnostics.Trace.WriteLine("   SectionJump ( Break=" + Break + ", ErrorFlag=" + this.ErrorManager.ErrorFlag + ", Redirect=" + Redirect + ", Skipping=" + Skipping + " )", "fsm");
                }
                return;
            }

            var sectionDirEntCollection = section.Dir.CalculatedOrder;

            var newIdx = SectionDirectionHelper.GetNewSectionIdx(section, idxPos, sectionDirEntCollection, SectionDirection);
            State = SectionDirectionHelper.GetNextSectionState(section, sectionDirEntCollection, newIdx);
            if (Support.TraceSwitches.StatemachineSwitch.Enabled)
            {
                System.Diagnostics.Trace.WriteLine("   SectionJump ( newIdx=" + newIdx + ", state=" + State + " )", "fsm");
            }
        }

        public SafetyTimer CurrentSafetyTimer { get; set; } = null;

        /// <summary>
        /// Entry point for a request. It returns the page HTML, an empty string for redirects, or
        /// the text of a test-mode message. OnError calls back into Run, so a fault re-enters this
        /// method with Faults above zero.
        /// </summary>
        public string Run(IStateMachineConverter executor)
        {
            string html;
            try
            {
                if (this.Faults == 0)
                {
                    // OnEnter runs only on the first pass. Re-runs from OnError reuse the
                    // respondent and state.
                    OnEnter();
                    try
                    {
                        // A language without a usable specific culture falls back to the invariant
                        // culture.
                        Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(EncodingManager.GetSpecificCultureId(Respondent.LanguageId));
                    }
                    catch (ArgumentException)
                    {
                        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                    }
                    catch (NotImplementedException)
                    {
                        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                    }
                }

                // A login redirect from OnEnter leaves State null. The request then ends without
                // OnBreak.
                if (State == null && IsRedirect)
                {
                    return "";
                }

                var state = State.Value;
                if (Support.TraceSwitches.StatemachineSwitch.Enabled)
                {
                    System.Diagnostics.Trace.WriteLine("*******************************************", "fsm");
                    System.Diagnostics.Trace.WriteLine("*** IncommingState=" + state + ", Direction=" + (Forward ? "Forward" : "Back") + " ***", "fsm");
                }

                // The safety timer aborts long-running script code. Its abort is recognised in the
                // catch blocks below.
                using (var timer = CurrentSafetyTimer = SafetyTimerFactory.Create(SurveyInfo.ScriptCodeType, CurrentSurveyChannel) as SafetyTimer)
                {
                    if (Faults == 0 && !string.IsNullOrEmpty(RequestInfo.DynamicQuestionTrigger))
                    {
                        if ((RequestInfo.RespondentId == null) && (RequestInfo.Sid == null) && (RequestInfo.State == null))
                        {
                            throw new UserCodeException("A page refresh triggered by a dynamic " +
                                "question could not be handled because the request was malformed (it " +
                                "did not contain the required control values like respondent id, state, and security id). " +
                                "This is usually caused by an external proxy server. This error can be avoided by turning on HTTPS for the survey. " +
                                "Note. The respondent did not see any errors when this occurred, and he/she will be able to continue the survey.");
                        }
                    }

                    if (!IsInDynamicallyBlockCall)
                    {
                        // A resumed interview in a survey with both blocks runs the start block
                        // first and then returns to the incoming state. A restart returns
                        // SYS_START instead.
                        if (state >= 0 && IsDynamicStartBlockRequested)
                        {
                            var newState = CallStartBlockDynamically(new FSM_State(state));
                            if (newState != null)
                            {
                                state = newState.Value;
                            }

                            // A CATI resume that does not restart still counts as a new attempt.
                            if (IsCatiResume && state != (int)StateMachine.StateId.SYS_START)
                            {
                                CatiStartInterview(DateTime.Now);
                            }
                        }
                        else if (IsDynamicEndBlockRequested)
                        {
                            // A requested exit runs the end block and then leaves forward.
                            CallEndBlockDynamically(new FSM_State((int)StateMachine.StateId.SYS_EXIT_FORWARD));
                        }
                        else if (RequestInfo.IsConsoleExit || IsInEndBlock)
                        {
                            // The its parameter is sometimes empty - who knows why, so we 
                            // do not restore Its, because this would destroy a correct value
                            // at the server
                            if (RequestInfo.Its != null && RequestInfo.Its != Its)
                            {
                                Its = RequestInfo.Its;
                            }

                            if (!IsInEndBlock && IsCatiBreak)
                            {
                                // therewise, there is possibility to break and not to save some data 
                                CallEndBlockDynamically(new FSM_State((int)StateMachine.StateId.SYS_EXIT_SURVEY_COMPLETE));
                            }
                        }
                    }

                    // __gotoCallBlock runs a named block as a closed loop that returns to survey
                    // completion. A name that is not a section is rejected.
                    if (Faults == 0 && !string.IsNullOrEmpty(requestInfo.GoToCallBlock))
                    {
                        if (!stateMachine.Sections.Contains(requestInfo.GoToCallBlock))
                        {
                            throw new UserCodeException(string.Format(NumberFormat.NumberFormatInfo, "Invalid call block id '{0}' used in {1} parameter", requestInfo.GoToCallBlock, "__gotoCallBlock"));
                        }
                        this.JumpToCallBlock(requestInfo.GoToCallBlock, ProcedureBlockCallContext.ClosedLoop, (int)StateMachine.StateId.SYS_EXIT_SURVEY_COMPLETE, ProcedureBlockType.TriggeredCallBlock, null);
                    }

                    // Each pass runs one state. Actions move State through the jump methods until
                    // a state sets Break or Exit.
                    while (!(Break || Exit))
                    {
                        var currentState = State.Value;
                        var dialStatus = RequestInfo.DialStatus;

                        // The dialler status and interviewer from the request are copied to the
                        // respondent only when they differ.
                        if (dialStatus != null && dialStatus != Respondent.DialStatus)
                        {
                            Respondent.DialStatus = dialStatus;
                        }

                        var catiInterviewerId = RequestInfo.CatiInterviewerId;
                        if (catiInterviewerId != null && catiInterviewerId != Respondent.CatiInterviewerId)
                        {
                            Respondent.CatiInterviewerId = catiInterviewerId;
                        }

                        if (CurrentSurveyChannel == SurveyChannels.Cati)
                        {
                            _catiInterviewerId = Respondent.CatiInterviewerId;
                        }

                        // A question marked for redo with pending messages sets the error flag, so
                        // normal jumps stay suppressed.
                        if (this.RuntimeContext.QuestionToRedo != null
                            && ErrorManager.ErrorMessageDictionary.Count > 0)
                        {
                            this.ErrorManager.ErrorFlag = true;
                        }

                        // The dynamic flag is dropped once the top frame is no longer a call block
                        // or end block.
                        if (IsInDynamicallyBlockCall && (CallBlockState.CalledProcedureBlockType != ProcedureBlockType.CallBlock
                                                            && CallBlockState.CalledProcedureBlockType != ProcedureBlockType.EndBlock))
                        {
                            isInDynamicallyBlockCall = false;
                        }

                        // Preview shows its own end state instead of the completion state.
                        if (SurveyPackageCacheEntry.IsPreview && currentState == (int)StateMachine.StateId.SYS_EXIT_SURVEY_COMPLETE)
                        {
                            currentState = (int)StateMachine.StateId.SYS_EXIT_PREVIEW;
                        }

                        if (Support.TraceSwitches.StatemachineSwitch.Enabled)
                        {
                            System.Diagnostics.Trace.WriteLine("===================================", "fsm");
                        }
                        if (currentState == (int)StateMachine.StateId.SYS_EXIT_FORWARD)
                        {
                            Break = true;
                        }
                        else
                        {
                            RunState(currentState, executor);
                            // A state without actions cannot render, so the incoming state is run
                            // again on the same page, with isFromStartState set.
                            if (stateMachine.States[State.Value].Actions.Count == 0)
                            {
                                isFromStartState = true;
                                stayOnTheSamePage = true;
                                RunState(state, executor);
                                stayOnTheSamePage = false;
                            }
                        }
                    }
                }

                // OnBreak also runs after Exit. The end page is appended after the persisted
                // output.
                OnBreak();
                if (Exit)
                {
                    this.sb.append(OnExit());
                }

                // The redirect is cleared before throwing, so no header is built from it.
                if (Redirect != null && Redirect.Contains("\n"))
                {
                    Redirect = "";
                    throw new UserCodeException("Redirect URI cannot contain newline characters.");
                }

                html = this.sb.ToString();
            }
            catch (ThreadAbortException threadAbortException)
            {
                // Only aborts tagged by the safety timer are recovered. Any other abort persists
                // what it can and returns an empty page.
                var exceptionState = threadAbortException.GetExceptionState();
                if (!string.IsNullOrEmpty(exceptionState) && exceptionState.StartsWith("SafetyTimer:"))
                {
                    return HandleSafetyTimerAbort(executor, threadAbortException);
                }
                OnBreak();
                html = "";
            }
            catch (TestModeException e)
            {
                html = e.Message;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLineIf(Support.TraceSwitches.ExceptionSwitch.TraceVerbose, e, "Exception");

                // A safety timer abort wrapped inside another exception is handled like a direct
                // one.
                var threadAbortException = GetThreadAbortExceptionFromInner(e);
                if (threadAbortException != null && IsAbortedBySafetyTimer(threadAbortException))
                {
                    return HandleSafetyTimerAbort(executor, threadAbortException);
                }

                // Partial output of the failed attempt is discarded.
                sb.clear();
                if (initialException == null)
                {
                    initialException = e;
                    if (e is UserCodeException)
                    {
                        userCodeErrorMessage = e.Message;
                    }
                }

                // The first fault re-runs at the error state. The second retries in the survey's
                // default language, because the language may be what failed. The third, or a
                // second fault without a respondent, throws with the first exception inside.
                Faults++;
                if (Faults == 1)
                {
                    OnError(initialException, executor);
                }
                else if (Faults == 2)
                {
                    if (Respondent != null)
                    {
                        Respondent.LanguageId = surveyInfo.DefaultLang;
                        OnError(initialException, executor);
                    }
                    else
                    {
                        throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("EXECUTOR_INTERNAL_KERNEL_ERROR"), initialException);
                    }
                }
                else if (Faults == 3)
                {
                    throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("EXECUTOR_INTERNAL_KERNEL_ERROR"), initialException);
                }
                html = this.sb.ToString();
            }

            return html;
        }

        public bool IsRedirect => !string.IsNullOrEmpty(Redirect) || InternalRedirectInfo != null;

        /// <summary>
        /// Copies an initial-request interview into real database rows. It creates a database
        /// respondent, keeping the id and sid when known, and a response set under the same
        /// response id. It then applies the carried values, commits and closes both.
        /// </summary>
        private void CreateDatabaseRowsForInitialRequest(IInitialRequestRespondent initialRequestRespondent, IInitialRequestResponseSet initialRequestResponseSet)
        {
            var databaseProviderService = ServiceLocator.Locator.GetService<IDatabaseProviderService>();
            var databaseRespondent = databaseProviderService.CreateDatabaseRespondent(RequestInfo);
            IResponseSet databaseResponseset;

            if (respondent.RespondentId != null)
            {
                databaseRespondent.InitializeSpecificRespondent(respondent.RespondentId, respondent.Sid);
            }
            InitializeRespondent(databaseRespondent);

            databaseResponseset = databaseProviderService.CreateDatabaseResponseSet(databaseRespondent, initialRequestResponseSet.ResponseId);
            if (!isInDynamicallyBlockCall || !IsDynamicEndBlockRequested)
            {
                databaseResponseset.SetSurveyState(requestInfo.State ?? States.UNDEFINED, Forward);
            }

            _initialRequestManager.SetRespondentValues(databaseRespondent,
                RequestValuesConverter.GetValuesFromString(initialRequestRespondent.RespondentValuesString));
            _initialRequestManager.SetResponseValues(declaratorStatementManager, databaseResponseset,
                RequestValuesConverter.GetValuesFromString(initialRequestResponseSet.ResponseValuesString));
            _initialRequestManager.SetResponseControlValues(databaseResponseset,
                RequestValuesConverter.GetValuesFromString(initialRequestResponseSet.ResponseControlValuesString));

            databaseResponseset.Close(true);
            databaseRespondent.Close();
        }

        internal bool IsInDynamicallyBlockCall
        {
            get { return isInDynamicallyBlockCall; }
        }

        /// <summary>
        /// True only when the machine has sections named "Start block" and "End block". The answer
        /// is cached for the request.
        /// </summary>
        public bool DoStartAndEndBlockExist
        {
            get
            {
                if (doStartAndEndBlockExist != null)
                {
                    return doStartAndEndBlockExist.Value;
                }

                doStartAndEndBlockExist = stateMachine.Sections.Contains(StartBlockName) && stateMachine.Sections.Contains(EndBlockName);
                return doStartAndEndBlockExist.Value;
            }
        }
        public bool IsInEndBlock
        {
            // Reads the field first, so the check never creates the stack.
            get { return this.callBlockState != null && this.CallBlockState.CalledProcedureBlockType == ProcedureBlockType.EndBlock; }
        }

        private bool IsCatiBreak
        {
            get
            {
                if (RequestInfo.Its != null)
                {
                    // Only the its values 1, 6 and 1011 count.
                    return RequestInfo.Its.Value == 1 || RequestInfo.Its.Value == 6 || RequestInfo.Its.Value == 1011;
                }
                return false;
            }
        }

        /// <summary>
        /// A resume in a survey with both blocks, except a CATI reload.
        /// </summary>
        private bool IsDynamicStartBlockRequested => this.DoStartAndEndBlockExist && ResumeInterview(RequestInfo.State) && !IsCatiReload;

        private bool ResumeInterview(int? requestedState)
        {
            return IsCapiEnter || IsCatiResume || IsCatiReload || ShouldContinueWebInterviewFromQuestionReached(requestedState);
        }
        private bool ShouldContinueWebInterviewFromQuestionReached(int? requestedState)
        {
            return IsEnteringSurvey(requestedState) && SurveyInfo.ContinueFromQuestionReached && CurrentSurveyChannel == SurveyChannels.Web;
        }

        /// <summary>
        /// Requires both blocks and a non-empty __exit parameter.
        /// </summary>
        internal bool IsDynamicEndBlockRequested => this.DoStartAndEndBlockExist && !string.IsNullOrEmpty(RequestInfo.GetString("__exit"));

        /// <summary>
        /// Wraps the abort, cancels it so the thread keeps running, counts the fault and re-runs at
        /// the error state. The output of that re-run is returned.
        /// </summary>
        private string HandleSafetyTimerAbort(IStateMachineConverter executor, ThreadAbortException threadAbortException)
        {
            var se = new Common.Exceptions.SafetyTimerAbortException(threadAbortException.GetExceptionState(), threadAbortException);
            Thread.ResetAbort();
            Faults++;
            OnError(se, executor);
            return sb.ToString();
        }

        private static bool IsAbortedBySafetyTimer(ThreadAbortException tae)
        {
            var exceptionState = tae.GetExceptionState();
            return !string.IsNullOrEmpty(exceptionState) && exceptionState.StartsWith("SafetyTimer:");
        }

        /// <summary>
        /// Walks the inner exception chain only. The outer exception itself is not tested.
        /// </summary>
        private static ThreadAbortException GetThreadAbortExceptionFromInner(Exception e)
        {
            var innerException = e.InnerException;
            while (innerException != null)
            {
                if (innerException is ThreadAbortException)
                {
                    return innerException as ThreadAbortException;
                }

                innerException = innerException.InnerException;
            }

            return null;
        }

        /// <summary>
        /// Nested call-block frames are dropped first, so the end block returns straight to the
        /// given state.
        /// </summary>
        private void CallEndBlockDynamically(FSM_State returnState)
        {
            while (CallBlockState.CalledProcedureBlockType == ProcedureBlockType.CallBlock)
            {
                CallBlockState.Pop();
            }

            isInDynamicallyBlockCall = true;
            this.CallBlock(new FSM_CallBlock(EndBlockName, returnState, ProcedureBlockType.EndBlock));
        }

        /// <summary>
        /// Leftover dynamic end-block frames are dropped. If a call block is still on top, the
        /// interview restarts at SYS_START with an empty stack. Otherwise the start block is
        /// called, returning to the incoming state, and null keeps Run's local state unchanged.
        /// </summary>
        private int? CallStartBlockDynamically(FSM_State returnState)
        {
            while (CallBlockState.IsDynamic && CallBlockState.CalledProcedureBlockType == ProcedureBlockType.EndBlock)
            {
                CallBlockState.Pop();
            }

            if (CallBlockState.CalledProcedureBlockType == ProcedureBlockType.CallBlock)
            {
                State = (int)StateMachine.StateId.SYS_START;
                CallBlockState.Reset("");
                return (int)StateMachine.StateId.SYS_START;
            }

            isInDynamicallyBlockCall = true;
            this.CallBlock(new FSM_CallBlock(StartBlockName, returnState, ProcedureBlockType.CallBlock));
            return null;
        }

        private void RunState(int state, IStateMachineConverter executor)
        {
            // Moving back into a recorded skip trigger jumps to its return state without running
            // the trigger.
            if (!Forward && SkipStatementStack.IsSupported && SkipStatementStack.IsTriggered(state))
            {
                var possibleReturnState = SkipStatementStack.Pop();
                JumpToState(new FSM_State(possibleReturnState));
                return;
            }

            var fsmState = stateMachine.States[state];
            if (fsmState == null)
            {
                // A state id that is not in the machine usually comes from a stored state that
                // predates a changed survey.
                throw new UserCodeException("Invalid state " + state + ". This may be caused by a schema change in the survey (Launch Survey).");
            }

            fsmState.Traverse(executor);
            // An empty page must not end the request, except for redirects or dynamic callbacks.
            if (Break && !IsRedirect && EmptyPage && !requestInfo.IsDynamicQuestionCallback)
            {
                Break = false;
            }
        }

        public Common.DataCarriers.Common.LangObj GetResource(string key)
        {
            return runtimeContext.GetResource(key);
        }

        public bool Break
        {
            get { return brk; }
            set { brk = value; }
        }

        public bool Exit
        {
            get { return exit; }
            set { exit = value; }
        }

        public bool Skipping
        {
            get { return skipping; }
            set { skipping = value; }
        }

        public bool Forward
        {
            get { return fwd; }
            set { fwd = value; }
        }

        public string InlineSurveyClientObjectId => "Lormenia.InlineSurveys['" + CurrentProjectId + "']";

        public Tortebex.Lormenia.SurveyEngine.Common.IRespondent Respondent => respondent;

        /// <summary>
        /// Returns -1 when there is no respondent or no id.
        /// </summary>
        public int RespondentId
        {
            get
            {
                if ((Respondent != null) && (Respondent.RespondentId != null))
                {
                    return Respondent.RespondentId.Value;
                }

                return -1;
            }
        }

        /// <summary>
        /// Returns 0 without a respondent.
        /// </summary>
        public int RespondentLanguageId
        {
            get
            {
                if (Respondent == null)
                {
                    return 0;
                }

                return Respondent.LanguageId;
            }
        }

        /// <summary>
        /// Fast forward is supported for CATI-capable surveys, email, relay and Dnet execution.
        /// </summary>
        public bool IsFastForwardSupported =>
             AvailableSurveyChannels.Contains(SurveyChannels.Cati)
            || CurrentSurveyChannel == SurveyChannels.Email
            || RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Rel
            || RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Dnet;

        public int Faults
        {
            get { return faults; }
            set { faults = value; }
        }

        public IResponseSet ResponseSet => rs;

        internal SurveyPackageCacheEntry SurveyPackageCacheEntry => surveyPackageCacheEntry;

        public string Redirect { get; set; }

        public IScriptSupport ScriptSupportManager => scriptSupportManager;

        internal ValidationManager ValidationManager => validationManager;

        internal Dictionary<string, List<int>> ChartQuotaNodesLimitOrder => chartManager.ChartQuotaNodesLimitOrder;
       
        #region IDisposable
        public void Dispose()
        {
            if (panel != null)
            {
                panel.Dispose();
            }
            if (respondent != null)
            {
                respondent.Dispose();
            }
        }
        #endregion

        internal void SetAccessibleState(bool accessiblestate)
        {
            requestInfo.UseAccessibleRendering = accessiblestate;
            requestInfo.SetAccessibleOverrideMaster();
        }

        internal void BindBeforeChartDataFetch(ref RendererBase.BeforeChartDataFetchHandler beforeChartDataFetchHandler)
        {
            // The handler is passed by ref, so the chart manager is added to the caller's
            // delegate.
            beforeChartDataFetchHandler += chartManager.QuotaChartDataFetch;
        }

        /// <summary>
        /// The question id set while rendering takes precedence over the validation manager's
        /// current form.
        /// </summary>
        public string CurrentFormId => CurrentQuestionIdRendered ?? validationManager.CurrentForm;

        public string CurrentQuestionIdRendered { private get; set; }

        internal ProgressManager ProgressManager => progressManager;

        public IQuotaProvider QuotaProvider => quotaProvider;

        public int? CatiInterviewerId
        {
            get { return _catiInterviewerId; }
        }
        public bool ForceDesktop { get; set; }

        /// <summary>
        /// For a compound declarator, any member answer stored as "ident_member" that changed
        /// counts. Grids default to "" and other compounds to "0", so for Q1 with members a and b,
        /// Q1_a going from null to "1" is a change.
        /// </summary>
        public bool HasValueChanged(string ident)
        {
            string defaultValue;

            var decl = this.DeclaratorStatementManager.GetDecl(ident);
            if (decl == null)
            {
                throw new SurveyEngineException("Undefined question ID '" + ident + "' used in call to HasValueChanged()\n");
            }

            if (decl is CompoundDeclarator compoundDeclarator)
            {
                defaultValue = compoundDeclarator.IsGrid ? "" : "0";
                return compoundDeclarator.Domain.Members.Cast<DomainMember>().Any(member => HasValueChanged(this.DeclaratorStatementManager.GetDecl(ident + "_" + member.Ident), defaultValue));
            }
            return HasValueChanged(decl, "");
        }

        private bool HasValueChanged(Declarator decl, string defaultValue)
        {
            // Missing values take the default, so for a non-grid compound a null and a "0" count
            // as equal.
            var originalStringValue = rs.GetOriginalStringValue(decl, LoopContext) ?? defaultValue;
            var currentStringValue = rs.GetStringValue(decl, LoopContext) ?? defaultValue;

            return !string.Equals(originalStringValue, currentStringValue, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// Queued by AddRespondentToCati and sent during OnBreak. A non-empty queue also makes an
        /// initial-request respondent get database rows.
        /// </summary>
        private readonly List<int> _addRespondentToCatiItsValues = new List<int>();
        public void AddRespondentToCati(int its)
        {
            _addRespondentToCatiItsValues.Add(its);
        }

        public CatiCallTransferConfiguration CatiCallTransferConfiguration { get; set; }

        public bool CatiScreenRecordingEnabled { get; set; }
    }
}
