/*
 * Resolves declarator ids to question and loop statements held in a shared statement map, and at
 * runtime expands declarators, dir entries and domain members that refer to loops or external
 * lists into concrete collections. GetDecl tries the declarator dictionary first, then GetQStmt,
 * then GetLoopStmt. ExpandDecl stores each declarator it builds in
 * runtimeGeneratedDeclaratorCache, and GetDeclFromStmt reads that cache back for optimized-format
 * surveys, so those ids resolve only after an expansion has run. Every expansion result is
 * memoized in per-instance dictionaries under formatted string keys. The last region loads
 * external list content, masked by evaluating a mask fragment, and fetches selected answers for a
 * question's loop/table dependency.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ParseTreeExtension;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;

using ParseTree = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

#nullable disable

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    #region DeclaratorStatementManager class. Only for internal using

    public class DeclaratorStatementManager : ILoopStmtProvider, IDeclaratorProvider
    {
        #region Fields

        private readonly SurveyInfo surveyInfo;
        /// <summary>
        /// Statement id to statement object; lookups cast with "as", so an id bound to a statement
        /// of another kind counts as missing.
        /// </summary>
        private readonly Hashtable stmtMap;
        /// <summary>
        /// Checked first by GetDecl; this class only reads from it.
        /// </summary>
        private readonly DeclaratorDictionary declDict;
        private readonly Stack declStack;
        /// <summary>
        /// Shared by ExpandDeclCollection and ExpandDeclarator under three key shapes:
        /// "{hash}_{qId}_{maskId}" for a whole collection, "{loop}_{table}_{qId}_{mask or list
        /// hash}" for one declarator, and "{hash}_{qId}_0" for ExpandDeclarator.
        /// </summary>
        private readonly Dictionary<string, ParseTree.DeclaratorCollection> expandableDeclaratorCollectionCache;
        private readonly Dictionary<string, ParseTree.DeclaratorCollection> expandableDeclaratorCache;
        /// <summary>
        /// Expanded dir collections; the matching lang-object lists sit in the next field under the
        /// same key, stored only when a caller needs context.
        /// </summary>
        private readonly Dictionary<string, ParseTree.DirEntCollection> expandableDirCache;
        private readonly Dictionary<string, ArrayList> expandableDirLangObjCache;
        /// <summary>
        /// Per domain, a case-insensitive ident lookup built once by GetExpandedMemberByName.
        /// </summary>
        private readonly Dictionary<ParseTree.Domain, Dictionary<string, ParseTree.DomainMember>> runtimeGeneratedDomainMemberCache;
        /// <summary>
        /// Declarators built by ExpandDecl, keyed by their Ident; a later expansion producing the
        /// same ident replaces the entry.
        /// </summary>
        private readonly Dictionary<string, ParseTree.Declarator> runtimeGeneratedDeclaratorCache = new Dictionary<string, ParseTree.Declarator>();
        /// <summary>
        /// Written by both ExpandDomainMembers overloads and by setCachedMemberCollection, each
        /// with its own key format.
        /// </summary>
        private readonly Dictionary<string, ParseTree.DomainMemberCollection> expandableDomainMembersCache;
        /// <summary>
        /// Mask ids whose fragment is being evaluated right now, so a nested call for the same mask
        /// skips re-evaluating it.
        /// </summary>
        private readonly ListDictionary externalMasksEvaluated;
        /// <summary>
        /// Unmasked external list content per table id, filled on first request.
        /// </summary>
        private readonly Hashtable externalTables;
        /// <summary>
        /// Selected answers keyed by project, respondent, dependency table and loop name.
        /// </summary>
        private readonly Dictionary<string, List<string>> selectedResponseTableDataCache = new Dictionary<string, List<string>>();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Keeps the survey info and statement map as given and starts every cache empty.
        /// </summary>
        internal DeclaratorStatementManager(SurveyInfo surveyInfo, Hashtable stmtMap)
        {
            this.surveyInfo = surveyInfo;
            this.stmtMap = stmtMap;

            this.declDict = new DeclaratorDictionary();
            this.declStack = new Stack();
            this.expandableDeclaratorCollectionCache = new Dictionary<string, DeclaratorCollection>();
            this.expandableDeclaratorCache = new Dictionary<string, DeclaratorCollection>();
            this.expandableDirCache = new Dictionary<string, DirEntCollection>();
            this.expandableDirLangObjCache = new Dictionary<string, ArrayList>();
            this.runtimeGeneratedDomainMemberCache = new Dictionary<ParseTree.Domain, Dictionary<string, DomainMember>>();
            this.expandableDomainMembersCache = new Dictionary<string, DomainMemberCollection>();
            this.externalMasksEvaluated = new ListDictionary();
            this.externalTables = new Hashtable(System.StringComparer.InvariantCultureIgnoreCase);
        }

        #endregion Constructors

        internal SurveyInfo SurveyInfo
        {
            get { return this.surveyInfo; }
        }
        internal Stack DeclStack
        {
            get { return this.declStack; }
        }

        #region ILoopStmtProvider and IDeclaratorProvider Implementation

        public Declarator GetDecl(string declaratorId)
        {
            // A miss in the dictionary falls back to question statements, whose search strips id
            // suffixes, and then to a loop statement with exactly this id; null when none match.
            var decl = this.declDict[declaratorId];
            if (decl == null)
            {
                var questionStmt = this.GetQStmt(declaratorId);
                if (questionStmt != null)
                    decl = this.GetDeclFromStmt(declaratorId, questionStmt);
                else
                {
                    var loopStmt = this.GetLoopStmt(declaratorId);
                    if (loopStmt != null)
                        decl = loopStmt.Decl;
                }
            }

            return decl;
        }

        /// <summary>
        /// Picks the declarator for one dir entry. With a mask on the entry and a validated
        /// question, the mask key is "{questionId}_{maskID}", e.g. question "Q5" and mask "12" look
        /// up "Q5_12". Otherwise, or if that finds nothing, the entry's Index is used as a
        /// position, and null is returned when it is past the end.
        /// </summary>
        public Declarator GetDecl(VarCol vc, DirEnt dirent)
        {
            ParseTree.Declarator decl = null;
            if (!string.IsNullOrEmpty(dirent.maskID) && RuntimeContextProvider.CurrentContext.CurrentQuestionValidated != null)
                decl = vc.Decls.GetDeclByMask(RuntimeContextProvider.CurrentContext.CurrentQuestionValidated.Id + "_" + dirent.maskID);

            if (decl == null && vc.Decls.Count > dirent.Index)
                decl = vc.Decls[dirent.Index];

            return decl;
        }

        /// <summary>
        /// Walks shorter prefixes by cutting at the last underscore: "Q1_a_b" tries "Q1_a_b", then
        /// "Q1_a", then "Q1". A prefix matches only if it maps to a QuestionStmt in which
        /// GetDeclFromStmt finds the full original id, so generated ids such as "Q1_a" resolve to
        /// the statement "Q1".
        /// </summary>
        public QuestionStmt GetQStmt(string declaratorId)
        {
            var id = declaratorId;
            while (true)
            {
                if (this.stmtMap.ContainsKey(id))
                {
                    var stmt = this.stmtMap[id] as QuestionStmt;
                    if (stmt != null)
                    {
                        if (this.GetDeclFromStmt(declaratorId, stmt) != null)
                            return stmt;
                    }
                }

                // No underscore left means every prefix has been tried.
                var index = id.LastIndexOf('_');
                if (index == -1)
                    break;
                id = id.Substring(0, index);
            }

            return null;
        }

        /// <summary>
        /// Returns the statement's own declarator when it has one with this id.
        /// </summary>
        internal Declarator GetDeclFromStmt(string declaratorId, QuestionStmt qstmt)
        {
            if (qstmt.Declarators[declaratorId] != null)
                return qstmt.Declarators[declaratorId];

            // Declarators generated by ExpandDecl are consulted only when the survey uses the
            // optimized database format; otherwise a miss on the statement's own declarators gives
            // null.
            if (this.SurveyInfo != null && this.SurveyInfo.OptimizedDatabaseFormat)
            {
                if (this.runtimeGeneratedDeclaratorCache.ContainsKey(declaratorId))
                    return this.runtimeGeneratedDeclaratorCache[declaratorId];
                else
                {
                    //Try to see if they match
                    foreach (VarCol vc in qstmt.VarCols)
                    {
                        if (qstmt.Question != null && vc.QuestionId == qstmt.Question.Id)
                        {
                            if (vc.Decls.Count > 0)
                            {
                                if (this.runtimeGeneratedDeclaratorCache.ContainsKey(declaratorId))
                                    return this.runtimeGeneratedDeclaratorCache[declaratorId];
                            }
                        }
                    }

                    //Try to see if they match
                    foreach (VarCol vc in qstmt.VarCols)
                    {
                        if (qstmt.Declarators[vc.QuestionId] != null)
                        {
                            if (vc.Decls.Count > 0 && this.runtimeGeneratedDeclaratorCache.ContainsKey(declaratorId))
                                return this.runtimeGeneratedDeclaratorCache[declaratorId];
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Hashtable returns null for a missing key, and the cast gives null for a non-loop
        /// statement.
        /// </summary>
        public LoopStmt GetLoopStmt(string loopId)
        {
            return this.stmtMap[loopId] as LoopStmt;
        }

        #endregion

        #region Public Optimization Methods

        /// <summary>
        /// Replaces each ExpandableDeclarator or ExternalDeclarator with its expansion, keeps all
        /// other declarators in their place, and caches the whole result. The collection key uses
        /// the collection's hash code, so a different collection object with the same content is
        /// expanded again.
        /// </summary>
        internal DeclaratorCollection ExpandDeclCollection(DeclaratorCollection decls, string qId, int maskId)
        {
            var cacheKey = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}_{2}", decls.GetHashCode(), qId, maskId);
            if (this.expandableDeclaratorCollectionCache.TryGetValue(cacheKey, out var alreadyExpanded))
            {
                return alreadyExpanded;
            }

            var expandedCol = new DeclaratorCollection();
            for (var i = 0; i < decls.Count; i++)
            {
                var decl = decls[i];
                if (decl is ExpandableDeclarator || decl is ExternalDeclarator)
                {
                    // Per-declarator key: an expandable one is keyed by its current MaskId, an
                    // external one by the hash code of its list, so one expansion is reused across
                    // collections for the same loop, table and question.
                    if (decl is ExpandableDeclarator)
                        cacheKey = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}_{2}_{3}", ((ExpandableDeclarator)decl).LoopName, decl.TableId, qId, ((ExpandableDeclarator)decl).MaskId);
                    else
                        cacheKey = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}_{2}_{3}", ((ExternalDeclarator)decl).LoopName, decl.TableId, qId, ((ExternalDeclarator)decl).ExtList.GetHashCode());

                    if (this.expandableDeclaratorCollectionCache.ContainsKey(cacheKey))
                        expandedCol.AddRange(this.expandableDeclaratorCollectionCache[cacheKey]);
                    else
                    {
                        // This writes the mask onto the declarator object itself; the key above
                        // was built from the MaskId it held before this assignment.
                        if (decl is ExpandableDeclarator)
                            ((ExpandableDeclarator)decl).MaskId = maskId;

                        // ExpandDeclarator hands uncached declarators to ExpandDecl, which accepts
                        // only ExpandableDeclarator, so an ExternalDeclarator must already be
                        // cached under ExpandDeclarator's hash key to get past this line.
                        this.expandableDeclaratorCollectionCache.Add(cacheKey, this.ExpandDeclarator(decl, qId, null));
                        expandedCol.AddRange(this.expandableDeclaratorCollectionCache[cacheKey]);
                    }
                }
                else
                    expandedCol.Add(decl);
            }

            // cacheKey was reused for per-declarator keys inside the loop, so the collection key
            // is formatted again here.
            this.expandableDeclaratorCollectionCache.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}_{2}", decls.GetHashCode(), qId, maskId), expandedCol);
            return expandedCol;
        }

        /// <summary>
        /// Memoizes ExpandDecl per declarator object and question id. originalDeclarator is not
        /// part of the key, so the first call for a pair fixes the result for later calls with a
        /// different original.
        /// </summary>
        internal DeclaratorCollection ExpandDeclarator(Declarator expandableDeclarator, string qId, Declarator originalDeclarator)
        {
            //NOTE: ExpandableDeclarator is the loop/ext list declarator which needs to be expandded. It contains loop name, etc
            //NOTE: orginalDeclarator is the declarator on the question itself.
            var cacheKey = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}_0", expandableDeclarator.GetHashCode(), qId);
            if (this.expandableDeclaratorCollectionCache.ContainsKey(cacheKey))
                return this.expandableDeclaratorCollectionCache[cacheKey];

            var expandedDecl = this.ExpandDecl(expandableDeclarator, qId, originalDeclarator);
            this.expandableDeclaratorCollectionCache.Add(cacheKey, expandedDecl);

            return expandedDecl;
        }

        /// <summary>
        /// Replaces entries that reference a loop or an external list with the items they stand for
        /// and renumbers Index and DomainIndex of every later entry. The key formats
        /// _langObjArrayListIn through ArrayList.ToString, which yields the type name, so it
        /// distinguishes only a null input list from a non-null one.
        /// </summary>
        internal DirEntCollection ExpandDirCollection(DirEntCollection dirs, int maskId, TraverseOrderType order, bool dirNeedsContext, bool fromRealQuestion, ArrayList _langObjArrayListIn, ref ArrayList _langObjArrayListOut, string currentLoopQualifier)
        {
            var key = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}_{2}", dirs.GetHashCode(), maskId, _langObjArrayListIn);
            if (this.expandableDirCache.ContainsKey(key))
            {
                // A cached collection is returned only if no context is needed or its lang-object
                // list is cached too; otherwise everything is recomputed.
                if (!dirNeedsContext || (dirNeedsContext && this.expandableDirLangObjCache.ContainsKey(key)))
                {
                    if (dirNeedsContext)
                        _langObjArrayListOut = this.expandableDirLangObjCache[key];
                    return this.expandableDirCache[key];
                }
            }

            var langObjArrayListOut = new ArrayList();
            var expandedDirCol = new DirEntCollection();

            //offset caused by dirs added and hence increasing the item indexes of dirs coming after a ExpDirEnt (creates a block of items)
            var itemIndexOffSet = 0;
            //Re-calculated first index of sub-dir - needed when first dir is e.g. ext dir
            var firstItemIndex = 0;
            //Re-calculated first index of sub-dir - needed when first dir is e.g. ext dir
            var firstDomainIndex = 0;

            // Example: entries A(Index 0), loop entry E(1), B(2), with E expanding to three items.
            // A stays 0 and sets firstItemIndex to 1, E's items become 1, 2, 3 and the offset ends
            // at 3 - 1 = 2, so B becomes 2 + 2 = 4.
            for (var i = 0; i < dirs.Count; i++)
            {
                var item = dirs[i];

                if ((item.ItemType == AnswerItemType.ExpandableDirEnt) || (item.ItemType == AnswerItemType.ExternalDirEnt))
                {
                    var langObjArrayList = new ArrayList();
                    DirEntCollection tmp = null;
                    var expDirEnt = item as ExpandableDirEnt;
                    var extDirEnt = item as ExternalDirEnt;
                    // A loop reference uses the loop's dir reordered under the given mask.
                    if (expDirEnt != null && expDirEnt.LoopName != null)
                    {
                        var loopStmt = this.GetLoopStmt(expDirEnt.LoopName);
                        if (loopStmt != null)
                        {
                            var expDir = loopStmt.Dir;
                            if (expDir != null)
                                tmp = expDir.GetStaticOrderWithOverriddenMaskId(maskId, expDir.LangObjArrayList, ref langObjArrayList, order, false, currentLoopQualifier);
                        }
                    }
                    else if (extDirEnt?.ExtLoop != null)
                    {
                        //we need to overridde the mask in the StaticOrder.
                        //Get dir will call ScriptCentral order method
                        var foo = extDirEnt.ExtLoop.GetDir(maskId, order);
                        // The external loop's dir already carries its own static order and lang
                        // objects.
                        tmp = foo.StaticOrder;
                        langObjArrayList = foo.LangObjArrayList;
                    }

                    // Reached when an entry has neither a resolvable loop nor an external loop, or
                    // the loop has no dir.
                    if (tmp == null)
                        throw new SurveyEngineException($"Unable to retrieve {((item.ItemType == AnswerItemType.ExpandableDirEnt) ? "referenced" : "external")} survey content.");

                    var langObjCounter = 0;
                    // An external entry's static order becomes the result collection itself rather
                    // than being copied item by item, and the offset gets no per-item increments
                    // for it.
                    if (extDirEnt?.ExtLoop != null)
                        expandedDirCol = tmp;
                    else
                    {
                        foreach (ParseTree.DirEnt subItem in tmp)
                        {
                            // Sub-items are numbered on from the slot after the last normal entry
                            // and typed Normal, so they are not expanded again.
                            expandedDirCol.Add(new ParseTree.DirEnt(subItem.maskID, firstItemIndex++, firstDomainIndex++, AnswerItemType.Normal, subItem.BarHeight, subItem.ScaleGroupId, subItem.BannerIndex));
                            // Lang objects are copied only while the sub-list still has entries,
                            // so a shorter list leaves fewer lang objects than items.
                            if (dirNeedsContext && langObjArrayList != null && langObjArrayList.Count > langObjCounter)
                                langObjArrayListOut.Add(langObjArrayList[langObjCounter++]);
                            itemIndexOffSet++;
                        }
                    }
                    // Net effect per expansion: the offset grows by the item count minus one.
                    itemIndexOffSet--; //Subtract one for each expansion, else the index will become off sce the dirEnt itself have been deleted.
                }
                else
                //Add a none Exp DirEnt
                {
                    // Normal entries keep their type and mask and are shifted by the items
                    // inserted before them.
                    var dirEntWithOffset = new ParseTree.DirEnt(item.maskID, (item.Index + itemIndexOffSet), (item.DomainIndex + itemIndexOffSet), item.ItemType, item.BarHeight, item.ScaleGroupId, item.BannerIndex);
                    expandedDirCol.Add(dirEntWithOffset);
                    //Now recalculate the item index for the normaldirent. Offset is now remembered in firstItemIndex

                    firstItemIndex = item.Index + itemIndexOffSet + 1;
                    firstDomainIndex = item.DomainIndex + itemIndexOffSet + 1;

                    if (dirNeedsContext)
                    {
                        // The input list is indexed by position in dirs, so when given it needs at
                        // least as many entries as dirs.
                        if (_langObjArrayListIn != null)
                            langObjArrayListOut.Add(_langObjArrayListIn[i]);
                    }
                }
            }

            // Indexer assignment, so a recomputation caused by a missing lang-object list
            // overwrites the earlier entry.
            this.expandableDirCache[key] = expandedDirCol;
            if (dirNeedsContext)
                this.expandableDirLangObjCache[key] = _langObjArrayListOut = langObjArrayListOut;
            return expandedDirCol;
        }

        internal DomainMember GetExpandedMemberByName(ParseTree.Domain d, string name)
        {
            Dictionary<string, DomainMember> result;
            // The lookup is built once per domain object; when idents repeat, the first member
            // wins, and matching ignores case under the current culture.
            if (!this.runtimeGeneratedDomainMemberCache.ContainsKey(d))
            {
                result = new Dictionary<string, DomainMember>(System.StringComparer.CurrentCultureIgnoreCase);
                foreach (DomainMember memb in d.Members)
                {
                    if (!result.ContainsKey(memb.Ident))
                        result.Add(memb.Ident, memb);
                }

                if (!this.runtimeGeneratedDomainMemberCache.ContainsKey(d))
                    this.runtimeGeneratedDomainMemberCache.Add(d, result);
            }
            else
                result = this.runtimeGeneratedDomainMemberCache[d];

            // Null when the domain has no member with this name.
            if (result.ContainsKey(name))
                return result[name];
            return null;
        }

        internal DomainMemberCollection ExpandDomainMembers(DomainMemberCollection members, DomainType type, int maskId, string loopName)
        {
            // The key is the current question id, else the validated question's id, else an empty
            // string, plus the mask; the members argument is not part of it, so every call for the
            // same question and mask gets the first result.
            string key = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", RuntimeContextProvider.CurrentContext.CurrentQuestionId ?? (RuntimeContextProvider.CurrentContext.CurrentQuestionValidated == null ? "" : RuntimeContextProvider.CurrentContext.CurrentQuestionValidated.Id), maskId);
            if (this.expandableDomainMembersCache.ContainsKey(key))
                return this.expandableDomainMembersCache[key];

            var expandedMembers = new DomainMemberCollection();
            foreach (var member in members)
            {
                var ed = member as ExpandableDomainMember;
                var ext = member as ExternalDomainMember;
                // Only loop-referencing or external members contribute; plain members are left out
                // of the result in this overload.
                if ((ed != null) || (ext != null))
                {
                    //Is the loop of ed the one we are after?
                    if ((ed == null) || (ed.LoopName == loopName))
                    {
                        Domain domain = null;
                        DomainMemberCollection mem = null;
                        if (ed != null)
                        {
                            var loopStmt = this.GetLoopStmt(loopName);
                            if (loopStmt != null)
                            {
                                var d = loopStmt.Decl.Domain;
                                if (d != null)
                                {
                                    // Members come from the loop's own domain filtered for this
                                    // loop name and mask.
                                    mem = d.GetMembersByLoopReference(loopName, maskId);
                                    domain = d;
                                }
                            }
                        }
                        else
                        {
                            mem = ext.ExtLoop.GetDomainMembers(maskId, RuntimeContextProvider.CurrentContext.CurrentLoopQualifier);
                            domain = ext.ExtLoop.Declarator.Domain;
                        }
                        if (mem != null)
                        {
                            // For an external member or a categorical domain, the source
                            // collection becomes the result outright, replacing anything gathered
                            // so far.
                            if ((ext != null) || (type == DomainType.Categorical))
                                expandedMembers = mem;
                            else
                            {
                                foreach (DomainMember orgMem in mem)
                                {
                                    // Otherwise each member is rewrapped as a NormalDeclarator
                                    // bound to the source domain, labelled from the member value,
                                    // which must be a LangObj or a NormalDeclarator.
                                    var newDecl = new NormalDeclarator(orgMem.Ident);
                                    LangObj label;
                                    //Ska inte behöva vara NormalDeclarator(eller LangObj) här, pga ExpandDomainMember metoden.
                                    if (orgMem.Value is LangObj)
                                        label = (LangObj)orgMem.Value;
                                    else if (orgMem.Value is NormalDeclarator)
                                        label = ((NormalDeclarator)orgMem.Value).Label;
                                    else
                                        throw new SurveyEngineException($"Invalid object type ('{orgMem.Value.GetType().Name}') encountered.");
                                    newDecl.Label = label;
                                    newDecl.Domain = domain;
                                    var foo = new DomainMember(orgMem.Ident, newDecl);
                                    expandedMembers.Add(foo);
                                }
                            }
                        }
                    }
                }
            }

            this.expandableDomainMembersCache[key] = expandedMembers;
            return expandedMembers;
        }

        /// <summary>
        /// Seeds or replaces a result under a caller's key; a key of the "{questionId}_{maskId}"
        /// shape makes the loop-name overload return it without expanding.
        /// </summary>
        public void setCachedMemberCollection(string cacheKey, DomainMemberCollection dmc)
        {
            if (this.expandableDomainMembersCache.ContainsKey(cacheKey))
            {
                this.expandableDomainMembersCache[cacheKey] = dmc;
            }
            else
            {
                this.expandableDomainMembersCache.Add(cacheKey, dmc);
            }
        }

        /// <summary>
        /// Differs from the loop-name overload: the key is the members collection's hash code plus
        /// mask, every loop-referencing member is expanded whatever its loop, and plain members are
        /// kept.
        /// </summary>
        internal DomainMemberCollection ExpandDomainMembers(DomainMemberCollection members, DomainType type, int maskId)
        {
            string key = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", members.GetHashCode(), maskId);
            if (this.expandableDomainMembersCache.ContainsKey(key))
                return this.expandableDomainMembersCache[key];

            var expandedMembers = new DomainMemberCollection();
            foreach (DomainMember member in members)
            {
                Domain domain = null;
                DomainMemberCollection mem = null;
                var ed = member as ExpandableDomainMember;
                var ext = member as ExternalDomainMember;
                if (ed != null)
                {
                    var loopStmt = this.GetLoopStmt(ed.LoopName);
                    if (loopStmt != null)
                    {
                        var d = loopStmt.Decl.Domain;
                        if (d != null)
                        {
                            // Unlike the other overload, loop members are taken with the mask
                            // overridden rather than filtered by loop name.
                            mem = d.GetMembersWithOverriddenMaskId(maskId);
                            domain = d;
                        }
                    }
                }
                else if (ext != null)
                {
                    mem = ext.ExtLoop.GetDomainMembers(maskId, RuntimeContextProvider.CurrentContext.CurrentLoopQualifier);
                    domain = ext.ExtLoop.Declarator.Domain;
                }
                if (mem != null)
                {
                    // As above, an external member or categorical domain replaces the whole result
                    // collection with the source members.
                    if ((ext != null) || (type == DomainType.Categorical))
                        expandedMembers = mem;
                    else
                    {
                        foreach (DomainMember orgMem in mem)
                        {
                            var newDecl = new NormalDeclarator(orgMem.Ident);
                            LangObj label;
                            //Ska inte behöva vara NormalDeclarator här, pga ExpandDomainMember metoden.
                            if (orgMem.Value is LangObj)
                                label = (LangObj)orgMem.Value;
                            else if (orgMem.Value is NormalDeclarator)
                                label = ((NormalDeclarator)orgMem.Value).Label;
                            else
                                throw new SurveyEngineException($"Invalid object type ('{orgMem.Value.GetType().Name}') encountered.");
                            newDecl.Label = label;
                            newDecl.Domain = domain;
                            var foo = new DomainMember(orgMem.Ident, newDecl);
                            expandedMembers.Add(foo);
                        }
                    }
                }
                else
                    expandedMembers.Add(member);
            }

            this.expandableDomainMembersCache[key] = expandedMembers;
            return expandedMembers;
        }

        /// <summary>
        /// Builds declarators for a question from the loop it references. Throws unless the
        /// declarator is an ExpandableDeclarator whose loop exists and has a declarator.
        /// </summary>
        private DeclaratorCollection ExpandDecl(Declarator declaratorToExpand, string questionIdent, Declarator originalDeclarator)
        {
            var result = new DeclaratorCollection();

            var expandableDecl = declaratorToExpand as ExpandableDeclarator;
            if (expandableDecl == null)
                throw new SurveyEngineException("Internal Error:  ExpandDeclarator was called by " + declaratorToExpand.GetType());

            var loopStmt = this.GetLoopStmt(expandableDecl.LoopName);
            if (loopStmt == null)
                throw new SurveyEngineException("Internal Error:  Could not find loop: " + expandableDecl.LoopName);

            var loopDeclarator = loopStmt.Decl;
            if (loopDeclarator == null)
                throw new SurveyEngineException("Internal Error:  ExpandDeclarator, loopDeclarator not found");

            // Without a question declarator, layout, specifiers, size and table come from the
            // expandable declarator itself.
            if (originalDeclarator == null)
                originalDeclarator = expandableDecl;

            var loopIdents = originalDeclarator.LoopIdents;
            var specifiers = originalDeclarator.Specifiers;
            var size = originalDeclarator.Size;
            var declaratorToExpandLabel = declaratorToExpand.Label;
            var declaratorToExpandText = declaratorToExpand.Text;
            var declaratorToExpandInstruction = declaratorToExpand.Instruction;
            var tableId = originalDeclarator.TableId;
            // The EXPANDABLE specifier on the original switches from one declarator holding the
            // loop domain to one declarator per loop member.
            var mapToSingle = (originalDeclarator.Specifiers & DeclSpecifiers.EXPANDABLE) != 0;
            var extDeclarator = loopDeclarator as ExternalDeclarator;
            var loopDeclDomain = extDeclarator != null ? extDeclarator.Domain : loopDeclarator.Domain;
            // Requires GetQStmt to find a statement holding a declarator with exactly
            // questionIdent; its dir's mask then filters the loop domain.
            var questionMaskId = this.GetQStmt(questionIdent).Declarators[questionIdent].Domain.Dir.MaskId;

            if (!mapToSingle)
            {
                // A single declarator under the question ident whose domain is a shallow copy of
                // the loop domain under the question's mask.
                var nd = new NormalDeclarator(questionIdent, loopIdents, loopDeclDomain.GetShallowDuplicate(questionMaskId), declaratorToExpandLabel, specifiers, tableId, size, declaratorToExpandText, declaratorToExpandInstruction);
                if (this.runtimeGeneratedDeclaratorCache.ContainsKey(nd.Ident))
                    this.runtimeGeneratedDeclaratorCache[nd.Ident] = nd;
                else
                    this.runtimeGeneratedDeclaratorCache.Add(nd.Ident, nd);
                result.Add(nd);
            }
            else
            {
                // One MappedDeclarator per loop member, with ident questionIdent + "_" + member
                // ident; question "Q3" over members "a" and "b" gives "Q3_a" and "Q3_b", which
                // GetQStmt later traces back to "Q3".
                foreach (DomainMember member in loopDeclDomain.GetMembersWithOverriddenMaskId(questionMaskId))
                {
                    var newDecl = new MappedDeclarator(questionIdent, loopDeclarator.Ident, questionIdent + "_" + member.Ident, loopIdents, originalDeclarator.Domain, member.extractLabel(), specifiers, tableId, size, declaratorToExpandText, declaratorToExpandInstruction);
                    // Registering the ident lets GetDeclFromStmt resolve it for optimized-format
                    // surveys; the newest expansion replaces an older one.
                    if (this.runtimeGeneratedDeclaratorCache.ContainsKey(newDecl.Ident))
                        this.runtimeGeneratedDeclaratorCache[newDecl.Ident] = newDecl;
                    else
                        this.runtimeGeneratedDeclaratorCache.Add(newDecl.Ident, newDecl);
                    result.Add(newDecl, true);
                }
            }

            return result;
        }

        #endregion Public Optimization Methods

        #region ExternalList cache logic

        /// <summary>
        /// With a positive mask not already under evaluation, the mask fragment is run as a set and
        /// the list is filtered by its members; masked results are not cached. Otherwise the
        /// unmasked list for the table is returned, loaded once.
        /// </summary>
        internal string[] RetrieveExternalListContent(int maskId, int tableId, int respondentLanguageId)
        {
            string[] toReturn;
            if (maskId > 0 && !this.externalMasksEvaluated.Contains(maskId))
            {
                //We need to redefine the mask, allow recursive evaluation.
                this.externalMasksEvaluated[maskId] = null;
                RuntimeContextProvider.CurrentContext.CurrentMask = maskId;
                var fragment = (ISet)RuntimeContextProvider.CurrentContext.RunFragment(maskId, "set");
                // On a forward request, a compound set takes its members from the selected answers
                // of the question's dependency loop.
                if (fragment is ExprObjCompound && RuntimeContextProvider.CurrentContext.RequestInfo.Forward)
                    ((ExprObjCompound)fragment).MemberList = this.GetSelectedResponseTableData();
                var members = fragment?.members();
                // A null mask set leaves the list unmasked.
                if (members == null || members.Count > 0)
                {
                    // A null member list passes null to the service, the same request the unmasked
                    // branch makes.
                    var curMembers = (string[])members?.ToArray(typeof(string));
                    toReturn = ServiceLocator.Locator.GetService<IExternalListCacheService>("").GetMaskedItems(tableId, curMembers, respondentLanguageId);
                }
                else
                    toReturn = new string[0];

                //cleanup
                this.externalMasksEvaluated.Remove(maskId);
            }
            else if (this.externalTables.ContainsKey(tableId))
                toReturn = (string[])this.externalTables[tableId];
            else
            {
                // Loaded once per table id; later calls without an active mask get the stored
                // array.
                toReturn = ServiceLocator.Locator.GetService<IExternalListCacheService>("").GetMaskedItems(tableId, null, respondentLanguageId);
                this.externalTables.Add(tableId, toReturn);
            }
            // Each marker is removed only by the call that set it, so an outer evaluation's
            // marker stays while inner calls return.
            return toReturn;
        }

        /// <summary>
        /// return list of selected item for loop from a lop/table dependancy.
        /// </summary>
        internal List<string> GetSelectedResponseTableData()
        {
            // Null when there is no current question or the response set lacks the needed format
            // support.
            if (RuntimeContextProvider.CurrentContext.CurrentQuestionId == null)
                return null;
            if (RuntimeContextProvider.CurrentContext.ResponseSet.Has125DBFormatSupport == false)
                return null;

            // The current question id must resolve to a statement, since its dependency fields are
            // read straight away.
            var qStmt = this.GetQStmt(RuntimeContextProvider.CurrentContext.CurrentQuestionId);

            var dependancyTableId = qStmt.DependancyTableId;
            var dependancyLoopName = qStmt.DependancyLoopName;
            // A zero table id or empty loop name means the question has no dependency.
            if (dependancyTableId == 0 || string.IsNullOrEmpty(dependancyLoopName))
                return null;

            var key = $"{RuntimeContextProvider.CurrentContext.RequestInfo.ProjectId}_{RuntimeContextProvider.CurrentContext.Respondent.RespondentId}_{dependancyTableId}_{dependancyLoopName}";
            if (selectedResponseTableDataCache.ContainsKey(key))
                return selectedResponseTableDataCache[key];
            else
            {
                // Answers already in the response set are preferred; the data service is asked
                // only when the response set returns null.
                var selected = RuntimeContextProvider.CurrentContext.ResponseSet.GetSelectedAnswers(dependancyTableId, dependancyLoopName);
                if (selected != null)
                    selectedResponseTableDataCache.Add(key, selected);
                else
                {
                    // The service's result is stored even if null, so a repeat call for the same
                    // key does not query it again.
                    selectedResponseTableDataCache.Add(key, ServiceLocator.Locator.GetService<ISurveyDataService>("").GetSelectedResponseTableData(RuntimeContextProvider.CurrentContext.RequestInfo.ProjectId, RuntimeContextProvider.CurrentContext.Respondent.RespondentId.ToString(), dependancyTableId.ToString(), dependancyLoopName));
                }

                return selectedResponseTableDataCache[key];
            }
        }

        #endregion ExternalList cache logic
    }

    #endregion DeclaratorStatementManager class. Only for internal using
}
