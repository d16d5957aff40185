/*
 * Executor runs a survey interview: it is the callback target that the kernel's state-machine
 * traversal invokes for each action. The constructor builds the Kernel, makes its RuntimeContext
 * current, creates the panel-variable accessor and initializes the renderer with both kernel and
 * executor; Run then hands control to the kernel, which calls back into the interface methods.
 * Those methods hand jumps, loops, clearing, validation checks and status changes to kernel
 * managers, read answers through the shared runtime context, and move values between respondent
 * background data, panel or community-panel variables and the kernel's response buffer. Display
 * actions choose the page master, layout and accessibility mode, may replace the renderer, and
 * append the rendered page to the kernel's output buffer.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;

    using Tortebex.Lormenia.Authoring.Schema;
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
    using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
    using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
    using Tortebex.Lormenia.SurveyEngine.Common.Resources;
    using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
    using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

    /// <summary>
    /// Implements the state-machine callbacks explicitly, so they are reached only through
    /// IStateMachineConverter, chiefly from kernel.Run and from Traverse calls on nested jumps;
    /// CheckMaxDiffAction, the properties, Run and Dispose are the public surface.
    /// </summary>
    public sealed class Executor : IStateMachineConverter, IDisposable
    {
        /// <summary>
        /// A public identifier constant whose value is its own name; nothing in this class reads
        /// it.
        /// </summary>
        public const string USERCODE_ERROR_MESSAGE_ID = "USERCODE_ERROR_MESSAGE_ID";

        /// <summary>
        /// Selects what UpdateVarCol writes for each declarator: Clear writes null,
        /// StoreBufferedResponse copies the buffered value (an empty string for an "other" column
        /// with no buffer), and StoreBufferedResponseOnlyWithValues skips declarators whose buffer
        /// is null.
        /// </summary>
        private enum UpdateVarColMode
        {
            Clear,
            StoreBufferedResponse,
            StoreBufferedResponseOnlyWithValues
        }

        /// <summary>
        /// Owned by this executor and disposed in Dispose, which sets it to null; any callback or
        /// property that dereferences it must not run after disposal.
        /// </summary>
        private Kernel kernel;

        /// <summary>
        /// Starts as the constructor argument but SynchronizeAccessibilityRendererVersion may
        /// replace it, so the Renderer property can return a different instance from the one passed
        /// in.
        /// </summary>
        private ISurveyPageRenderer renderer;

        /// <summary>
        /// Per-request settings that this class both reads and writes, notably
        /// UseAccessibleRendering and AccessibilityOverrideTheme, so later pages in the same
        /// request see the changes.
        /// </summary>
        private IFormInfo requestInfo;

        private SurveyPackageCacheEntry surveyPackageCacheEntry;

        /// <summary>
        /// The same object as kernel.ErrorManager; its ErrorFlag stops skip actions and
        /// community-panel pushes and is passed to the progress update for displayed pages.
        /// </summary>
        private ErrorManager errorManager;

        /// <summary>
        /// Created once in the constructor; PullCommunityPanelVariable reads from it and
        /// PushCommunityPanelVariable writes to it.
        /// </summary>
        private IPanelVariables panelVariables;

        /// <summary>
        /// Cached survey layout: the generic mobile layout when SurveyPageRenderingMode = MobileIOs,
        /// surveyPackageCacheEntry.SurveyPackage.SurveyLayout otherwise.
        /// </summary>
        private SurveyLayout _surveyLayout;

        /// <summary>
        /// CurrentPageMaster typed safely to be used in Executor to cache current page master.
        /// </summary>
        private PageMaster _currentPageMaster;

        /// <summary>
        /// The flag which is needed to prevent updating last displayed on stop action.
        /// </summary>
        private bool _isStopActionExecuted;

        /// <summary>
        /// The kernel is built first because every later step reads from it, and its RuntimeContext
        /// is made current before any code here reads RuntimeContextProvider.CurrentContext.
        /// </summary>
        public Executor(
            ISurveyPageRenderer renderer,
            IFormInfo requestInfo,
            SurveyPackageCacheEntry surveyPackageCacheEntry,
            bool overrideUserCodeValidation = false)
        {
            kernel = new Kernel(surveyPackageCacheEntry, requestInfo, renderer, overrideUserCodeValidation);

            // This field must be assigned before the panel-variable call below, because that call
            // reads it through the SurveyPackageCacheEntry property; moving the assignment later
            // would hand a null entry to that call.
            this.surveyPackageCacheEntry = surveyPackageCacheEntry;
            RuntimeContextProvider.SetCurrentContext(kernel.RuntimeContext);

            this.renderer = renderer;
            this.requestInfo = requestInfo;

            this.errorManager = kernel.ErrorManager;

            // Panel variables are bound to the kernel's script support manager and to the
            // package's panel variable names; the renderer is initialized afterwards with this
            // executor as its converter.
            this.panelVariables = ServiceLocator.Locator.GetService<IPanelFactory>().CreatePanelVariables(
                    kernel.ScriptSupportManager, SurveyPackageCacheEntry.SurveyPackage.PanelVariableNames);

            ((IRendererInit)renderer).Init(kernel, this);
        }

        /// <summary>
        /// Returns the renderer in use now, which may be a replacement chosen for accessible or
        /// regular rendering.
        /// </summary>
        public ISurveyPageRenderer Renderer
        {
            get { return renderer; }
        }

        public SurveyPackageCacheEntry SurveyPackageCacheEntry
        {
            get { return surveyPackageCacheEntry; }
        }

        /// <summary>
        /// Passes this executor to the kernel as the converter, so the kernel's traversal drives
        /// all the callbacks below; the string returned is whatever kernel.Run produces.
        /// </summary>
        public string Run()
        {
            return kernel.Run(this);
        }

        #region IStateMachineConverter Members

        /// <summary>
        /// Clearing Skipping at the start of each state makes the "one skip per state" rule in
        /// SkipAction apply per state rather than for the rest of the interview.
        /// </summary>
        void IStateMachineConverter.StateBegin(FSM_State state)
        {
            kernel.Skipping = false;

            // Trace output in these callbacks is written only when the state-machine switch is
            // enabled, always under the "fsm" category, and has no effect on control flow.
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("StateBegin ( state=" + state.Id.ToString() + " )", "fsm");
            }
        }

        void IStateMachineConverter.StateEnd(FSM_State state)
        {
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("StateEnd( state=" + state.Id.ToString() + " )", "fsm");
            }
        }

        void IStateMachineConverter.ProcedureReturn(FSM_ProcRet procedureReturn)
        {
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("ProcedureReturn ()", "fsm");
            }

            // Returning from a called block is handled entirely by the kernel.
            kernel.ProcedureReturn();
        }

        void IStateMachineConverter.CallBlockAction(FSM_CallBlock callBlock)
        {
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("CallBlock ( block= " + callBlock.BlockName + " )", "fsm");
            }

            // The block call itself, including any nesting, is handled by the kernel.
            kernel.CallBlock(callBlock);
        }

        void IStateMachineConverter.SectionJmpAction(FSM_SJmp action)
        {
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                // The section index is computed only for the trace text; the jump below uses the
                // section object and index directly.
                Trace.WriteLine(
                    "SectionJmpAction ( section= " + kernel.GetSectionIndex(action.Section).ToString() + ", idx = "
                    + action.Idx.ToString() + " )",
                    "fsm");
            }

            kernel.JumpToSection(action.Section, action.Idx);
        }

        /// <summary>
        /// The condition's result picks one of two jumps, and traversing a jump with this executor
        /// re-enters the callbacks, so nested actions run before this method returns; exceptions
        /// from ExecuteCondition propagate unchanged.
        /// </summary>
        void IStateMachineConverter.ConditionAction(FSM_Cnd action)
        {
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("ConditionAction ( expression=" + action.ExpressionId.ToString() + " )", "fsm");
            }

            if (ExecuteCondition(action.ExpressionId))
            {
                action.TrueJump.Traverse(this);
            }
            else
            {
                action.FalseJump.Traverse(this);
            }
        }

        void IStateMachineConverter.JmpAction(FSM_Jmp action)
        {
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("JmpAction ( state= " + action.State.Id.ToString() + " )", "fsm");
            }

            // Ordinary jumps go straight to the kernel; compare ErrJmpAction, which uses the
            // error-state jump.
            kernel.JumpToState(action.State);
        }

        /// <summary>
        /// Skips never fire during a dynamic-question callback or while navigating backwards; only
        /// forward movement can trigger them.
        /// </summary>
        void IStateMachineConverter.SkipAction(FSM_SkipAction action)
        {
            if (requestInfo.IsDynamicQuestionCallback || !kernel.Forward)
            {
                return;
            }

            // At most one of these casts succeeds; if neither does, a matching answer still clears
            // the listed variables and jumps to the target state without changing status or the
            // skip stack.
            var skipToPageAction = action as FSM_SkipToPageAction;
            var skipToEndAction = action as FSM_SkipToEndAction;

            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                if (skipToPageAction != null)
                {
                    Trace.WriteLine(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "SkipToPageAction ( SourceQuestionId={0}, SourcePrecode={1}, ExpectedAnswer={2}, SkipPageName={3}, State={4}, Skipping={5}, ErrorFlag={6})",
                            action.SourceQuestionId,
                            action.SourcePrecode,
                            action.ExpectedAnswer,
                            skipToPageAction.SkipPageName,
                            action.State.Id,
                            kernel.Skipping,
                            kernel.ErrorManager.ErrorFlag),
                        "fsm");
                }
                else if (skipToEndAction != null)
                {
                    // Stop is placeholder {7}, the last argument, even though it appears before
                    // State in the text, so argument order and placeholder numbers must be kept in
                    // step.
                    Trace.WriteLine(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "SkipToEndAction ( SourceQuestionId={0}, SourcePrecode={1}, ExpectedAnswer={2}, Status={3}, Stop={7}, State={4}, Skipping={5}, ErrorFlag={6})",
                            action.SourceQuestionId,
                            action.SourcePrecode,
                            action.ExpectedAnswer,
                            skipToEndAction.Status,
                            action.State.Id,
                            kernel.Skipping,
                            kernel.ErrorManager.ErrorFlag,
                            skipToEndAction.Stop),
                        "fsm");
                }
            }

            // Once a skip has fired in the current state, or a validation error is pending,
            // further skip actions are ignored; with two matching skips in one state, only the
            // first takes effect.
            if (kernel.Skipping || kernel.ErrorManager.ErrorFlag)
            {
                return;
            }

            IExprObj form = null;

            // With a precode the answer compared is the element of that question's set stored
            // under the precode; without one it is the question's own value. A missing question,
            // or an element that is not an ExprObj, leaves form null and no skip happens.
            if (action.SourcePrecode != null)
            {
                var exprObj = RuntimeContextProvider.CurrentContext.GetForm(action.SourceQuestionId);

                if (exprObj != null)
                {
                    // This cast requires the question object to implement ISet whenever a precode
                    // is given; any other type throws InvalidCastException.
                    form = ((ISet)exprObj)[action.SourcePrecode] as ExprObj;
                }
            }
            else
            {
                form = RuntimeContextProvider.CurrentContext.GetForm(action.SourceQuestionId);
            }

            // The skip fires only when the current answer equals ExpectedAnswer.
            if (form != null && form.get() == action.ExpectedAnswer)
            {
                // Listed variables are cleared with the false flag before any status change or
                // jump.
                if (action.ClearVariables != null)
                {
                    foreach (VarCol vc in action.ClearVariables)
                    {
                        kernel.ClearVariable(vc, false);
                    }
                }

                // Skip-to-end sets the interview status and stops the interview only when Stop is
                // true; skip-to-page instead records its skipped states on the kernel's stack.
                if (skipToEndAction != null)
                {
                    kernel.Status = skipToEndAction.Status;
                    if (skipToEndAction.Stop)
                    {
                        kernel.StopInterview();
                    }
                }
                else if (skipToPageAction != null)
                {
                    kernel.PushSkipStatesToStack(skipToPageAction);
                }

                kernel.JumpToState(action.State);

                // Setting Skipping after the jump blocks later skip actions until the next
                // StateBegin resets it.
                kernel.Skipping = true;
            }
        }

        void IStateMachineConverter.ErrJmpAction(FSM_ErrJmp action)
        {
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("ErrJmpAction ( state= " + action.State.Id.ToString() + " )", "fsm");
            }

            // Error jumps go through the kernel's error-state path rather than JumpToState.
            kernel.JumpToErrorState(action.State);
        }

        void IStateMachineConverter.LoopAction(FSM_Loop action)
        {
            // The loop's id becomes the current question id before progress and direction are
            // computed.
            RuntimeContextProvider.CurrentContext.CurrentQuestionId = action.LoopStmt.LoopId;

            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("LoopAction ( loopStmt=" + action.LoopStmt.LoopId + " )", "fsm");
            }

            kernel.ProgressManager.BeginLoop(kernel.LoopContext);

            // The direction picks one of four jumps; a value matching none of the cases traverses
            // nothing.
            LoopDirection loopDirection = kernel.LoopContextManager.GetLoopDirection(action.LoopStmt);

            // Loop progress is updated for this iteration using the direction, before the chosen
            // jump runs.
            kernel.ProgressManager.UpdateLoopProgressForIteration(
                action.LoopStmt, kernel.LoopContext, loopDirection);

            switch (loopDirection)
            {
                case LoopDirection.ExitGoingBack:
                    action.BckJump.Traverse(this);
                    break;
                case LoopDirection.GoingBack:
                    action.LoopBckJump.Traverse(this);
                    break;

                case LoopDirection.GoingForward:
                    action.LoopFwdJump.Traverse(this);
                    break;

                case LoopDirection.ExitGoingForward:
                    action.FwdJump.Traverse(this);
                    break;
            }
        }

        /// <summary>
        /// Background transfer copies respondent values into the response buffer for every column
        /// of the question.
        /// </summary>
        void IStateMachineConverter.BgXferAction(FSM_BgXfer action)
        {
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("BgXferAction ( Variable =" + action.QuestionStmt.VarCols[0]?.ToString() + " )", "fsm");
            }

            foreach (VarCol vc in action.QuestionStmt.VarCols)
            {
                TransferBackgroundVariable(vc);
            }
        }

        /// <summary>
        /// Panel pulls are skipped for dynamic-question callbacks and in in-memory execution mode.
        /// </summary>
        void IStateMachineConverter.PnXferAction(FSM_PnXfer action)
        {
            if (requestInfo.IsDynamicQuestionCallback)
            {
                return;
            }

            if (!DatabaseProviderMode.Instance.IsInMemoryMode(requestInfo.SurveyExecutionMode))
            {
                if (TraceSwitches.StatemachineSwitch.Enabled)
                {
                    Trace.WriteLine(
                        "PnXferAction ( Variable =" + action.QuestionStmt.VarCols[0]?.ToString() + " )", "fsm");
                }

                // A non-empty community panel id selects the community path, which pulls only for
                // respondents who are community panelists; otherwise the regular panel is read for
                // every column.
                if (!string.IsNullOrEmpty(RuntimeContextProvider.CurrentContext.CommunityPanelId))
                {
                    if (RuntimeContextProvider.CurrentContext.IsCommunityPanelist)
                    {
                        foreach (VarCol vc in action.QuestionStmt.VarCols)
                        {
                            int entryMask = action.QuestionStmt.QuestionMaskId;
                            // A mask id of 0 means unmasked; otherwise the mask condition must be
                            // true for the column to be pulled. The mask comes from the question,
                            // so it gives the same answer for every column.
                            if (entryMask == 0 || kernel.ScriptCodeHelper.EvalCondition(entryMask))
                            {
                                PullCommunityPanelVariable(vc, action.State.Id);
                            }
                        }
                    }
                }
                else
                {
                    foreach (VarCol vc in action.QuestionStmt.VarCols)
                    {
                        PullPanelVariable(vc);
                    }
                }
            }
        }

        /// <summary>
        /// Pushes happen only on the community-panel path: not in a dynamic callback, not in
        /// in-memory mode, only for a community panelist, and only while ErrorFlag is clear.
        /// </summary>
        void IStateMachineConverter.PnPushAction(FSM_PnPush action)
        {
            if (requestInfo.IsDynamicQuestionCallback)
            {
                return;
            }

            if (!DatabaseProviderMode.Instance.IsInMemoryMode(requestInfo.SurveyExecutionMode))
            {
                if (TraceSwitches.StatemachineSwitch.Enabled)
                {
                    Trace.WriteLine(
                        "PnPushAction ( Variable =" + action.QuestionStmt.VarCols[0]?.ToString() + " )", "fsm");
                }

                if (!string.IsNullOrEmpty(RuntimeContextProvider.CurrentContext.CommunityPanelId)
                    && RuntimeContextProvider.CurrentContext.IsCommunityPanelist && !errorManager.ErrorFlag)
                {
                    // CommunityPanel specific is getting and storing variables from panelVariables.
                    foreach (VarCol vc in action.QuestionStmt.VarCols)
                    {
                        PushCommunityPanelVariable(vc);
                    }
                }
            }
        }

        /// <summary>
        /// A directive naming a page master switches both the default and the active theme, then
        /// the directive type decides what else happens.
        /// </summary>
        void IStateMachineConverter.DirectiveAction(FSM_Directive action)
        {
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("DirectiveAction ( type=" + action.Statement.Param + " ): ", "fsm");
            }

            if (action.Statement.PageMasterName != null
                && !string.IsNullOrEmpty(action.Statement.PageMasterName.ToString()))
            {
                // The name is looked up in the package layout; a null result is allowed and
                // handled below.
                var currentTheme =
                    surveyPackageCacheEntry.SurveyPackage.SurveyLayout.PageMasters[
                        action.Statement.PageMasterName != null
                            ? action.Statement.PageMasterName.ToString()
                            : surveyPackageCacheEntry.SurveyPackage.SurveyLayout.DefaultPageMasterName];

                if (currentTheme != null)
                {
                    kernel.CurrentDefaultTheme = currentTheme.Name;
                    kernel.ActiveTheme = currentTheme.Name;
                }

                // Accessible rendering follows the named master's flag and becomes false when no
                // master with that name exists.
                requestInfo.UseAccessibleRendering = currentTheme != null && currentTheme.IsAccessibilityEnabled;
            }

            var param = action.Statement.Param;
            switch (param)
            {
                    // Progress is reset only when the directive asks for it.
                    case DirectiveDataType.resetproperty:
                {
                    if (action.Statement.ResetProgress)
                    {
                        kernel.ProgressManager.ResetProgress();
                    }

                    break;
                }
                    // Record and variable directives feed the navigation stack when the state is
                    // known and the stack is supported: the state is pushed going forward and
                    // popped going backward.
                    case DirectiveDataType.record:
                    case DirectiveDataType.variable:
                {
                    var ns = kernel.NavigationButtonStack;
                    if (kernel.State.HasValue && ns.IsSupported)
                    {
                        if (kernel.Forward)
                        {
                            ns.Push(kernel.State.Value, action.Statement.Param);
                        }
                        else
                        {
                            ns.PopState(kernel.State.Value);
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Public rather than explicit, but it follows the same pattern: skipped on dynamic
        /// callbacks, and it requires the constraint at LogicalConstraintIndex to be a
        /// MaxDiffConstraint, otherwise the cast throws.
        /// </summary>
        public void CheckMaxDiffAction(FSM_CheckMaxDiff action)
        {
            if (kernel.RequestInfo.IsDynamicQuestionCallback)
            {
                return;
            }

            var maxDiffConstraint = (MaxDiffConstraint)action.QuestionStmt.LogicalConstraints[action.LogicalConstraintIndex];
            kernel.ValidationManager.CheckMaxDiff(
                action.QuestionStmt,
                maxDiffConstraint.FirstQuestionId,
                maxDiffConstraint.SecondQuestionId);
        }

        /// <summary>
        /// Order matters: progress first, then layout and accessibility (which may replace the
        /// renderer), then interview start and question tracking, and only then rendering with the
        /// renderer that is current at that point.
        /// </summary>
        void IStateMachineConverter.DisplayAction(FSM_Display action)
        {
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine(
                    "DisplayAction ( page=" + action.Page.VisualElements[0].Id + " ): " + action.Page.Dir.Order, "fsm");
            }

            // Progress for the page takes the error flag into account, so a page shown again with
            // errors is reported as such.
            kernel.ProgressManager.UpdateProgressForPage(action.Page, kernel.LoopContext, errorManager.ErrorFlag);

            HandleLayoutAndAccessibility(action.Page);

            if (!kernel.IsInMemoryMode)
            {
                // The interview start time is set once, outside in-memory mode, and only when the
                // respondent has an id; later pages leave it unchanged.
                if (!kernel.InterviewStart.HasValue)
                {
                    if (kernel.Respondent.RespondentId.HasValue)
                    {
                        kernel.SetInterviewStart(DateTime.Now);
                    }
                }
            }

            if (!_isStopActionExecuted)
            {
                if (action.Page.VisualElements.Count > 0)
                {
                    // The first visual element's id marks the page; pages with no elements record
                    // nothing, and the CATI active question is not updated in fast-forward or
                    // reviewing mode.
                    string firstDisplayedQuestionId = action.Page.VisualElements[0].Id;
                    kernel.SetFirstQuestionOnLastPageDisplayed(firstDisplayedQuestionId);
                    // In CATI or Telephone interview the active question gets updated after each displayed page.
                    if (!requestInfo.IsFastForward && !requestInfo.IsInReviewingMode)
                    {
                        kernel.UpdateActiveQuestionInCati(firstDisplayedQuestionId);
                    }
                }
            }

            // DisplayPage also sets kernel.Break and may replace the output with an empty buffer
            // for empty pages.
            kernel.AppendRendererStringBuffer(this.DisplayPage(action.Page));
        }

        /// <summary>
        /// Resolves the page master name, makes the matching master current, sets the active theme,
        /// adjusts accessibility and picks the page layout; it relies on CurrentPageMaster's
        /// fallback when the named master is missing.
        /// </summary>
        private void SetMasterAndLayout(FSM_Page page)
        {
            string pageMasterName = GetCurrentPageMasterName(page);

            // Set correct current page master.
            if (!string.IsNullOrEmpty(pageMasterName))
            {
                // For example, if the page names "Blue" and the layout has no such master, the
                // current master stays and its name becomes the active theme.
                PageMaster master = GetPageMaster(pageMasterName);
                if (master != null)
                {
                    CurrentPageMaster = master;
                }
                else
                {
                    pageMasterName = CurrentPageMaster.Name;
                }
            }

            // An empty name is passed through, so the active theme can become empty when nothing
            // selects a master.
            kernel.ActiveTheme = pageMasterName;

            // Set correct page master accessibility for EXISTING pageMasters specified for page or as default.
            if (CurrentPageMaster != null)
            {
                // With no URL setting and a master without accessibility, the flag is left
                // unchanged; otherwise it follows the current master.
                if (requestInfo.IsAccessibleRenderingSet || CurrentPageMaster.IsAccessibilityEnabled)
                {
                    requestInfo.UseAccessibleRendering = CurrentPageMaster.IsAccessibilityEnabled;
                }
            }

            // Set correct page layout.
            if (page.PageLayoutName != null)
            {
                // The layout changes only when the page names one; otherwise the previous page's
                // layout stays current.
                CurrentPageLayout = GetPageLayout(page.PageLayoutName.ToString());
            }

            // Reset accessibility if page master which doesn't have accessibility enabled is displayed.
            if (page.PageMasterName != null && GetPageMaster(page.PageMasterName.ToString()) != null)
            {
                // The page's own master can differ from the current one when a login state or an
                // override chose the name, and a mismatch in accessibility then clears the
                // accessibility override theme.
                if (GetPageMaster(page.PageMasterName.ToString()).IsAccessibilityEnabled
                    != CurrentPageMaster.IsAccessibilityEnabled)
                {
                    requestInfo.AccessibilityOverrideTheme = string.Empty;
                }
            }
        }

        /// <summary>
        /// Priority: login states use the login master; otherwise the page's own master; otherwise
        /// the in-memory override or, for utility pages, the kernel's default theme, which a
        /// non-empty accessibility override theme then replaces. Returns an empty string when
        /// nothing applies.
        /// </summary>
        private string GetCurrentPageMasterName(FSM_Page page)
        {
            string pageMasterName = string.Empty;

            // A state value of -8 or a login-failed state selects the login master; reading
            // State.Value requires the kernel to have a state, otherwise it throws
            // InvalidOperationException.
            if (kernel.State.Value == -8 || States.IsLoginFailedOrTooManyAttempts(kernel.State))
            {
                pageMasterName = SurveyLayout.LoginPageMasterName;
            }
            else if (page.PageMasterName != null)
            {
                pageMasterName = page.PageMasterName.ToString();
            }
            else
            {
                if (requestInfo.IsInMemoryGeneratedSurvey && !string.IsNullOrEmpty(requestInfo.OverridePageMasterName))
                {
                    pageMasterName = requestInfo.OverridePageMasterName;
                }
                else if (page.IsUtilityPage && !string.IsNullOrEmpty(kernel.CurrentDefaultTheme))
                {
                    pageMasterName = kernel.CurrentDefaultTheme;
                }

                if (!string.IsNullOrEmpty(requestInfo.AccessibilityOverrideTheme))
                {
                    pageMasterName = requestInfo.AccessibilityOverrideTheme;
                }
            }

            return pageMasterName;
        }

        /// <summary>
        /// In MobileIOs rendering mode the shared generic mobile layout is used instead of the
        /// package's layout, for page masters, page layouts and login master names alike.
        /// </summary>
        private SurveyLayout SurveyLayout
        {
            get
            {
                if (_surveyLayout == null)
                {
                    _surveyLayout = requestInfo.SurveyPageRenderingMode
                                    == LormeniaConstants.SurveyPageRenderingMode.MobileIOs
                                        ? GenericMobileLayoutCacheManager.GenericMobileLayout
                                        : surveyPackageCacheEntry.SurveyPackage.SurveyLayout;
                }

                return _surveyLayout;
            }
        }

        /// <summary>
        /// A null or empty name gives null without a lookup; other names go to the layout's
        /// indexer.
        /// </summary>
        private PageLayout GetPageLayout(string pageLayoutName)
        {
            if (!string.IsNullOrEmpty(pageLayoutName))
            {
                return SurveyLayout.PageLayouts[pageLayoutName];
            }

            return null;
        }

        /// <summary>
        /// Same null-or-empty guard as GetPageLayout, applied to page masters.
        /// </summary>
        internal PageMaster GetPageMaster(string pageMasterName)
        {
            if (!string.IsNullOrEmpty(pageMasterName))
            {
                return SurveyLayout.PageMasters[pageMasterName];
            }

            return null;
        }

        /// <summary>
        /// The getter caches its first resolution: the inline master for inline callbacks, else the
        /// default master, else the first master; it returns null if there is no layout or the
        /// layout has no masters. Setting null makes the next read run this fallback again.
        /// </summary>
        public PageMaster CurrentPageMaster
        {
            get
            {
                if (_currentPageMaster != null)
                {
                    return _currentPageMaster;
                }

                if (SurveyLayout == null)
                {
                    return null;
                }

                if (requestInfo.IsInlineSurveyCallback && !string.IsNullOrEmpty(SurveyLayout.InlinePageMasterName))
                {
                    // The inline master applies only when the request is an inline callback and
                    // the layout names one.
                    _currentPageMaster = SurveyLayout.PageMasters[SurveyLayout.InlinePageMasterName];
                }

                if (_currentPageMaster == null)
                {
                    _currentPageMaster = SurveyLayout.PageMasters[SurveyLayout.DefaultPageMasterName];
                }

                if (_currentPageMaster == null && SurveyLayout.PageMasters.Count > 0)
                {
                    _currentPageMaster = SurveyLayout.PageMasters.First;
                }

                return _currentPageMaster;
            }

            set
            {
                _currentPageMaster = value;
            }
        }

        /// <summary>
        /// Updated only by SetMasterAndLayout, and only for pages that name a layout.
        /// </summary>
        public PageLayout CurrentPageLayout { get; set; }

        /// <summary>
        /// Works on the package's own layout rather than the SurveyLayout property, and returns at
        /// once when there is none. It settles UseAccessibleRendering from the theme, the "__acc"
        /// variable and the default master, then applies the page master and layout, then brings
        /// the renderer in line.
        /// </summary>
        private void HandleLayoutAndAccessibility(FSM_Page page)
        {
            var surveyLayout = surveyPackageCacheEntry.SurveyPackage.SurveyLayout;
            if (surveyLayout == null)
            {
                return;
            }

            // Theme priority: accessibility override theme, then the override page master, then
            // the URL-decoded current default theme; an empty result skips the lookup.
            var currentDefaultTheme = HttpUtil.UrlDecode(requestInfo.CurrentDefaultTheme);
            var themeName =
                !string.IsNullOrEmpty(requestInfo.AccessibilityOverrideTheme)
                    ? requestInfo.AccessibilityOverrideTheme
                    : !string.IsNullOrEmpty(requestInfo.OverridePageMasterName)
                    ? requestInfo.OverridePageMasterName
                    : !string.IsNullOrEmpty(currentDefaultTheme) ? currentDefaultTheme : string.Empty;

            // The key test compares against the lower-cased name, so a theme "Dark" matches only a
            // stored key "dark"; the indexer then uses the name as given.
            if (!string.IsNullOrEmpty(themeName)
                && surveyLayout.PageMasters.Cast<DictionaryEntry>()
                        .Any(d => (string)d.Key == themeName.ToLowerInvariant()))
            {
                requestInfo.UseAccessibleRendering = surveyLayout.PageMasters[themeName].IsAccessibilityEnabled;
            }

            // When the survey declares "__acc", the respondent's value decides: "1" turns
            // accessible rendering on and anything else turns it off, overriding the theme result,
            // and the override master is then applied.
            if (kernel.DeclaratorStatementManager.GetDecl("__acc") != null)
            {
                requestInfo.UseAccessibleRendering =
                    kernel.Respondent.GetRespondentValue("__acc") == "1";
                requestInfo.SetAccessibleOverrideMaster();
            }
                // If accessibility is not set with url parameter (requestInfo.IsAccessibleRenderingSet),
                // accessibility rendering is on if default master has accessibility rendering on.
            else if (!requestInfo.IsAccessibleRenderingSet
                     && surveyLayout.PageMasters[surveyLayout.DefaultPageMasterName].IsAccessibilityEnabled)
            {
                // The default master's flag matters here only because the URL did not set
                // accessibility.
                requestInfo.UseAccessibleRendering = true;
            }
                // Accessibility rendering stays on once it was turned on, even if the default master doesn't have it.
            else if (requestInfo.UseAccessibleRendering
                     && !surveyLayout.PageMasters[surveyLayout.DefaultPageMasterName].IsAccessibilityEnabled)
            {
                requestInfo.UseAccessibleRendering = true;
            }

            // StartAction passes null, so at interview start only accessibility and the renderer
            // are handled, not the master or layout.
            if (page != null)
            {
                SetMasterAndLayout(page);
            }

            SynchronizeAccessibilityRendererVersion();
        }

        /// <summary>
        /// Only HTML page content is affected, and renderers the RDG service recognises are left
        /// alone; an LOE renderer toggles its bypass, while others are replaced when their
        /// accessibility kind differs from the request's.
        /// </summary>
        private void SynchronizeAccessibilityRendererVersion()
        {
            if (requestInfo.SurveyPageContentType != SurveyPageContentType.HtmlPage)
            {
                return;
            }

            if (ServiceLocator.Locator.GetService<IRdgService>().IsRdgRenderer(renderer))
            {
                return;
            }

            var currentRendererType = renderer.RendererType;

            if (currentRendererType == RendererType.LOE)
            {
                renderer.SetAccessibilityBypass(!requestInfo.UseAccessibleRendering);
            }
            else
            {
                // Changing Renderer for LegacyRenderer between accessible and regular render engine.
                if ((requestInfo.UseAccessibleRendering && !renderer.IsAccessibilityRenderer)
                    || (!requestInfo.UseAccessibleRendering && renderer.IsAccessibilityRenderer))
                {
                    // A fresh renderer is obtained for the package and request; in every branch
                    // that reaches the end, the current renderer is then re-initialized with the
                    // kernel and this executor.
                    renderer = SurveyManager.GetRenderer(surveyPackageCacheEntry.SurveyPackage, requestInfo);
                }
            }

            ((IRendererInit)renderer).Init(this.Kernel, this);
        }

        /// <summary>
        /// Skipped for legacy dynamic-list searches. The question becomes the validation manager's
        /// current question, and each column is pre-processed before any buffered values are
        /// applied.
        /// </summary>
        void IStateMachineConverter.PreProcAction(FSM_PreProc action)
        {
            if (requestInfo.IsLegacyDynamicListSearchRequest)
            {
                return;
            }

            var htmlQuestion = action.QuestionStmt.Question;
            kernel.ValidationManager.CurrentQuestion = htmlQuestion;

            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("PreProcAction ( questionStmt=" + action.QuestionStmt.Question.Id + " )", "fsm");
            }

            foreach (VarCol vc in action.QuestionStmt.VarCols)
            {
                kernel.ValidationManager.PreProcess(vc);
            }

            // Only dynamic-question callbacks for questions listed as dynamic copy buffered values
            // into responses, and only for declarators that have a buffered value.
            if (htmlQuestion != null && requestInfo.IsDynamicQuestionCallback &&
                surveyPackageCacheEntry.SurveyPackage.DynamicQuestions.Contains(htmlQuestion.Id))
            {
                foreach (VarCol vc in action.QuestionStmt.VarCols)
                {
                    try
                    {
                        // Uses the static order rather than the calculated order used by
                        // StoreVariable; any exception for a column is discarded and the loop
                        // moves on.
                        UpdateVarCol(vc, vc.Dir.StaticOrder, UpdateVarColMode.StoreBufferedResponseOnlyWithValues);
                    }
                    catch
                    {
                        // Ignore all exceptions here, during recursive expression resolving.
                    }
                }

                // The script cache is cleared after the updates so later evaluations see the newly
                // stored values.
                kernel.ScriptCodeHelper.ClearCache();
            }
        }

        /// <summary>
        /// Nothing is stored for search requests, for text meta-variables in RDG mode, or for
        /// text-block and image elements unless the channel is CATI without fast-forward; for
        /// example, a text block in a normal web interview is skipped.
        /// </summary>
        void IStateMachineConverter.StoreAction(FSM_Store action)
        {
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("StoreAction( questionStmt=" + action.QuestionStmt.Question.Id + " )", "fsm");
            }

            if (kernel.RequestInfo.IsSearchRequest())
            {
                return;
            }

            if (kernel.IsInRdgMode && action.QuestionStmt.Question.Flag == Question.MetaVariableType.Text)
            {
                return;
            }

            if ((kernel.CurrentSurveyChannel != SurveyChannels.Cati || kernel.RequestInfo.IsFastForward)
                && (action.QuestionStmt.QuestionType == QuestionType.TextBlockElement
                    || action.QuestionStmt.QuestionType == QuestionType.ImageElement))
            {
                return;
            }

            kernel.ValidationManager.CurrentQuestion = action.QuestionStmt.Question;
            foreach (VarCol vc in action.QuestionStmt.VarCols)
            {
                StoreVariable(vc);
            }
        }

        /// <summary>
        /// Clearing needs a response set and is skipped in reviewing mode; it passes true to
        /// ClearVariable, unlike the false used by skips and masking.
        /// </summary>
        void IStateMachineConverter.CClrAction(FSM_CClr action)
        {
            if (kernel.ResponseSet == null || RuntimeContextProvider.CurrentContext.ReviewingManager.IsInReviewingMode)
            {
                return;
            }

            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("CClrAction ( questionStmt=" + action.VarCol.QuestionId + " )", "fsm");
            }

            kernel.ClearVariable(action.VarCol, true);
        }

        void IStateMachineConverter.ClearLoopStatementsAction(FSM_ClearLoopStatements action)
        {
            // The loop statements listed by the action are cleared by the kernel.
            kernel.ClearLoopStatements(action.LoopStatements);
        }

        /// <summary>
        /// Most checks first ask ExecuteCheckAndValidateAction whether the question should be
        /// checked; the numeric, date and email-open checks run without that gate, and required and
        /// max-diff checks only skip dynamic callbacks.
        /// </summary>
        void IStateMachineConverter.CheckSizeAction(FSM_CSize action)
        {
            if (!kernel.ValidationManager.ExecuteCheckAndValidateAction(action.QuestionStmt.Question.Id))
            {
                return;
            }

            // Each size constraint is checked in turn with its own facts and column label.
            foreach (SizeConstraint constraint in action.QuestionStmt.SizeConstraints)
            {
                kernel.ValidationManager.CheckSize(action.QuestionStmt, constraint.Facts, constraint.ColumnLabel);
            }
        }

        void IStateMachineConverter.CheckRequiredAction(FSM_CReq action)
        {
            if (kernel.RequestInfo.IsDynamicQuestionCallback)
            {
                return;
            }

            // The constraint at LogicalConstraintIndex must be a LogicalConstraint, otherwise the
            // cast throws; its QuestionId, facts and column label go to the check.
            var requiredConstraint =
                (LogicalConstraint)action.QuestionStmt.LogicalConstraints[action.LogicalConstraintIndex];
            kernel.ValidationManager.CheckRequired(
                action.QuestionStmt, requiredConstraint.QuestionId, requiredConstraint.Facts, requiredConstraint.ColumnLabel);
        }

        void IStateMachineConverter.CheckExclusivityAction(FSM_CExcl action)
        {
            if (!kernel.ValidationManager.ExecuteCheckAndValidateAction(action.QuestionStmt.Question.Id))
            {
                return;
            }

            // Same constraint lookup and cast as the required check.
            var constraint = (LogicalConstraint)action.QuestionStmt.LogicalConstraints[action.LogicalConstraintIndex];
            kernel.ValidationManager.CheckExclusive(
                action.QuestionStmt, constraint.QuestionId, constraint.Facts, constraint.ColumnLabel);
        }

        void IStateMachineConverter.CheckRankAction(FSM_CRank action)
        {
            if (!kernel.ValidationManager.ExecuteCheckAndValidateAction(action.QuestionStmt.Question.Id))
            {
                return;
            }

            var constraint = (LogicalConstraint)action.QuestionStmt.LogicalConstraints[action.LogicalConstraintIndex];

            kernel.ValidationManager.CheckRanking(
                action.QuestionStmt, constraint.QuestionId, constraint.Facts, constraint.ColumnLabel);
        }

        void IStateMachineConverter.CheckNumericAction(FSM_CNum action)
        {
            // Every numeric constraint on the question is checked, whatever the gate would say.
            foreach (NumConstraint constraint in action.QuestionStmt.NumConstraints)
            {
                kernel.ValidationManager.CheckNumeric(action.QuestionStmt, constraint.Facts, constraint.ColumnLabel);
            }
        }

        void IStateMachineConverter.CheckStrongPasswordAction(FSM_CStrongPassword action)
        {
            if (!kernel.ValidationManager.ExecuteCheckAndValidateAction(action.QuestionStmt.Question.Id))
            {
                return;
            }
            
            // Each password constraint is checked after the gate allows it.
            foreach (PasswordConstraint constraint in action.QuestionStmt.PasswordConstraints)
            {
                kernel.ValidationManager.CheckPassword(
                    action.QuestionStmt, constraint.Facts, constraint.ColumnLabel);
            }
        }

        void IStateMachineConverter.CheckDateAction(FSM_Date action)
        {
            // Every date constraint is checked without the gate.
            foreach (DateConstraint constraint in action.QuestionStmt.DateConstraints)
            {
                kernel.ValidationManager.CheckDate(action.QuestionStmt, constraint.Facts, constraint.ColumnLabel);
            }
        }

        void IStateMachineConverter.CheckEmailOpenAction(FSM_EmailOpenCheck action)
        {
            // Every email-open constraint is checked without the gate.
            foreach (EmailOpenConstraint constraint in action.QuestionStmt.EmailOpenConstraints)
            {
                kernel.ValidationManager.CheckEmailOpen(
                    action.QuestionStmt, constraint.Facts, constraint.ColumnLabel);
            }
        }

        void IStateMachineConverter.CheckXssSafeAction(FSM_CheckXssSafe action) 
        {
            if (!kernel.ValidationManager.ExecuteCheckAndValidateAction(action.QuestionStmt.Question.Id))
            {
                return;
            }

            // Each XSS-safe constraint is checked after the gate allows it.
            foreach (XssSafeConstraint constraint in action.QuestionStmt.XssSafeConstraints)
            {
                kernel.ValidationManager.CheckXssSafe(action.QuestionStmt, constraint.Facts, constraint.ColumnLabel);
            }
        }

        void IStateMachineConverter.CheckOtherSpecifyAction(FSM_CSpec action)
        {
            if (!kernel.ValidationManager.ExecuteCheckAndValidateAction(action.QuestionStmt.Question.Id))
            {
                return;
            }

            // Only the facts and column label are passed; the constraint's QuestionId is not used
            // here.
            var constraint = (LogicalConstraint)action.QuestionStmt.LogicalConstraints[action.LogicalConstraintIndex];
            kernel.ValidationManager.CheckOtherSpecify(action.QuestionStmt, constraint.Facts, constraint.ColumnLabel);
        }

        void IStateMachineConverter.CheckRangeAction(FSM_CRg action)
        {
            if (!kernel.ValidationManager.ExecuteCheckAndValidateAction(action.QuestionStmt.Question.Id))
            {
                return;
            }

            var constraint = (LogicalConstraint)action.QuestionStmt.LogicalConstraints[action.LogicalConstraintIndex];
            kernel.ValidationManager.CheckRange(action.QuestionStmt, constraint.Facts, constraint.ColumnLabel);
        }

        void IStateMachineConverter.CheckMultiItemsSelectedAction(FSMControlMultiItemsSelected action)
        {
            if (!kernel.ValidationManager.ExecuteCheckAndValidateAction(action.QuestionStmt.Question.Id))
            {
                return;
            }

            foreach (ControlMultiItemsSelectedConstraint constraint in action.QuestionStmt.ControlMultiItemsSelectedConstraints)
            {
                // With a release version above 0, only the first entry of each constraint's facts
                // is checked, passing its key as the question id along with the declarator
                // manager; Facts must then hold at least one entry, or reading the enumerator's
                // Value throws InvalidOperationException.
                if (surveyPackageCacheEntry.SurveyPackage.ReleaseVersion > 0)
                {
                    IDictionaryEnumerator enumerator = constraint.Facts.GetEnumerator();
                    enumerator.MoveNext();
                    var fact = (ControlMultiItemsSelectedFact)enumerator.Value;
                    var questionId = (string)enumerator.Key;
                    kernel.ValidationManager.CheckMultiItemsSelected(action.QuestionStmt, fact, questionId, constraint.ColumnLabel, kernel.DeclaratorStatementManager);
                }
                else
                {
                    // Release version 0 or below passes the whole fact set to the older overload.
                    kernel.ValidationManager.CheckMultiItemsSelected(action.QuestionStmt, constraint.Facts, constraint.ColumnLabel);
                }                
            }
        }

        void IStateMachineConverter.CheckMultiSumAction(FSMControlMultiSum action)
        {
            if (!kernel.ValidationManager.ExecuteCheckAndValidateAction(action.QuestionStmt.Question.Id))
            {
                return;
            }

            // Each multi-sum constraint is checked after the gate allows it.
            foreach (ControlMultiSumConstraint constraint in action.QuestionStmt.ControlMultiSumConstraints)
            {
                kernel.ValidationManager.CheckMultiSum(action.QuestionStmt, constraint.Facts, constraint.ColumnLabel);
            }
        }

        void IStateMachineConverter.ValidationScriptAction(FSM_VScript action)
        {
            if (!kernel.ValidationManager.ExecuteCheckAndValidateAction(action.QuestionStmt.Question.Id))
            {
                return;
            }

            // A constraint without a VarCol passes column mask 0; the VarCol's question id is
            // passed only for ListDynamic questions and null otherwise.
            foreach (ScriptConstraint constraint in action.QuestionStmt.ScriptConstraints)
            {
                kernel.ValidationManager.ExecuteValidationScript(
                    action.QuestionStmt,
                    constraint.VScriptId,
                    constraint.VarCol == null ? 0 : constraint.VarCol.ColumnMaskId,
                    constraint.VarCol != null && action.QuestionStmt.QuestionType == QuestionType.ListDynamic ? constraint.VarCol.QuestionId : null);
            }
        }

        void IStateMachineConverter.StatusAction(FSM_Status action)
        {
            // Sets the kernel status directly, with no checks.
            kernel.Status = action.Status;
        }

        void IStateMachineConverter.StartAction(FSM_Start action)
        {
            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("StartAction ( )", "fsm");
            }

            // The interview is started before accessibility is settled, with no page, so only the
            // renderer and accessibility flags are updated here.
            kernel.StartInterview();
            HandleLayoutAndAccessibility(null);
        }

        /// <summary>
        /// In dynamic callbacks a stop takes effect only when the status is "error". The flag is
        /// set after stopping, and the "Internal_Stop" marker replaces the recorded first question
        /// and the CATI active question.
        /// </summary>
        void IStateMachineConverter.StopAction(FSM_Stop action)
        {
            if (requestInfo.IsDynamicQuestionCallback && kernel.Status != "error")
            {
                return;
            }

            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("StopAction ( )", "fsm");
            }

            kernel.StopInterview();
            _isStopActionExecuted = true;
            kernel.SetFirstQuestionOnLastPageDisplayed("Internal_Stop");
            kernel.UpdateActiveQuestionInCati("Internal_Stop");
        }

        /// <summary>
        /// The same "error" exception applies as for StopAction; otherwise the kernel's Exit flag
        /// is set.
        /// </summary>
        void IStateMachineConverter.ExitAction(FSM_Exit action)
        {
            // Disable Exit in dynamic question rendering mode
            if (requestInfo.IsDynamicQuestionCallback && kernel.Status != "error")
            {
                return;
            }

            if (TraceSwitches.StatemachineSwitch.Enabled)
            {
                Trace.WriteLine("ExitAction ( )", "fsm");
            }

            kernel.Exit = true;
        }

        void IStateMachineConverter.ScriptAction(FSM_Script action)
        {
            // Ignore scripts in Reviewing mode
            if (RuntimeContextProvider.CurrentContext.ReviewingManager.IsInReviewingMode)
            {
                return;
            }

            // InScriptNode names the running script, or "unknown" when it has no id, for the
            // duration of the fragment; the finally block resets it even when the fragment throws.
            kernel.ScriptCodeHelper.InScriptNode = action.ScriptStmt.Id ?? "unknown";

            try
            {
                // The cache is cleared before running so the fragment evaluates against current
                // values.
                kernel.ScriptCodeHelper.ClearCache();
                kernel.ScriptCodeHelper.RunFragment(action.ScriptStmt.ScriptFragmentId);
            }
            finally
            {
                kernel.ScriptCodeHelper.InScriptNode = null;
            }
        }

        /// <summary>
        /// Email is sent only outside RDG mode and outside reviewing, fast-forward and review
        /// requests, going forward, or going backward when the statement does not disable sending
        /// on backward navigation.
        /// </summary>
        void IStateMachineConverter.EmailAction(FSM_Email action)
        {
            // Ignore emails in Reviewing mode
            if (RuntimeContextProvider.CurrentContext.ReviewingManager.IsInReviewingMode)
            {
                return;
            }

            if (!kernel.IsInRdgMode)
            {
                if (kernel.Forward || (!kernel.Forward && !action.EmailStmt.DisableSendOnBackward))
                {
                    if (!requestInfo.IsFastForward && !requestInfo.IsInReviewingMode)
                    {
                        // The language is chosen from the respondent's language; a result of -1
                        // sends nothing.
                        int languageId = action.EmailStmt.GetUserLanguage(kernel.Respondent.LanguageId);
                        if (languageId != -1)
                        {
                            // Address fields are HTML-decoded while subject and bodies are taken
                            // as stored; the display names and reply-to may be absent, giving
                            // null.
                            string from = HttpUtil.HtmlDecode(action.EmailStmt.From.get(languageId));
                            string to = HttpUtil.HtmlDecode(action.EmailStmt.To.get(languageId));
                            string cc = HttpUtil.HtmlDecode(action.EmailStmt.Cc.get(languageId));
                            string bcc = HttpUtil.HtmlDecode(action.EmailStmt.Bcc.get(languageId));
                            string subject = action.EmailStmt.Subject.get(languageId);
                            string plainTextBody = action.EmailStmt.PlainTextBody.get(languageId);
                            string htmlTextBody = action.EmailStmt.HtmlBody.get(languageId);

                            var sendMessageAsHtmlValue = action.EmailStmt.SendAsHtml ? SendMessageAsValues.Html : SendMessageAsValues.PlainText;
                            string displayNameString = action.EmailStmt.DisplayName?.get(languageId);
                            string replyToDisplayName = action.EmailStmt.ReplyToDisplayName?.get(languageId);
                            string replyTo = action.EmailStmt.ReplyTo?.get(languageId);

                            // This will throw an exception if target or the source is not valid
                            ValidateEmailAddresses(action.EmailStmt.Id, to, from, cc, bcc, replyTo);

                            // The code page follows the chosen language.
                            int codePage = EncodingManager.GetCodePage(languageId);

                            // Multipart mail passes both the plain and HTML bodies with mode
                            // Multipart; otherwise only the body matching SendAsHtml is sent and
                            // the HTML body argument is null.
                            if (action.EmailStmt.MultiPartEmail)
                            {
                                kernel.ScriptSupportManager.SendMail(
                                    from,
                                    to,
                                    subject,
                                    plainTextBody,
                                    cc,
                                    bcc,
                                    0,
                                    SendMessageAsValues.Multipart,
                                    codePage,
                                    htmlTextBody,
                                    displayNameString,
                                    replyTo,
                                    replyToDisplayName);
                            }
                            else
                            {
                                string txt = sendMessageAsHtmlValue == SendMessageAsValues.Html ? htmlTextBody : plainTextBody;
                                kernel.ScriptSupportManager.SendMail(
                                    from,
                                    to,
                                    subject,
                                    txt,
                                    cc,
                                    bcc,
                                    -1,
                                    sendMessageAsHtmlValue,
                                    codePage,
                                    null,
                                    displayNameString,
                                    replyTo,
                                    replyToDisplayName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates if email addresses are valid.
        /// </summary>
        /// <param name="emailId">Email id.</param>
        /// <param name="to">A semicolon separated list of email addresses which are targets</param>
        /// <param name="from">A semicolon separated list of email addresses which are sources</param>
        /// <param name="cc">A semicolon separated list of email addresses which are cc field</param>
        /// <param name="bcc">A semicolon separated list of email addresses which are bcc field</param>
        /// <param name="replyTo">A semicolon separated list of email addresses which are replyTo field</param>
        private void ValidateEmailAddresses(string emailId, string to, string from, string cc, string bcc, string replyTo)
        {
            // For example, an email with id E1 and a bad To field throws "Error in email [E1],
            // field [To]: ...".
            string errorTemplate = "Error in email [" + emailId + "], field [{0}]: \nThe specified string is not in the form required for an e-mail address.";

            // Fields are checked in the order To, From, Cc, Bcc, ReplyTo, each with its own flag
            // combination; the first invalid field throws, so later fields are not checked.
            if (!EmailAddressValidator.IsValidEmail(to, true))
            {
                throw new UserCodeException(string.Format(errorTemplate, "To"));
            }

            if (!EmailAddressValidator.IsValidEmail(from, false))
            {
                throw new UserCodeException(string.Format(errorTemplate, "From"));
            }

            if (!EmailAddressValidator.IsValidEmail(cc, true, true))
            {
                throw new UserCodeException(string.Format(errorTemplate, "Cc"));
            }

            if (!EmailAddressValidator.IsValidEmail(bcc, true, true))
            {
                throw new UserCodeException(string.Format(errorTemplate, "Bcc"));
            }

            if (!EmailAddressValidator.IsValidEmail(replyTo, false, true))
            {
                throw new UserCodeException(string.Format(errorTemplate, "ReplyTo"));
            }
        }

        /// <summary>
        /// Actions the converter does not recognise are ignored without error.
        /// </summary>
        void IStateMachineConverter.UnknownAction(FSM_Action action)
        {
        }

        #endregion

        /// <summary>
        /// Renders the page with the current renderer.
        /// </summary>
        /// <param name="page">
        /// The page object.
        /// </param>
        /// <returns>
        /// The <see cref="StringBuffer"/> containing rendered page.
        /// </returns>
        private StringBuffer DisplayPage(FSM_Page page)
        {
            // The page is rendered by whichever renderer is current after
            // HandleLayoutAndAccessibility.
            var result = renderer.Display(page);

            // If the kernel marks the page empty, the output is discarded and the state becomes
            // the page's return state, except in dynamic callbacks, where the rendered output is
            // kept.
            if (kernel.EmptyPage && !requestInfo.IsDynamicQuestionCallback)
            {
                result = new StringBuffer();
                kernel.State = page.RetState.Id;
            }

            // Break is set after every display, empty or not.
            kernel.Break = true;

            return result;
        }

        /// <summary>
        /// In reviewing mode only open-end columns are stored. Masking decides the rest: with
        /// cleaning on, a masked question is cleared and its answers set to null; with
        /// NotPerformDataCleaningOnMasking and a masked question, existing values are left
        /// untouched.
        /// </summary>
        private void StoreVariable(VarCol vc)
        {
            if (RuntimeContextProvider.CurrentContext.ReviewingManager.IsInReviewingMode
                && !RuntimeContextProvider.CurrentContext.ReviewingManager.ContainsOpenEnd(vc))
            {
                return;
            }

            // A masked column leaves ordList null, so nothing is stored and only ClearVariable can
            // run.
            bool isColumnMasked = GetIsColumnMasked(vc);

            DirEntCollection ordList = null;
            if (!isColumnMasked)
            {
                ordList = vc.Dir.CalculatedOrder;
            }

            var qs = kernel.DeclaratorStatementManager.GetQStmt(vc.QuestionId);
            bool isQuestionMasked = GetIsQuestionMasked(vc, qs);

            // Cleaning also happens for unmasked questions, so stored values are cleared before
            // being rewritten from the buffer.
            bool doCleaning = GetDoCleaning(qs, isColumnMasked, isQuestionMasked);
            if (doCleaning)
            {
                kernel.ClearVariable(vc, false);
            }

            if (!isColumnMasked)
            {
                if (isQuestionMasked)
                {
                    if (doCleaning)
                    {
                        UpdateVarCol(vc, ordList, UpdateVarColMode.Clear);
                    }
                }
                else
                {
                    UpdateVarCol(vc, ordList, UpdateVarColMode.StoreBufferedResponse);
                }
            }
        }

        /// <summary>
        /// Cleaning is off only when the question opts out of cleaning on masking and the column or
        /// question is masked.
        /// </summary>
        private static bool GetDoCleaning(QuestionStmt qs, bool isColumnMasked, bool isQuestionMasked)
        {
            return (!qs.NotPerformDataCleaningOnMasking || (!isColumnMasked && !isQuestionMasked));
        }

        private bool GetIsQuestionMasked(VarCol vc, QuestionStmt qs)
        {
            // Mask id 0 means unmasked; otherwise the question is masked when its condition
            // evaluates false.
            return qs.QuestionMaskId != 0 && !kernel.ScriptCodeHelper.EvalCondition(qs.QuestionMaskId);
        }

        private bool GetIsColumnMasked(VarCol vc)
        {
            // Same rule as the question mask, applied to the column's mask.
            return vc.ColumnMaskId != 0 && !kernel.ScriptCodeHelper.EvalCondition(vc.ColumnMaskId);
        }

        /// <summary>
        /// Walks the given order, resolves each entry to a declarator, skips entries that must not
        /// be written, and writes null or the buffered value depending on mode.
        /// </summary>
        private void UpdateVarCol(VarCol vc, DirEntCollection dirEntCollection, UpdateVarColMode mode)
        {
            foreach (DirEnt dirent in dirEntCollection)
            {
                Declarator decl = kernel.DeclaratorStatementManager.GetDecl(vc, dirent);

                if (SkipUpdating(dirent, decl))
                {
                    continue;
                }

                string r = null;

                if (mode != UpdateVarColMode.Clear)
                {
                    r = kernel.BufferManager.GetBuffer(decl);

                    if (mode == UpdateVarColMode.StoreBufferedResponseOnlyWithValues && r == null)
                    {
                        continue;
                    }

                    // if otherVariable is not in the browser back and the state is revisited, set otherVariable's response to empty string
                    // when current stored OtherVariable value has been set to empty string, but respondent chose 'OTHER' with an empty string entry
                    // in that case, expecting set the current store otherVariable value to empty string
                    if (vc.IsOtherVarCol && r == null)
                    {
                        r = string.Empty;
                    }
                }

                kernel.BufferManager.SetResponse(decl, r);
            }
        }

        private bool SkipUpdating(DirEnt dirent, Declarator decl)
        {
            // Group headers, header answers, no-store declarators and disabled declarators are
            // never written.
            if (dirent.IsGroupHeader)
            {
                return true;
            }

            if (decl.IsHeaderAnswer)
            {
                return true;
            }

            if (kernel.BufferManager.IsNoStore(decl) || decl.Disabled)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Marks the response set as in-condition before evaluating. UserCodeException passes
        /// through unchanged; any other exception is traced and wrapped in a SurveyEngineException
        /// carrying its message.
        /// </summary>
        private bool ExecuteCondition(int codeFragmentId)
        {
            try
            {
                if (kernel.ResponseSet != null)
                {
                    kernel.ResponseSet.IsInCondition = true;
                }

                return kernel.ScriptCodeHelper.EvalCondition(codeFragmentId);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, ex, "Exception");
                if (ex is UserCodeException)
                {
                    throw;
                }

                throw new SurveyEngineException(
                    ExceptionResourceReader.GetExceptionText(
                        "EXECUTOR_PROBLEM_WITH_CONDITIONAL_EXPR", new object[] { ex.Message }),
                    ex);
            }
        }

        /// <summary>
        /// Each non-header declarator gets the respondent's background value after constraint
        /// enforcement for respondent transfer, and the result is written to the buffer.
        /// </summary>
        private void TransferBackgroundVariable(VarCol vc)
        {
            foreach (DirEnt dirEnt in vc.Dir.CalculatedOrder)
            {
                Declarator decl = kernel.DeclaratorStatementManager.GetDecl(vc, dirEnt);
                if (!decl.IsHeaderAnswer)
                {
                    try
                    {
                        string val = kernel.ValidationManager.EnforceConstraints(
                            decl,
                            kernel.Respondent.GetRespondentValue(decl.Ident),
                            null,
                            ConstraintEnforcementType.RespondentTransfer,
                            null,
                            surveyPackageCacheEntry.SurveyPackage.SurveyInfo);
                        kernel.BufferManager.SetResponse(decl, val);
                    }
                    catch (FormatException fe)
                    {
                        throw new UserCodeException(
                            ExceptionResourceReader.GetExceptionText(
                                "EXECUTOR_PROBLEM_ACCESSING_BACKGROUND_DATA", new object[] { decl.Ident, fe.Message }),
                            fe);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, ex, "Exception");
                        var errorMessage = ExceptionResourceReader.GetExceptionText(
                            "EXECUTOR_PROBLEM_ACCESSING_BACKGROUND_DATA", new object[] { decl.Ident, ex.Message });
                        // UserCodeException is re-wrapped with the background-data message; all
                        // other failures become SurveyEngineException.
                        if (ex is UserCodeException)
                        {
                            throw new UserCodeException(errorMessage, ex);
                        }

                        throw new SurveyEngineException(errorMessage, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the background transfer but reads panel data and enforces panel-transfer
        /// constraints, with no separate FormatException case.
        /// </summary>
        private void PullPanelVariable(VarCol vc)
        {
            foreach (DirEnt dirEnt in vc.Dir.CalculatedOrder)
            {
                Declarator decl = kernel.DeclaratorStatementManager.GetDecl(vc, dirEnt);

                if (!decl.IsHeaderAnswer)
                {
                    try
                    {
                        string val = kernel.ValidationManager.EnforceConstraints(
                            decl,
                            kernel.Panel.GetPanelData(decl.Ident),
                            null,
                            ConstraintEnforcementType.PanelTransfer,
                            null,
                            surveyPackageCacheEntry.SurveyPackage.SurveyInfo);
                        kernel.BufferManager.SetResponse(decl, val);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, ex, "Exception");
                        var errorMessage = ExceptionResourceReader.GetExceptionText(
                            "EXECUTOR_PROBLEM_ACCESSING_PANEL_DATA", new object[] { decl.Ident, ex.Message });
                        if (ex is UserCodeException)
                        {
                            throw new UserCodeException(errorMessage, ex);
                        }

                        throw new SurveyEngineException(errorMessage, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Disabled declarators are skipped, unlike in the pull methods. Each value is written only
        /// when the question's mask allows it; failures other than UserCodeException are emailed
        /// and the loop goes on to the next declarator.
        /// </summary>
        private void PushCommunityPanelVariable(VarCol vc)
        {
            foreach (DirEnt dirEnt in vc.Dir.CalculatedOrder)
            {
                Declarator decl = kernel.DeclaratorStatementManager.GetDecl(vc, dirEnt);

                if (!decl.IsHeaderAnswer && !decl.Disabled)
                {
                    int result = 0;
                    string val = string.Empty;

                    try
                    {
                        // The declarator's own question statement supplies the mask; 0 means
                        // unmasked.
                        QuestionStmt questionStatement = (QuestionStmt)kernel.DeclaratorStatementManager.GetQStmt(decl.Ident);
                        if (questionStatement.QuestionMaskId == 0 || kernel.ScriptCodeHelper.EvalCondition(questionStatement.QuestionMaskId))
                        {
                            val = kernel.BufferManager.GetBuffer(decl);
                            result = panelVariables.SetValue(decl.Ident, val, decl.Specifiers);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceError, ex, "Exception");
                        if (ex is UserCodeException)
                        {
                            throw;
                        }

                        var message = ExceptionResourceReader.GetExceptionText(
                            "EXECUTOR_PROBLEM_ACCESSING_PANEL_DATA", new object[] { decl.Ident, ex.Message });
                        this.SendPushErrorToProjectErrorRecipient(message, ex.ToString(), decl.Ident, val);
                    }

                    // A negative result code is emailed separately; after a caught exception the
                    // result is still 0, so no second email follows.
                    if (result < 0)
                    {
                        this.SendPushErrorToProjectErrorRecipient(null, "", decl.Ident, val, result);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a plain-text report for the survey's error recipient; a negative result code
        /// replaces the message with the panel service's text for that code.
        /// </summary>
        private void SendPushErrorToProjectErrorRecipient(string message, string details, string questionId, string val, int resultCode = 0)
        {
            string recipient = surveyPackageCacheEntry.SurveyPackage.SurveyInfo.ErrorRecipient;
            string projectId = RuntimeContextProvider.CurrentContext.RequestInfo.ProjectId;
            string surveyName = surveyPackageCacheEntry.SurveyPackage.SurveyInfo.Name;

            var subject = "Survey engine error in " + projectId + " " + surveyName;
            if (resultCode < 0)
            {
                message = ServiceLocator.Locator.GetService<IPanelService>().ResolveUpdatePanelVariableError(resultCode);
            }

            // Details come last, so for result-code errors the report ends with an empty details
            // field.
            var text = string.Format(
                "Error when trying to update panel variable '{0}' with value '{1}'\nDate: {2} \nProject: {3} {4} \nRespondent: {5} \nError: {6} - {7} ",
                questionId,
                val,
                DateTime.Now.ToString(CultureInfo.InvariantCulture),
                projectId,
                surveyName,
                RuntimeContextProvider.CurrentContext.Respondent.RespondentId,
                message,
                details);

            MessageSender.SendMessage(subject, recipient, text);
        }

        /// <summary>
        /// Reads each non-header declarator's community value for the given state, enforces
        /// community-panel constraints and buffers the result; UserCodeException is rethrown
        /// unchanged and other errors are wrapped with a message that holds only the cause.
        /// </summary>
        private void PullCommunityPanelVariable(VarCol vc, int state)
        {
            foreach (DirEnt dirEnt in vc.Dir.CalculatedOrder)
            {
                Declarator decl = kernel.DeclaratorStatementManager.GetDecl(vc, dirEnt);

                if (!decl.IsHeaderAnswer)
                {
                    try
                    {
                        string val = kernel.ValidationManager.EnforceConstraints(
                            decl,
                            panelVariables.GetValue(decl, state),
                            null,
                            ConstraintEnforcementType.CommunityPanelTransfer,
                            null,
                            surveyPackageCacheEntry.SurveyPackage.SurveyInfo);

                        kernel.BufferManager.SetResponse(decl, val);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, ex, "Exception");
                        if (ex is UserCodeException)
                        {
                            throw;
                        }

                        throw new SurveyEngineException(
                            ExceptionResourceReader.GetExceptionText(
                                "EXECUTOR_PROBLEM_ACCESSING_PANEL_DATA_FIELD", new object[] { ex.Message }),
                            ex);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null after Dispose.
        /// </summary>
        public Kernel Kernel
        {
            get { return kernel; }
        }

        /// <summary>
        /// Disposal can be repeated: the second call finds kernel null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (kernel != null)
            {
                kernel.Dispose();
                kernel = null;
            }
        }
    }
}
