/*
 * Validates the posted answers of one survey question against the constraint facts attached to its
 * statement, and reports failures through the shared ErrorManager. PreProcess must run first: it
 * registers the declarators of visible loop columns in _definedVariables with increasing ids, and
 * the fact-driven checks only look at fact keys found in that table. Those checks read values from
 * BufferManager or the runtime form, gather failing labels in OrderedList instances keyed by the
 * registration ids, set template substitutions, then call RaiseError and append a localized
 * message. RaiseError and CurrentForm read CurrentQuestion, so each Check method assigns it before
 * raising; ExecuteValidationScript also sets CurrentGrid3DQuestionId while a script fragment runs.
 */
using Tortebex.Lormenia.Authoring.SurveyScripting;
using Tortebex.Lormenia.Authoring.Schema;
using Tortebex.Lormenia.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.ExtensionMethods;
using Tortebex.Lormenia.SurveyEngine.Common.ParseTreeExtension;
using Tortebex.Framework.Collections.Extensions;
using Tortebex.Framework.Common;
using Tortebex.Framework.Security;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Diagnostics;
using ParseTree = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Keeps validation state in instance fields. No method here resets the defined-variable table
    /// or its counter, so both grow with each PreProcess call, and CurrentQuestion holds whatever
    /// the last check assigned.
    /// </summary>
    internal class ValidationManager
    {
        /// <summary>
        /// Selects whether IsValidationDisabled also skips a validator on backward navigation.
        /// CheckRanking and CheckRange pass ForwardAndBack; the other callers of
        /// IsValidationDisabled pass ForwardOnly.
        /// </summary>
        private enum ValidationMode
        {
            /// Validate only when navigating forward to the next page,
            ForwardOnly,
            /// Validate when navigating forward and backward
            ForwardAndBack
        }

        /// <summary>
        /// Renderer used to mark invalid inputs and to supply the quote characters around
        /// substituted labels; its RendererType also selects the top-level error text.
        /// </summary>
        private readonly ISurveyPageRenderer _renderer;
        /// <summary>
        /// Receives each substitution, raised error and appended message. The checks call
        /// SetErrorSubstitution before AppendQuestionErrorMessage for the same question.
        /// </summary>
        private readonly ErrorManager _errorManager;
        /// <summary>
        /// Request flags consulted here: the navigation direction (Forward), the execution mode,
        /// and the dynamic-list callback markers read by ExecuteCheckAndValidateAction.
        /// </summary>
        private readonly IFormInfo _requestInfo;
        /// <summary>
        /// Formats OrderedList contents as the plain, "and" and "or" lists used by the *_AND and
        /// *_OR substitutions; the constructor builds it from the same renderer.
        /// </summary>
        private readonly RendererFormatHelper _formatHelper;
        /// <summary>
        /// Evaluates mask conditions by id, runs validation script fragments and exposes
        /// IsInScriptAction; RaiseError and RaiseUserError clear its cache before they record an
        /// error.
        /// </summary>
        private readonly ScriptCodeHelper _scriptCodeHelper;
        /// <summary>
        /// Source of the stored buffer string for each declarator; checks flag rejected values on
        /// it with SetNoStore.
        /// </summary>
        private readonly BufferManager _bufferManager;
        /// <summary>
        /// Last id handed out by PreProcess. It is pre-incremented, so the first registered
        /// declarator gets 1 and later ones keep counting upward across all columns.
        /// </summary>
        private int _numberOfDefinedVariables;
        /// <summary>
        /// Maps declarator idents, compared case-insensitively under the invariant culture, to the
        /// ids from PreProcess. The fact-driven checks ignore any fact key missing here, and pass
        /// the stored id with each label to OrderedList.InsertElement.
        /// </summary>
        private readonly Hashtable _definedVariables = new Hashtable(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Collects the warning senders of ConstraintChecker runs that EnforceConstraints found
        /// suspect; callers read them through SuspectedUpdates.
        /// </summary>
        private readonly IList<WarningMessageSender> _suspectedUpdates = new List<WarningMessageSender>();

        internal ValidationManager(
            ISurveyPageRenderer renderer,
            ErrorManager errorManager,
            IFormInfo requestInfo,
            ScriptCodeHelper scriptCodeHelper,
            BufferManager bufferManager)
        {
            _renderer = renderer;
            _errorManager = errorManager;
            _requestInfo = requestInfo;
            _scriptCodeHelper = scriptCodeHelper;
            _bufferManager = bufferManager;

            // The format helper is the only dependency created here rather than passed in.
            _formatHelper = new RendererFormatHelper(renderer);
        }

        /// <summary>
        /// Encapsulates a condition for whether or not a validator should be allowed to run
        /// during the current request. As a general rule, the qualifying question's mask
        /// is evaluated first, if a mask exists.
        /// </summary>
        private bool IsValidationDisabled(QuestionStmt qstmt, ValidationMode validationMode)
        {
            // Review mode turns off every validator routed through this method, before the
            // navigation and mask tests run.
            if (RuntimeContextProvider.CurrentContext.ReviewingManager.IsInReviewingMode)
            {
                return true;
            }
            // Moving back skips ForwardOnly validators; ForwardAndBack validators fall through to
            // the remaining tests.
            if (!_requestInfo.Forward && validationMode == ValidationMode.ForwardOnly)
            {
                return true;
            }
            // A mask id of 0 means the question has no mask. Otherwise the mask condition is
            // evaluated by id, and a false result disables validation.
            if (qstmt.QuestionMaskId != 0 && !_scriptCodeHelper.EvalCondition(qstmt.QuestionMaskId))
            {
                return true;
            }

            // In ScriptValidation execution mode, statements typed Bool, Number, List or Text are
            // skipped; statements of any other VariableDataType are still validated.
            if (_requestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.ScriptValidation &&
                (qstmt.StmtType == VariableDataType.Bool || qstmt.StmtType == VariableDataType.Number ||
                 qstmt.StmtType == VariableDataType.List || qstmt.StmtType == VariableDataType.Text))
            {
                return true;
            }

            // Validation proceeds only when none of the four conditions above matched.
            return false;
        }

        #region Question level validator

        /// <summary>
        /// Checks the exclusive codes of a single, multi or 3D question. facts maps masks to
        /// booleans, and true marks an exclusive code. While walking the defined-variable table,
        /// selected exclusive codes go to specExclCheck, and selected checkbox or capture-order
        /// codes without a true fact go to specNexclCheck. If exclusive codes exist but nothing is
        /// selected, a required error is raised unless a multi-items fact suppresses it. If an
        /// exclusive code is selected together with a non-exclusive one, or two exclusive codes are
        /// selected, an exclusivity error lists them.
        /// </summary>
        internal void CheckExclusive(QuestionStmt qstmt, string questionId, FactCollection facts, LangObj clabel)
        {

            if (IsValidationDisabled(qstmt, ValidationMode.ForwardOnly))
            {
                return;
            }

            // theQuestion and CurrentQuestion hold the same object. CurrentQuestion must be set
            // before RaiseError, which passes it and CurrentForm to the error manager.
            Question theQuestion = qstmt.Question;
            CurrentQuestion = qstmt.Question;

            // checkedSelected starts true and turns false once a true fact is met, so it stays
            // true when no exclusive code is among the registered variables.
            bool checkedExcl = false;
            bool checkedNExcl = false;
            bool checkedSelected = true;

            // Four lists feed the substitutions: defined exclusive codes, selected exclusive
            // codes, defined non-exclusive codes and selected non-exclusive codes. Each label is
            // inserted with its registration id.
            var specExcl = new OrderedList();
            var specExclCheck = new OrderedList();
            var specNexcl = new OrderedList();
            var specNexclCheck = new OrderedList();

            // All labels below are resolved in the respondent's language.
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;

            // For questions that are part of 3D, we do not want to process varCols (legacy loops) from any other questions
            VarCol varColumn = null;
            // questionId names a loop column. Its VarCol, found by case-insensitive QuestionId,
            // lets declarators that are not in qstmt.Declarators still be resolved by mask.
            if (questionId != null && qstmt.VarCols != null)
            {
                varColumn = GetVarCol(questionId, qstmt.VarCols);
            }

            // Iterates the whole defined-variable table rather than the facts, because
            // non-exclusive codes have no fact and still have to be seen to detect a conflicting
            // selection.
            var de = _definedVariables.GetEnumerator();
            while (de.MoveNext())
            {
                // Keys in the table are objects; ToString is used for every lookup in facts,
                // Declarators and the runtime form.
                DictionaryEntry variable = ((DictionaryEntry)de.Current);
                if (facts.ContainsKey(variable.Key.ToString()) || 
                    // as 3D questions are part of the compound questions we neet to check dirs of loops for the question without facts
                    // we need one fact to enable code rize error dishplay, if fact exist we do not need this check because question validator would be executed
                    (varColumn != null && varColumn.Decls != null && varColumn.Decls.GetDeclByMask(variable.Key.ToString()) != null))
                {
                    // for singles and multiples we need to only check codes of the first 2D question in the loof
                    //   otherwise PLUSAve_1 and PLUSAve_2 would goo through checks
                    //   to prevent that we need to check if element is part of the loop
                    if (qstmt.QuestionType == ParseTree.QuestionType.Grid3D || variable.Key.ToString().StartsWith(theQuestion.Id + "_", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // check is needed because for 3D we need to check only 2D, not 2D*1D
                        if (qstmt.QuestionType == ParseTree.QuestionType.Grid3D && !qstmt.Declarators.Cast<DictionaryEntry>().Where(decl => decl.Value is CompoundDeclarator).Any(decl => variable.Key.ToString().StartsWith(decl.Key + "_", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            // A 3D statement only checks variables whose key starts with the key
                            // of a CompoundDeclarator followed by an underscore; any other
                            // variable is skipped here.
                            continue;
                        }

                        // Registration id from PreProcess, passed with each label inserted below.
                        int variableId = (int)_definedVariables[variable.Key];

                        // A true fact marks an exclusive code. Keys with a false fact, or with no
                        // fact at all in loop context, take the else branch.
                        if (facts.ContainsKey(variable.Key.ToString()) && (bool)facts[variable.Key.ToString()])
                        {
                            // specified code was selected
                            checkedSelected = false;
                            specExcl.InsertElement(qstmt.Declarators[variable.Key.ToString()].Label.get(langId), variableId);
                            // Whether the code was ticked comes from the runtime form value read
                            // with toBoolean, not from the buffer.
                            if (RuntimeContextProvider.CurrentContext.GetForm(variable.Key.ToString()).toBoolean())
                            {
                                specExclCheck.InsertElement(qstmt.Declarators[variable.Key.ToString()].Label.get(langId), variableId);
                                checkedExcl = true;
                            }
                        }
                        else
                        {
                            //check in loop context
                            var decl = qstmt.Declarators[variable.Key.ToString()];
                            // Fallback for loop members: the VarCol's declarators are searched by
                            // mask when the statement does not hold the key.
                            if (decl == null && varColumn != null && varColumn.Decls != null)
                            {
                                decl = varColumn.Decls.GetDeclByMask(variable.Key.ToString());
                            }

                            // Only checkbox or capture-order declarators count as non-exclusive
                            // choices. A declarator with neither specifier, or one that cannot be
                            // resolved, is ignored.
                            if (decl != null && ((decl.Specifiers & (Declarator.CHECKBOX)) != 0 || (decl.Specifiers & (Declarator.CAPTUREORDER)) != 0))
                            {
                                // a facetted question (a single or multi in a loop) must check all variants
                                specNexcl.InsertElement(decl.Label.get(langId), variableId);
                                if (RuntimeContextProvider.CurrentContext.GetForm(variable.Key.ToString()).toBoolean())
                                {
                                    specNexclCheck.InsertElement(decl.Label.get(langId), variableId);
                                    checkedNExcl = true;
                                }
                            }
                        }
                    }
                }
            }

            // True only when at least one exclusive fact was met and no code of either kind was
            // ticked. When no exclusive fact matched, control skips to the conflict test.
            if (!checkedSelected && !checkedExcl && !checkedNExcl)
            {

                // For multi and 3D questions, a multi-items fact with ControlRequiredValidation
                // suppresses the required message produced here.
                bool multiExclusivityEnabled = false;
                if (qstmt.QuestionType == ParseTree.QuestionType.MultipleAnswer || qstmt.QuestionType == ParseTree.QuestionType.Grid3D)
                {
                    ControlMultiItemsSelectedFact multiFact = FindControlMultiFactForQuestion(qstmt, facts, questionId);
                    multiExclusivityEnabled = multiFact != null && multiFact.ControlRequiredValidation;
                }
                if (!multiExclusivityEnabled)
                {
                    RaiseError(LormeniaConstants.UserErrorType.ValueRequired);
                    // Without a column label the plain message is used. With one, CTITLE receives
                    // the label and a transposed GridLayout selects the _TR variant.
                    if (clabel == null)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_REQUIRED_11").get(langId)), "WI_REQUIRED_11");
                    }
                    else
                    {
                        _errorManager.SetErrorSubstitution(theQuestion, "CTITLE", clabel.get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId));

                        GridLayout gl = CurrentQuestion.InputLayout as GridLayout;

                        string cmessageId = (gl != null && gl.Transposed) ? "WI_REQUIRED_11_3D_TR" : "WI_REQUIRED_11_3D";
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource(cmessageId).get(langId)), cmessageId);
                    }

                    // Every fact key is flagged on the grid with the first key as its group: keys
                    // A, B, C give AddGridErrorInput(A, A), (A, B), (A, C).
                    if (facts.Keys.Count > 0)
                    {
                        // mark only first if not used
                        string first = null;
                        foreach (string mark in facts.Keys)
                        {
                            if (first == null)
                            {
                                first = mark;
                            }
                            _renderer.AddGridErrorInput(first, mark);
                        }
                    }
                }
                // Returns so that the empty case never reaches the exclusivity test below.
                return;
            }
            // && binds tighter than ||, so this reads (exclusive and non-exclusive both ticked) or
            // (more than one exclusive ticked). Example: one exclusive plus one ordinary code
            // fails, two exclusive codes fail, and one exclusive code alone passes.
            if (checkedExcl && checkedNExcl || specExclCheck.Size() > 1)
            {
                RaiseError(LormeniaConstants.UserErrorType.ExclusivityProblem);
                // SEL_* substitutions describe what was ticked and DEF_* what the question
                // defines, each in plain, and-joined and or-joined form.
                _errorManager.SetErrorSubstitution(theQuestion,"SEL_EXCL", _formatHelper.FormatPlain(specExclCheck));
                _errorManager.SetErrorSubstitution(theQuestion, "SEL_EXCL_AND", _formatHelper.FormatAnd(specExclCheck));
                _errorManager.SetErrorSubstitution(theQuestion, "SEL_EXCL_OR", _formatHelper.FormatOr(specExclCheck));
                _errorManager.SetErrorSubstitution(theQuestion, "SEL_NEXCL", _formatHelper.FormatPlain(specNexclCheck));
                _errorManager.SetErrorSubstitution(theQuestion, "SEL_NEXCL_AND", _formatHelper.FormatAnd(specNexclCheck));
                _errorManager.SetErrorSubstitution(theQuestion, "SEL_NEXCL_OR", _formatHelper.FormatOr(specNexclCheck));

                _errorManager.SetErrorSubstitution(theQuestion, "DEF_EXCL", _formatHelper.FormatPlain(specExcl));
                _errorManager.SetErrorSubstitution(theQuestion, "DEF_EXCL_AND", _formatHelper.FormatAnd(specExcl));
                _errorManager.SetErrorSubstitution(theQuestion, "DEF_EXCL_OR", _formatHelper.FormatOr(specExcl));
                _errorManager.SetErrorSubstitution(theQuestion, "DEF_NEXCL", _formatHelper.FormatPlain(specNexcl));
                _errorManager.SetErrorSubstitution(theQuestion, "DEF_NEXCL_AND", _formatHelper.FormatAnd(specNexcl));
                _errorManager.SetErrorSubstitution(theQuestion, "DEF_NEXCL_OR", _formatHelper.FormatOr(specNexcl));

                // Same label rule as the required branch, but without a transposed variant.
                if (clabel == null)
                {
                    _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_EXCLUSIVITY").get(langId)), "WI_EXCLUSIVITY");
                }
                else
                {
                    _errorManager.SetErrorSubstitution(theQuestion, "CTITLE", clabel.get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId));
                    _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_EXCLUSIVITY_3D").get(langId)), "WI_EXCLUSIVITY_3D");
                }
            }
        }

        /// <summary>
        /// Returns the first VarCol whose QuestionId equals questionId ignoring case, or null when
        /// none matches. A null collection throws ArgumentNullException instead of returning null.
        /// </summary>
        private static VarCol GetVarCol(string questionId, VarColCollection varColCollection)
        {
            if (varColCollection == null)
            {
                throw new ArgumentNullException("varColCollection");
            }
            return varColCollection.Cast<VarCol>().FirstOrDefault(varCol => varCol.QuestionId.Equals(questionId, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Checks "other, specify" pairs. Each fact is a SpecFact keyed by the text field, and its
        /// SpecIdent names the choice form. Choosing the option without text raises
        /// OtherSpecifyMissing. Text without the option raises OtherSpecifiedWhenNotSelected, but
        /// only outside 3D columns. Both cases mark the input invalid under the declarator ident
        /// with "_other" removed.
        /// </summary>
        internal void CheckOtherSpecify(QuestionStmt qstmt, FactCollection facts, LangObj clabel)
        {
            if (IsValidationDisabled(qstmt, ValidationMode.ForwardOnly))
            {
                return;
            }

            CurrentQuestion = qstmt.Question;
            Question theQuestion = qstmt.Question;
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;
            foreach (string key in facts.Keys)
            {
                // The Hashtable indexer yields null for a missing key, so unregistered facts are
                // skipped without throwing.
                if (_definedVariables[key] != null)
                {
                    var questionName = qstmt.Declarators[key].Ident.Replace("_other", string.Empty);
                    // The cast requires every fact passed to this check to be a SpecFact.
                    var specFact = ((SpecFact)facts[key]);

                    var valSpec = RuntimeContextProvider.CurrentContext.GetForm(specFact.SpecIdent);
                    var valTest = RuntimeContextProvider.CurrentContext.GetForm(key);
                    // With a Val, the option counts as chosen when the choice form's string equals
                    // it; for example, Val "98" matches a posted 98. Without a Val, the choice
                    // form is read as a boolean.
                    var inSelect = (specFact.HasVal && specFact.Val.Equals(valSpec.ToString())) ||
                                    (!specFact.HasVal && valSpec.toBoolean());
                    // Any value that toBoolean treats as true counts as entered text.
                    var inSpecify = valTest.toBoolean();

                    if (inSelect && !inSpecify)
                    {
                        _renderer.MarkQuestionInvalid(questionName);

                        RaiseError(LormeniaConstants.UserErrorType.OtherSpecifyMissing);
                        // OTHER holds the option label wrapped in the renderer's quote marks.
                        _errorManager.SetErrorSubstitution(theQuestion, "OTHER", _renderer.QuoteBegin + specFact.Label.get(langId) + _renderer.QuoteEnd);
                        if (clabel == null)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_SEL_NSPEC").get(langId)), "WI_SEL_NSPEC");
                        }
                        else
                        {
                            GridLayout gl = CurrentQuestion.InputLayout as GridLayout;
                            // check for transposed 3D question (in that case layout is 'above' instead of 'before'/'beside')
                            bool isTransposedLayout = gl != null && gl.Transposed;
                            _errorManager.SetErrorSubstitution(theQuestion, "CTITLE", clabel.get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId));

                            // Transposed 3D grids use the _TR message.
                            string messageId = isTransposedLayout ? "WI_SEL_NSPEC_3D_TR" : "WI_SEL_NSPEC_3D";
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource(messageId).get(langId)), messageId);
                        }
                    }
                    else if (!inSelect && inSpecify && clabel == null)   // not supported for 3D loops
                    {
                        // Reached only with clabel null, as the trailing note on the condition
                        // says.
                        _renderer.MarkQuestionInvalid(questionName);

                        RaiseError(LormeniaConstants.UserErrorType.OtherSpecifiedWhenNotSelected);
                        _errorManager.SetErrorSubstitution(theQuestion, "OTHER", _renderer.QuoteBegin + specFact.Label.get(langId) + _renderer.QuoteEnd);
                        // SPEC quotes the text the respondent entered so the message can echo it.
                        _errorManager.SetErrorSubstitution(theQuestion, "SPEC", _renderer.QuoteBegin + valTest.get() + _renderer.QuoteEnd);
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_SPEC_NSEL").get(langId)), "WI_SPEC_NSEL");
                    }
                }
            }
        }

        /// <summary>
        /// Reports registered fields whose buffer is empty. For each defined fact key, it counts
        /// the field, resolves its NormalDeclarator, and lists the field as missing and marks its
        /// input invalid when the buffer is null or empty. The message variant depends on the
        /// missing count and the number of defined fields, with separate open-text and 3D families.
        /// For open multi and 3D questions, a multi-items fact with ControlRequiredValidation
        /// suppresses the report.
        /// </summary>
        internal void CheckRequired(QuestionStmt qstmt, string questionId, FactCollection facts, LangObj clabel)
        {
            if (IsValidationDisabled(qstmt, ValidationMode.ForwardOnly))
            {
                return;
            }

            CurrentQuestion = qstmt.Question;
            Question theQuestion = qstmt.Question;
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;
            OrderedList missing = new OrderedList();
            // Counts every defined field examined, empty or not; it selects between the _11, _1N
            // and _MN message variants.
            int numberOfDefinedMissingQuestion = 0;
            bool isOpen = false;

            foreach (string mask in facts.Keys)
            {
                if (_definedVariables.ContainsKey(mask))
                {
                    int variableid = (int)_definedVariables[mask];
                    // Counted before the emptiness test, so it reflects the number of fields
                    // rather than the number of gaps.
                    numberOfDefinedMissingQuestion++;
                    // The cast requires the declarator to be a NormalDeclarator; any other type
                    // throws InvalidCastException.
                    NormalDeclarator decl = (NormalDeclarator)qstmt.Declarators[mask];
                    // an open question is required at the time of navigating forward when coming from a condition fact where answer required is missing answer. But ignore this for expression criteria
                    isOpen = (decl.Specifiers & (Declarator.TEXT | Declarator.NUMERIC)) != 0;
                    //Should not check for required fact type in review mode for Non-open questions (SingleAnswer, SingleCubeAnswer, MultipleAnswer or loop with these question types)
                    if (!RuntimeContextProvider.CurrentContext.ReviewingManager.IsInReviewingMode || decl.IsOpen())
                    {
                        // A null or empty buffer counts as missing; a buffer of spaces is not
                        // empty by this test.
                        if (String.IsNullOrEmpty(_bufferManager.GetBuffer(decl)))
                        {
                            string label = decl.Label.get(langId);
                            // Falls back to the right-hand label when the left one is empty, so
                            // the list shows a name.
                            if (String.IsNullOrEmpty(label) && decl.LabelRight != null)
                            {
                                label = decl.LabelRight.get(langId);
                            }

                            // Missing labels are inserted with their registration id.
                            missing.InsertElement(label, variableid);
                            _renderer.MarkQuestionInvalid(decl.Ident);
                        }
                    }
                }
            }

            // isOpen is assigned on each loop iteration, so here it reflects the last defined
            // field examined.
            bool multiRequiredEnabled = false;
            // The multi-items suppression is only considered for open fields.
            if (isOpen)
            {
                if (qstmt.QuestionType == ParseTree.QuestionType.MultipleAnswer || qstmt.QuestionType == ParseTree.QuestionType.Grid3D)
                {
                    ControlMultiItemsSelectedFact multiFact = FindControlMultiFactForQuestion(qstmt, facts, questionId);
                    multiRequiredEnabled = multiFact != null && multiFact.ControlRequiredValidation;
                }
            }

            if (missing.Size() > 0 && !multiRequiredEnabled)
            {
                RaiseError(LormeniaConstants.UserErrorType.ValueRequired);
                _errorManager.SetErrorSubstitution(theQuestion, "MISSING", _formatHelper.FormatPlain(missing));
                _errorManager.SetErrorSubstitution(theQuestion, "MISSING_AND", _formatHelper.FormatAnd(missing));
                _errorManager.SetErrorSubstitution(theQuestion, "MISSING_OR", _formatHelper.FormatOr(missing));

                string messageIdText;
                string messageIdOid;
                if (clabel == null)
                {
                    // Variant choice: more than one missing among more than one defined gives _MN,
                    // and exactly one missing among several gives _1N. Anything else, meaning a
                    // single defined field, gives _11. Example: three fields with two empty pick
                    // _MN; with one empty they pick _1N.
                    if (missing.Size() > 1 && numberOfDefinedMissingQuestion > 1)
                    {
                        messageIdText = isOpen ? RuntimeContextProvider.CurrentContext.GetResource("WI_OPEN_REQUIRED_MN").get(langId) : RuntimeContextProvider.CurrentContext.GetResource("WI_REQUIRED_MN").get(langId);
                        messageIdOid = isOpen ? "WI_OPEN_REQUIRED_MN" : "WI_REQUIRED_MN";
                    }
                    else if (missing.Size() == 1 && numberOfDefinedMissingQuestion > 1)
                    {
                        messageIdText = isOpen ? RuntimeContextProvider.CurrentContext.GetResource("WI_OPEN_REQUIRED_1N").get(langId) : RuntimeContextProvider.CurrentContext.GetResource("WI_REQUIRED_1N").get(langId);
                        messageIdOid = isOpen ? "WI_OPEN_REQUIRED_1N" : "WI_REQUIRED_1N";
                    }
                    else
                    {
                        messageIdText = isOpen ? RuntimeContextProvider.CurrentContext.GetResource("WI_OPEN_REQUIRED_11").get(langId) : RuntimeContextProvider.CurrentContext.GetResource("WI_REQUIRED_11").get(langId);
                        messageIdOid = isOpen ? "WI_OPEN_REQUIRED_11" : "WI_REQUIRED_11";
                    }
                }
                else
                {
                    // For 3D columns, CTITLE holds the column label and the _3D message families
                    // are used.
                    _errorManager.SetErrorSubstitution(theQuestion, "CTITLE", clabel.get(langId));
                    if (missing.Size() > 1 && numberOfDefinedMissingQuestion > 1)
                    {
                        messageIdText = isOpen ? RuntimeContextProvider.CurrentContext.GetResource("WI_OPEN_REQUIRED_MN_3D").get(langId) : RuntimeContextProvider.CurrentContext.GetResource("WI_REQUIRED_MN_3D").get(langId);
                        messageIdOid = isOpen ? "WI_OPEN_REQUIRED_MN_3D" : "WI_REQUIRED_MN_3D";
                    }
                    else if (missing.Size() == 1 && numberOfDefinedMissingQuestion > 1)
                    {
                        messageIdText = isOpen ? RuntimeContextProvider.CurrentContext.GetResource("WI_OPEN_REQUIRED_1N_3D").get(langId) : RuntimeContextProvider.CurrentContext.GetResource("WI_REQUIRED_1N_3D").get(langId);
                        messageIdOid = isOpen ? "WI_OPEN_REQUIRED_1N_3D" : "WI_REQUIRED_1N_3D";
                    }
                    else
                    {
                        // Only the non-open single-field 3D case has a transposed variant.
                        GridLayout gl = CurrentQuestion.InputLayout as GridLayout;

                        string cmessageId = (gl != null && gl.Transposed) ? "WI_REQUIRED_11_3D_TR" : "WI_REQUIRED_11_3D";

                        messageIdText = isOpen ? RuntimeContextProvider.CurrentContext.GetResource("WI_OPEN_REQUIRED_11_3D").get(langId) : RuntimeContextProvider.CurrentContext.GetResource(cmessageId).get(langId);
                        messageIdOid = isOpen ? "WI_OPEN_REQUIRED_11_3D" : cmessageId;
                    }
                }
                // messageIdText is already the localized text; messageIdOid is the resource id
                // passed alongside it.
                _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, messageIdText), messageIdOid);
            }
        }

        /// <summary>
        /// Counts the selected items of a multi question against its multi-items fact. Control
        /// precodes are the fact keys that are also registered, and selected ones are those holding
        /// a stored value. Selecting any exclusive precode skips the count check; otherwise the
        /// fact of the first key decides.
        /// </summary>
        internal void CheckMultiItemsSelected(QuestionStmt qStatement, FactCollection facts, LangObj label)
        {
            if (!MultiItemSelectedValidationEnabled(qStatement))
            {
                return;
            }

            CurrentQuestion = qStatement.Question;

            // Exclusive precodes come from CodeSpecDependency constraints on the statement.
            var exclusivePrecodes = GetExclusivePrecodes(qStatement);
            // Intersect returns distinct keys in the order of facts, matched ignoring case.
            var controlPrecodes = facts.Keys.Cast<string>().Intersect(_definedVariables.Keys.Cast<string>(), StringComparer.OrdinalIgnoreCase).ToList();
            // Nothing registered means there is nothing on the page to count.
            if (controlPrecodes.Count == 0)
            {
                return;
            }

            var selectedPrecodes = new HashSet<string>();

            foreach (var key in controlPrecodes)
            {
                UpdateSelectedPrecodes(key, qStatement, selectedPrecodes, null);
            }

            // A selected exclusive code satisfies the question whatever the count rule says.
            if (selectedPrecodes.Intersect(exclusivePrecodes, StringComparer.OrdinalIgnoreCase).Any())
            {
                return;
            }

            // The constraint comes from the first fact in facts, not from one matched to a
            // selected key.
            var multiItemsSelectedConstraint = GetMultiItemsSelectedConstraint(facts);
            CheckMultiItemelectedConstraint(multiItemsSelectedConstraint, selectedPrecodes.Count, label, qStatement.Question);
        }

        /// <summary>
        /// Loop overload. The items are masks built from the form name and each code's maskID in
        /// calculated order; for example, form Q5 with mask ids 1 and 2 gives Q5_1 and Q5_2. Only
        /// registered masks are counted, declarators are resolved through
        /// declaratorStatementManager, and the fact passed in is the one enforced.
        /// </summary>
        internal void CheckMultiItemsSelected(QuestionStmt qStatement, ControlMultiItemsSelectedFact fact, string formName, LangObj label, DeclaratorStatementManager declaratorStatementManager)
        {
            if (!MultiItemSelectedValidationEnabled(qStatement))
            {
                return;
            }

            CurrentQuestion = qStatement.Question;
            var exclusivePrecodes = GetExclusivePrecodes(qStatement);

            // formName must name a declarator of the statement whose Domain has a Dir, or this
            // lookup fails.
            var declDir = qStatement.Declarators[formName].Domain.Dir.CalculatedOrder;
            var masks = new HashSet<string>();
            foreach (DirEnt code in declDir)
            {
                masks.Add(formName + "_" + code.maskID);
            }

            // Here the order follows the defined-variable table rather than the masks.
            var controlPrecodes = _definedVariables.Keys.Cast<string>().Intersect(masks, StringComparer.OrdinalIgnoreCase).ToList();
            if (controlPrecodes.Count == 0)
            {
                return;
            }

            var selectedFields = new HashSet<string>();
            foreach (var key in controlPrecodes)
            {
                UpdateSelectedPrecodes(key, qStatement, selectedFields, declaratorStatementManager);
            }

            if (selectedFields.Intersect(exclusivePrecodes, StringComparer.OrdinalIgnoreCase).Any())
            {
                return;
            }

            // Same reporting path as the fact-driven overload.
            CheckMultiItemelectedConstraint(fact, selectedFields.Count, label, qStatement.Question);
        }

        /// <summary>
        /// Both overloads require validation to be enabled and at least one multi-items constraint
        /// on the statement.
        /// </summary>
        private bool MultiItemSelectedValidationEnabled(QuestionStmt qStatement)
        {
            if (IsValidationDisabled(qStatement, ValidationMode.ForwardOnly))
            {
                return false;
            }
            if (qStatement.ControlMultiItemsSelectedConstraints == null || qStatement.ControlMultiItemsSelectedConstraints.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Collects the keys whose fact is true in any CodeSpecDependency constraint. Keys from
        /// several constraints merge into one set, and a statement without logical constraints
        /// yields an empty set.
        /// </summary>
        private IEnumerable<string> GetExclusivePrecodes(QuestionStmt qStatement)
        {
            var exclusivePrecodes = new HashSet<string>();
            if (qStatement.LogicalConstraints != null)
            {
                foreach (LogicalConstraint constraint in qStatement.LogicalConstraints)
                {
                    if (constraint.ConstraintRule == LogicalConstraint.ConstraintRules.CodeSpecDependency)
                    {
                        foreach (string key in constraint.Facts.Keys)
                        {
                            // The cast requires the facts of these constraints to be booleans.
                            if ((bool)constraint.Facts[key])
                            {
                                exclusivePrecodes.Add(key);
                            }
                        }
                    }
                }
            }

            return exclusivePrecodes;
        }

        /// <summary>
        /// A precode is selected when its buffer is non-empty and, for a checkbox, equals "1"
        /// exactly. Example: a checkbox holding "0" is not selected, while a non-checkbox field
        /// holding "abc" is.
        /// </summary>
        private void UpdateSelectedPrecodes(string key, QuestionStmt qStatement, HashSet<string> selectedFields, DeclaratorStatementManager declaratorStatementManager)
        {
            // Without a manager the statement's own declarators are used; with one, loop
            // declarators are looked up by key.
            NormalDeclarator decl = declaratorStatementManager == null 
                ? (NormalDeclarator)qStatement.Declarators[key] 
                : (NormalDeclarator)declaratorStatementManager.GetDeclFromStmt(key, qStatement);
            bool isCheckBox = (decl.Specifiers & Declarator.CHECKBOX) != 0;

            string buffer = _bufferManager.GetBuffer(decl);
            if (!String.IsNullOrEmpty(buffer))
            {
                if (!isCheckBox || buffer == "1")
                {
                    selectedFields.Add(key);
                }
            }
        }

        /// <summary>
        /// Returns the value of the first key in facts, cast to ControlMultiItemsSelectedFact, or
        /// null when facts is empty.
        /// </summary>
        private ControlMultiItemsSelectedFact GetMultiItemsSelectedConstraint(FactCollection facts)
        {
            ControlMultiItemsSelectedFact multiItemsSelectedConstraint = null;
            foreach (string key in facts.Keys)
            {
                if (_definedVariables.ContainsKey(key) ||
                    !_definedVariables.ContainsKey(key))
                {
                    multiItemsSelectedConstraint = (ControlMultiItemsSelectedFact)facts[key];
                    break;
                }
            }

            return multiItemsSelectedConstraint;
        }

        /// <summary>
        /// No fact, or a count that SelectedOK accepts, means nothing to report.
        /// </summary>
        private void CheckMultiItemelectedConstraint(ControlMultiItemsSelectedFact fact, int selected, LangObj label, Question question)
        {
            if (fact == null || fact.SelectedOK(selected))
            {
                return;
            }

            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;
            ValidateMultiSelectedAnswerCount(fact, label, question, langId, selected);
        }

        /// <summary>
        /// Picks the message for a rejected count. Zero selected under an Open answer-required rule
        /// with no Equal raises ValueRequired alone. Otherwise the rule shape decides between exact
        /// count, range, minimum and maximum. Each has a dedicated message when the bound is 1 and
        /// a _3D variant when a column label is given, and MultiItemsSelected is raised after any
        /// of them.
        /// </summary>
        private void ValidateMultiSelectedAnswerCount(ControlMultiItemsSelectedFact fact, LangObj label, Question question, int langId, int selected)
        {
            // CTITLE is set only for 3D columns, where label carries the column title.
            if (label != null)
            {
                _errorManager.SetErrorSubstitution(question, "CTITLE", label.get(langId));
            }

            if (selected == 0 && fact.AnswerRequiredType == AnswerRequiredType.Open && !fact.IsEqualSet)
            {
                GridLayout gl = CurrentQuestion.InputLayout as GridLayout;

                string cmessageId = (gl != null && gl.Transposed) ? "WI_REQUIRED_11_3D_TR" : "WI_REQUIRED_11_3D";
                // Without a column label the plain required message is used whatever the layout.
                string messageIdOid = label == null ? "WI_REQUIRED_11" : cmessageId;

                _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource(messageIdOid).get(langId)), messageIdOid);
                // Returns here, so this case raises ValueRequired rather than MultiItemsSelected.
                RaiseError(LormeniaConstants.UserErrorType.ValueRequired);
                return;
            }

            // && binds tighter than ||, so an explicit Equal, or Minimum and Maximum both set and
            // equal, counts as an exact count. Example: min 3 and max 3 report the EQUAL message
            // with EQUAL_ITEMS "3".
            if (fact.IsEqualSet || fact.IsMinimumSet && fact.IsMaximumSet && fact.Minimum == fact.Maximum)
            {
                // The Equal value wins when set; otherwise Minimum equals Maximum at this point.
                int equal = fact.IsEqualSet ? fact.Equal : fact.Minimum;
                // A bound of 1 uses the dedicated message without an EQUAL_ITEMS substitution.
                if (equal == 1)
                {
                    if (label == null)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_EQUAL_1").get(langId)), "WI_CTRL_ITEMS_SELECTED_EQUAL_1");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_EQUAL_1_3D").get(langId)), "WI_CTRL_ITEMS_SELECTED_EQUAL_1_3D");
                    }
                }
                else
                {
                    _errorManager.SetErrorSubstitution(question, "EQUAL_ITEMS", equal.ToString(CultureInfo.InvariantCulture));

                    if (label == null)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_EQUAL").get(langId)), "WI_CTRL_ITEMS_SELECTED_EQUAL");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_EQUAL_3D").get(langId)), "WI_CTRL_ITEMS_SELECTED_EQUAL_3D");
                    }
                }
            }
            else if (fact.IsMinimumSet && fact.IsMaximumSet)
            {
                // Reached only with distinct bounds; for example, 2 to 4 sets MIN_ITEMS "2" and
                // MAX_ITEMS "4".
                _errorManager.SetErrorSubstitution(question, "MIN_ITEMS", fact.Minimum.ToString(CultureInfo.InvariantCulture));
                _errorManager.SetErrorSubstitution(question, "MAX_ITEMS", fact.Maximum.ToString(CultureInfo.InvariantCulture));

                if (label == null)
                {
                    _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_MINMAX").get(langId)), "WI_CTRL_ITEMS_SELECTED_MINMAX");
                }
                else
                {
                    _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_MINMAX_3D").get(langId)), "WI_CTRL_ITEMS_SELECTED_MINMAX_3D");
                }
            }
            else if (fact.IsMinimumSet)
            {
                // Same pattern as the exact case: a minimum of 1 needs no MIN_ITEMS substitution.
                if (fact.Minimum == 1)
                {
                    if (label == null)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_MIN_1").get(langId)), "WI_CTRL_ITEMS_SELECTED_MIN_1");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_MIN_1_3D").get(langId)), "WI_CTRL_ITEMS_SELECTED_MIN_1_3D");
                    }
                }
                else
                {
                    _errorManager.SetErrorSubstitution(question, "MIN_ITEMS", fact.Minimum.ToString(CultureInfo.InvariantCulture));
                    if (label == null)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_MIN").get(langId)), "WI_CTRL_ITEMS_SELECTED_MIN");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_MIN_3D").get(langId)), "WI_CTRL_ITEMS_SELECTED_MIN_3D");
                    }
                }
            }
            else if (fact.IsMaximumSet)
            {
                // A maximum of 1 likewise uses its own message without MAX_ITEMS.
                if (fact.Maximum == 1)
                {
                    if (label == null)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_MAX_1").get(langId)), "WI_CTRL_ITEMS_SELECTED_MAX_1");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_MAX_1_3D").get(langId)), "WI_CTRL_ITEMS_SELECTED_MAX_1_3D");
                    }
                }
                else
                {
                    _errorManager.SetErrorSubstitution(question, "MAX_ITEMS", fact.Maximum.ToString(CultureInfo.InvariantCulture));

                    if (label == null)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_MAX").get(langId)), "WI_CTRL_ITEMS_SELECTED_MAX");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_ITEMS_SELECTED_MAX_3D").get(langId)), "WI_CTRL_ITEMS_SELECTED_MAX_3D");
                    }
                }
            }

            // Raised after whichever message branch ran. If the fact sets none of Equal, Minimum
            // or Maximum, the error is raised with no message appended here.
            RaiseError(LormeniaConstants.UserErrorType.MultiItemsSelected);
        }

        /// <summary>
        /// Checks the sum of numeric fields against a ControlMultiSum fact. Registered fields with
        /// a non-empty buffer on a numeric declarator are summed, and the total is rounded to the
        /// scale of the first numeric constraint. FactHelper.CheckMultiSumFact then returns a
        /// status that names the violated bound and selects the message and its substituted limits.
        /// </summary>
        internal void CheckMultiSum(QuestionStmt qStatement, FactCollection facts, LangObj label)
        {
            if (IsValidationDisabled(qStatement, ValidationMode.ForwardOnly))
            {
                return;
            }

            CurrentQuestion = qStatement.Question;

            Question theQuestion = qStatement.Question;
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;

            // Stays null when no registered numeric field holds a value, and that null is what
            // CheckMultiSumFact receives.
            double? sum = null;
            string constraintKey = null;
            foreach (string key in facts.Keys)
            {
                if (_definedVariables.ContainsKey(key))
                {
                    var decl = qStatement.Declarators[key];
                    string buffer = _bufferManager.GetBuffer(decl);
                    if (!String.IsNullOrEmpty(buffer) && decl.IsNumeric())
                    {
                        try
                        {
                            // Set to 0 before parsing, so a field whose text fails to parse still
                            // turns a null sum into 0.
                            if (!sum.HasValue)
                            {
                                sum = 0;
                            }
                            // we need to parse with "en-US" as buffer is stored as culture invariant 
                            sum += double.Parse(buffer, CultureInfo.GetCultureInfo("en-US"));
                        }
                        catch (FormatException)// invalid user input, errors already handled elsewhere
                        { }
                        catch (OverflowException)// invalid user input, errors already handled elsewhere
                        { }
                    }

                    // Assigned for every registered key, numeric or not, so the fact of the last
                    // registered key is the one checked.
                    constraintKey = key;
                }
            }

            // Scale comes from the first NumFact of the first NumConstraint; without numeric
            // constraints the sum is rounded to a whole number.
            var scale = 0;
            if (qStatement.NumConstraints != null && qStatement.NumConstraints.Count > 0)
            {
                var numEnumerator = qStatement.NumConstraints.GetEnumerator();
                if (numEnumerator.MoveNext())
                {
                    var firstConstraint = (NumConstraint)numEnumerator.Current;
                    if (firstConstraint != null && firstConstraint.Facts != null && firstConstraint.Facts.Count > 0)
                    {
                        var numFactEnumerator = firstConstraint.Facts.GetEnumerator();
                        NumFact firstNumFact = null;
                        if (numFactEnumerator.MoveNext() && numFactEnumerator.Current != null)
                        {
                            firstNumFact = (NumFact)((DictionaryEntry)numFactEnumerator.Current).Value;
                        }

                        if (firstNumFact != null)
                        {
                            scale = firstNumFact.Scale;
                        }
                    }
                }
            }

            if (sum != null)
            {
                // Math.Round uses banker's rounding by default. With scale 2, 0.1 + 0.2
                // (0.30000000000000004) becomes 0.3, so floating-point noise does not upset an
                // equality rule.
                sum = Math.Round(sum.Value, scale);
            }

            // No registered key means there is no fact to check.
            if (!String.IsNullOrEmpty(constraintKey))
            {
                ControlMultiSumFact fact = (ControlMultiSumFact)facts[constraintKey];
                // The cast requires the fact under constraintKey to be a ControlMultiSumFact.
                MultiSumFactStatus factCheckStatus = FactHelper.CheckMultiSumFact(fact, sum);

                if (factCheckStatus != MultiSumFactStatus.Correct)
                {
                    if (label != null)
                    {
                        _errorManager.SetErrorSubstitution(theQuestion, "CTITLE", label.get(langId));
                    }

                    // Bounds are shown with the question's input prefix and suffix and invariant
                    // number formatting; for example, prefix "$" and 100 give "$100".
                    Func<double, string> prettyPrint = (val) =>
                    {
                        return theQuestion.InputPrefix + val.ToString(CultureInfo.InvariantCulture) + theQuestion.InputSuffix;
                    };

                    if (factCheckStatus == MultiSumFactStatus.MustEqual)
                    {
                        // Each status sets only the substitutions its message uses.
                        _errorManager.SetErrorSubstitution(theQuestion, "EQUAL_SUM", prettyPrint(fact.Equal));

                        if (label == null)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_SUM_EQUAL").get(langId)), "WI_CTRL_SUM_EQUAL");
                        }
                        else
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_SUM_EQUAL_3D").get(langId)), "WI_CTRL_SUM_EQUAL_3D");
                        }
                    }
                    else if (factCheckStatus == MultiSumFactStatus.MustBeBetween)
                    {
                        _errorManager.SetErrorSubstitution(theQuestion, "MIN_SUM", prettyPrint(fact.Minimum));
                        _errorManager.SetErrorSubstitution(theQuestion, "MAX_SUM", prettyPrint(fact.Maximum));

                        if (label == null)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_SUM_MINMAX").get(langId)), "WI_CTRL_SUM_MINMAX");
                        }
                        else
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_SUM_MINMAX_3D").get(langId)), "WI_CTRL_SUM_MINMAX_3D");
                        }
                    }
                    else if (factCheckStatus == MultiSumFactStatus.MustBeAtLeast)
                    {
                        _errorManager.SetErrorSubstitution(theQuestion, "MIN_SUM", prettyPrint(fact.Minimum));

                        if (label == null)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_SUM_MIN").get(langId)), "WI_CTRL_SUM_MIN");
                        }
                        else
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_SUM_MIN_3D").get(langId)), "WI_CTRL_SUM_MIN_3D");
                        }
                    }
                    else if (factCheckStatus == MultiSumFactStatus.MustBeAtMost)
                    {
                        _errorManager.SetErrorSubstitution(theQuestion, "MAX_SUM", prettyPrint(fact.Maximum));

                        if (label == null)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_SUM_MAX").get(langId)), "WI_CTRL_SUM_MAX");
                        }
                        else
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CTRL_SUM_MAX_3D").get(langId)), "WI_CTRL_SUM_MAX_3D");
                        }
                    }

                    // Raised once for any status other than Correct, after the message.
                    RaiseError(LormeniaConstants.UserErrorType.MultiSum);
                }
            }
        }

        /// <summary>
        /// Checks text lengths against SizeFact facts. Each registered field's buffer goes to
        /// FactHelper.CheckSizeFact, and a failing field is listed and flagged with SetNoStore.
        /// </summary>
        internal void CheckSize(QuestionStmt qstmt, FactCollection facts, LangObj clabel)
        {
            CurrentQuestion = qstmt.Question;
            Question theQuestion = qstmt.Question;
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;
            // MAX_SIZE uses the width of the last registered fact, so every listed field shares
            // one limit in the message.
            int fieldWidth = 0;
            // Counts the defined text fields for the variant choice, as CheckRequired does.
            int numberOfDefinedText = 0;
            OrderedList tooLong = new OrderedList();
            foreach (string mask in facts.Keys)
            {
                if (_definedVariables.ContainsKey(mask))
                {
                    int variableid = (int)_definedVariables[mask];
                    numberOfDefinedText++;
                    Declarator decl = qstmt.Declarators[mask];
                    string buffer = _bufferManager.GetBuffer(decl);
                    fieldWidth = ((SizeFact)facts[mask]).FieldWidth;

                    if (FactHelper.CheckSizeFact((SizeFact)facts[mask], buffer) == false)
                    {
                        tooLong.InsertElement(decl.Label.get(langId), variableid);
                        // The over-long buffer is flagged with SetNoStore on the buffer manager.
                        _bufferManager.SetNoStore(decl);
                    }
                }
            }

            if (tooLong.Size() > 0)
            {
                _errorManager.SetErrorSubstitution(theQuestion, "TOO_LONG", _formatHelper.FormatPlain(tooLong));
                _errorManager.SetErrorSubstitution(theQuestion, "TOO_LONG_AND", _formatHelper.FormatAnd(tooLong));
                _errorManager.SetErrorSubstitution(theQuestion, "MAX_SIZE", fieldWidth.ToString(CultureInfo.InvariantCulture));
                RaiseError(LormeniaConstants.UserErrorType.FieldSize);
                if (clabel == null)
                {
                    // Same _MN/_1N/_11 selection as CheckRequired, driven by tooLong and the
                    // defined count.
                    if (tooLong.Size() > 1 && numberOfDefinedText > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_TOO_LONG_MN").get(langId)), "WI_TOO_LONG_MN");
                    }
                    else if (tooLong.Size() == 1 && numberOfDefinedText > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_TOO_LONG_1N").get(langId)), "WI_TOO_LONG_1N");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_TOO_LONG_11").get(langId)), "WI_TOO_LONG_11");
                    }
                }
                else
                {
                    _errorManager.SetErrorSubstitution(theQuestion, "CTITLE", clabel.get(langId));
                    if (tooLong.Size() > 1 && numberOfDefinedText > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_TOO_LONG_MN_3D").get(langId)), "WI_TOO_LONG_MN_3D");
                    }
                    else if (tooLong.Size() == 1 && numberOfDefinedText > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_TOO_LONG_1N_3D").get(langId)), "WI_TOO_LONG_1N_3D");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_TOO_LONG_11_3D").get(langId)), "WI_TOO_LONG_11_3D");
                    }
                }
            }
        }

        /// <summary>
        /// Validation when moving back. Capture-order questions are skipped, and only values that
        /// are not integers or lie outside 1..facts.Count are reported; gaps and duplicates are not
        /// checked in this direction.
        /// </summary>
        private void CheckRankingGoingBack(ICollection<string> precodesToCheck, Question question, QuestionStmt qstmt, LangObj clabel,FactCollection facts, ControlMultiItemsSelectedFact selectedFact, int langId)
        {
            // The first fact key with a declarator supplies the specifiers for the capture-order
            // test and for the substitutions.
            var declaratorInFacts = GetFirstDeclaratorFromFacts(qstmt, facts);
            if (IsCaptureOrder(declaratorInFacts.Specifiers))
            {
                return;
            }

            // The count passed to the substitutions is the number of registered precodes.
            if (DisplayErrorForRankingGoingBack(precodesToCheck, qstmt, facts))
            {
                SetErrorSubstitution(qstmt, langId, selectedFact, question, declaratorInFacts, precodesToCheck.Count());
                HandleRankError(qstmt, facts, clabel, question, langId);
            }
        }

        /// <summary>
        /// Returns true at the first non-empty buffer that is not an integer or lies outside
        /// 1..facts.Count. Example with four facts: "5" and "0" fail, "3" passes, and an empty
        /// buffer is ignored.
        /// </summary>
        private bool DisplayErrorForRankingGoingBack(IEnumerable<string> precodesToCheck, QuestionStmt qstmt, FactCollection facts)
        {
            // The upper bound is the total number of facts, registered or not.
            int factsSize = facts.Count;
            foreach (var key in precodesToCheck)
            {
                string buffer = _bufferManager.GetBuffer(qstmt.Declarators[key]);
                if (!String.IsNullOrEmpty(buffer))
                {
                    if (!StringHelper.IsInteger(buffer))
                    {
                        return true;
                    }

                    var buiferValue = Int32.Parse(buffer, NumberFormat.NumberFormatInfo);
                    if (buiferValue <= 0 || buiferValue > factsSize)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Validates a ranking question in both directions, and moving back defers to
        /// CheckRankingGoingBack. Moving forward, each registered precode must be empty or a
        /// positive integer, the number of ranks must satisfy the multi-items fact, and the ranks
        /// given must run exactly from 1 to n. Capture-order questions compute substitutions but
        /// never report an error.
        /// </summary>
        internal void CheckRanking(QuestionStmt qstmt, string questionId, FactCollection facts, LangObj clabel)
        {
            if (IsValidationDisabled(qstmt, ValidationMode.ForwardAndBack))
            {
                return;
            }

            CurrentQuestion = qstmt.Question;
            Question question = qstmt.Question;
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;

            // May be null; SelectedOK is only consulted when a fact exists.
            var selectedFact = FindControlMultiFactForQuestion(qstmt, facts, questionId);

            ArrayList ranks = new ArrayList();
            int numberOfDefinedRanks = 0;
            bool checkFail = false;
            int numberSelected = 0;
            // Registered fact keys compared ignoring case; when none are registered there is
            // nothing to rank.
            ICollection<string> precodesToCheck = facts.Keys.Cast<string>().Intersect(_definedVariables.Keys.Cast<string>(), StringComparer.OrdinalIgnoreCase).ToList();
            if (precodesToCheck.Count() == 0)
            {
                return;
            }

            if (!_requestInfo.Forward)
            {
                CheckRankingGoingBack(precodesToCheck, question, qstmt, clabel, facts, selectedFact, langId);
                return;
            }

            foreach (string key in precodesToCheck)
            {
                numberOfDefinedRanks++;

                // A missing buffer is treated as empty text.
                string buffer = _bufferManager.GetBuffer(qstmt.Declarators[key]) ?? "";

                if (StringHelper.IsInteger(buffer))
                {
                    int rank = Int32.Parse(buffer, NumberFormat.NumberFormatInfo);
                    // Zero or a negative rank fails, and every other integer is recorded as a
                    // selected rank.
                    if (rank <= 0)
                    {
                        checkFail = true;
                    }
                    else if (rank > 0)
                    {
                        ranks.Add(rank);
                        numberSelected++;
                    }
                }
                else
                {
                    // Non-integer buffers are flagged with SetNoStore whether empty or not, but
                    // only non-empty text fails the check.
                    _bufferManager.SetNoStore(qstmt.Declarators[key]);
                    if (!String.IsNullOrEmpty(buffer))
                    {
                        checkFail = true;
                    }
                }
            }

            // Applies the selection-count rule to the number of positive ranks.
            if (selectedFact != null && !selectedFact.SelectedOK(numberSelected))
            {
                checkFail = true;
            }

            var declaratorInFacts = GetFirstDeclaratorFromFacts(qstmt, facts);
            // Substitutions are set before the order test even when no error follows; the count
            // passed is the number of registered precodes.
            SetErrorSubstitution(qstmt, langId, selectedFact, question, declaratorInFacts, numberOfDefinedRanks);

            if (!checkFail)
            {
                // After sorting, position i must hold rank i + 1. Example: 2,1,3 sorts to 1,2,3
                // and passes; 1,3 fails at the second slot; 1,1 fails because the second slot
                // holds 1.
                ranks.Sort();
                for (int i = 0; i < ranks.Count; i++)
                {
                    if ((int)ranks[i] != i + 1)
                    {
                        checkFail = true;
                        break;
                    }
                }
            }

            // Capture-order declarators never report a rank error.
            if (checkFail && !(IsCaptureOrder(declaratorInFacts.Specifiers)))
            {
                HandleRankError(qstmt, facts, clabel, question, langId);
            }
        }

        /// <summary>
        /// Fills RANK_MIN and RANK_MAX. For RANKING declarators both are quoted domain member
        /// labels: the first member and member count - 1. For other declarators RANK_MIN is "1",
        /// and RANK_MAX is the fact's Equal, else its Maximum, else count. Example: count 5 with
        /// Maximum 3 gives RANK_MAX "3".
        /// </summary>
        private void SetErrorSubstitution(QuestionStmt qstmt, int langId, ControlMultiItemsSelectedFact selectedFact, Question question, Declarator decl, int count)
        {
            if ((decl.Specifiers & Declarator.RANKING) != 0)
            {
                // More ranks than domain members cannot be labelled, so a UserCodeException
                // carrying a runtime ScriptError for the question is thrown instead.
                if (count > decl.Domain.Members.Count)
                {
                    var inner = new UserCodeException(ExceptionResourceReader.GetExceptionText("EXECUTOR_RANK_ERROR"), null, qstmt.Question?.Id);
                    inner.ScriptError = new ScriptError(inner.Message, -1, -1, null, inner.NodeId, ScriptTypes.ClientModel, null, ScriptErrorTypes.RuntimeError);
                    throw inner;
                }

                _errorManager.SetErrorSubstitution(question, "RANK_MIN", _renderer.QuoteBegin + QuestionStmtExtension.extractLabel(decl.Domain.Members[0]).get(langId) + _renderer.QuoteEnd);
                // With a count of zero, RANK_MAX is left unset.
                if (count > 0)
                {
                    _errorManager.SetErrorSubstitution(question, "RANK_MAX", _renderer.QuoteBegin + QuestionStmtExtension.extractLabel(decl.Domain.Members[count - 1]).get(langId) + _renderer.QuoteEnd);
                }
            }
            else
            {
                _errorManager.SetErrorSubstitution(question, "RANK_MIN", "1");
                // Without a maximum or equal rule, the count itself is the top rank.
                if(selectedFact == null || (!selectedFact.IsMaximumSet && !selectedFact.IsEqualSet))
                {
                    _errorManager.SetErrorSubstitution(question, "RANK_MAX", string.Empty + count);
                    return;
                }
                int maximum = selectedFact.IsEqualSet ? selectedFact.Equal : selectedFact.Maximum;
                _errorManager.SetErrorSubstitution(question, "RANK_MAX", string.Empty + maximum);
            }
        }

        /// <summary>
        /// Flags every declarator found for the facts with SetNoStore, not only the bad ones. It
        /// then raises RankError and appends the consecutive-ranks message, in its 3D form with
        /// CTITLE when a column label is given.
        /// </summary>
        private void HandleRankError(QuestionStmt qstmt, FactCollection facts, LangObj clabel, Question question, int langId)
        {
            foreach (string key in facts.Keys)
            {
                Declarator decl = qstmt.Declarators[key];
                if (decl != null)
                {
                    _bufferManager.SetNoStore(decl);
                }
            }

            RaiseError(LormeniaConstants.UserErrorType.RankError);

            if (clabel == null)
            {
                _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CONSECUTIVE").get(langId)), "WI_CONSECUTIVE");
            }
            else
            {
                _errorManager.SetErrorSubstitution(question, "CTITLE", clabel.get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId));
                _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_CONSECUTIVE_3D").get(langId)), "WI_CONSECUTIVE_3D");
            }
        }

        /// <summary>
        /// Returns the declarator of the first fact key that resolves on the statement, or null
        /// when none resolves or facts is empty.
        /// </summary>
        private static Declarator GetFirstDeclaratorFromFacts(QuestionStmt qstmt, FactCollection facts)
        {
            Declarator declaratorInFacts = null;
            foreach (string key in facts.Keys)
            {
                declaratorInFacts = qstmt.Declarators[key];
                if (declaratorInFacts != null)
                {
                    break;
                }
            }

            return declaratorInFacts;
        }

        /// <summary>
        /// True only when all bits of CAPTUREORDER are present in the specifiers.
        /// </summary>
        private bool IsCaptureOrder(int specifiers)
        {
            return (specifiers & Declarator.CAPTUREORDER) == Declarator.CAPTUREORDER;
        }

        /// <summary>
        /// Checks text fields against XssSafeFact rules through FactHelper.CheckXssSafeFact,
        /// listing failing fields and flagging their buffers. Only the question mask can skip it;
        /// review mode and navigation direction are not tested here.
        /// </summary>
        internal void CheckXssSafe(QuestionStmt qstmt, FactCollection facts, LangObj clabel)
        {
            if (qstmt.QuestionMaskId != 0 && !_scriptCodeHelper.EvalCondition(qstmt.QuestionMaskId))
            {
                return;
            }

            CurrentQuestion = qstmt.Question;
            Question theQuestion = qstmt.Question;
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;
            // Holds the labels of the fields rejected by the check.
            OrderedList tooLong = new OrderedList();
            int numberOfDefinedText = 0;
            foreach (string mask in facts.Keys)
            {
                if (_definedVariables.ContainsKey(mask))
                {
                    int variableid = (int)_definedVariables[mask];
                    numberOfDefinedText++;

                    XssSafeFact xssSafeFact = (XssSafeFact)facts[mask];
                    Declarator decl = qstmt.Declarators[mask];
                    string buffer = _bufferManager.GetBuffer(decl);

                    if (!FactHelper.CheckXssSafeFact(xssSafeFact, buffer))
                    {
                        // Uses the fact's label when the declarator has none.
                        tooLong.InsertElement(decl.Label != null ? decl.Label.get(langId) : xssSafeFact.Label.get(langId), variableid);
                        _bufferManager.SetNoStore(decl);
                    }
                }
            }

            if (tooLong.Size() > 0)
            {
                _errorManager.SetErrorSubstitution(theQuestion, "XSS_SAFE_ERRORS", _formatHelper.FormatPlain(tooLong));
                _errorManager.SetErrorSubstitution(theQuestion, "XSS_SAFE_ERRORS_AND", _formatHelper.FormatAnd(tooLong));
                RaiseError(LormeniaConstants.UserErrorType.XssSafeCheck);
                if (clabel == null)
                {
                    // Same _MN/_1N/_11 selection as the other list-based checks.
                    if (tooLong.Size() > 1 && numberOfDefinedText > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_XSS_SAFE_ERROR_MN").get(langId)), "WI_XSS_SAFE_ERROR_MN");
                    }
                    else if (tooLong.Size() == 1 && numberOfDefinedText > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_XSS_SAFE_ERROR_1N").get(langId)), "WI_XSS_SAFE_ERROR_1N");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_XSS_SAFE_ERROR_11").get(langId)), "WI_XSS_SAFE_ERROR_11");
                    }
                }
                else
                {
                    _errorManager.SetErrorSubstitution(theQuestion, "CTITLE", clabel.get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId));
                    if (tooLong.Size() > 1 && numberOfDefinedText > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_XSS_SAFE_ERROR_MN_3D").get(langId)), "WI_XSS_SAFE_ERROR_MN_3D");
                    }
                    else if (tooLong.Size() == 1 && numberOfDefinedText > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_XSS_SAFE_ERROR_1N_3D").get(langId)), "WI_XSS_SAFE_ERROR_1N_3D");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_XSS_SAFE_ERROR_11_3D").get(langId)), "WI_XSS_SAFE_ERROR_11_3D");
                    }
                }
            }
        }

        /// <summary>
        /// Checks date fields with FactHelper.CheckDateFact. Empty answers and invalid dates are
        /// both flagged with SetNoStore, but only invalid ones are listed. Flagging happens before
        /// ExecuteCheckAndValidateAction, so buffers are flagged even when the report is suppressed
        /// for a dynamic callback.
        /// </summary>
        internal void CheckDate(QuestionStmt qstmt, FactCollection facts, LangObj clabel)
        {
            if (RuntimeContextProvider.CurrentContext.ReviewingManager.IsInReviewingMode)
            {
                return;
            }

            CurrentQuestion = qstmt.Question;

            Question theQuestion = qstmt.Question;
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;
            OrderedList invalidDate = new OrderedList();
            // Counts every registered date field, valid or not, for the variant choice.
            int numberOfInvalidDateQuestion = 0;
            foreach (string mask in facts.Keys)
            {
                if (_definedVariables.ContainsKey(mask))
                {
                    int variableid = (int)_definedVariables[mask];
                    numberOfInvalidDateQuestion++;
                    DateFact dateFact = (DateFact)facts[mask];
                    Declarator decl = qstmt.Declarators[mask];
                    string buffer = _bufferManager.GetBuffer(decl);
                    DateFactStatus dateStatus = FactHelper.CheckDateFact(dateFact, buffer);
                    if (dateStatus == DateFactStatus.EmptyResponse)
                    {
                        _bufferManager.SetNoStore(decl);
                    }
                    else if (dateStatus == DateFactStatus.Invalid)
                    {
                        invalidDate.InsertElement(decl.Label.get(langId), variableid);
                        _bufferManager.SetNoStore(decl);
                    }
                }
            }

            if (!ExecuteCheckAndValidateAction(theQuestion.Id))
            {
                return;
            }

            if (invalidDate.Size() > 0)
            {
                _errorManager.SetErrorSubstitution(theQuestion, "DATE_ERRORS", _formatHelper.FormatPlain(invalidDate));
                _errorManager.SetErrorSubstitution(theQuestion, "DATE_ERRORS_AND", _formatHelper.FormatAnd(invalidDate));
                RaiseError(LormeniaConstants.UserErrorType.DateError);
                // A message is appended only without a column label; with one, only the
                // substitutions and the raised error remain.
                if (clabel == null)
                {
                    if (invalidDate.Size() > 1 && numberOfInvalidDateQuestion > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_DATE_ERROR_MN").get(langId)), "WI_DATE_ERROR_MN");
                    }
                    else if (invalidDate.Size() == 1 && numberOfInvalidDateQuestion > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_DATE_ERROR_1N").get(langId)), "WI_DATE_ERROR_1N");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_DATE_ERROR_11").get(langId)), "WI_DATE_ERROR_11");
                    }
                }
            }
        }

        /// <summary>
        /// Checks e-mail fields with FactHelper.CheckEmailOpenFact in the same flow as CheckDate.
        /// Empty and invalid values are flagged, invalid ones are listed,
        /// ExecuteCheckAndValidateAction gates the report, and a message is appended only when no
        /// column label is given.
        /// </summary>
        internal void CheckEmailOpen(QuestionStmt questionStmt, FactCollection facts, LangObj columnLabel)
        {
            if (RuntimeContextProvider.CurrentContext.ReviewingManager.IsInReviewingMode)
            {
                return;
            }

            CurrentQuestion = questionStmt.Question;
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;

            OrderedList invalidEmail = new OrderedList();

            foreach (string key in facts.Keys)
            {
                if (_definedVariables.ContainsKey(key))
                {
                    EmailOpenCheckFact emailOpenFact = (EmailOpenCheckFact)facts[key];
                    Declarator decl = questionStmt.Declarators[key];
                    string buffer = _bufferManager.GetBuffer(decl);
                    EmailOpenCheckFactStatus emailReposonseStatus = FactHelper.CheckEmailOpenFact(emailOpenFact, buffer);
                    switch (emailReposonseStatus)
                    {
                        case EmailOpenCheckFactStatus.EmptyResponse:
                            _bufferManager.SetNoStore(decl);
                            break;
                        case EmailOpenCheckFactStatus.Invalid:
                            // The registration id accompanies the label in the list.
                            var conditionId = (int)_definedVariables[key];
                            invalidEmail.InsertElement(decl.Label.get(langId), conditionId);
                            _bufferManager.SetNoStore(decl);
                            break;
                        default:
                            break;
                    }
                }
            }

            if (!ExecuteCheckAndValidateAction(CurrentQuestion.Id))
            {
                return;
            }

            // Nothing invalid means no error, even when fields were empty.
            if (invalidEmail.Size() == 0)
            { 
                return;
            }

            _errorManager.SetErrorSubstitution(CurrentQuestion, "EMAIL_ERRORS", _formatHelper.FormatPlain(invalidEmail));
            _errorManager.SetErrorSubstitution(CurrentQuestion, "EMAIl_ERRORS_AND", _formatHelper.FormatAnd(invalidEmail));
            RaiseError(LormeniaConstants.UserErrorType.EmailOpenError);

            if (columnLabel == null)
            {
                _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_EMAIL_OPEN_ERROR").get(langId)), "WI_EMAIL_OPEN_ERROR");
            }
        }

        /// <summary>
        /// Validates new passwords for panelists through IPasswordValidationService, and is skipped
        /// in in-memory and ScriptValidation modes. Buffers that DataHashUtility reports as hashed
        /// are not sent to the service. The message id and its single substitution come from the
        /// service's error resources for the failure.
        /// </summary>
        internal void CheckPassword(QuestionStmt qstmt, FactCollection facts, LangObj clabel)
        {
            if (IsValidationDisabled(qstmt, ValidationMode.ForwardOnly))
            {
                return;
            }

            if (DatabaseProviderMode.Instance.IsInMemoryMode(RuntimeContextProvider.CurrentContext.RequestInfo.SurveyExecutionMode) ||
                RuntimeContextProvider.CurrentContext.RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.ScriptValidation)
            {
                return;
            }
            CurrentQuestion = qstmt.Question;
            Question theQuestion = qstmt.Question;
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;
            OrderedList failedValidation = new OrderedList();
            string messageId = string.Empty;
            string messageArgKey = string.Empty;
            string messageArgValue = string.Empty;

            // Looked up once per call; a null panelist makes every validation below pass.
            var panelist = GetPanelist();

            foreach (string mask in facts.Keys)
            {
                if (_definedVariables.ContainsKey(mask))
                {
                    int variableid = (int)_definedVariables[mask];
                    Declarator decl = qstmt.Declarators[mask];
                    string buffer = _bufferManager.GetBuffer(decl);

                    if (!DataHashUtility.IsHashed(buffer, DataHashUtility.HashAlgorithms.MD5, DataHashUtility.HashAlgorithms.SHA512))
                    {
                        // Each call returns a new list, so after the loop failedValidation holds
                        // the result of the last field validated.
                        failedValidation = ValidateAndReturnErrorIfFail(langId, buffer, ref messageId, ref messageArgKey,
                            ref messageArgValue, variableid, decl, panelist);
                    }

                }
            }

            if (failedValidation.Size() > 0)
            {
                // messageId was filled through the ref parameters by the failing call.
                var errorMessage = RuntimeContextProvider.CurrentContext.GetResource(messageId).get(langId);

                // The substitution is set only when the service supplied a value.
                if (!string.IsNullOrEmpty(messageArgValue))
                {
                    _errorManager.SetErrorSubstitution(theQuestion, messageArgKey, messageArgValue);
                }

                RaiseError(LormeniaConstants.UserErrorType.PasswordValidationError);

                _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, errorMessage), messageId);
            }
        }

        /// <summary>
        /// Resolves the panelist whose password is checked. When a community panel id is set, only
        /// a community panelist is looked up, by numeric panelist id in the main database.
        /// Otherwise the project id and response id are used, in the test or main database. Returns
        /// null when no lookup key is available.
        /// </summary>
        private static Panelist GetPanelist()
        {
            string panelId = string.Empty;
            int responseId = -1;
            LormeniaConstants.DatabaseType databaseType = LormeniaConstants.DatabaseType.Main;

            if (!string.IsNullOrEmpty(RuntimeContextProvider.CurrentContext.CommunityPanelId))
            {
                if (RuntimeContextProvider.CurrentContext.IsCommunityPanelist)
                {
                    // int.Parse throws FormatException when the panelist id is not numeric.
                    responseId = int.Parse(RuntimeContextProvider.CurrentContext.Respondent.CommunityPanelistId, CultureInfo.InvariantCulture);
                    panelId = RuntimeContextProvider.CurrentContext.CommunityPanelId;
                }
            }
            else
            {
                panelId = RuntimeContextProvider.CurrentContext.RequestInfo.ProjectId;
                responseId = RuntimeContextProvider.CurrentContext.ResponseSet.ResponseId;
                databaseType = RuntimeContextProvider.CurrentContext.RequestInfo.IsTest ? LormeniaConstants.DatabaseType.Test : LormeniaConstants.DatabaseType.Main;
            }

            Panelist panelist = null;
            // responseId stays -1 for a community panel respondent who is not a panelist, which
            // skips the lookup.
            if (!string.IsNullOrEmpty(panelId) && responseId != -1)
            {
                panelist = ServiceLocator.Locator.GetService<IPanelService>().GetPanelist(responseId, panelId, databaseType, false);
            }

            // Outside community panels, an unnamed panelist takes its name from the "username"
            // form value.
            if (panelist != null && string.IsNullOrEmpty(panelist.Name) && string.IsNullOrEmpty(RuntimeContextProvider.CurrentContext.CommunityPanelId))
            {
                panelist.Name = RuntimeContextProvider.CurrentContext.f("username").ToString();
            }

            return panelist;
        }

        /// <summary>
        /// Returns an empty list when panelist is null or the service accepts the password. A
        /// PasswordValidationException yields a one-entry list with the field label, and the
        /// service's resource triple fills messageId, messageArgKey and messageArgValue in that
        /// order.
        /// </summary>
        private static OrderedList ValidateAndReturnErrorIfFail(int langId, string password, ref string messageId, ref string messageArgKey, ref string messageArgValue, int idx, Declarator decl, Panelist panelist)
        {
            OrderedList failedValidation = new OrderedList();

            if (panelist != null)
            {
                IPasswordValidationService passwordValidationService = ServiceLocator.Locator.GetService<IPasswordValidationService>();

                var databaseType = LormeniaConstants.DatabaseType.Main;

                // The test database is used only outside community panels and for test requests.
                if (string.IsNullOrEmpty(RuntimeContextProvider.CurrentContext.CommunityPanelId) && !RuntimeContextProvider.CurrentContext.IsCommunityPanelist)
                {
                    databaseType = RuntimeContextProvider.CurrentContext.RequestInfo.IsTest ? LormeniaConstants.DatabaseType.Test : LormeniaConstants.DatabaseType.Main;
                }

                try
                {
                    // Two arguments are passed as null; the salt, response id and panel id come
                    // from the panelist.
                    passwordValidationService.ValidateNewPassword(
                        panelist.Name,
                        null,
                        password,
                        panelist.PasswordSalt,
                        null,
                        panelist.ResponseId,
                        SecurityConstants.UserType.Panelist,
                        panelist.PanelId,
                        databaseType);
                }
                catch (PasswordValidationException e)
                {
                    failedValidation.InsertElement(decl.Label.get(langId), idx);

                    var resources = passwordValidationService.GetPasswordErrorResourceText(e, "WI", panelist.PanelId, SecurityConstants.UserType.Panelist);

                    messageId = resources[0];
                    messageArgKey = resources[1];
                    messageArgValue = resources[2];
                }
            }

            return failedValidation;
        }

        /// <summary>
        /// Checks numeric fields with FactHelper.CheckNumericFact and reports three lists
        /// independently: fields with status Wellformed under NUMERIC_ERRORS, precision errors and
        /// scale errors. One call can therefore raise up to three error types. Each type picks its
        /// own _MN/_1N/_11 variant against the number of registered fields.
        /// </summary>
        internal void CheckNumeric(QuestionStmt qstmt, FactCollection facts, LangObj clabel)
        {
            if (RuntimeContextProvider.CurrentContext.ReviewingManager.IsInReviewingMode)
            {
                return;
            }

            CurrentQuestion = qstmt.Question;
            Question theQuestion = qstmt.Question;
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;
            OrderedList invalid = new OrderedList();
            OrderedList precisionError = new OrderedList();
            OrderedList scaleError = new OrderedList();
            int numberOfInvalidNumeric = 0;
            // Ends as the last registered fact; the PRECISION and SCALE substitutions are read
            // from it.
            NumFact numFact = null;

            foreach (string key in facts.Keys)
            {
                if (_definedVariables.ContainsKey(key))
                {
                    int variableid = (int)_definedVariables[key];
                    numberOfInvalidNumeric++;
                    numFact = (NumFact)facts[key];
                    Declarator decl = qstmt.Declarators[key];
                    string buffer = _bufferManager.GetBuffer(decl) ?? "";
                    NumFactStatus stat = FactHelper.CheckNumericFact(numFact, buffer);
                    // Empty answers are flagged but not listed.
                    if (stat == NumFactStatus.EmptyResponse)
                    {
                        _bufferManager.SetNoStore(decl);
                    }
                    else if (stat == NumFactStatus.Wellformed)
                    {
                        invalid.InsertElement(decl.Label.get(langId), variableid);
                        _bufferManager.SetNoStore(decl);
                    }
                    else if (stat == NumFactStatus.PrecisionError)
                    {
                        precisionError.InsertElement(decl.Label.get(langId), variableid);
                        _bufferManager.SetNoStore(decl);
                    }
                    else if (stat == NumFactStatus.ScaleError)
                    {
                        scaleError.InsertElement(decl.Label.get(langId), variableid);
                        _bufferManager.SetNoStore(decl);
                    }
                }
            }

            // Buffers are flagged before this gate, which only controls reporting.
            if (!ExecuteCheckAndValidateAction(theQuestion.Id))
            {
                return;
            }

            if (invalid.Size() > 0)
            {
                _errorManager.SetErrorSubstitution(theQuestion, "NUMERIC_ERRORS", _formatHelper.FormatPlain(invalid));
                _errorManager.SetErrorSubstitution(theQuestion, "NUMERIC_ERRORS_AND", _formatHelper.FormatAnd(invalid));
                RaiseError(LormeniaConstants.UserErrorType.Numeric);
                if (clabel == null)
                {
                    if (invalid.Size() > 1 && numberOfInvalidNumeric > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_NUMERIC_ERROR_MN").get(langId)), "WI_NUMERIC_ERROR_MN");
                    }
                    else if (invalid.Size() == 1 && numberOfInvalidNumeric > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_NUMERIC_ERROR_1N").get(langId)), "WI_NUMERIC_ERROR_1N");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_NUMERIC_ERROR_11").get(langId)), "WI_NUMERIC_ERROR_11");
                    }
                }
                else
                {
                    _errorManager.SetErrorSubstitution(theQuestion, "CTITLE", clabel.get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId));

                    if (invalid.Size() > 1 && numberOfInvalidNumeric > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_NUMERIC_ERROR_MN_3D").get(langId)), "WI_NUMERIC_ERROR_MN_3D");
                    }
                    else if (invalid.Size() == 1 && numberOfInvalidNumeric > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_NUMERIC_ERROR_1N_3D").get(langId)), "WI_NUMERIC_ERROR_1N_3D");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_NUMERIC_ERROR_3D_11").get(langId)), "WI_NUMERIC_ERROR_3D_11");
                    }
                }
            }

            // Precision and scale reports require at least one registered numeric fact.
            if (numFact != null)
            {
                if (precisionError.Size() > 0)
                {
                    _errorManager.SetErrorSubstitution(theQuestion, "PRECISION", numFact.Precision + "");
                    _errorManager.SetErrorSubstitution(theQuestion, "PRECISION_ERRORS", _formatHelper.FormatPlain(precisionError));
                    _errorManager.SetErrorSubstitution(theQuestion, "PRECISION_ERRORS_AND", _formatHelper.FormatAnd(precisionError));
                    RaiseError(LormeniaConstants.UserErrorType.NumberPrecisionError);
                    if (clabel == null)
                    {
                        if (precisionError.Size() > 1 && numberOfInvalidNumeric > 1)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_PRECISION_ERROR_MN").get(langId)), "WI_PRECISION_ERROR_MN");
                        }
                        else if (precisionError.Size() == 1 && numberOfInvalidNumeric > 1)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_PRECISION_ERROR_1N").get(langId)), "WI_PRECISION_ERROR_1N");
                        }
                        else
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_PRECISION_ERROR_11").get(langId)), "WI_PRECISION_ERROR_11");
                        }
                    }
                    else
                    {
                        _errorManager.SetErrorSubstitution(theQuestion, "CTITLE", clabel.get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId));
                        if (precisionError.Size() > 1 && numberOfInvalidNumeric > 1)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_PRECISION_ERROR_MN_3D").get(langId)), "WI_PRECISION_ERROR_MN_3D");
                        }
                        else if (precisionError.Size() == 1 && numberOfInvalidNumeric > 1)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_PRECISION_ERROR_1N_3D").get(langId)), "WI_PRECISION_ERROR_1N_3D");
                        }
                        else
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_PRECISION_ERROR_11_3D").get(langId)), "WI_PRECISION_ERROR_11_3D");
                        }
                    }
                }
                if (scaleError.Size() > 0)
                {
                    _errorManager.SetErrorSubstitution(theQuestion, "SCALE", numFact.Scale + "");
                    _errorManager.SetErrorSubstitution(theQuestion, "SCALE_ERRORS", _formatHelper.FormatPlain(scaleError));
                    _errorManager.SetErrorSubstitution(theQuestion, "SCALE_ERRORS_AND", _formatHelper.FormatAnd(scaleError));
                    RaiseError(LormeniaConstants.UserErrorType.NumberScaleError);
                    if (clabel == null)
                    {
                        if (scaleError.Size() > 1 && numberOfInvalidNumeric > 1)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_SCALE_ERROR_MN").get(langId)), "WI_SCALE_ERROR_MN");
                        }
                        else if (scaleError.Size() == 1 && numberOfInvalidNumeric > 1)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_SCALE_ERROR_1N").get(langId)), "WI_SCALE_ERROR_1N");
                        }
                        else
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_SCALE_ERROR_11").get(langId)), "WI_SCALE_ERROR_11");
                        }
                    }
                    else
                    {
                        _errorManager.SetErrorSubstitution(theQuestion, "CTITLE", clabel.get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId));
                        if (scaleError.Size() > 1 && numberOfInvalidNumeric > 1)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_SCALE_ERROR_MN_3D").get(langId)), "WI_SCALE_ERROR_MN_3D");
                        }
                        else if (scaleError.Size() == 1 && numberOfInvalidNumeric > 1)
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_SCALE_ERROR_1N_3D").get(langId)), "WI_SCALE_ERROR_1N_3D");
                        }
                        else
                        {
                            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_SCALE_ERROR_11_3D").get(langId)), "WI_SCALE_ERROR_11_3D");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks numeric values against RangeFact bounds in both navigation directions, reading
        /// each value from the runtime form via toNumber. A bound is applied only when it is valid,
        /// and it can be inclusive or exclusive. Failing fields are listed and flagged, and
        /// RANGE_MIN and RANGE_MAX come from the last registered fact.
        /// </summary>
        internal void CheckRange(QuestionStmt qstmt, FactCollection facts, LangObj clabel)
        {
            if (IsValidationDisabled(qstmt, ValidationMode.ForwardAndBack))
            {
                return;
            }

            CurrentQuestion = qstmt.Question;
            Question theQuestion = qstmt.Question;
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;
            var outOfRange = new OrderedList();
            int numberOfOutOfRangeQuestion = 0;
            RangeFact rangeFact = null;

            foreach (string key in facts.Keys)
            {
                if (_definedVariables.ContainsKey(key))
                {
                    int variableid = (int)_definedVariables[key];
                    numberOfOutOfRangeQuestion++;
                    bool fail = false;
                    rangeFact = (RangeFact)facts[key];
                    double testVal = RuntimeContextProvider.CurrentContext.GetForm(key).toNumber();
                    // An inclusive minimum fails only below Min; an exclusive one also fails at
                    // Min. Example with Min 1: inclusive accepts 1, exclusive rejects it.
                    if (rangeFact.IsMinValid)
                    {
                        if (rangeFact.MinInclusive)
                        {
                            // min > value
                            if (rangeFact.Min > testVal)
                            {
                                fail = true;
                            }
                        }
                        else if (rangeFact.Min >= testVal)
                        {
                            fail = true;
                        }
                    }
                    // Same for the maximum: with Max 10, inclusive accepts 10 and exclusive
                    // rejects it.
                    if (rangeFact.IsMaxValid)
                    {
                        if (rangeFact.MaxInclusive)
                        {
                            // value > max
                            if (testVal > rangeFact.Max)
                            {
                                fail = true;
                            }
                        }
                        else if (testVal >= rangeFact.Max)
                        {
                            fail = true;
                        }
                    }
                    if (fail)
                    {
                        outOfRange.InsertElement(qstmt.Declarators[key].Label.get(langId), variableid);
                        _bufferManager.SetNoStore(qstmt.Declarators[key]);
                    }
                }
            }

            if ((rangeFact != null) && (outOfRange.Size() > 0))
            {
                _errorManager.SetErrorSubstitution(theQuestion, "RANGE_ERRORS", _formatHelper.FormatPlain(outOfRange));
                _errorManager.SetErrorSubstitution(theQuestion, "RANGE_ERRORS_AND", _formatHelper.FormatAnd(outOfRange));
                // String concatenation formats the bounds with the current culture, unlike the
                // invariant formatting used by the count and sum checks.
                _errorManager.SetErrorSubstitution(theQuestion, "RANGE_MIN", rangeFact.Min + "");
                _errorManager.SetErrorSubstitution(theQuestion, "RANGE_MAX", rangeFact.Max + "");
                RaiseError(LormeniaConstants.UserErrorType.FieldRange);
                if (clabel == null)
                {
                    if (outOfRange.Size() > 1 && numberOfOutOfRangeQuestion > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_RANGE_ERROR_MN").get(langId)), "WI_RANGE_ERROR_MN");
                    }
                    else if (outOfRange.Size() == 1 && numberOfOutOfRangeQuestion > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_RANGE_ERROR_1N").get(langId)), "WI_RANGE_ERROR_1N");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_RANGE_ERROR_11").get(langId)), "WI_RANGE_ERROR_11");
                    }
                }
                else
                {
                    _errorManager.SetErrorSubstitution(theQuestion, "CTITLE", clabel.get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId));
                    if (outOfRange.Size() > 1 && numberOfOutOfRangeQuestion > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_RANGE_ERROR_MN_3D").get(langId)), "WI_RANGE_ERROR_MN_3D");
                    }
                    else if (outOfRange.Size() == 1 && numberOfOutOfRangeQuestion > 1)
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_RANGE_ERROR_1N_3D").get(langId)), "WI_RANGE_ERROR_1N_3D");
                    }
                    else
                    {
                        _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, _errorManager.ErrorTemplate(CurrentQuestion, RuntimeContextProvider.CurrentContext.GetResource("WI_RANGE_ERROR_11_3D").get(langId)), "WI_RANGE_ERROR_11_3D");
                    }
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set by each check before it raises an error; read by CurrentForm, RaiseError and
        /// RaiseUserError.
        /// </summary>
        public Question CurrentQuestion { get; set; }
        public string CurrentForm
        {
            get
            {
                // Precedence: a question being redone, then the 3D question id set during a
                // validation script, then the current question's id. Yields null when all three
                // are null.
                string question = RuntimeContextProvider.CurrentContext.QuestionToRedo ??
                                  CurrentGrid3DQuestionId ?? CurrentQuestion?.Id;
                return question;
            }
        }

        /// <summary>
        /// Non-null only while ExecuteValidationScript runs its fragment; its finally block clears
        /// it.
        /// </summary>
        public string CurrentGrid3DQuestionId { get; set; }

        #endregion

        #region Helper Methods
        /// <summary>
        /// Used here to gate the date, e-mail and numeric reports. Legacy dynamic-list search
        /// requests never report, dynamic callbacks report only for the triggering question, and
        /// all other requests report.
        /// </summary>
        internal bool ExecuteCheckAndValidateAction(string questionId)
        {
            if (_requestInfo.IsLegacyDynamicListSearchRequest)
            {
                return false;
            }

            // if its a dynamic search callback then we need to check if the question being searched is the same as the question being checked
            // if this is not the case then we do not run check and validate action
            return !_requestInfo.IsDynamicQuestionCallback || (questionId == _requestInfo.DynamicQuestionTrigger);
        }

        /// <summary>
        /// Runs a validation script fragment for a question or a 3D column. After the usual
        /// disablement test and the column mask test, it sets CurrentGrid3DQuestionId and
        /// CurrentQuestion so CurrentForm names the 3D question, fills CTITLE from that
        /// declarator's label, then runs the fragment. A UserCodeException passes through
        /// unchanged; other exceptions are traced and wrapped in a SurveyEngineException naming the
        /// question id.
        /// </summary>
        internal void ExecuteValidationScript(
                                        QuestionStmt qstmt,
                                        int codeFragmentId,
                                        int columnMaskId,
                                        string grid3DQuestionId)
        {
            if (IsValidationDisabled(qstmt, ValidationMode.ForwardOnly))
            {
                return;
            }

            // A column mask id of 0 means no mask, as for question masks.
            if (columnMaskId != 0 && !_scriptCodeHelper.EvalCondition(columnMaskId))
            {
                return;
            }

            CurrentGrid3DQuestionId = grid3DQuestionId;
            CurrentQuestion = qstmt.Question;

            // Resolved through CurrentForm, so a question being redone takes precedence over the
            // 3D id.
            var decl = qstmt.Declarators[CurrentForm];
            if (decl != null && decl.Label != null)
            {
                _errorManager.SetErrorSubstitution(CurrentQuestion, "CTITLE", decl.Label.get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId, true));
            }
            try
            {
                _scriptCodeHelper.RunFragment(codeFragmentId);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, e, "Exception");
                // Script errors raised as UserCodeException keep their type for callers.
                if (e is UserCodeException)
                {
                    throw;
                }
                throw new SurveyEngineException(
                    ExceptionResourceReader.GetExceptionText(
                        "EXECUTOR_ERROR_IN_VALIDATION_SCRIPT",
                        qstmt.Question.Id,
                        e.Message), e);
            }
            finally
            {
                // Cleared even on failure, so later CurrentForm reads fall back to the current
                // question.
                CurrentGrid3DQuestionId = null;
            }
        }

        /// <summary>
        /// Finds the multi-items fact with ControlRequiredValidation for a question. With one
        /// constraint, it takes the first qualifying fact in it; with several and a form name, the
        /// fact keyed by that name. Otherwise the first key in facts is located in a VarCol, whose
        /// QuestionId then keys the fact. Returns null when nothing qualifies.
        /// </summary>
        private static ControlMultiItemsSelectedFact FindControlMultiFactForQuestion(QuestionStmt qstmt, FactCollection facts, string formName)
        {
            ControlMultiItemsSelectedFact theFact = null;

            if (qstmt.ControlMultiItemsSelectedConstraints != null && qstmt.ControlMultiItemsSelectedConstraints.Count > 0)
            {
                if (qstmt.ControlMultiItemsSelectedConstraints.Count == 1)
                {
                    // All constraintrules that has been collected for this statement
                    theFact = qstmt.ControlMultiItemsSelectedConstraints.Cast<ControlMultiItemsSelectedConstraint>().First().Facts.Cast<DictionaryEntry>().Select(e => e.Value).Cast<ControlMultiItemsSelectedFact>().FirstOrDefault(f => f.ControlRequiredValidation);
                }
                else if (!string.IsNullOrEmpty(formName))
                {
                    // The current statement has generated more than one constraint rule - try find fact for current form
                    theFact = qstmt.ControlMultiItemsSelectedConstraints
                        .Cast<ControlMultiItemsSelectedConstraint>()
                        .Where(c => c.Facts != null && c.Facts.Count > 0)
                        .Select(c => (ControlMultiItemsSelectedFact)c.Facts[formName])
                        .Where(f => f != null && f.ControlRequiredValidation)
                        .FirstOrDefault();
                }
                else
                {
                    // The excution sequense is that questions upstream are evaluated first. Thus the facts relating to this question should be first.
                    if (facts == null || facts.Count == 0)
                    {
                        // Without facts there is no key to search for.
                        return null;
                    }
                    var searchKey = facts.Keys.Cast<string>().FirstOrDefault();
                    foreach (ControlMultiItemsSelectedConstraint constraint in qstmt.ControlMultiItemsSelectedConstraints)
                    {
                        if (constraint.Facts != null && constraint.Facts.Count > 0)
                        {
                            // A single-fact constraint is matched through the VarCol that declares
                            // the search key. The loop stops at the first constraint holding that
                            // VarCol's id, whether or not its fact qualifies.
                            if (constraint.Facts.Count == 1)
                            {
                                // There are more than one constraint rules - find the one with the form name
                                // for 3D questions we should get constraint here to check varCols
                                VarCol varCol = qstmt.VarCols.Cast<VarCol>().FirstOrDefault(vc => vc.Decls.GetDeclByMask(searchKey) != null);
                                if (varCol == null || !constraint.Facts.ContainsKey(varCol.QuestionId))
                                {
                                    continue;
                                }
                                ControlMultiItemsSelectedFact fact = (ControlMultiItemsSelectedFact)constraint.Facts[varCol.QuestionId];
                                if (fact != null && fact.ControlRequiredValidation)
                                {
                                    theFact = fact;
                                }
                                break;
                            }
                            else
                            {
                                // A multi-fact constraint is matched on the exact key. Each such
                                // constraint reassigns theFact, so the last one examined decides.
                                theFact = constraint.Facts.Keys.Cast<string>().Where(key => key.Equals(searchKey)).Select(key => (ControlMultiItemsSelectedFact)constraint.Facts[key]).Where(f => f.ControlRequiredValidation).FirstOrDefault();
                            }
                        }
                    }
                }
            }

            return theFact;
        }

        /// <summary>
        /// Registers a loop column's declarators when the column mask is absent (0) or true. Codes
        /// are visited in calculated order, header answers are skipped, and each ident gets the
        /// next id. Example: a first column with three codes gets 1, 2, 3, and the next column
        /// continues at 4. An ident registered again is overwritten with the new, higher id.
        /// </summary>
        internal void PreProcess(VarCol vc)
        {
            if (vc.ColumnMaskId == 0 || _scriptCodeHelper.EvalCondition(vc.ColumnMaskId))
            {
                foreach (DirEnt code in vc.Dir.CalculatedOrder)
                {
                    Declarator decl = vc.Decls[code.Index];
                    if (!decl.IsHeaderAnswer)
                    {
                        _definedVariables[decl.Ident] = ++_numberOfDefinedVariables;
                    }
                }
            }
        }

        /// <summary>
        /// TOAST renderers get their own top-level error text.
        /// </summary>
        private string GetTopErrorMessage()
        {
            var messageId = _renderer.RendererType == RendererType.TOAST ? "WI_ERROR_TOAST" : "WI_ERROR";
            return RuntimeContextProvider.CurrentContext.GetResource(messageId).get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId);
        }

        /// <summary>
        /// Clears the script helper's cache, then records the error on the current question and
        /// form with the top-level message and a flag for whether a script action is running.
        /// </summary>
        private void RaiseError(int errorType)
        {
            _scriptCodeHelper.ClearCache();
            _errorManager.RaiseError(CurrentQuestion, CurrentForm, RuntimeContextProvider.CurrentContext.Respondent.LanguageId, GetTopErrorMessage(), errorType, _scriptCodeHelper.IsInScriptAction);
        }

        /// <summary>
        /// Same as RaiseError but through ErrorManager.RaiseUserError, and callable from outside
        /// this class.
        /// </summary>
        internal void RaiseUserError(int errorType)
        {
            _scriptCodeHelper.ClearCache();
            _errorManager.RaiseUserError(CurrentQuestion, CurrentForm, RuntimeContextProvider.CurrentContext.Respondent.LanguageId, GetTopErrorMessage(), errorType, _scriptCodeHelper.IsInScriptAction);
        }

        /// <summary>
        /// Returns the live list, so holders of the reference see entries added later.
        /// </summary>
        public IList<WarningMessageSender> SuspectedUpdates { get { return _suspectedUpdates; } }

        /// <summary>
        /// Builds a new ConstraintChecker per call and returns its result unchanged. The checker's
        /// warning sender is kept only when it marks the update as suspect.
        /// </summary>
        internal string EnforceConstraints(Declarator decl, string val, ArrayList loopQualifier, ConstraintEnforcementType constraintEnforcementType, string scriptNode, SurveyInfo surveyInfo)
        {
            var constraintChecker =
                new ConstraintChecker(decl, val, loopQualifier, constraintEnforcementType, scriptNode, surveyInfo);

            var result = constraintChecker.EnforceConstraints();

            if (constraintChecker.IsSuspect)
            {
                _suspectedUpdates.Add(constraintChecker.WarningMessageSender);
            }

            return result;
        }

        /// <summary>
        /// Rejects a MaxDiff pair when both choices hold the same value. It reads both declarators'
        /// buffers; a null on either side, or differing strings, means no error. Equal values raise
        /// MaxDiff, append the message, and flag both buffers with SetNoStore. Example: buffers "3"
        /// and "3" fail, while "3" and "4" pass.
        /// </summary>
        public void CheckMaxDiff(QuestionStmt qstmt, string firstQuestionId, string secondQuestionId)
        {
            if (IsValidationDisabled(qstmt, ValidationMode.ForwardOnly))
            {
                return;
            }

            CurrentQuestion = qstmt.Question;

            var recodes = new[] { firstQuestionId, secondQuestionId }.Select(x => qstmt.Declarators[x]).ToArray();

            var values = recodes.Select(x => _bufferManager.GetBuffer(x)).ToArray();
            if (values[0] == null || values[1] == null) return;
            if (values[0] != values[1]) return;

            RaiseError(LormeniaConstants.UserErrorType.MaxDiff);
            int langId = RuntimeContextProvider.CurrentContext.Respondent.LanguageId;
            string errorMessage = RuntimeContextProvider.CurrentContext.GetResource("WI_MAXDIFF_ERROR").get(langId);
            // The message is appended as plain resource text, not wrapped by ErrorTemplate as in
            // the other checks.
            _errorManager.AppendQuestionErrorMessage(CurrentQuestion, CurrentForm, langId, errorMessage, "WI_MAXDIFF_ERROR");
            recodes.ForEach(x => _bufferManager.SetNoStore(x));
        }

        
        #endregion
    }
}
