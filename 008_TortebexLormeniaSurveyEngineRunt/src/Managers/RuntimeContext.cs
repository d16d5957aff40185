using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Globalization;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    #region Runtime manager (large)

    /// <summary>
    /// Class responsible for storing all the runtime information that is of
    /// value to the respondent, such as: 
    /// 
    /// What is the current position in the traverse process?
    /// What question is being traversed? 
    /// Which layouts are currently active in the traverse process? 
    /// 
    /// etc.
    /// 
    /// This class also provides the public entry interface for manipulating the runtime context from the
    /// rest of the system, and often forwards requests to manipulate the runtime information an appropriate 
    /// handler depending on the request: as a rule of thumb, data, response, and answer related information 
    /// is forwarded to the buffer handler, and declarator related queries are typically handled by the
    /// declarator manager
    /// </summary>
    public class RuntimeContext : IRuntimeContext, IResponseReader, IResourceMessageReader, ISearchableAnswerListProvider
    {
        private ScriptCodeHelper scriptCodeHelper;
        private LoopContextManager loopContextManager;
        private SurveyInfo surveyInfo;
        private DeclaratorStatementManager declaratorStatementManager;
        private ExprObjRequestCache exprObjRequestCache;
        private readonly Dictionary<string, SurveyArrayList> exprobjCollectionCache = new Dictionary<string, SurveyArrayList>();
        private Dictionary<string, Quota> quotaCache = new Dictionary<string, Quota>();
        private readonly ArrayList questionsOnCurrentPage = new ArrayList();

        private readonly IReviewingManager reviewingManager;
        private readonly ValidationManager validationManager;
        private readonly IPanelManager panelManager;
        private Kernel kernel;

        internal RuntimeContext(LoopContextManager loopContextManager,
                                SurveyInfo surveyInfo,
                                DeclaratorStatementManager declaratorStatementManager,
                                SurveyPackageCacheEntry surveyPackageCacheEntry,
                                IFormInfo requestInfo,
                                BufferManager bufferManager,
                                ScriptCodeHelper scriptCodeHelper,
                                IReviewingManager reviewingManager,
                                ValidationManager validationManager,
                                IPanelManager panelManager,
                                ExprObjRequestCache exprObjRequestCache,
                                Kernel kernel,
                                IDefaultDateCultureInfoProvider defaultDateCultureInfoProvider)
        {
            this.loopContextManager = loopContextManager;
            this.surveyInfo = surveyInfo;
            this.declaratorStatementManager = declaratorStatementManager;
            this.surveyPackageCacheEntry = surveyPackageCacheEntry;
            this.requestInfo = requestInfo;
            this.bufferManager = bufferManager;
            this.scriptCodeHelper = scriptCodeHelper;
            this.reviewingManager = reviewingManager;
            this.validationManager = validationManager;
            this.panelManager = panelManager;
            this.exprObjRequestCache = exprObjRequestCache;
            this.kernel = kernel;
            _defaultDateCultureInfoProvider = defaultDateCultureInfoProvider;

            // A responsive layout fixes date parsing to the invariant culture. Otherwise the
            // culture stays unset and the default provider supplies it on first read.
            if (surveyPackageCacheEntry.SurveyPackage.SurveyLayout != null &&
                surveyPackageCacheEntry.SurveyPackage.SurveyLayout.Responsive)
                _dateCultureInfo = CultureInfo.InvariantCulture;
        }

        public int CurrentMask
        {
            [DebuggerStepThrough] get { return kc; }
            set { kc = value; }
        }

        private SurveyPackageCacheEntry surveyPackageCacheEntry;

        private IPanel panel;

        internal void SetRespondent(IRespondent respondent)
        {
            this.respondent = respondent;

            // A panel manager is optional. When one exists, it receives the same respondent so
            // panel lookups use it.
            if (panelManager != null)
                panelManager.Respondent = respondent;
        }

        private IRespondent respondent;

        private IResponseSet responseSet;

        private readonly IDefaultDateCultureInfoProvider _defaultDateCultureInfoProvider;
        // ReSharper disable once InconsistentNaming
        private int kc;
        private CultureInfo _dateCultureInfo;

        [Obsolete]
        public CultureInfo DateCultureInfo
        {
            // Loaded lazily and kept. Assigning null makes the next read ask the provider again.
            get { return _dateCultureInfo ?? (_dateCultureInfo = _defaultDateCultureInfoProvider.GetDefaultDateCultureInfo()); }
            set { _dateCultureInfo = value; }
        }

        private IFormInfo requestInfo;

        private BufferManager bufferManager;

        /// <summary>
        /// This property defines what type of navigation expression object should receive after evaluation
        /// expression, see <see cref="NavigationActionType"/> for possible settings
        /// </summary>
        public int NavigationType { get; set; }

        /// <summary>
        /// Fires after ResponseSet is ready to use
        /// </summary>
        public event Action<object, ResponseSetReadyArgs> AfterResponseSetReady;

        public void OnAfterResponseSetReady(ResponseSetReadyArgs args)
        {
            if (AfterResponseSetReady != null)
                AfterResponseSetReady(this, args);
        }

        /// <summary>
        /// Sets the value of the respondent field.
        /// </summary>
        /// <param name="key">Field key</param>
        /// <param name="value">Field value</param>
        public void SetRespondentValue(string key, string value)
        {
            respondent.SetRespondentValue(key, value);
        }

        internal void SetResponseSet(IResponseSet responseSet)
        {
            this.responseSet = responseSet;
            // The field is assigned before the event fires, so handlers can read ResponseSet.
            OnAfterResponseSetReady(new ResponseSetReadyArgs());
        }

        internal void SetPanel(IPanel panel)
        {
            this.panel = panel;
        }

        private Stack<InputLayout> currentLayouts;

        public Stack<InputLayout> CurrentLayouts
        {
            get
            {
                // Created on first access, so callers can push layouts without any setup step.
                if (currentLayouts == null)
                    currentLayouts = new Stack<InputLayout>();
                return currentLayouts;
            }
        }

        /// <summary>
        /// array holding ID's of all the questions on the page currently being traversed (or recently traversed)
        /// Useful when applying filtering against answer sets
        /// </summary>
        public ArrayList QuestionsOnCurrentPage
        {
            get { return questionsOnCurrentPage; }
        }

        public DomainMemberCollection MaskDomainMembers(DomainMemberCollection members, int maskId)
        {
            return scriptCodeHelper.MaskDomainMembers(members, maskId, loopContextManager.CurrentLoopQualifier);
        }

        public DirEntCollection MaskDirEntCollection(DirEntCollection dirEntCollection, int maskId)
        {
            return scriptCodeHelper.MaskDirEntCollection(dirEntCollection, maskId, loopContextManager.CurrentLoopQualifier);
        }

        public SurveyInfo SurveyInfo
        {
            get { return surveyInfo; }
        }

        public IReviewingManager ReviewingManager
        {
            get { return reviewingManager; }
        }

        public LoopStack LoopStack
        {
            get { return loopContextManager.LoopStack; }
        }

        public Stack DeclStack
        {
            get { return declaratorStatementManager.DeclStack; }
        }

        public DeclaratorCollection ExpandDeclCollection(DeclaratorCollection decls, string qId, int maskId)
        {
            return declaratorStatementManager.ExpandDeclCollection(decls, qId, maskId);
        }

        public DeclaratorCollection ExpandDeclarator(Declarator expandableDeclarator, string qId, Declarator originalDeclarator)
        {
            return declaratorStatementManager.ExpandDeclarator(expandableDeclarator, qId, originalDeclarator);
        }

        public DirEntCollection ExpandDirCollection(DirEntCollection dirs, int maskId,
                                                        TraverseOrderType order, bool dirNeedsContext, bool fromRealQuestion,
                                                    ArrayList _langObjArrayListIn, ref ArrayList _langObjArrayListOut, string currentLoopQualifier)
        {
            return declaratorStatementManager.ExpandDirCollection(dirs, maskId, order, dirNeedsContext, fromRealQuestion,
                _langObjArrayListIn, ref _langObjArrayListOut, currentLoopQualifier);
        }

        /// <summary>
        /// Per-question randomization with a positive RandomSeed gives each response its own order.
        /// Every other case uses the default resolved order.
        /// </summary>
        public DirEntCollection ResolvedDirOrder(Dir dir, int maskId)
        {
            string qualifier = loopContextManager.CurrentLoopQualifier;

            // Ordering for share questions (scripted randomization)
            if (SurveyInfo.EnablePerQuestoinAnswersRandomization)
            {
                var additionalHash = 0;

                // Generating additional hashcode for groups (to avoid using same seed for different groups)
                if (!dir.IsLoopDir && !string.IsNullOrEmpty(qualifier))
                    additionalHash = qualifier.GetHashCode();

                // Build response specific seed 
                if (dir.RandomSeed > 0)
                    return scriptCodeHelper.GetResolvedOrderWithCustomSeed(dir, maskId, qualifier,
                        Math.Abs(dir.RandomSeed + this.ResponseSet.ResponseId + additionalHash));
            }

            // fallback
            return scriptCodeHelper.GetResolvedOrder(dir, maskId, qualifier);
        }

        public DirEntCollection ResolvedDirOrder(Dir dir) { return ResolvedDirOrder(dir, dir.MaskId); }

        public IEnumerable<DirEnt> ResolvedDirOrderSearchableMulti(Dir dir, int maskId)
        {
            return scriptCodeHelper.MaskSearchableMultiAnswers(dir, maskId, loopContextManager.CurrentLoopQualifier);
        }

        public DomainMember GetExpandedMemberByName(Domain d, string name)
        {
            return declaratorStatementManager.GetExpandedMemberByName(d, name);
        }

        public DomainMemberCollection ExpandDomainMembers(DomainMemberCollection members, DomainType type, int maskId)
        {
            return declaratorStatementManager.ExpandDomainMembers(members, type, maskId);
        }

        public DomainMemberCollection ExpandDomainMembers(DomainMemberCollection members, DomainType type, int maskId, string loopName)
        {
            return declaratorStatementManager.ExpandDomainMembers(members, type, maskId, loopName);
        }

        public int? GetLoopStmtState(LoopStmt loopStmt)
        {
            return loopContextManager.GetLoopStmtState(loopStmt);
        }

        public int? GetCalcLoopStmtState(LoopStmt loopStmt)
        {
            return loopContextManager.GetCalcLoopStmtState(loopStmt);
        }

        public Declarator GetDecl(string declaratorId)
        {
            return declaratorStatementManager.GetDecl(declaratorId);
        }

        public string CurrentLoopQualifier
        {
            get { return loopContextManager.CurrentLoopQualifier; }
        }

        public void SetCurrentLoopQualifier()
        {
            loopContextManager.SetCurrentLoopQualifier();
        }

        private DisplayContext displayContext = DisplayContext.Runtime;
        public DisplayContext DisplayContext { get => displayContext; set => displayContext = value; }

        public int? DbVersion
        {
            get { return surveyPackageCacheEntry.DbVersion; }
        }

        public Dictionary<string, Quota> QuotaCache { get { return quotaCache; } }

        public string EnforceConstraints(Declarator decl, string val, ArrayList loopQualifier, ConstraintEnforcementType constraintEnforcementType)
        {
            return validationManager.EnforceConstraints(decl, val, loopQualifier, constraintEnforcementType,
                                                      scriptCodeHelper.InScriptNode, SurveyInfo);
        }

        private readonly Hashtable templacePlaceHolderTexts = new Hashtable();

        public string GetPlaceholderText(IPlaceholder placeholder)
        {
            // Hashtable returns null for a placeholder with no text set.
            return (string)templacePlaceHolderTexts[placeholder];
        }

        public void SetPlaceholderText(IPlaceholder placeholder, string text)
        {
            templacePlaceHolderTexts[placeholder] = text;
        }

        public bool EvalCondition(int codeFragmentId)
        {
            return scriptCodeHelper.EvalCondition(codeFragmentId);
        }

        public object RunFragment(int codeFragmentId, string hint)
        {
            return scriptCodeHelper.RunFragment(codeFragmentId, hint);
        }

        /// <summary>
        /// Mode in which to process traversal
        /// </summary>
        private TraverseModeType traverseMode;

        public TraverseModeType TraverseMode
        {
            get { return traverseMode; }
            set { traverseMode = value; }
        }

        public int RespondentLangId
        {
            get { return respondent.LanguageId; }
        }

        #region Panel

        public string GetPanelResponse(string declaratorId)
        {
            return panel.GetPanelData(declaratorId);
        }

        public string GetPanelRespondentValue(string respondentField)
        {
            return panel.GetPanelRespondentValue(respondentField);
        }

        #endregion

        public LangObj GetResource(string key)
        {
            var resourceMgr = ServiceLocator.Locator.GetService<IResourceManager>();
            var lo = resourceMgr.GetResourceWithDefaultLanguageIncluded(key, surveyInfo.Languages, surveyInfo.DefaultLang);

            LangObj custom;
            // Custom resources are applied after the built-in lookup. Each language they define
            // overrides that language's text, and the other languages keep their defaults.
            if((surveyInfo.CustomResources != null) && (surveyInfo.CustomResources.TryGetValue(key, out custom)))
            {
                foreach(var langId in custom.Languages)
                {
                    lo.set(langId, custom.get(langId, false));
                }
            }

            return lo;
        }

        /// <summary>
        /// Retrieves external list from cache (preload should be done before)
        /// </summary>
        /// <param name="maskId">Unique identifier for this "usage" of the list</param>
        /// <param name="tableId">External list table id</param>
        /// <returns>Strings stored in cache</returns>
        /// <example>string[] items = RetrieveExternalListContent(1, 10065)</example>
        public string[] RetrieveExternalListContent(int maskId, int tableId)
        {
            // Uses the respondent's current language, so a respondent must be set before this
            // call.
            return declaratorStatementManager.RetrieveExternalListContent(maskId, tableId, respondent.LanguageId);
        }

        /// <summary>
        /// Retrieves external list from cache for a given language
        /// and returns the entries matching precodes masks
        /// </summary>
        /// <param name="precodeMasks"></param>
        /// <param name="tableId"></param>
        /// <returns></returns>
        public string[] RetrieveExternalListContent(string[] precodeMasks, int tableId)
        {
            var listCache = ServiceLocator.Locator.GetService<IExternalListCacheService>();

            return listCache.GetMaskedItems(tableId, precodeMasks, respondent.LanguageId);
        }

        /// <summary>
        /// Retrieves external list from cache for a given language
        /// and returns the entries matching precodes masks
        /// </summary>
        /// <param name="precodeMasks"></param>
        /// <param name="tableId"></param>
        /// <param name="languageId"></param>
        /// <returns></returns>
        public string[] RetrieveExternalListContent(string[] precodeMasks, int tableId, int languageId)
        {
            var listCache = ServiceLocator.Locator.GetService<IExternalListCacheService>();

            return listCache.GetMaskedItems(tableId, precodeMasks, languageId);
        }

        public IEnumerable<ExternalListAnswer> RetrieveAnswersFromExternalList(int maskId, int tableId)
        {
            // The list content comes as code, label pairs; unused slots at the end stay null.
            var content = RetrieveExternalListContent(maskId, tableId);
            var answers = new List<ExternalListAnswer>();
            for (var i = 0; i + 1 < content.Length && content[i] != null; i += 2)
            {
                answers.Add(new ExternalListAnswer { Code = content[i], Text = content[i + 1] });
            }
            return answers;
        }

        /// <summary>
        /// Returns an expression object corresponding to the name of a loop, question, branch, page, or other identifier
        /// in the survey.
        /// </summary>
        /// <param name="ident">Name of a loop, question, branch, page, or other identifier in the survey</param>
        /// <returns>a langauge-level object of type ISet</returns>
        public ISet f(string ident)
        {
            // A null loop qualifier means the object is looked up with no loop context, even
            // inside a loop. GetForm uses the current loop instead.
            return exprObjRequestCache.GetObject(ident, null);
        }

        public ISet f(string ident, ArrayList loopQual)
        {
            return exprObjRequestCache.GetObject(ident, loopQual);
        }

        Hashtable externalListDomainMembers = new Hashtable();

        public DomainMemberCollection GetExternalListDomainMembers(string hash)
        {
            // Hashtable returns null for a hash with no stored collection.
            return (DomainMemberCollection)externalListDomainMembers[hash];
        }

        public void SetExternalListDomainMembers(string hash, DomainMemberCollection coll)
        {
            externalListDomainMembers[hash] = coll;
        }

        #region Runtime.Managers.ILanguage

// ReSharper disable once InconsistentNaming
        public IRespondent Respondent
        {
            get { return respondent; }
        }

// ReSharper disable once InconsistentNaming
        public IResponseSet ResponseSet
        {
            get { return responseSet; }
        }

// ReSharper disable once InconsistentNaming
        public IFormInfo RequestInfo
        {
            get { return requestInfo; }
        }

        public InputLayout CurrentLayout
        {
            // Peek on an empty stack throws InvalidOperationException. Read this only while a
            // layout is pushed.
            get { return CurrentLayouts.Peek(); }
        }

        private string currentQuestionId;
        
// ReSharper disable once InconsistentNaming
        public string CurrentQuestionId
        {
            [DebuggerStepThrough] get { return currentQuestionId; }
            set { currentQuestionId = value; }
        }

        public Question CurrentQuestionValidated
        {
            get { return validationManager.CurrentQuestion; }
        }

// ReSharper disable once InconsistentNaming
        public void SetExprobjCollectionCache(int maskId, string qId, SurveyArrayList list)
        {
            if (qId == null)
                return;

            // Entries are keyed as qId_maskId, for example question "Q1" with mask 3 gives "Q1_3".
            // A null question id is ignored. A null list leaves any existing entry in place, so
            // this call cannot clear an entry.
            string searchKey = qId + "_" + maskId;

            if (list != null)
            {
                if (exprobjCollectionCache.ContainsKey(searchKey))
                {
                    exprobjCollectionCache[searchKey] = list;
                }
                else
                {
                    exprobjCollectionCache.Add(searchKey, list);
                }
            }
        }

// ReSharper disable once InconsistentNaming
        public SurveyArrayList GetExprobjCollectionCache(int maskId, string qId)
        {
            if (qId == null)
                return null;

            // Uses the same qId_maskId key as the setter. It returns null for a null question id
            // or a key that was never stored.
            string searchKey = qId + "_" + maskId;
            SurveyArrayList retVal = null;
            if (exprobjCollectionCache.ContainsKey(searchKey))
            {
                retVal = exprobjCollectionCache[searchKey];
            }

            return retVal;
        }

        public string GetResponse(string declaratorId)
        {
            Declarator decl = declaratorStatementManager.GetDecl(declaratorId);
            // An unknown declarator id gives null instead of asking the buffer.
            if (decl != null)
            {
                return bufferManager.GetResponse(decl, null);
            }
            return null;
        }

        public string GetResponse(Declarator decl) { return bufferManager.GetResponse(decl); }

        public string GetResponse(Declarator decl, ArrayList loopQualArg)
        {
            return bufferManager.GetResponse(decl, loopQualArg);
        }

        public List<string> GetSelectedAnswersOptimizedDbFormat(Declarator declarator)
        {
            return bufferManager.GetSelectedAnswers(CurrentQuestionId, declarator);
        }

        public void SetResponse(Declarator decl, string val)
        {
            bufferManager.SetResponse(decl, val);
        }

        public void SetResponse(Declarator decl, ArrayList loopQualArg, string val)
        {
            bufferManager.SetResponse(decl, loopQualArg, val);
        }

        /// <summary>
        /// This method does not contain logic for live edit changes, it updates only ResponseSet and does not generate runtime event for
        /// post-processing new value (compared to IRuntimeContext.SetResponse)
        /// </summary>
        /// <param name="decl"></param>
        /// <param name="val"></param>
        /// <returns>The previous response value or a concatenated text in case of a MLE response type.</returns>
        public string SetBuffer(Declarator decl, string val)
        {
            return bufferManager.SetBuffer(decl, val);
        }

        public string GetDispValue(Declarator decl) { return bufferManager.GetDispValue(decl); }

        public string GetDisplayValue(string declaratorId)
        {
            Declarator decl = declaratorStatementManager.GetDecl(declaratorId);
            // An unknown declarator id gives null instead of asking the buffer.
            if (decl != null)
            {
                return bufferManager.GetDispValue(decl);
            }
            return null;
        }
        public string GetImageUploadPreview(string declaratorId)
        {
            var filename = GetDisplayValue(declaratorId);
            // A question with no stored file name gives null and never asks the URL provider.
            if(string.IsNullOrEmpty(filename))
                return null;

            var provider = ServiceLocator.Locator.GetService<ISurveyImageUrlProvider>();
            return provider.GetSecureImageUrl(RequestInfo.ProjectId, 
                filename, 
                kernel.Respondent.RespondentId.ToString(),
                kernel.Respondent.Sid,
                RequestInfo.GetString("__sid__"),
                RequestInfo.Uri);
        }

        public string GetVideoUploadPreview(string declaratorId) {
          // A question with no stored file name gives null and never asks the URL provider.
          var filename = GetDisplayValue(declaratorId);
          if(string.IsNullOrEmpty(filename))
            return null;

          var provider = ServiceLocator.Locator.GetService<ISurveyMediaCaptureUrlProvider>();
          return provider.GetVideoCaptureUrl(RequestInfo.ProjectId,
            filename,
            kernel.Respondent.RespondentId.ToString(),
            kernel.Respondent.Sid,
            RequestInfo.GetString("__sid__"),
            RequestInfo.Uri);
        }

        public string GetAudioUploadPreview(string declaratorId) {
          // A question with no stored file name gives null and never asks the URL provider.
          var filename = GetDisplayValue(declaratorId);
          if(string.IsNullOrEmpty(filename))
            return null;

          var provider = ServiceLocator.Locator.GetService<ISurveyMediaCaptureUrlProvider>();
          return provider.GetAudioCaptureUrl(RequestInfo.ProjectId,
            filename,
            kernel.Respondent.RespondentId.ToString(),
            kernel.Respondent.Sid,
            RequestInfo.GetString("__sid__"),
            RequestInfo.Uri);
        }

        public Nullable<DateTime> GetDateDisplayValue(string declaratorId)
        {
            // An unknown declarator id gives null instead of asking the buffer.
            Declarator decl = declaratorStatementManager.GetDecl(declaratorId);
            if (decl != null)
            {
                return bufferManager.GetDateDispValue(decl);
            }
            return null;
        }

        /// <summary>
        /// Returns the parsed date response value of the declarator specified, or 'null' if no response has been provided
        /// </summary>
        /// <param name="decl">Declarator which value is requested</param>
        /// <param name="loopQualArg">Loop qualifier needed to return the correct value</param>
        /// <returns></returns>
        public DateTime? GetDateResponse(Declarator decl, ArrayList loopQualArg)
        {
            return bufferManager.GetDateResponse(decl, loopQualArg);
        }

        public System.Nullable<Tortebex.Lormenia.Core.Common.GeoPoint> GetGeolocationResponse(Declarator decl, System.Collections.ArrayList loopQualArg)
        {
            return bufferManager.GetGeolocationResponse(decl, loopQualArg);
        }


        public string QuestionToRedo { get; set; }

        public IExprObj GetForm(string ident)
        {
            return GetForm(ident, null);
        }

        /// <summary>
        /// Object representing a named point in the expression object tree, such as a question, loop, page, branch, etc.
        /// </summary>
        /// <param name="ident">Name (identifier) of an expression object, such as (but not limited to) a question, loop, page, branch, etc.</param>
        /// <param name="loopQualifier">The loop context in which the expression object resides (if that object is within the context of a loop)</param>
        /// <returns>An object representing the expression object specified</returns>
        public IExprObj GetForm(string ident, ArrayList loopQualifier)
        {
            // Without an explicit qualifier, the innermost loop's qualifier on the loop stack is
            // used. Outside any loop the qualifier stays null and the object is looked up at top
            // level.
            if ((loopQualifier == null) && (loopContextManager.LoopStack.Count > 0))
            {
                loopQualifier = loopContextManager.LoopStack.PeekQualifer();
            }

            return exprObjRequestCache.GetObject(ident, loopQualifier);
        }

        /// <summary>
        /// Method returning a flag indicating whether the specified expression object exists
        /// </summary>
        /// <param name="ident">Name (identifier) of an expression object, such as (but not limited to) a question, loop, page, branch, etc.</param>
        /// <returns></returns>
        public bool FormExists(string ident)
        {
            // build "current" loop qualifier. NOTE: a PROPERTY CANNOT BE USED HERE - manually peek in LoopStack to get (possibly) null qualifier
            ArrayList loopQualifier = null;
            if (loopContextManager.LoopStack.Count > 0)
            {
                loopQualifier = loopContextManager.LoopStack.PeekQualifer();
            }

            // and query the cache: GetObject would throw if "ident" does not resolve
            // (the question may exist but not have been evaluated yet)
            return exprObjRequestCache.ObjectExists(ident, loopQualifier);
        }

        public string CommunityPanelId { get { return panelManager.CommunityPanelId; } }

        public bool IsCommunityPanelist { get { return panelManager.IsCommunityPanelist; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="loopContext">
        /// Pass null to get all the loop iterations.
        /// Or pass current loop context to get the number of loop iterations in the current context"</param>
        public int GetMaxAutoIncrementValue(Declarator loopDecl, ArrayList loopContext)
        {
            return responseSet.GetMaxAutoIncrementValue(declaratorStatementManager.GetLoopStmt(loopDecl.Ident), loopContext);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="loopContext">
        /// Pass null to get all the loop iterations.
        /// Or pass current loop context to get the number of loop iterations in the current context"</param>
        public int GetNumberOfLoopIterations(Declarator loopDecl, ArrayList loopContext)
        {
            return responseSet.GetNumberOfLoopIterations(declaratorStatementManager.GetLoopStmt(loopDecl.Ident), loopContext);
        }

        public QuestionStmt GetQuestionStmt(string declaratorId)
        {
            return declaratorStatementManager.GetQStmt(declaratorId);
        }

        public void SetCompound(IExprObj exprObj, object obj)
        {
            var exprObjCompound = exprObj as ExprObjCompound;
            if (exprObjCompound == null)
            {
                throw new Exception("");
            }

            // The mode is None while the values are set and AssignCompound afterwards, whatever it
            // was before the call. Only an ExprObjCompound is accepted; any other object makes the
            // method throw before the mode changes.
            TraverseMode = TraverseModeType.None;
            exprObjCompound.SetValues(obj);
            TraverseMode = TraverseModeType.AssignCompound;
        }

        /// <summary>
        /// CATI sound file name
        /// </summary>
        public string CatiSoundFile { get; set; }

        /// <summary>
        /// Flag determening whether sound should be played on start
        /// </summary>
        public bool CatiAutoStartPlaying { get; set; }


        public MultiSearchIndex GetMultiSearchIndex(string projectId, int languageId, Domain domain)
        {
            // The key is projectId$languageId$CurrentQuestionId, for example project "P1",
            // language 2 and question "Q5" give "P1$2$Q5". The domain is not part of the key, so
            // the first index built for a question and language is returned for every later call
            // with that key.
            return GetCachedSearchAnswersIndex(string.Format("{0}${1}${2}", projectId, languageId, CurrentQuestionId),
                () => new MultiSearchIndex(domain, languageId));
        }

        public SearchableAnswerList GetSearchableAnswerList(QuestionWithAnswersModel question, int languageId)
        {
            // The "RR$" prefix keeps answer-list keys apart from the multi-search keys above. For
            // example, project "P1", language 2 and question "Q5" give "RR$P1$2$Q5".
            return GetCachedSearchAnswersIndex($"RR${RequestInfo.ProjectId}${languageId}${question.Id}",
                () => new SearchableAnswerList(question, languageId));
        }

        /// <summary>
        /// Builds a search index once per key and keeps it on the survey package cache entry, so
        /// later requests for the same key reuse it. The first check runs without the lock to keep
        /// cache hits fast. On a miss, callers for the same key wait on one lock while the first
        /// builds the index. Calls for other keys are not blocked.
        /// </summary>
        private T GetCachedSearchAnswersIndex<T>(string key, Func<T> createFn)
        {
            if (surveyPackageCacheEntry.SearchableAnswerIndexes.ContainsKey(key))
            {
                return (T) surveyPackageCacheEntry.SearchableAnswerIndexes[key];
            }

            // An interned string is one shared object for equal text, so every caller passing the
            // same key locks on the same object, across all RuntimeContext instances. The
            // "__multisearch" prefix keeps these locks apart from any other code that locks on the
            // bare key text.
            lock (string.Intern("__multisearch" + key))
            {
                // Double-check lock (DCL) anti-pattern without memory fences, as definitions are immutable
                if (surveyPackageCacheEntry.SearchableAnswerIndexes.ContainsKey(key))
                {
                    return (T) surveyPackageCacheEntry.SearchableAnswerIndexes[key];
                }

                // The safety timer is paused while the index is built and resumed after, so a slow
                // build of a long answer list is not counted against the respondent's timer. The
                // null check lets this run when no timer is active.
                kernel.CurrentSafetyTimer?.Pause();
                var sw = Stopwatch.StartNew();

                var cacheItem = createFn.Invoke();

                sw.Stop();

                ServiceLocator.Locator.GetService<ISurveyEngineLogger>()
                    .LogInfo($"Building search index in {sw.Elapsed}. Key: {key}");

                kernel.CurrentSafetyTimer?.Resume();

                // Stored before the lock is released, so callers waiting on this key find the
                // index at the re-check and return it.
                surveyPackageCacheEntry.SearchableAnswerIndexes[key] = cacheItem;
                return cacheItem;
            }
        }

        #endregion

        public LoopStmt GetLoopStmt(string loopName)
        {
            return declaratorStatementManager.GetLoopStmt(loopName);
        }

        /// <summary>
        /// Property for the question ID visible in the runtime context during the traverse process
        /// </summary>
        public string CurrentQuestionIdOverride { get; set; }
    }
    #endregion
}
