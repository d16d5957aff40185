/*
 * Replays an interview forward by running the engine one page after another until a page needs the
 * respondent again, then returns the last rendered page. FastForward builds a new Executor for
 * each pass from the PageForm produced by the pass before. It checks each resulting page against
 * the respondent's interview history, which is read once per call. It stops on an unseen question,
 * an error, a redo request, an end or exit state, an internal error or a repeated state, which
 * DetectInfiniteLoop counts across passes. After the loop a second executor may render a
 * rendering-model page, and the outcome is returned as a FastForwardResult.
 */
using Tortebex.Lormenia.Authoring.InterviewHistory;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Keeps its fields between passes and between calls, so the visit counts used for loop
    /// detection build up over every FastForward call made on one instance.
    /// </summary>
    public class FastForwardManager
    {
        /// <summary>
        /// Replaced by a new Executor on every pass; when FastForward returns it holds the last
        /// loop pass's executor, which goes into the result.
        /// </summary>
        private Executor _executor;
        /// <summary>
        /// Maps the kernel state joined with the loop context string to the number of times that
        /// key was reached; nothing here ever removes an entry.
        /// </summary>
        private readonly Dictionary<string, int> _loopDetectionDictionary = new Dictionary<string, int>();
        private readonly IUserCodeFactory _userCodeFactory;
        /// <summary>
        /// Markup of the most recent run: a loop pass, the end or error page rendered by
        /// DetectInfiniteLoop, or the model run for responsive layouts.
        /// </summary>
        private string _lastPage;

        public FastForwardManager(IUserCodeFactory userCodeFactory)
        {
            _userCodeFactory = userCodeFactory;
        }

        /// <summary>
        /// The passed executor is used only for the channel check below. Without the Lpt channel,
        /// both the Cawi and the CawiFastForward modes are rejected; every pass then works with an
        /// executor created here.
        /// </summary>
        public FastForwardResult FastForward(Executor executor, IFormInfo formInfo, SurveyPackageCacheEntry entry)
        {
            _executor = executor;

            if (!SurveyChannelsHelper.Contains(_executor.Kernel.AvailableSurveyChannels, SurveyChannels.Lpt) &&
                formInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.CawiFastForward)
            {
                throw new NotSupportedException(ExceptionResourceReader.GetExceptionText("SURVEYMANAGER_FASTFORWARD_NOT_SUPPORTED_FOR_CAWI"));
            }

            if (!SurveyChannelsHelper.Contains(_executor.Kernel.AvailableSurveyChannels, SurveyChannels.Lpt) &&
                formInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Cawi)
            {
                throw new NotSupportedException(ExceptionResourceReader.GetExceptionText("SURVEYMANAGER_FASTFORWARD_NOT_SUPPORTED_FOR_CAWI"));
            }

            if (TraceSwitches.ExecutionModeSwitch.Enabled)
            {
                System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "FastForward({0})", formInfo.SurveyExecutionMode), "ExecutionMode");
            }

            // Only the first pass uses a form built from the incoming form info; later passes use
            // the page produced by the pass before.
            var clientRequest = new PageForm(formInfo);

            // Carried from one pass into the next executor and into the model executor, but the
            // loop never sets it on the kernel in Cati mode.
            var isFromStartState = false;
            // Stays null until a pass returns a new page; while it is null, IsQuestionSeen reports
            // every question as seen.
            Hashtable seenQuestions = null;

            // Set to true to stop on the current page; the reviewing branch can set it back to
            // false so the loop goes on.
            var useLastPageResponse = false;
            int? surveyLanguageId = null;
            ProcedureBlockType? procedureBlockType = null;
            bool? doStartAndEndBlockExist = null;

            do
            {
                // Holds on to the form this pass runs with, because clientRequest may be
                // reassigned further down.
                var requestPageForm = clientRequest;

                var renderer = ServiceLocator.Locator.GetService<IRdgService>().CreateDataEntryRenderer();
                _executor = new Executor(renderer, requestPageForm, entry);
                if (formInfo.SurveyExecutionMode != LormeniaConstants.SurveyExecutionMode.Cati &&
                    isFromStartState)
                {
                    _executor.Kernel.IsFromStartState = true;
                }

                // We make sure we add user code to dataEntryExecutor
                var userCode = _userCodeFactory.Create(_executor.Kernel.ScriptSupportManager, formInfo, entry.SurveyPackage.SurveyInfo.ScriptCodeType);
                _executor.Kernel.ScriptCodeHelper.SetUserCode(userCode);

                // Cookies are loaded before each run and saved after it, so each pass sees the
                // cookies written by the pass before.
                ServiceLocator.Locator.GetService<IHttpContextService>().RetrieveCookies();
                _lastPage = _executor.Run();
                // Read back after the run so that a start-state flag raised during this pass
                // reaches the next executor.
                isFromStartState = _executor.Kernel.IsFromStartState;
                ServiceLocator.Locator.GetService<IHttpContextService>().SaveCookies();

                var page = renderer.PageForm;
                page.IsConsoleExit = false;

                // When the renderer hands back the request object itself, no new page exists, so a
                // new form is built from the kernel's current state and the request's project,
                // test flag, language, mode, respondent and Sid.
                if (ReferenceEquals(page, requestPageForm))
                {
                    // POST - but we were unable to respond and go into next question.
                    page = new PageForm(requestPageForm.ProjectId, requestPageForm.IsTest, requestPageForm.RespondentLangId)
                    {
                        State = _executor.Kernel.State,
                        SurveyExecutionMode = requestPageForm.SurveyExecutionMode,
                        RespondentId = requestPageForm.RespondentId,
                        Sid = page.Sid
                    };
                }
                else
                {
                    // We make sure the state of GoToQuestionId is reset
                    page.GoToQuestionId = null;

                    // We do not need to indicate this state
                    page.SuppressInterviewHistoryInvalidBackTo = true;

                    if (seenQuestions == null)
                    {
                        // We only calculate seenQuestions once
                        seenQuestions = new Hashtable();

                        // History is read for this response set from the test or the production
                        // store, chosen by the form's test flag.
                        var interviewHistories =
                            _executor.Kernel.GetInterviewerHistoryManagerIfEnabled()
                                .GetInterviewHistory(formInfo.ProjectId, GetDatabaseType(formInfo),
                                    _executor.Kernel.ResponseSet.ResponseId);

                        // Starts below any sequence number, so the first entry always opens a
                        // group.
                        var most_recent_seq_no = -1;

                        var recentContiguousSeq = new ArrayList();
                        // Example: Q1 forward with sequence 1, Q2 backward with sequence 2, Q3
                        // forward with sequence 3. Q1 is stored, Q2 opens a new group and is
                        // stored, and Q3 opens a forward group, which sets Q2's key to null before
                        // Q3 is stored. Only Q1 and Q3 then count as seen. An entry whose sequence
                        // number is not higher than the last one joins the current group.
                        for (var i = 0; i < interviewHistories.Count; i++)
                        {
                            var history_entry = interviewHistories[i];

                            // Entries that share a sequence number form one group. When a forward
                            // entry starts a new group, the questions of the previous group have
                            // their keys set to null. The keys stay in the table, but a null value
                            // is not reported as seen.
                            if (history_entry.SequenceNumber > most_recent_seq_no)
                            {
                                // New question found
                                most_recent_seq_no = history_entry.SequenceNumber;
                                if (history_entry.Direction == Direction.Forward)
                                {
                                    // Space is no longer contiguous, question hasn't actually been seen, this must be set to null
                                    foreach (InterviewHistoryEntry entry_in_list in recentContiguousSeq)
                                    {
                                        seenQuestions[GetHistoryLookupKey(entry_in_list.QuestionId, entry_in_list.LoopContext)] = null;
                                    }
                                }
                                recentContiguousSeq.Clear();
                            }
                            // A later entry for the same question and loop context overwrites an
                            // earlier value, including a null one, so the last entry decides
                            // whether the question counts as seen.
                            seenQuestions[GetHistoryLookupKey(history_entry.QuestionId, history_entry.LoopContext)] = history_entry;
                            recentContiguousSeq.Add(history_entry);
                        }
                    }

                    // Response values are filled only into a page the renderer returned, never
                    // into the form built in the branch above.
                    PageFormResponseValuesManager.Fill(page);
                }

                // Runs before the stop checks, so a repeated state ends the loop even when every
                // question on the page has been seen.
                var loopDetection = DetectInfiniteLoop(formInfo, entry, requestPageForm);
                var runtimeContext = RuntimeContextProvider.CurrentContext;
                if (loopDetection)
                {
                    useLastPageResponse = true;
                }
                // Finished page has QuestionsOnCurrentPage.Count == 1, questionId == INTERNAL_FINISHED
                else if (!string.IsNullOrEmpty(runtimeContext.QuestionToRedo)
                          || _executor.Kernel.ErrorManager.ErrorFlag
                          || !IsQuestionSeen(seenQuestions, runtimeContext.QuestionsOnCurrentPage, _executor.Kernel.LoopContextManager.LoopContextString)
                          || (runtimeContext.ReviewingManager.IsInReviewingMode && runtimeContext.ReviewingManager.OpenEndQuestionOnPageDetected))
                {
                    // When the loop stops here, clientRequest is still the form this pass ran
                    // with, so the model executor after the loop replays that request.
                    useLastPageResponse = true;
                    // In reviewing mode the stop can be lifted so that the review keeps moving
                    // forward.
                    if (runtimeContext.ReviewingManager.IsInReviewingMode)
                    {
                        var questionsOnCurrentPage = runtimeContext.QuestionsOnCurrentPage;
                        if (!IsInternalFinishedPage(questionsOnCurrentPage) 
                            && !IsQuestionSeen(seenQuestions, questionsOnCurrentPage, _executor.Kernel.LoopContextManager.LoopContextString))
                        {
                            // Skipped when the page was reached through a GoToQuestion procedure
                            // block.
                            if (_executor.Kernel.CallBlockState == null
                                || _executor.Kernel.CallBlockState.CalledProcedureBlockType !=
                                ProcedureBlockType.GoToQuestion)
                            {
                                var its = _executor.Kernel.Its;
                                // Only these three Its values send an unseen page on as the next
                                // request, marked as a console exit and carrying the Its value;
                                // other values fall through to the check below.
                                if (its == 1
                                    || its == 6
                                    || its == 1011)
                                {
                                    useLastPageResponse = false;
                                    clientRequest = page;
                                    clientRequest.IsConsoleExit = true;
                                    clientRequest.Its = its;
                                }
                            }
                        }
                        // If question is not found in the original question set, and no st_open global is set to 1 then we should not use lastPageResponse
                        // We need to move forward even if we are at lastpage in reviewing mode
                        if (useLastPageResponse
                            && !IsInternalFinishedPage(questionsOnCurrentPage)
                            && !runtimeContext.ReviewingManager.OpenEndQuestionOnPageDetected)
                        {
                            // Example: while reviewing, an unseen ordinary question with Its 2 and
                            // no open-end question detected reaches this point, so the loop
                            // continues with this page as the next request.
                            useLastPageResponse = false;
                            clientRequest = page;
                        }
                        // Cleared after every reviewing pass, so open-end detection starts fresh
                        // on the next page.
                        runtimeContext.ReviewingManager.Reset();
                    }
                }
                else
                {
                    // Every question on the page was already seen and no error was raised, so the
                    // produced page becomes the next request.
                    clientRequest = page;
                }

                if (_executor.Kernel.CallBlockState != null)
                {
                    // Updated only when a call block state exists, so the result holds the last
                    // non-null block type seen over all passes.
                    procedureBlockType = _executor.Kernel.CallBlockState.CalledProcedureBlockType;
                }

                // Overwritten on every pass; the result carries the value from the last pass.
                doStartAndEndBlockExist = _executor.Kernel.DoStartAndEndBlockExist;

                // Only the first pass's respondent language is kept.
                surveyLanguageId ??= _executor.Kernel.RespondentLanguageId;

                // Reads the first question on the page, which is why an empty page list is
                // excluded; the active CATI question is updated only when the loop stops.
                if (useLastPageResponse && runtimeContext.QuestionsOnCurrentPage.Count > 0)
                {
                    _executor.Kernel.UpdateActiveQuestionInCati((string)runtimeContext.QuestionsOnCurrentPage[0]);
                }

                // Execute the same request until we get another result
            } while (!useLastPageResponse
            && clientRequest.State != States.INTERVIEW_END
            && clientRequest.State != States.EXIT
            && !clientRequest.HasInternalError);

            // Stays null unless the model executor below runs.
            global::Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Page renderingModelPage = null;

            // A model page is built for content that is not Json, for the JsonOutputOnly rendering
            // mode, or for a responsive layout; Json content in any other case gets no model page.
            if (formInfo.SurveyPageContentType != SurveyPageContentType.Json ||
                formInfo.SurveyPageRenderingMode == LormeniaConstants.SurveyPageRenderingMode.JsonOutputOnly ||
                entry.SurveyPackage.SurveyLayout.Responsive)
            {
                // A separate executor with a renderer from the factory replays the final request,
                // and its user code is created from clientRequest instead of the original form
                // info.
                var modelExecutor = new Executor(GetRenderer(entry.SurveyPackage, formInfo), clientRequest, entry);
                modelExecutor.Kernel.IsFromStartState = isFromStartState;
                var modelUserCode = _userCodeFactory.Create(modelExecutor.Kernel.ScriptSupportManager, clientRequest, entry.SurveyPackage.SurveyInfo.ScriptCodeType);
                modelExecutor.Kernel.ScriptCodeHelper.SetUserCode(modelUserCode);
                var lastPage = modelExecutor.Run();
                renderingModelPage = modelExecutor.Renderer.Page;

                // Only responsive layouts replace the loop's markup with this run's output; in
                // other cases the run only supplies the model Page.
                if (entry.SurveyPackage.SurveyLayout.Responsive)
                {
                    _lastPage = lastPage;
                }
            }

            // The executor in the result is the last loop pass's executor, not the model executor.
            return new FastForwardResult(_lastPage, surveyLanguageId, _executor, renderingModelPage, procedureBlockType, doStartAndEndBlockExist);
        }

        /// <summary>
        /// The first visit to a key stores 1 and each later visit adds 1, so detection fires on the
        /// seventh visit, when the stored count is 6, and on every visit after it. On detection the
        /// request form is set to INTERVIEW_END in reviewing mode, or to INTERNAL_ERROR after an
        /// error is reported, and a fresh executor renders that form into _lastPage.
        /// requestPageForm is the caller's clientRequest object, so the changed state also reaches
        /// the model run after the loop.
        /// </summary>
        private bool DetectInfiniteLoop(IFormInfo formInfo, SurveyPackageCacheEntry entry, PageForm requestPageForm)
        {
            var key = _executor.Kernel.State + _executor.Kernel.LoopContextManager.LoopContextString;

            var loopDetected = false;

            if (_loopDetectionDictionary.ContainsKey(key))
            {
                var val = _loopDetectionDictionary[key];

                if (val > 5)
                {
                    loopDetected = true;

                    if (RuntimeContextProvider.CurrentContext.ReviewingManager.IsInReviewingMode)
                    {
                        requestPageForm.State = States.INTERVIEW_END;
                    }
                    else
                    {
                        _executor.Kernel.FormatAndSendError(new UserCodeException("Infinite loop was detected when doing fast forward"));
                        requestPageForm.State = States.INTERNAL_ERROR;
                    }

                    var renderer = GetRenderer(entry.SurveyPackage, formInfo);
                    var dataEntryExecutor = new Executor(renderer, requestPageForm, entry);
                    _lastPage = dataEntryExecutor.Run();
                }

                _loopDetectionDictionary[key] = val + 1;
            }
            else
            {
                _loopDetectionDictionary[key] = 1;
            }

            return loopDetected;
        }

        /// <summary>
        /// Example: question Q1 in loop context L2 gives Q1_L2; history entries and page questions
        /// must build the same key in order to match.
        /// </summary>
        private static string GetHistoryLookupKey(string questionId, string loopContext)
        {
            return questionId + "_" + loopContext;
        }

        /// <summary>
        /// True only for a page with exactly one entry that equals INTERNAL_FINISHED or
        /// INTERNAL_STOP, ignoring case; an entry that is not a string never matches.
        /// </summary>
        private static bool IsInternalFinishedPage(IList questionsOnCurrentPage)
        {
            return questionsOnCurrentPage.Count == 1 &&
                   (string.Equals(questionsOnCurrentPage[0] as string, "INTERNAL_FINISHED", StringComparison.InvariantCultureIgnoreCase) ||
                    string.Equals(questionsOnCurrentPage[0] as string, "INTERNAL_STOP", StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// A null table makes every question count as seen; a page entry that is not a string makes
        /// Cast throw InvalidCastException.
        /// </summary>
        private static bool IsQuestionSeen(Hashtable historyLookup, ArrayList questionsOnCurrentPage, string loopContext)
        {
            // Every question on the page must have a non-null history entry under the current loop context;
            // an empty page counts as seen.
            return questionsOnCurrentPage.Cast<string>().All(questionId => historyLookup == null || historyLookup[GetHistoryLookupKey(questionId, loopContext)] != null);
        }

        private static LormeniaConstants.DatabaseType GetDatabaseType(IFormInfo formInfo)
        {
            return formInfo.IsTest ? LormeniaConstants.DatabaseType.Test : LormeniaConstants.DatabaseType.Production;
        }

        #region Nested type: FastForwardResult

        /// <summary>
        /// Immutable outcome of one fast forward. Html is the final markup, Language the first
        /// pass's respondent language, Executor the last loop pass's executor, and Page the
        /// optional rendering-model page. It also holds the last procedure block type and the start
        /// and end block flag.
        /// </summary>
        public class FastForwardResult
        {
            public FastForwardResult(string html, int? language, Executor executor, global::Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Page page, ProcedureBlockType? procedureBlockType, bool? doStartAndEndBlockExist)
            {
                Html = html;
                Language = language;
                Executor = executor;
                Page = page;
                ProcedureBlockType = procedureBlockType;
                DoStartAndEndBlockExist = doStartAndEndBlockExist;
            }

            public string Html { get; }
            public int? Language { get; }
            public Executor Executor { get; }

            public global::Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Page Page { get; }

            public ProcedureBlockType? ProcedureBlockType { get; }

            public bool? DoStartAndEndBlockExist { get; }
        }

        #endregion

        /// <summary>
        /// Looks up the renderer factory through the service locator on every call; it serves both
        /// the model run and the loop-detection page.
        /// </summary>
        internal static ISurveyPageRenderer GetRenderer(SurveyPackage package, IFormInfo requestInfo)
        {
            return ServiceLocator.Locator.GetService<IRendererFactory>().CreateRenderer(package, requestInfo);
        }
    }
}
