/*
 * Tracks which survey loops are active, in nesting order, and which iteration each one is on, and
 * writes each loop variable's current value into the response buffer through the BufferManager.
 * GetLoopDirection is the entry point during navigation: it steps forward or backward depending on
 * the direction fixed at construction, pushing a loop onto the context stack on its first
 * iteration and popping it when the loop is left. Two hashtables keep per-loop state: the position
 * within the loop's calculated order and the matching domain member index. After each change the
 * comma-separated qualifier string is rebuilt, and the whole context can be written out as strings
 * or restored from database or form values. SetBufferManager has to be called before iterating,
 * since the iteration paths write responses through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using Tortebex.Lormenia.Authoring.SurveyScripting;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Loop;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    public class LoopContextManager
    {
        /// <summary>
        /// True when the respondent is moving forward; it selects NextLoopIteration over
        /// PrevLoopIteration and enables masked-iteration deletion in PushLoopCtxt and counting in
        /// TerminateLoop.
        /// </summary>
        private readonly bool fwd;
        private ScriptCodeHelper scriptCodeHelper;
        private BufferManager bufferManager;
        private readonly DeclaratorStatementManager declaratorStatementManager;
        private ArrayList loopContext; // This is used as a stack, so don't use arraylist methods to remove objects from the middle.
        private readonly LoopStack loopStack;
        private readonly bool optimizedDatabaseFormat;
        /// <summary>
        /// Maps each LoopStmt to its zero-based position in Dir.CalculatedOrder, or to the
        /// iteration index for auto-increment loops; a null or missing entry means the loop is not
        /// being iterated.
        /// </summary>
        private readonly Hashtable loopStmtStateCache = new Hashtable();
        /// <summary>
        /// Maps each LoopStmt to the domain member index of its current iteration, or to the
        /// iteration index for auto-increment loops; each step first resets it to null.
        /// </summary>
        private readonly Hashtable calcLoopStmtStateCache = new Hashtable();
        /// <summary>
        /// Cached result of SetCurrentLoopQualifier, for example "A=x,B=2" for two nested loops.
        /// </summary>
        private string currentLoopQualifier;
        /// <summary>
        /// Resets the context stack, both state caches, the auto-loop tracking list and the
        /// qualifier; loopStack and terminateLoopDepth keep their values.
        /// </summary>
        internal void Clear()
        {
            loopContext.Clear();
            loopStmtStateCache.Clear();
            calcLoopStmtStateCache.Clear();
            autoLoopStatementProcessed.Clear();
            currentLoopQualifier = null;
        }

        /// <summary>
        /// Auto-increment loops already advanced once since the last Clear; advancing the same loop
        /// again before Clear makes CheckIfAutoLoopHasBeenProcessed throw.
        /// </summary>
        private readonly List<LoopStmt> autoLoopStatementProcessed = new List<LoopStmt>();

        internal LoopContextManager(ScriptCodeHelper scriptCodeHelper, DeclaratorStatementManager declaratorStatementManager, bool fwd, bool optimizedDatabaseFormat)
        {
            this.scriptCodeHelper = scriptCodeHelper;
            this.declaratorStatementManager = declaratorStatementManager;
            this.fwd = fwd;
            this.optimizedDatabaseFormat = optimizedDatabaseFormat;
            loopContext = new ArrayList();
            loopStack = new LoopStack();
        }

        /// <summary>
        /// Sets the helper only when none was passed to the constructor and the argument is not
        /// null, so an existing helper is never replaced.
        /// </summary>
        internal void TryScriptCodeHelper(ScriptCodeHelper helper)
        {
            if (scriptCodeHelper == null && helper != null)
            {
                scriptCodeHelper = helper;
            }
        }
        internal void SetBufferManager(BufferManager newBufferManager)
        {
            bufferManager = newBufferManager;
        }

        internal LoopStack LoopStack
        {
            get { return loopStack; }
        }
        /// <summary>
        /// Set to true by NextLoopIteration whenever it moves to an iteration or leaves a loop;
        /// nothing in this class sets it back to false.
        /// </summary>
        internal bool DoInsertEmptyRowInLoopTablesOnBreak
        { get; set; }

        /// <summary>
        /// Moves the loop one step forward and returns true when a new iteration is current, false
        /// when the loop is left. For a three-entry calculated order the stored position goes null,
        /// 0, 1, 2, and the fourth call finds 3 &gt;= 3, exits and returns false.
        /// </summary>
        internal bool NextLoopIteration(LoopStmt loopStmt)
        {
            LoopStmt lStmt = loopStmt;
            // Clearing the domain index first means every early return leaves no stale value
            // behind.
            PutCalcLoopStmtState(lStmt, null);
            var calculatedOrder = loopStmt.Dir.CalculatedOrder;
            // A non-auto loop with an empty calculated order has nothing to iterate, so it is
            // skipped, and popped only if an earlier call had pushed it.
            if (calculatedOrder.Count == 0 && !IsAutoIncrement(loopStmt))
            {
                LoopStmt stmt = loopStmt;
                PutLoopStmtState(stmt, null);
                SetCurrentLoopQualifier();

                if (loopContext.Contains(loopStmt))
                    PopLoopCtxt();

                return false;
            }

            // This call pushes the loop on its first iteration and stores the new position before
            // any of the checks below run.
            int iteration = RetrieveNextLoopIteration(loopStmt);
            if (IsAutoIncrement(loopStmt))
            {
                CheckIfAutoLoopHasBeenProcessed(loopStmt);
                // In local test auto mode the 51st iteration (index 50) logs a warning and
                // requests termination, so a loop whose script never calls TerminateLoop still
                // stops.
                if (RuntimeContextProvider.CurrentContext.RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.LocaltestAutoMode && iteration + 1 > 50)
                {
                    var error = new ScriptError(
                        "A call to TerminateLoop() was not detected in an auto-increment loop. This could indicate that this script call is missing, and the loop will never terminate.", -1, -1, null, loopStmt.LoopId, ScriptTypes.ServerScript, null, ScriptErrorTypes.Warning);

                    ServiceLocator.Locator.GetService<ILoggingService>("").LogScriptError(RuntimeContextProvider.CurrentContext.RequestInfo.ProjectId,
                            true, RuntimeContextProvider.CurrentContext.RequestInfo.RespondentId.GetValueOrDefault(), RuntimeContextProvider.CurrentContext.RespondentLangId, error);

                    TerminateLoop();
                }
                
                // A pending TerminateLoop request is consumed here, one level per auto-increment
                // loop that is exited.
                if (terminateLoopDepth > 0)
                {
                    terminateLoopDepth--;
                    ExitLoop(loopStmt);
                    DoInsertEmptyRowInLoopTablesOnBreak = true;
                    return false;
                }

                PutCalcLoopStmtState(loopStmt, iteration);
                // Auto-increment loops have no domain; the variable gets a one-based counter, so
                // iteration 0 stores "1".
                bufferManager.SetResponse(loopStmt.Decl, GetAutoIterationValue(iteration));
            }
            else
            {
                if (iteration >= calculatedOrder.Count)
                {
                    ExitLoop(loopStmt);
                    DoInsertEmptyRowInLoopTablesOnBreak = true;
                    return false;
                }

                // The position maps through the calculated order to a domain member: position 1
                // whose entry has Index 4 stores domain member 4's ident and calc state 4.
                DirEnt dirEnt = calculatedOrder[iteration];
                PutCalcLoopStmtState(loopStmt, dirEnt.Index);
                bufferManager.SetResponse(loopStmt.Decl, loopStmt.Decl.Domain.Members[dirEnt.Index].Ident);
            }
            
            SetCurrentLoopQualifier();
            DoInsertEmptyRowInLoopTablesOnBreak = true;
            return true;
        }

        private void CheckIfAutoLoopHasBeenProcessed(LoopStmt loopStmt)
        {
            if (autoLoopStatementProcessed.Contains(loopStmt))
            {
                throw new UserCodeException("An auto increment loop iteration requires some interactive content for the respondent (question, info node etc.). An iteration without interactive content was detected.");
            }
            autoLoopStatementProcessed.Add(loopStmt);
        }

        private static string GetAutoIterationValue(int index)
        {
            return (index + 1).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Mirror of NextLoopIteration for backward navigation: on first entry it starts at the
        /// last iteration and counts down, and returns false once the position reaches -1.
        /// </summary>
        internal bool PrevLoopIteration(LoopStmt loopStmt)
        {
            PutCalcLoopStmtState(loopStmt, null);
            DirEntCollection dirOrder = loopStmt.Dir.CalculatedOrder;
            if (dirOrder.Count == 0 && !IsAutoIncrement(loopStmt))
            {
                PutLoopStmtState(loopStmt, null);
                SetCurrentLoopQualifier();
                return false;
            }

            int iteration = RetrievePreviousLoopIteration(loopStmt, dirOrder);
            // Stepping back past the first iteration gives -1, and so does entering a loop whose
            // computed start is already -1.
            if (iteration == -1)
            {
                ExitLoop(loopStmt);
                return false;
            }
            if (IsAutoIncrement(loopStmt))
            {
                CheckIfAutoLoopHasBeenProcessed(loopStmt);
                PutCalcLoopStmtState(loopStmt, iteration);
                bufferManager.SetResponse(loopStmt.Decl, GetAutoIterationValue(iteration));
            }
            else
            {
                DirEnt dirEnt = dirOrder[iteration];
                PutCalcLoopStmtState(loopStmt, dirEnt.Index);
                bufferManager.SetResponse(loopStmt.Decl, loopStmt.Decl.Domain.Members[dirEnt.Index].Ident);
            }

            SetCurrentLoopQualifier();
            return true;
        }

        /// <summary>
        /// A null stored state means the loop is being entered, so it is pushed and starts at
        /// position 0; otherwise the stored position grows by one.
        /// </summary>
        private int RetrieveNextLoopIteration(LoopStmt loopStmt)
        {
            int? newIdx = GetLoopStmtState(loopStmt);

            if (!newIdx.HasValue)
            {
                PushLoopCtxt(loopStmt);
                newIdx = 0;
            }
            else
            {
                newIdx = newIdx + 1;
            }

            PutLoopStmtState(loopStmt, newIdx);
            return newIdx.Value;
        }

        /// <summary>
        /// Entering from behind, auto-increment loops start at the buffer manager's maximum
        /// auto-increment value minus one (a maximum of 3 gives 2) and other loops at the last
        /// calculated position.
        /// </summary>
        private int RetrievePreviousLoopIteration(LoopStmt loopStmt, DirEntCollection dirOrder)
        {
            int? newIdx = GetLoopStmtState(loopStmt);

            if (!newIdx.HasValue)
            {
                PushLoopCtxt(loopStmt);
                newIdx = (IsAutoIncrement(loopStmt) ? bufferManager.GetMaxAutoIncrementValue(loopStmt, null) - 1 : dirOrder.Count - 1);
            }
            else
            {
                newIdx = newIdx - 1;
            }

            PutLoopStmtState(loopStmt, newIdx);
            return newIdx.Value;
        }

        /// <summary>
        /// Pops the top of the context stack, so the loop must be the innermost active one; its
        /// variable's response and stored position are then cleared before the qualifier is
        /// rebuilt.
        /// </summary>
        private void ExitLoop(LoopStmt loopStmt)
        {
            PopLoopCtxt();
            bufferManager.SetResponse(loopStmt.Decl, null);
            PutLoopStmtState(loopStmt, null);
            SetCurrentLoopQualifier();
        }

        internal int GetNumberOfLoopIterations(LoopStmt loopStmt)
        {
            return bufferManager.GetNumberOfLoopIterations(loopStmt, null);
        }

        /// <summary>
        /// Tests the AutoIncrement bit in the declarator's specifier flags.
        /// </summary>
        internal static bool IsAutoIncrement(LoopStmt loopStmt)
        {
            return (((loopStmt.Decl.Specifiers) & ((int)LormeniaConstants.DeclaratorSpecifiers.AutoIncrement)) != 0);
        }

        public ArrayList LoopContext
        {
            get { return loopContext; }
            set { loopContext = value; }
        }

        public string CurrentLoopQualifier
        {
            get { return currentLoopQualifier; }
        }

        private void PutCalcLoopStmtState(LoopStmt loopStmt, int? idx)
        {
            calcLoopStmtStateCache[loopStmt] = idx;
        }

        private void PutLoopStmtState(LoopStmt loopStmt, int? idx)
        {
            loopStmtStateCache[loopStmt] = idx;
        }

        /// <summary>
        /// A null loop returns null rather than reaching the Hashtable lookup, which rejects null
        /// keys.
        /// </summary>
        internal int? GetLoopStmtState(LoopStmt loopStmt)
        {
            if (loopStmt == null)
            {
                return null;
            }
            return (loopStmtStateCache.ContainsKey(loopStmt)) ? (int?) loopStmtStateCache[loopStmt] : null;
        }

        /// <summary>
        /// Each listed loop's stored iterations are cleared by the buffer manager with respect to
        /// the current context stack.
        /// </summary>
        internal void ClearLoopStatements(List<LoopStmt> loopStatements)
        {
            foreach (var loopStatement in loopStatements)
            {
                bufferManager.ClearLoopStatementIterations(loopStatement, loopContext);
            }
        }

        /// <summary>
        /// Builds the qualifier from one of two sources. When the loop stack has a qualifier on
        /// top, names come from its idents and values from QualifyLoop. Otherwise each active loop,
        /// from outermost to innermost, contributes LoopId=current response. With no active loops
        /// the result is the empty string, not null.
        /// </summary>
        internal void SetCurrentLoopQualifier()
        {
            var sb = new StringBuilder();
            if (loopStack.Count > 0 && loopStack.PeekQualifer() != null)
            {
                //	make into a main loop context qualifier string			
                ArrayList qualifiers = loopStack.PeekIdent();

                ArrayList qualifiedLoop = QualifyLoop(qualifiers, loopStack.PeekQualifer());
                for (int i = 0, n = qualifiedLoop.Count; i < n; i++)
                {
                    if (sb.Length > 0)
                        sb.Append(',');
                    
                    // Names and values line up by index because QualifyLoop returns values in
                    // ident order.
                    sb.Append(qualifiers[i]);
                    sb.Append('=');
                    sb.Append(qualifiedLoop[i]);
                }
            }
            else if (loopContext != null)
            {	//	make into a main loop context qualifier string
                for (int i = 0, n = loopContext.Count; i < n; i++)
                {
                    LoopStmt loopStmt = (LoopStmt)loopContext[i];
                    string resp = bufferManager.GetResponse(loopStmt.Decl);
                    if (sb.Length > 0) 
                        sb.Append(',');
                    
                    sb.Append(loopStmt.LoopId);
                    sb.Append('=');
                    sb.Append(resp);
                }
            }
            currentLoopQualifier = sb.ToString();
        }

        /// <summary>
        /// Going forward, stored iterations that the script reports as masked are deleted first,
        /// using the qualifier as last computed, before this loop is added to the stack.
        /// </summary>
        private void PushLoopCtxt(LoopStmt loopStmt)
        {
            if (fwd)
            {
                var maskedIDs = scriptCodeHelper.GetMaskedIDs(loopStmt.Dir, CurrentLoopQualifier);
                bufferManager.DeleteMaskedLoopIterations(loopStmt, loopContext, maskedIDs);
            }
            loopContext.Add(loopStmt);
        }

        private void PopLoopCtxt()
        {
            loopContext.RemoveAt(loopContext.Count - 1);
        }

        /// <summary>
        /// Restores one loop from a saved position with no domain hint. Auto-increment loops get
        /// the one-based counter; a loop with an empty calculated order uses idx directly as a
        /// domain index, which only test mode allows; other loops map idx through the calculated
        /// order and also restore the calc state.
        /// </summary>
        private void RestoreLoopState(LoopStmt loopStmt, int idx)
        {
            PutLoopStmtState(loopStmt, idx);
            if ((loopStmt.Decl.Specifiers & ((int)LormeniaConstants.DeclaratorSpecifiers.AutoIncrement)) != 0)
            {
                bufferManager.SetResponse(loopStmt.Decl, GetAutoIterationValue(idx));
            }
            else if (IsEmptyLoopStatement(loopStmt))
            {
                bufferManager.SetResponse(loopStmt.Decl, GetUnmaskedIdentForTestMode(loopStmt, idx));
            }
            else
            {
                DirEnt dirEnt = loopStmt.Dir.CalculatedOrder[idx];
                PutCalcLoopStmtState(loopStmt, dirEnt.Index);
                var domainMember = loopStmt.Decl.Domain.Members[dirEnt.Index];
                bufferManager.SetResponse(loopStmt.Decl, domainMember.Ident);
            }
        }
        
        /// <summary>
        /// The saved context supplies the domain index, so the calculated order is not consulted:
        /// idx 1 with hint 4 stores position 1, calc state 4 and domain member 4's ident.
        /// </summary>
        private void RestoreLoopState(LoopStmt loopStmt, int idx, int calculatedIterHint)
        {
            PutLoopStmtState(loopStmt, idx);
            PutCalcLoopStmtState(loopStmt, calculatedIterHint);
            if ((loopStmt.Decl.Specifiers & ((int)LormeniaConstants.DeclaratorSpecifiers.AutoIncrement)) != 0)
            {
                bufferManager.SetResponse(loopStmt.Decl, GetAutoIterationValue(idx));
            }
            else
            {
                DomainMember domainMember = loopStmt.Decl.Domain.Members[calculatedIterHint];
                bufferManager.SetResponse(loopStmt.Decl, domainMember.Ident);
            }
        }

        private static bool IsEmptyLoopStatement(LoopStmt loopStmt)
        {
            return loopStmt.Dir.CalculatedOrder.Count == 0;
        }

        /// <summary>
        /// Outside test modes that exclude RDG this throws a UserCodeException naming the loop and,
        /// when one is set, the GoTo or GoToQuestionId target.
        /// </summary>
        private static string GetUnmaskedIdentForTestMode(LoopStmt loopStmt, int idx)
        {
            if (SurveyExecutionModeFunctions.IsTestExcludingRdg(RuntimeContextProvider.CurrentContext.RequestInfo.SurveyExecutionMode))
            {
                return loopStmt.Decl.Domain.Members[idx].Ident;
            }
            
            string gotoLocation = RuntimeContextProvider.CurrentContext.RequestInfo.GoTo ??
                                  RuntimeContextProvider.CurrentContext.RequestInfo.GoToQuestionId;
            
            throw new Tortebex.Lormenia.SurveyEngine.Common.Exceptions.UserCodeException(
                "The mask for loop " + loopStmt.Decl.Ident + " returned an empty set." +
                (string.IsNullOrEmpty(gotoLocation) ? "" : " A jump to to '" + gotoLocation + "' was attempted.")
            );
        }

        /// <summary>
        /// Parses the stored value with the provider matching optimizedDatabaseFormat; format and
        /// overflow failures are rethrown as RestoreLoopContextException carrying the raw value.
        /// </summary>
        internal void RestoreLoopContextFromDatabase(string dbValue)
        {
            try
            {
                var loopContexts = LoopContextFactory.GetLoopContextProvider(declaratorStatementManager, optimizedDatabaseFormat).GetLoopContext(dbValue);
                RestoreLoopContext(loopContexts);
            }
            catch (FormatException e)
            {
                throw new RestoreLoopContextException(
                    "Failed to restore loop context from database",
                    dbValue,
                    e);
            }
            catch (OverflowException e)
            {
                throw new RestoreLoopContextException(
                    "Failed to restore loop context from database",
                    dbValue,
                    e);
            }
        }

        /// <summary>
        /// The string forms of the active loops, outermost first and joined by ';'; gives null
        /// instead of an empty string.
        /// </summary>
        internal string LoopContextString
        {
            get
            {
                string loopContextString = "";

                if (loopContext.Count > 0)
                {
                    foreach (LoopStmt loopStmt in loopContext)
                    {
                        if (loopContextString.Length > 0)
                            loopContextString += ';';

                        loopContextString += loopStmt;
                    }
                }

                return loopContextString.Length == 0 ? null : loopContextString;
            }
        }

        internal void RestoreLoopContextFromForm(string formValue)
        {
            var loopContexts = new LoopContextFormProvider(declaratorStatementManager).GetLoopContext(formValue);
            RestoreLoopContext(loopContexts);
        }

        /// <summary>
        /// Each parsed entry restores its own state, then the stack is replaced wholesale, so the
        /// order of the entries becomes the nesting order. Cache entries of loops not in the list
        /// are left untouched.
        /// </summary>
        private void RestoreLoopContext(IEnumerable<LoopContext> loopContexts)
        {
            var newLoopContext = new ArrayList();
            foreach (var context in loopContexts)
            {
                if (context.DomainIndex != null)
                {
                    RestoreLoopState(context.LoopStmt, context.Index, context.DomainIndex.Value);
                }
                else
                {
                    RestoreLoopState(context.LoopStmt, context.Index);
                }
                newLoopContext.Add(context.LoopStmt);
            }
            loopContext = newLoopContext;
        }

        /// <summary>
        /// Matching is done by a LoopMatcher built with the same declarator manager and database
        /// format as this instance.
        /// </summary>
        public bool IsLoopMatch(string formValue, string dbValue, string formOptimizedValue)
        {
            var loopMatcher = new LoopMatcher(
                declaratorStatementManager,
                new LoopContextCollectionMatcher(),
                optimizedDatabaseFormat
                );

            return loopMatcher.IsLoopMatch(formValue, dbValue, formOptimizedValue);
        }

        internal int? GetCalcLoopStmtState(LoopStmt loopStmt)
        {
            return (calcLoopStmtStateCache.ContainsKey(loopStmt)) ? (int?) calcLoopStmtStateCache[loopStmt] : null;
        }

        /// <summary>
        /// UserCodeException passes through unchanged; any other exception is traced with its stack
        /// and wrapped in a SurveyEngineException naming the loop's ident.
        /// </summary>
        internal LoopDirection GetLoopDirection(LoopStmt loopStmt)
        {
            try
            {
                if (fwd) //	goforward
                {
                    if (NextLoopIteration(loopStmt))
                    {
                        return LoopDirection.GoingForward;
                    }
                    
                    return LoopDirection.ExitGoingForward;
                }

                // goback
                if (PrevLoopIteration(loopStmt))
                {
                    return LoopDirection.GoingBack;
                }
                
                return LoopDirection.ExitGoingBack;
            }
            catch (Exception exc)
            {
                Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, exc, "Exception"); // include stack trace
                if (exc is UserCodeException)
                {
                    throw;
                }

                throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("EXECUTOR_PROBLEM_WITH_LOOP",
                                        new object[]{
                                                    loopStmt.Decl.Ident, 
                                                    exc.Message
                                        }), exc);
            }
        }

        /// <summary>
        /// Returns one value per loop ident. An argument list as long as the ident list is returned
        /// as is, as the same instance. Otherwise the leading idents take the current responses of
        /// their loop variables and the arguments fill the tail: idents [A,B,C] with args ["5"]
        /// give [resp(A), resp(B), "5"]. More arguments than idents give an empty list, and null
        /// idents give null.
        /// </summary>
        internal ArrayList QualifyLoop(IList loopIdents, ArrayList loopQualArg)
        {

            ArrayList list = null;

            if (loopIdents == null) 
                return list;
            
            if ((loopQualArg != null) && (loopQualArg.Count == loopIdents.Count))
                list = loopQualArg;
            
            else {
                int n = loopIdents.Count;
                if (loopQualArg != null)
                    n -= loopQualArg.Count;

                if (n >= 0) {
                    // The constructor sets only capacity, so ExtendSize must grow Count before
                    // each indexed assignment.
                    list = new ArrayList(n);
                    for (int i = 0; i < n; i++) {
                        if (list.Count <= i)
                            ArrayListSupport.ExtendSize(list, i + 1);
                        list[i] = bufferManager.GetResponse(declaratorStatementManager.GetDecl((string)loopIdents[i]));
                        // A loop that is not currently iterating has no response and cannot
                        // qualify the position, so this throws.
                        if (list[i] == null)
                            throw new LoopQualifierException("Loop ident " + loopIdents[i] + " returned null");
                    }
                    if (loopQualArg != null)
                        for (int i = 0; i < loopQualArg.Count; i++) {
                            if (list.Count <= n + i)
                                ArrayListSupport.ExtendSize(list, n + i + 1);
                            list[n + i] = loopQualArg[i];
                        }
                }
                else
                    list = new ArrayList();
            }
            return list;
        }

        /// <summary>
        /// With one argument per loop name, each loop becomes "name,position,domainIndex" and loops
        /// are joined by ';', for example "A,1,4;B,0,2". Otherwise every loop gets 0, as in
        /// "A,0;B,0". A null or empty list gives null.
        /// </summary>
        internal string GetLoopQualifierString(ArrayList loopQualifierList, ArrayList loopQualArgs)
        {
            if (loopQualifierList != null && loopQualifierList.Count > 0)
            {
                if (loopQualArgs != null && loopQualifierList.Count == loopQualArgs.Count)
                {
                    string qstr = String.Empty;
                    int idx = 0;
                    foreach (string loopQualifier in loopQualifierList)
                    {
                        if (qstr.Length > 0)
                            qstr += ';';
                        qstr += loopQualifier;

                        // The argument is matched against the loop's mask ids; an id with no match
                        // gives 0,0.
                        var loopIndex = GetLoopIndex(declaratorStatementManager.GetLoopStmt(loopQualifier), loopQualArgs[idx] as string);
                        qstr += "," + loopIndex.Key + "," + loopIndex.Value;

                        idx++;
                    }
                    return qstr;
                }

                //	to keep all responses in the same table - using 0 to make a dummy loop match (0 = all)
                return string.Join(",0;", (string[])loopQualifierList.ToArray(typeof(string))) + ",0";
            }

            return null;
        }

        /// <summary>
        /// Produces "ident=value" pairs joined by ';'. Auto-increment loops and the non-optimized
        /// format use the stored position. The optimized format uses the mask id of the calculated
        /// entry at that position, or, for an empty calculated order in test mode, the domain ident
        /// at that index. A loop with no stored state gets an empty value where the position is
        /// written and position 0 elsewhere. An empty stack gives "".
        /// </summary>
        public string GetLoopContextForResponseControl()
        {
            string loopContextAsString = "";
            if (LoopContext.Count > 0)
            {
                var loopValueList = new string[LoopContext.Count];
                int i = 0;
                foreach (LoopStmt stmt in LoopContext)
                {
                    var loopVariableName = stmt.Decl.Ident;
                    var loopValue = GetLoopStmtState(stmt);

                    string loopStateIdAsString;
                    if ((stmt.Decl.Specifiers & ((int)LormeniaConstants.DeclaratorSpecifiers.AutoIncrement)) != 0)
                    {
                        loopStateIdAsString = loopValue.ToString();
                    }
                    else if (optimizedDatabaseFormat)
                    {
                        loopStateIdAsString = IsEmptyLoopStatement(stmt) ? GetUnmaskedIdentForTestMode(stmt, loopValue.GetValueOrDefault()) : stmt.Dir.CalculatedOrder[loopValue.GetValueOrDefault()].maskID;
                    }
                    else
                    {
                        loopStateIdAsString = loopValue.ToString();
                    }

                    loopValueList[i++] = loopVariableName + '=' + loopStateIdAsString;
                }
                loopContextAsString = string.Join(";", loopValueList);
            }
            return loopContextAsString;
        }

        /// <summary>
        /// Converts "name=maskId" pairs to "name=position" pairs joined by ';'. Each pair must
        /// contain '='; a single unknown loop name makes the whole result the empty string.
        /// </summary>
        internal string GetLoopStateForOptimizedFormat(string[] loopContextNameValuePairs)
        {
            var nameValuePairStrings = new List<string>();

            foreach (var loopContextNameValuePair in loopContextNameValuePairs)
            {
                var splitNameValuePair = loopContextNameValuePair.Split('=');
                var loopName = splitNameValuePair[0];
                var loopValue = splitNameValuePair[1];

                var loopStatement = declaratorStatementManager.GetLoopStmt(loopName);
                if (loopStatement == null) return string.Empty;

                var idx = GetLoopIndex(loopStatement, loopValue).Key;

                nameValuePairStrings.Add(loopName + "=" + idx);
            }

            return string.Join(";", nameValuePairStrings.ToArray());
        }

        /// <summary>
        /// Finds the first calculated entry whose maskID equals precode and returns its position
        /// and domain index; with no match both stay 0.
        /// </summary>
        private static KeyValuePair<int, int> GetLoopIndex(LoopStmt loopStmt, string precode)
        {
            var idx = 0;
            var calcIdx = 0;

            foreach (DirEnt dirEntry in loopStmt.Dir.CalculatedOrder)
            {
                if (dirEntry.maskID != precode) continue;
                
                idx = loopStmt.Dir.CalculatedOrder.IndexOf(dirEntry);
                calcIdx = dirEntry.Index;
                break;
            }

            return new KeyValuePair<int, int>(idx, calcIdx);
        }
        
        /// <summary>
        /// Same format as LoopContextString, but returns null only when the stack is empty.
        /// </summary>
        internal string CreateLoopContextString()
        {
            if (LoopContext.Count == 0) return null;
            string loopContextString = "";

            foreach (LoopStmt loopStmt in LoopContext)
            {
                if (loopContextString.Length > 0)
                    loopContextString += ';';
                loopContextString += loopStmt;
            }

            return loopContextString;
        }

        /// <summary>
        /// Number of pending loop exits requested by TerminateLoop; NextLoopIteration consumes one
        /// each time it exits an auto-increment loop.
        /// </summary>
        private int terminateLoopDepth = 0;

        /// <summary>
        /// Counts only while moving forward and never beyond the number of active loops: with one
        /// active loop the first call raises the depth to 1 and a second call has no effect.
        /// </summary>
        internal void TerminateLoop()
        {
            if (fwd && loopContext.Count > terminateLoopDepth)
            {
                terminateLoopDepth++;
            }
        }
    }
}
