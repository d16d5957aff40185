/*
 * Contract the interview runner works through for one session. It evaluates script fragments and
 * conditions, and expands directory entries, domains and declarators under an int mask id. It
 * reads and writes responses by declarator, with an optional ArrayList loop qualifier. It also
 * exposes the loop and declarator stacks, the respondent, the response set and the current page
 * and layout state. Many members come as overload pairs in which the shorter form leaves out the
 * mask id, loop name or loop qualifier. Through its base interfaces it also serves response reads,
 * resource messages and searchable answer lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lormenia.Extensibility.Framework;
using Tortebex;
using Tortebex.Lormenia.Core;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// IRuntimeContext is an interface into a questionnaire in session.
    /// <p />
    /// It is used by the various runner components (serializers, interpreters).
    /// Since no direct throughput is guaranteed, the single instance of this
    /// interface needs to "travel" along the various tasks that need to be
    /// performed.
    /// </summary>
    public interface IRuntimeContext : IResponseReader, IResourceMessageReader, ISearchableAnswerListProvider
    {
        /// <summary>
        /// Has a setter, unlike most members here, so whoever holds the context can replace the
        /// display context.
        /// </summary>
        DisplayContext DisplayContext { get; set; }

        /// <summary>
        /// Calls an embedded survey function.
        /// </summary>
        /// <param name="codeFragmentId">
        /// The id of the code fragment to run in the interpreter.
        /// </param>
        /// <param name="hint">
        /// A hint to use in debugging tasks.
        /// </param>
        object RunFragment(int codeFragmentId, string hint);

        /// <summary>
        /// Evaluates a condition by running the entry function with the given
        /// codeFragmentId.
        /// </summary>
        /// <remarks>
        /// Ensures that the interpreter executes in the sandbox.
        /// </remarks>
        bool EvalCondition(int codeFragmentId);

        /// <summary>
        /// Returns int?, so a loop statement may yield no state, and callers must test for null
        /// before using the number.
        /// </summary>
        int? GetLoopStmtState(LoopStmt loopStmt);

        /// <summary>
        /// Same shape as GetLoopStmtState, and also nullable.
        /// </summary>
        int? GetCalcLoopStmtState(LoopStmt loopStmt);

        /// <summary>
        /// Get-only, so the traverse mode can be read through this interface but not changed.
        /// </summary>
        TraverseModeType TraverseMode { get; }

        /// <summary>
        /// Overload without a mask id; the next one adds it.
        /// </summary>
        DirEntCollection ResolvedDirOrder(Dir dir);

        DirEntCollection ResolvedDirOrder(Dir dir, int maskId);

        /// <summary>
        /// Takes a collection and a mask id and returns the same collection type, so its result can
        /// be passed straight on to other members taking DomainMemberCollection.
        /// </summary>
        DomainMemberCollection MaskDomainMembers(DomainMemberCollection members, int maskId);

        DirEntCollection MaskDirEntCollection(DirEntCollection dirEntCollection, int maskId);

        /// <summary>
        /// _langObjArrayListOut is a ref parameter, so the callee can replace the caller's
        /// ArrayList reference. Pass a variable, not an expression, and read it again after the
        /// call.
        /// </summary>
        DirEntCollection ExpandDirCollection(DirEntCollection dirs, int maskId, TraverseOrderType order, bool dirNeedsContext, bool fromRealQuestion,
        ArrayList _langObjArrayListIn, ref ArrayList _langObjArrayListOut, string currentLoopQualifier);

        /// <summary>
        /// Takes the declarator to expand and, separately, originalDeclarator, so the two can
        /// differ.
        /// </summary>
        DeclaratorCollection ExpandDeclarator(Declarator decl, string qId, Declarator originalDeclarator);

        /// <summary>
        /// Expands 'domain' from spec referenced to an actually materialized domain
        /// member collection, given the mask applicable at run-time.
        /// </summary>
        DomainMemberCollection ExpandDomainMembers(DomainMemberCollection members, DomainType type, int maskId);
        /// <summary>
        /// Same as the three-argument overload, plus a loopName string.
        /// </summary>
        DomainMemberCollection ExpandDomainMembers(DomainMemberCollection members, DomainType type, int maskId, string loopName);

        DeclaratorCollection ExpandDeclCollection(DeclaratorCollection decls, string qId, int maskId);

        /// <summary>
        /// Read side of a cache keyed by the pair of maskId and qId; SetExprobjCollectionCache
        /// takes the same pair.
        /// </summary>
        SurveyArrayList GetExprobjCollectionCache(int maskId, string qId);

        /// <summary>
        /// Write side of the cache; reading the list back needs the same maskId and qId.
        /// </summary>
        void SetExprobjCollectionCache(int maskId, string qId, SurveyArrayList list);

        DomainMember GetExpandedMemberByName(Domain d, string name);

        SurveyInfo SurveyInfo { get; }

        int RespondentLangId { get; }

        List<string> GetSelectedAnswersOptimizedDbFormat(Declarator declarator);

        /// <summary>
        /// Form without a loop qualifier; the next overload takes one as an ArrayList.
        /// </summary>
        void SetResponse(Declarator decl, string val);

        void SetResponse(Declarator decl, ArrayList loopQualArg, string val);

        /// <summary>
        /// Returns a string rather than a bool, so the caller gets a value back and not only pass
        /// or fail.
        /// </summary>
        string EnforceConstraints(Declarator decl, string val, ArrayList loopQualifier, ConstraintEnforcementType constraintEnforcementType);

        ISet f(string ident);

        ISet f(string ident, ArrayList loopQual);

        string SetBuffer(Declarator decl, string val);

        string GetDispValue(Declarator decl);

        Declarator GetDecl(string declaratorId);

        /// <summary>
        /// The three overloads select by mask: an int maskId, a string array of precode masks, or
        /// that array plus a language id.
        /// </summary>
        string[] RetrieveExternalListContent(int maskId, int tableId);

        string[] RetrieveExternalListContent(string[] precodeMasks, int tableId);

        string[] RetrieveExternalListContent(string[] precodeMasks, int tableId, int languageId);

        /// <summary>
        /// Unlike RetrieveExternalListContent, this returns typed ExternalListAnswer items rather
        /// than strings.
        /// </summary>
        IEnumerable<ExternalListAnswer> RetrieveAnswersFromExternalList(int maskId, int tableId);

        /// <summary>
        /// Read half of a pair with SetPlaceholderText; both are keyed by an IPlaceholder.
        /// </summary>
        string GetPlaceholderText(IPlaceholder placeholder);

        void SetPlaceholderText(IPlaceholder placeholder, string text);

        LoopStack LoopStack { get; }

        /// <summary>
        /// A non-generic Stack, so popped items are object and need a cast.
        /// </summary>
        Stack DeclStack { get; }

        /// <summary>
        /// Takes no arguments and returns nothing; CurrentLoopQualifier has no setter on this
        /// interface.
        /// </summary>
        void SetCurrentLoopQualifier();

        /// <summary>
        /// Keyed by a string hash; SetExternalListDomainMembers stores under the same kind of key.
        /// </summary>
        DomainMemberCollection GetExternalListDomainMembers(string hash);

        void SetExternalListDomainMembers(string hash, DomainMemberCollection coll);

        string GetPanelResponse(string declId);

        string GetPanelRespondentValue(string respondentField);


        IRespondent Respondent { get; }

        IResponseSet ResponseSet { get; }

        /// <summary>
        /// A non-generic ArrayList, so its elements come back as object.
        /// </summary>
        ArrayList QuestionsOnCurrentPage { get; }

        /// <summary>
        /// Nullable, so callers must handle a null version.
        /// </summary>
        int? DbVersion { get; }

        /// <summary>
        /// An indexer lookup on a name that is not present throws KeyNotFoundException, so
        /// TryGetValue suits quotas that may be absent.
        /// </summary>
        Dictionary<string, Quota> QuotaCache { get; }

        Stack<InputLayout> CurrentLayouts { get; }

        InputLayout CurrentLayout { get; }
        IReviewingManager ReviewingManager { get; }
        IFormInfo RequestInfo { get; }
        /// <summary>
        /// A settable int, the same type the maskId parameters elsewhere take.
        /// </summary>
        int CurrentMask { get; set; }
        string CurrentQuestionId { get; set; }
        Question CurrentQuestionValidated { get; }
        /// <summary>
        /// Returns DateTime?, so a response without a date can come back as null.
        /// </summary>
        DateTime? GetDateResponse(Declarator decl, ArrayList loopQualArg);

        GeoPoint? GetGeolocationResponse(Declarator decl, ArrayList loopQualArg);

        string QuestionToRedo { get; set; }
        IExprObj GetForm(string ident);
        IExprObj GetForm(string ident, ArrayList loopQualifier);
        /// <summary>
        /// Lets callers test an identifier before calling GetForm.
        /// </summary>
        bool FormExists(string ident);

        string CommunityPanelId { get; }

        bool IsCommunityPanelist { get; }

        string CurrentLoopQualifier { get; }

        /// <summary>
        /// Takes a loop Declarator, whereas the IResponseSet method of the same name takes a
        /// LoopStmt.
        /// </summary>
        int GetMaxAutoIncrementValue(Declarator loopDecl, ArrayList loopContext);

        int GetNumberOfLoopIterations(Declarator loopDecl, ArrayList loopContext);

        string CatiSoundFile { get; set; }

        bool CatiAutoStartPlaying { get; set; }

        MultiSearchIndex GetMultiSearchIndex(string projectId, int languageId, Domain domain);

        QuestionStmt GetQuestionStmt(string p);

        void SetCompound(IExprObj exprObjCompound, object obj);

        void SetRespondentValue(string key, string value);

        /// <summary>
        /// Settable, so the culture can be swapped during the session.
        /// </summary>
        CultureInfo DateCultureInfo { get; set; }

        int NavigationType { get; set; }

        /// <summary>
        /// Returns IEnumerable&lt;DirEnt&gt; rather than the DirEntCollection that ResolvedDirOrder
        /// returns.
        /// </summary>
        IEnumerable<DirEnt> ResolvedDirOrderSearchableMulti(Dir dir, int maskId);

        /// <summary>
        /// Three lookups: by Declarator, by declarator id string, or by Declarator with a loop
        /// qualifier.
        /// </summary>
        string GetResponse(Declarator decl);

        string GetResponse(string declId);

        string GetResponse(Declarator decl, ArrayList loopQualArg);

        LoopStmt GetLoopStmt(string loopName);
        /// <summary>
        /// A separate settable string alongside CurrentQuestionId.
        /// </summary>
        string CurrentQuestionIdOverride { get; set; }
    }
}
