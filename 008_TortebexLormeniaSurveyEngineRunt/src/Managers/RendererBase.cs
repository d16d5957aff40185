/*
 * Builds the shared parts of a survey page for the concrete renderers: hidden system fields, chart
 * data and chart markup, the navigation type, and default sizes for open-text inputs. Init must
 * run first, because nearly every member reads the kernel, request info or survey package it
 * stores. RendererCommonSystemFields writes hidden fields into pagebuf through AddHiddenInput.
 * That method either records a field in StateBag or writes markup for it through
 * RenderHiddenInput. Three deferred buffer elements add the mobile fields, the initial request
 * values and finally the encrypted state bag. For charts, getChartData builds column and row
 * labels and hands the quota counters to getChartDataSet. generateChartOutput then passes that
 * data set to ChartHtml or ChartGoogle.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ParseTreeExtension;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Progress;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Framework.Collections;
using ChartAPI = Tortebex.Lormenia.Authoring.Schema.ChartAPI;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using HierarchyQuestion = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.HierarchyQuestion;
using Telephone = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Telephone;
using Question = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question;
using QuestionType = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree.QuestionType;
using DirectiveDataType = Tortebex.Lormenia.Authoring.Schema.DirectiveDataType;

#endregion

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    public abstract partial class RendererBase
    {
        #region data

        /// <summary>
        /// Backing field for FirstQuestionID. Assign it only through the property, so that
        /// RenderingMonitor receives the same value.
        /// </summary>
        private string strFirstQuestionID;

        /// <summary>
        /// Default number of columns in a text box.
        /// </summary>
        protected const int DEFAULT_OPEN_COLS = 50;

        /// <summary>
        /// Default number of rows in a text box.
        /// </summary>
        protected const int DEFAULT_OPEN_ROWS = 5;

        /// <summary>
        /// Default number of columns in a multi-text box.
        /// </summary>
        protected const int DEFAULT_MULTIOPEN_COLS = 30;

        /// <summary>
        /// Default number of rows in a multi-text box.
        /// </summary>
        protected const int DEFAULT_MULTIOPEN_ROWS = 1;

        /// <summary>
        /// Default number of columns in an "other" box.
        /// </summary>
        protected const int DEFAULT_OTHER_COLS = 15;

        /// <summary>
        /// Default number of rows in a "other" box.
        /// </summary>
        protected const int DEFAULT_OTHER_ROWS = 1;

        #endregion

        #region fields

        /// <summary>
        /// Contains state information that can be stored in encrypted form inside the page
        /// </summary>
        protected readonly SurveyStateBag StateBag = new SurveyStateBag();

        /// <summary>
        /// Contains all FRs of the survey. It is the "page" frame group.
        /// </summary>
        protected StringBuffer pagebuf = new StringBuffer();

        /// <summary>
        /// contain all static texts, question headers, inputs and all other stuff.
        /// it is the "input" frame group.
        /// </summary>
        protected StringBuffer inpbuf = new StringBuffer();

        /// <summary>
        /// content of the box
        /// </summary>
        protected StringBuffer boxbuf = new StringBuffer();

        /// <summary>
        /// Exposed through the RenderingMonitor property. The FirstQuestionID setter writes into
        /// it.
        /// </summary>
        private readonly RenderingMonitor _renderingMonitor = new RenderingMonitor();

        /// <summary>
        /// Identifiers of grid inputs flagged by AddGridErrorInput. Each identifier is stored at
        /// most once.
        /// </summary>
        protected readonly List<string> InvalidPrecodes = new List<string>();
        /// <summary>
        /// Question identifiers passed to MarkQuestionInvalid, in call order. Repeated calls add
        /// repeated entries.
        /// </summary>
        protected readonly List<string> InvalidQuestionIds = new List<string>();
        /// <summary>
        /// Maps a sanitized grid identifier to the sanitized identifiers of its failing inputs, as
        /// filled by AddGridErrorInput.
        /// </summary>
        protected readonly Dictionary<string, List<string>> GridErrors = new Dictionary<string, List<string>>();

        #endregion

        protected Kernel kernel;
        protected IRuntimeContext runtimeCtxt;
        protected bool meta;
        protected bool pmeta;
        protected bool hmeta;
        /// <summary>
        /// Holds the form that was current before the last assignment to PageForm.
        /// </summary>
        protected PageForm oldPageForm;
        /// <summary>
        /// Backing field for RequestInfo. GetNavigationType reads it directly.
        /// </summary>
        private IFormInfo requestinfo;
        protected Executor executor;
        protected SurveyPackageCacheEntry surveyPackageCacheEntry;
        protected ProgressManager progressManager;
        /// <summary>
        /// Filled only by CreateLoopContextString and null until that runs.
        /// RendererCommonSystemFields and GetCurrentPageContext both read it.
        /// </summary>
        private string loopCtxtStr;
        /// <summary>
        /// Backing field for FsmPage. RendererCommonSystemFields, GetCurrentPageContext and
        /// GetNavigationType dereference it, so it must be set before any of them is called.
        /// </summary>
        private FSM_Page page;

        #region consts

        protected const string FORM_HIDDEN_SCRIPTENABLED = "script__enabled__";

        #endregion

        #region Events

        public event EventHandler<VisualElementRenderingEventArgs> OnRenderingVisualElement;
        /// <summary>
        /// Each concrete renderer must supply this per-question start hook.
        /// </summary>
        public abstract void QuestionBegin(Question q);
        public event EventHandler<RendererEventArgs> OnPrepareQuestionArea;
        public event EventHandler<RenderingScriptLinksEventArgs> OnRenderingScriptLinks;
        public event EventHandler<RenderingStartupScriptsEventArgs> OnRenderingStartupScripts;
        public event EventHandler<RendererEventArgs> OnRenderingPageEnd;

        /// <summary>
        /// Each Invoke method raises its event only when at least one handler is attached, so
        /// raising an event with no subscribers is a no-op rather than a NullReferenceException.
        /// </summary>
        protected void InvokeOnRenderingPageEnd(RendererEventArgs e)
        {
            if (OnRenderingPageEnd != null)
                OnRenderingPageEnd(this, e);
        }

        protected void InvokeOnRenderingScriptLinks(RenderingScriptLinksEventArgs e)
        {
            if (OnRenderingScriptLinks != null)
                OnRenderingScriptLinks(this, e);
        }

        protected void InvokeOnRenderingStartupScripts(RenderingStartupScriptsEventArgs e)
        {
            if (OnRenderingStartupScripts != null)
                OnRenderingStartupScripts(this, e);
        }

        protected void InvokeOnPrepareQuestionArea(RendererEventArgs e)
        {
            if (OnPrepareQuestionArea != null)
                OnPrepareQuestionArea(this, e);
        }

        protected void InvokeOnRenderingVisualElement(VisualElementRenderingEventArgs e)
        {
            if (OnRenderingVisualElement != null)
                OnRenderingVisualElement(this, e);
        }

        #endregion

        public delegate void BeforeChartDataFetchHandler(object sender, ChartDataUpdateArgs args);

        public delegate void AfterChartDataFetchHandler(object sender, ChartDataUpdateArgs args);

        public event BeforeChartDataFetchHandler BeforeChartDataFetch;

        public event AfterChartDataFetchHandler AfterChartDataFetch;

        /// <summary>
        /// getChartData raises this with null args, so handlers must not rely on the args being
        /// present.
        /// </summary>
        protected void OnBeforeChartDataFetch(object sender, ChartDataUpdateArgs args)
        {
            if (BeforeChartDataFetch != null)
            {
                BeforeChartDataFetch(sender, args);
            }
        }

        /// <summary>
        /// Raised at the end of getChartData, after the data set is built, also with null args.
        /// </summary>
        protected void OnAfterChartDataFetch(object sender, ChartDataUpdateArgs args)
        {
            if (AfterChartDataFetch != null)
            {
                AfterChartDataFetch(sender, args);
            }
        }

        ///<summary>
        /// Initializes the renderer.  Called by a newly created renderer.  Assumes current thread handler.
        /// </summary>
        ///<param name="kernel"></param>
        ///<param name="executor"></param>
        public virtual void Init(Kernel kernel, Executor executor)
        {
            // The runtime context is captured once here. GetNavigationType later writes the
            // navigation type into this same context object.
            runtimeCtxt = RuntimeContextProvider.CurrentContext;
            this.executor = executor;
            this.kernel = kernel;
            surveyPackageCacheEntry = executor.SurveyPackageCacheEntry;
            // PageForm casts this value, so the kernel's request info must be a PageForm wherever
            // PageForm is read.
            RequestInfo = kernel.RequestInfo;
            progressManager = kernel.ProgressManager;
            // The event's delegate field is passed by reference, so the kernel can attach handlers
            // directly to this renderer's BeforeChartDataFetch.
            kernel.BindBeforeChartDataFetch(ref BeforeChartDataFetch);
        }

        /// <summary>
        /// What type of renderer is this?
        /// </summary>
        public RendererType RendererType { get; set; }

        /// <summary>
        /// Indicates whether the output mark-up is right-to-left
        /// </summary>
        public bool IsRtl
        {
            get
            {
                // True only when the respondent has an id and its encoding direction contains
                // DIR=RTL in any letter case. For example, "dir=rtl" gives true, while a
                // respondent without an id gives false even with an RTL encoding.
                return kernel.Respondent.RespondentId.HasValue && !string.IsNullOrEmpty(kernel.Respondent.EncodingDir) &&
                        kernel.Respondent.EncodingDir.ToUpperInvariant().Contains("DIR=RTL");
            }
        }

        /// <summary>
        /// Requires Init and FsmPage to be set, and CreateLoopContextString to have run when inside
        /// a loop. Every field goes through AddHiddenInput, so any of them may end up in the state
        /// bag instead of pagebuf. The three deferred elements are appended in a fixed order.
        /// GetStateBag must come last so that it sees entries added by the earlier deferred calls.
        /// </summary>
        protected void RendererCommonSystemFields(Boolean isXhtml = false)
        {
            // Carries the id of the page's return state, the same id that starts
            // GetCurrentPageContext.
            AddHiddenInput(pagebuf, "__state", page.RetState.Id, false, isXhtml);
            if (StateBag.AlwaysUseStateBag)
                AddHiddenInput(pagebuf, "__requiredmethod", "POST", false, isXhtml);

            // Initial-request respondents skip the r, __seqno and s fields. Their values travel
            // through GetInitialRequestValues instead.
            IInitialRequestRespondent isInitialRequest = kernel.Respondent as IInitialRequestRespondent;
            if (kernel.Respondent.RespondentId.HasValue && (isInitialRequest == null))
            {
                // For respondent id 42 this renders r=42. InvariantCulture keeps the digits free
                // of culture-specific formatting, and the same holds for the sequence number.
                AddHiddenInput(pagebuf, "r", kernel.Respondent.RespondentId.Value.ToString(CultureInfo.InvariantCulture), false, isXhtml);
                AddHiddenInput(pagebuf, "__seqno", kernel.NextSequenceNumber.ToString(CultureInfo.InvariantCulture), false, isXhtml);
            }
            if (kernel.Respondent.Sid != null && (isInitialRequest == null))
            {
                AddHiddenInput(pagebuf, "s", kernel.Respondent.Sid, false, isXhtml);
            }
            AddHiddenInput(pagebuf, "__version", surveyPackageCacheEntry.SurveyPackage.Version, false, isXhtml);

            if (FormInfoProvider.UseExternalQuickTestKeyAsAuthentication(RequestInfo)) // Only allow key external to be forwared (not to be confused with hashed key)
            {
                AddHiddenInput(pagebuf, "__qtkey", RequestInfo.ExternalQuickTestKey, false, isXhtml);
            }
            // Loop fields are written only inside at least one loop level, and the loop value
            // comes from the cached LoopContextString.
            if (kernel.LoopContext.Count > 0)
            {
                AddHiddenInput(pagebuf, "__loop", LoopContextString, false, isXhtml);
                if (kernel.SurveyInfo.OptimizedDatabaseFormat)
                {
                    // This call passes false for the xhtml flag whatever isXhtml is, so this input
                    // is written without the closing slash.
                    AddHiddenInput(pagebuf, "__loopoptimized", kernel.LoopContextManager.GetLoopContextForResponseControl(), false, false);
                }
            }
            if (kernel.Respondent.PanelPageReturnUrl != null)
                AddHiddenInput(pagebuf, "__returnurl", kernel.Respondent.PanelPageReturnUrl, false, isXhtml);

            //Render Mobile Specific Fields
            pagebuf.append(new DeferredBufferElement(delegate
            {
                return RenderMobileSystemFields(isXhtml);
            }));

            //Previous page progress fraction.
            AddHiddenInput(pagebuf, "__prevPageProgress",
                                    progressManager.GetPreviousProgressFractionString(FsmPage, kernel.LoopContext),
                                    false, isXhtml);

            if (kernel.LoopContext.Count > 0)
            {
                //Previous loop progress fraction.
                AddHiddenInput(pagebuf, "__loopProgress", progressManager.GetLoopProgressFractionString(), false, isXhtml);
            }

            // Written only when the navigation button stack reports support. Its value is the
            // serialized stack string.
            if (kernel.NavigationButtonStack.IsSupported)
            {
                //Stack of navigation button progresses.
                AddHiddenInput(pagebuf, "__navigationButtonStack", kernel.NavigationButtonStack.StackString, false, isXhtml);
            }

            if (!string.IsNullOrEmpty(progressManager.CallBlockProgressStack))
            {
                //Stack of call block progress fractions.
                AddHiddenInput(pagebuf, "__progressfraction", progressManager.CallBlockProgressStack, false, isXhtml);
            }

            // Skipped both when there is no call block state and when its stack string is empty.
            if (kernel.CallBlockState != null && !string.IsNullOrEmpty(kernel.CallBlockState.StackString))
            {
                AddHiddenInput(pagebuf, "__callblockstate", kernel.CallBlockState.StackString, false, isXhtml);
            }
            // The start page context is echoed back only when it is non-empty. GetNavigationType
            // compares this same context with the current page context.
            if (!string.IsNullOrEmpty(kernel.StartPageContext.Context))
            {
                AddHiddenInput(pagebuf, "__startcontext", kernel.StartPageContext.Context, false, isXhtml);
            }

            if (!string.IsNullOrEmpty(RequestInfo.DomainOverride))
            {
                AddHiddenInput(pagebuf, "__domainOverride", RequestInfo.DomainOverride, false, isXhtml);
            }

            // We use deferred output here if the initial response set or initial respondent values
            // is to be updated; by using deferred output, the respondent and response objects will be
            // read first and the values just modified will be rendered.
            //
            // Note that for frame renderer (or other state-bag enabled renderers)
            // this approach means that we read the resource twice. However that
            // will be hashed and encrypted and the IO costs is therefore small.
            pagebuf.append(new DeferredBufferElement(delegate
            {
                return GetInitialRequestValues(isXhtml);
            }));

            // Ditto deferred content (state bag size might have been influenced by
            // the responses output in the command above)
            pagebuf.append(new DeferredBufferElement(delegate
            {
                return GetStateBag(isXhtml);
            }));
        }

        public virtual void SetAccessibilityBypass(bool bypass)
        {
            // Not to be used, for classic, frame and inline output types
        }

        public virtual bool IsAccessibilityRenderer { get { return false; } }

        public RenderingMonitor RenderingMonitor
        {
            get { return _renderingMonitor; }
        }

        /// <summary>
        /// Returns an empty string unless mobile rendering is enabled. __fdr is echoed back only
        /// when the request held a positive integer. A missing or non-numeric value fails TryParse
        /// and leaves depth at 0, so the field is dropped. The mode and the screen resolution are
        /// always written.
        /// </summary>
        private string RenderMobileSystemFields(bool isXhtml)
        {
            if (!RequestInfo.MobileEnabled)
                return string.Empty;
            StringBuffer pagebuffer = new StringBuffer();
            int mode = (int)RequestInfo.SurveyPageRenderingMode;
            var depth = 0;
            int.TryParse(RequestInfo.GetString("__fdr"), out depth);
            if (depth > 0)
                AddHiddenInput(pagebuffer, "__fdr", depth, false, isXhtml);
            AddHiddenInput(pagebuffer, "__rm", mode, false, isXhtml);
            AddHiddenInput(pagebuffer, "__sres", RequestInfo.DeviceInfo.ScreenResolution, false, isXhtml);
            return pagebuffer.ToString();
        }

        /// <summary>
        /// Writes fields only for the parts that implement the initial-request interfaces:
        /// respondent values for the respondent, and values, control values and id for the response
        /// set. It runs deferred, so values changed during rendering are the ones serialized.
        /// </summary>
        private string GetInitialRequestValues(Boolean isXhtml)
        {
            StringBuffer buffer = new StringBuffer();
            IInitialRequestRespondent ir = kernel.Respondent as IInitialRequestRespondent;
            if (ir != null)
                AddHiddenInput(buffer, "__initialRespondentValues", ir.RespondentValuesString, false, isXhtml);
            IInitialRequestResponseSet irs = kernel.ResponseSet as IInitialRequestResponseSet;
            if (irs != null)
            {
                AddHiddenInput(buffer, "__initialResponseValues", irs.ResponseValuesString, false, isXhtml);
                AddHiddenInput(buffer, "__initialResponseControlValues", irs.ResponseControlValuesString, false, isXhtml);
                AddHiddenInput(buffer, "__initialResponseId", kernel.ResponseSet.ResponseId, false, isXhtml);
            }
            return buffer.ToString();
        }

        /// <summary>
        /// Shorthand that always writes XHTML-style markup with the closing slash.
        /// </summary>
        protected internal void AddHiddenInput(StringBuffer stringBuffer, string name, string textValue, bool setId)
        {
            AddHiddenInput(stringBuffer, name, textValue, setId, true);
        }

        /// <summary>
        /// A null value becomes an empty string, which RenderHiddenInput writes without a value
        /// attribute. A value of 7 becomes "7" in invariant culture.
        /// </summary>
        protected internal void AddHiddenInput(StringBuffer stringBuffer, string name, int? value, bool setId, bool xhtml)
        {
            AddHiddenInput(stringBuffer, name, value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : string.Empty, setId, xhtml);
        }

        /// <summary>
        /// Routes a field by name and execution mode. A field chosen for the state bag is stored
        /// there and nothing is appended to stringBuffer. Otherwise the markup is appended to
        /// stringBuffer.
        /// </summary>
        protected internal void AddHiddenInput(StringBuffer stringBuffer, string name, string textValue, bool setId, bool xhtml)
        {
            if (UseStateBag(name))
            {
                StateBag.Add(name, textValue);
            }
            else
            {
                RenderHiddenInput(name, textValue, setId, xhtml, stringBuffer);
            }
        }

        /// <summary>
        /// Looks up the schema that owns the hierarchy and reports true when the hierarchy is not
        /// self-referencing. A SqlException gives false, the same answer as a self-referencing
        /// hierarchy. Other exceptions propagate to the caller.
        /// </summary>
        protected bool IsSnowflakeHierarchy(int hierId)
        {
            try
            {
                IExternalDatabaseRuntimeService ds =
                    ServiceLocator.Locator.GetService<IExternalDatabaseRuntimeService>("");

                int schemaId = ds.GetSchemaIdFromHierarchyId(hierId);
                bool isSelfRef = ds.IsHierarchySelfRef(schemaId, hierId);
                return !isSelfRef;
            }
            catch (SqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Resolves the resource in the respondent's language. A SurveyEngineException during
        /// lookup is swallowed and null is returned, so callers must handle a null caption.
        /// </summary>
        protected string GetDropdownCaptionText(HierarchyQuestion h, string resource)
        {
            string returnvalue = null;
            try
            {
                returnvalue = kernel.GetResource(resource).get(kernel.Respondent.LanguageId);
            }
            catch (SurveyEngineException)
            {
                // We cannot tolerate an error here in the reporting API (table editor) so 
                // we catch exception.   
            }
            return returnvalue;
        }

        /// <summary>
        /// True only when the question statement exists and has at least one logical constraint
        /// with the Required rule. Entries that are not LogicalConstraint are ignored by OfType,
        /// and an unknown declarator id gives false.
        /// </summary>
        protected bool IsQuestionRequired(string declId)
        {
            QuestionStmt answeredQstmt = kernel.DeclaratorStatementManager.GetQStmt(declId);
            return answeredQstmt != null && answeredQstmt.LogicalConstraints != null && answeredQstmt.LogicalConstraints.OfType<LogicalConstraint>().Any(
                            c => c.ConstraintRule == LogicalConstraint.ConstraintRules.Required);
        }

        /// <summary>
        /// StateBag decides per field name and per execution mode. The mode is read from the
        /// kernel's request info.
        /// </summary>
        protected bool UseStateBag(string name)
        {
            return StateBag.GetUseStateBag(name, kernel.RequestInfo.SurveyExecutionMode);
        }

        /// <summary>
        /// Builds one hidden input line. The value attribute is left out only when textValue is
        /// exactly the empty string, and a present value is attribute-encoded. For example, name
        /// "r", value "42", setId false and xhtml true give &lt;input type="hidden" name="r"
        /// value="42"/&gt; followed by a newline.
        /// </summary>
        public virtual void RenderHiddenInput(string name, string textValue, bool setId, bool xhtml, StringBuffer stringBuffer)
        {
            string value = string.Empty;
            string id = string.Empty;
            if (textValue != string.Empty)
            {
                value = " value=\"" +
                    HttpUtil.HtmlAttributeEncode(textValue) +
                    "\"";
            }
            if (setId)
            {
                id = " id=\"" + name + "\"";
            }
            String slash = xhtml ? "/" : "";

            String hiddenInput = "<input type=\"hidden\" name=\"" + name + "\"" + id +
                value +
                slash + ">\n";

            stringBuffer.append(hiddenInput);
        }

        /// <summary>
        /// An empty state bag produces an empty string. Otherwise the bag's encrypted state is
        /// written as a single __sid__ input with its id set.
        /// </summary>
        protected virtual string GetStateBag(bool xhtml)
        {
            StringBuffer stateBagBuffer = new StringBuffer();
            if (StateBag.Count > 0)
            {
                AddHiddenInput(stateBagBuffer, "__sid__", StateBag.SaveEncryptedState(), true, xhtml);
            }
            return stateBagBuffer.ToString();
        }

        public Page Page { get; set; }

        public Kernel Kernel
        {
            get { return kernel; }
        }

        /// <summary>
        /// The setter keeps the renderer's value and RenderingMonitor.FirstQuestionId in step.
        /// </summary>
        protected string FirstQuestionID
        {
            get { return strFirstQuestionID; }
            set
            { 
                strFirstQuestionID = value;
                RenderingMonitor.FirstQuestionId = value;
            }
        }

        public IFormInfo RequestInfo
        {
            get { return requestinfo; }
            set { requestinfo = value; }
        }

        /// <summary>
        /// The getter casts RequestInfo, so reading this property while RequestInfo holds another
        /// IFormInfo type throws InvalidCastException. The setter reads the current form first and
        /// stores it in oldPageForm, then replaces RequestInfo.
        /// </summary>
        public virtual PageForm PageForm
        {
            get { return (PageForm)RequestInfo; }
            set
            {
                oldPageForm = PageForm;
                RequestInfo = value;
            }
        }

        public virtual void MarkQuestionInvalid(string ident)
        {
            InvalidQuestionIds.Add(ident);
        }

        /// <summary>
        /// Both names are passed through BufferManager.GetSafeElementName first, so the stored keys
        /// are the safe element names. The id is appended to its grid's list every time, but added
        /// to InvalidPrecodes only once. For example, two calls with grid q1 and input q1_2 give
        /// two list entries but one precode.
        /// </summary>
        public virtual void AddGridErrorInput(string ident, string id)
        {
            ident = Kernel.BufferManager.GetSafeElementName(ident);
            id = Kernel.BufferManager.GetSafeElementName(id);

            List<string> errors;
            if (!GridErrors.ContainsKey(ident))
            {
                errors = new List<string>();
                GridErrors.Add(ident, errors);
            }
            else
            {
                errors = GridErrors[ident];
            }
            errors.Add(id);

            if (!InvalidPrecodes.Contains(id))
            {
                InvalidPrecodes.Add(id);
            }
        }

        /// <summary>
        /// A quota with no limits returns a fixed heading instead of a chart. Only the Html and
        /// Google chart types produce output.
        /// </summary>
        protected string generateChartOutput(Info i, ChartDataSet cds)
        {
            // Create output
            QuestionStmt qStmt = kernel.DeclaratorStatementManager.GetQStmt(i.ChartFor);
            if (cds.DataStore.QuotaLimits.Length == 0)
            {
                return "<h5>Answer count is 0 or exceeding the count supported by chart.</h5>";
            }

            // Only Html and Google charts produce output. Any other chart type renders as an
            // empty string.
            switch ((ChartAPI)i.Chart)
            {
                case ChartAPI.Html:
                    return ChartHtml(cds.g3rows, qStmt, cds);

                case ChartAPI.Google:
                    return ChartGoogle(cds.cols, i, cds.g3rows, qStmt, cds, null);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Renderers that draw charts as HTML override this; others render no chart.
        /// </summary>
        protected virtual string ChartHtml(IDictionary<string, string> g3rows, QuestionStmt q, ChartDataSet cds)
        {
            return "";
        }

        /// <summary>
        /// Wraps resource lookup in a delegate, so the generator can resolve resource keys in the
        /// respondent's language. The question text is empty when the statement has no question.
        /// generateChartOutput always passes null for cgp.
        /// </summary>
        protected virtual string ChartGoogle(IDictionary<string, string> cols, Info i, IDictionary<string, string> g3rows,
                                    QuestionStmt q, ChartDataSet cds, ChartGoogleParameters cgp)
        {
            #region for external resources string transformation

            Func<string, string> func = delegate(string key)
            {
                return Kernel.GetResource(key).get(kernel.Respondent.LanguageId);
            };
            #endregion

            return GoogleChartUrlGenerator.GetGenerator(new GoogleChartUrlGeneratorParams
                                                   {
                                                       Preview = IsPreview,
                                                       Cols = cols,
                                                       Node = i,
                                                       Rows = g3rows,
                                                       QuestionText = q.Question != null ? q.Question.Text.get(kernel.Respondent.LanguageId) : "",
                                                       QuestionType = q.QuestionType,
                                                       ChartData = cds,
                                                       ChartParams = cgp,
                                                       GetResource = func,
                                                       RespondentLanguageId = kernel.Respondent.LanguageId,
                                                       IsSecureConnection = SecurityLib.IsSecureConnection
                                                   }).Output();
        }

        /// <summary>
        /// Picks the test or production database from the request, then loads the quota definition
        /// stored under the chart node's id. Two label maps are built: cols holds answer options
        /// keyed case-insensitively, and g3Rows holds row labels. qType starts as the question's
        /// type and changes only for numeric questions. Before and after events bracket the whole
        /// fetch.
        /// </summary>
        protected ChartDataSet getChartData(Info i)
        {
            OnBeforeChartDataFetch(this, null);

            LormeniaConstants.DatabaseType databaseType = DatabaseTypeHelper.GetDatabaseType(kernel.RequestInfo.IsTest);
            var qStmt = kernel.DeclaratorStatementManager.GetQStmt(i.ChartFor);
            var q = kernel.GetQuotaDefinition(databaseType, i.Id);

            #region Generate random data for Preview

            // In preview, the quota counters are overwritten with random values, so a chart can be
            // drawn without real answers.
            if (IsPreview)
                generateRandomData(q);
            #endregion

            #region build cols and g3rows dictionary

            // Key = ident, value = [label value]
            Dictionary<string, string> cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Key= ident, value = [submit value -> label]
            Dictionary<string, string> g3Rows = new Dictionary<string, string>();

            var qType = qStmt.QuestionType;

            // For non-multi questions, every normal declarator whose ident starts with the chart's
            // question id becomes a row, except _other ones. For example, chart id q5 gives rows
            // q5_1 and q5_2 but not q5_other. Labels have their HTML removed and are then made
            // HTML-safe.
            if (qStmt.QuestionType != QuestionType.Multi)
            {
                foreach (VarCol varCol in qStmt.VarCols)
                {
                    foreach (Declarator decl in varCol.Decls)
                    {
                        if (decl is NormalDeclarator)
                        {
                            if (decl.Ident.StartsWith(i.ChartFor) && !decl.Ident.EndsWith("_other"))
                            {
                                g3Rows.Add(decl.Ident, StringLib.HtmlSafe(StringLib.RemoveHtml(decl.Label.get(kernel.Respondent.LanguageId))));
                                // Columns are filled only once, from the first matching
                                // declarator. Dictionary.Add throws on a duplicate key, so domain
                                // member idents must be unique regardless of case.
                                if (cols.Count <= 0)
                                {
                                    Declarator d = decl;
                                    // For numeric questions, the domain comes from the declarator
                                    // named by the chart id, and the chart type follows its shape.
                                    // A normal declarator becomes Single, a compound grid becomes
                                    // Grid, and any other compound becomes Multi.
                                    if (qStmt.QuestionType == QuestionType.Numeric)
                                    {
                                        d = qStmt.Declarators[i.ChartFor];
                                        if (d is NormalDeclarator)
                                            qType = QuestionType.Single;
                                        else
                                        {
                                            if (d is CompoundDeclarator)
                                            {
                                                qType = ((CompoundDeclarator)d).IsGrid ? QuestionType.Grid : QuestionType.Multi;
                                            }
                                        }
                                    }

                                    foreach (DomainMember member in d.Domain.Members)
                                    {
                                        cols.Add(member.Ident, StringLib.HtmlSafe(StringLib.RemoveHtml(member.extractLabel().get(kernel.Respondent.LanguageId))));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Multi questions take their columns from the declarator's domain and leave g3Rows
                // empty.
                foreach (DomainMember member in kernel.DeclaratorStatementManager.GetDecl(i.ChartFor).Domain.Members)
                {
                    cols.Add(member.Ident, StringLib.HtmlSafe(StringLib.RemoveHtml(member.extractLabel().get(kernel.Respondent.LanguageId))));
                }
            }
            #endregion

            var result = getChartDataSet(q, cols, g3Rows, qStmt, i, qType);

            OnAfterChartDataFetch(this, null);
            return result;
        }

        /// <summary>
        /// A limit whose fields all have null values gets a counter of 100. Every other limit gets
        /// a counter from 0 to 99, because the upper bound of Random.Next is exclusive.
        /// </summary>
        private static void generateRandomData(Quota quota)
        {
            #region generate random numbers
            Random r = new Random();

            foreach (QuotaLimit ql in quota.QuotaLimits)
                ql.Counter = ql.QuotaFields.Count(f => (f.Value == null)) == ql.QuotaFields.Length ? 100 : r.Next(0, 100);

            #endregion
        }

        /// <summary>
        /// A null quota gives an empty data set of the given type. Otherwise this turns the quota
        /// limits into counters (cdata), column labels (clabs), total and max, following the
        /// question type qt.
        /// </summary>
        private ChartDataSet getChartDataSet(Quota q, IDictionary<string, string> cols, IDictionary<string, string> g3rows, QuestionStmt stmt, Info c, QuestionType qt)
        {
            int _max = 0;

            if (q == null)
                return new ChartDataSet(qt);

            var limits = new List<QuotaLimit>();
            // Checking required chart node for custom limits

            var r = kernel.ChartQuotaNodesLimitOrder.Where(o => o.Key == c.Id).FirstOrDefault();
            if (r.Value != null)
            {
                r.Value.ForEach(l => limits.Add(q.QuotaLimits.Where(ql => ql.QuotaLimitId == l).FirstOrDefault()));
            }
            else
            {
                limits = new List<QuotaLimit>(q.QuotaLimits);
            }


            List<double> _cdata = new List<double>();
            int _total = 0;
            List<string> _clabs = new List<string>();
            List<string> _idents = new List<string>();
            List<string> _cdataIds = new List<string>();

            // In a grid, the total is the sum of the counters of every limit whose first field has
            // a value.
            if (qt == QuestionType.Grid)
            {
                // Add respondent counters to total 
                // All counter is total, no question totals in grid
                limits.FindAll(delegate(QuotaLimit l)
                {
                    return !(string.IsNullOrEmpty(new List<QuotaField>(l.QuotaFields).First().Value));
                }).ForEach(delegate(QuotaLimit l)
                {
                    _total += l.Counter;
                });
            }

            // For Single, the total is the sum of all counters. For example, counters 3, 5 and 2
            // give total 10, max 5 and cdata [3,5,2]. In Multi, a limit with no field equal to "1"
            // counts respondents. It sets the total and is not charted. Every other limit becomes
            // one data point with its question id and column.
            limits.ForEach(delegate(QuotaLimit ql)
            {
                var qFields = new List<QuotaField>(ql.QuotaFields);

                if (qt == QuestionType.Single)
                    _total += ql.Counter;

                if (qt == QuestionType.Multi && isRespondentCounter(ql.QuotaFields, qt))
                {
                    _total = ql.Counter;
                }
                else
                {
                    _max = Math.Max(_max, ql.Counter);
                    _cdata.Add(ql.Counter);
                    // take the first non-empty question id from notation to avoid logic questions

                    string qIdent = qFields.Find(f => (!string.IsNullOrEmpty(f.Value))).QuestionId;

                    _cdataIds.Add(qIdent);

                    // Each column label is added once, in first-seen order, so clabs has one entry
                    // per distinct column. The indexer on cols throws KeyNotFoundException when
                    // the quota names an ident that is not among the columns.
                    string fident = findIdent(ql.QuotaFields, qt);
                    if (!string.IsNullOrEmpty(fident))
                    {
                        string fLabel = cols[fident];
                        if (!_idents.Contains(fident))
                        {
                            _clabs.Add(fLabel);
                            _idents.Add(fident);
                        }
                    }
                }
            });

            // Find max using Grid rows
            if (qt == QuestionType.Grid)
            {
                // cdata is read as a row-major matrix of rows by columns, with row ri and column
                // ci at ri times the column count plus ci. For example, 2 rows, 2 columns and
                // cdata [1,2,3,4] give row sums 3 and 7, so max is 7. Max throws
                // InvalidOperationException when g3rows is empty.
                List<double> _calc = new List<double>(g3rows.Count);

                int ri = 0;
                foreach (var g3r in g3rows)
                {
                    double t = 0;
                    int ci = 0;
                    while (ci < _clabs.Count)
                    {
                        t += (_cdata[ri * _clabs.Count + ci++]);
                    }
                    _calc.Add(t);
                    ri++;
                }
                _max = (int)_calc.Max();
            }

            return new ChartDataSet(_max, qt, q)
            {
                Total = _total,
                cdata = _cdata,
                clabs = _clabs,
                g3rows = g3rows,
                Idents = _idents,
                cdataIds = _cdataIds,
                cols = cols
            };
        }

        /// <summary>
        /// A multi limit with no field valued "1" is the respondent counter. For any other type the
        /// answer is false.
        /// </summary>
        private static bool isRespondentCounter(IEnumerable<QuotaField> fields, QuestionType qtype)
        {
            if (qtype == QuestionType.Multi)
            {
                var f = new List<QuotaField>(fields);
                return (null == f.Find(qf => qf.Value == "1"));
            }
            return false;
        }

        /// <summary>
        /// Single uses the first field's value. Multi takes the name of the field valued "1" and
        /// keeps the text after its last underscore, so q3_4 gives 4. Other types use the first
        /// non-empty value.
        /// </summary>
        private static string findIdent(IEnumerable<QuotaField> qfields, QuestionType qtype)
        {
            var f = new List<QuotaField>(qfields);
            if (qtype == QuestionType.Single)
                return f[0].Value;
            if (qtype == QuestionType.Multi)
                return f.Find(qf => qf.Value == "1").Name.Split('_').Last();
            return f.Find(qf => !(string.IsNullOrEmpty(qf.Value))).Value;
        }

        ///<summary>
        /// Returns true if context is a poll (no branching and no answers are recorded).
        ///</summary>
        public bool IsPoll
        {
            get { return surveyPackageCacheEntry.SurveyPackage.SurveyInfo.IsPoll; }
        }

        ///<summary>
        /// Returns true only if the context is a preview.
        ///</summary>
        public bool IsPreview
        {
            get
            {
                return surveyPackageCacheEntry.IsPreview;
            }
        }

        public bool IsQuickTest
        {
            get { return surveyPackageCacheEntry.IsQuickTest; }
        }

        public FSM_Page FsmPage
        {
            get { return page; }
            set { page = value; }
        }

        protected string LoopContextString
        {
            get { return loopCtxtStr; }
        }

        #region Empty renderer platform independence

        /// <summary>
        /// Renderers for other markup override this. The default is XHTML.
        /// </summary>
        public virtual DocumentType DocumentType
        {
            get { return DocumentType.Xhtml; }
        }

        #endregion

        protected string BaseUrl
        {
            get
            {
                string scheme = SecurityLib.IsSecureConnection ? "https" : "http";
                return scheme + "://" + RequestInfo.Host;
            }
        }

        protected virtual string HtmlEncodeIfEnabled(string str)
        {
            return HtmlHelper.HtmlEncodeIfEnabled(str);
        }

        ///<summary>
        // Gets the navigation type of the kernel. 
        // This method also sets the NavigationType in the RuntimeContext.
        ///</summary>
        public int GetNavigationType()
        {
            // Computed before the start context can change. It depends on CreateLoopContextString
            // having run.
            string currentState = GetCurrentPageContext();
            int navType = FsmPage.NavType;
            string startPageContextContext = kernel.StartPageContext.Context;
            if (navType != (int)NavTypes.NAVIGATE && startPageContextContext != null)
            {
                if (kernel.IsFromStartState || !string.IsNullOrEmpty(requestinfo.GoToCallBlock))
                {
                    kernel.StartPageContext.Context = currentState;
                    navType = (int)NavTypes.LOAD_FIRST_N_INTERVIEWS;
                }
                else if (kernel.IsInDynamicallyBlockCall || ((startPageContextContext == currentState) || (kernel.NavigationButtonStack.CurrentDirectiveDataType == DirectiveDataType.QD)))
                {
                    navType = (int)NavTypes.LOAD_FIRST_N_INTERVIEWS;
                }
            }
            if (navType == (int)NavTypes.PAGE_BACK)
            {
                // PAGE_BACK inspects the innermost loop level, so it assumes at least one loop
                // level is active. A loop state of 0 loads the first interviews, and any other
                // state becomes PREVIEW.
                LoopStmt loopStmt = (LoopStmt)kernel.LoopContext[kernel.LoopContext.Count - 1];

                var loopStmtState = kernel.LoopContextManager.GetLoopStmtState(loopStmt);
                if (loopStmtState == 0)
                {
                    navType = (int)NavTypes.LOAD_FIRST_N_INTERVIEWS;

                }
                else
                {
                    navType = (int)NavTypes.PREVIEW;
                }
            }

            if (IsPreview)
                navType = (int)NavTypes.PREVIEW;

            // The chosen type is also stored in the runtime context captured by Init.
            runtimeCtxt.NavigationType = navType;
            return navType;
        }

        /// <summary>
        /// An absent call block state counts as an empty string in the page context.
        /// </summary>
        private string GetCallBlockState()
        {
            if (kernel.CallBlockState == null)
            {
                return "";
            }
            else
            {
                return kernel.CallBlockState.StackString;
            }
        }

        /// <summary>
        /// Must run before LoopContextString, RendererCommonSystemFields or GetCurrentPageContext,
        /// which read the cached value.
        /// </summary>
        protected void CreateLoopContextString()
        {
            loopCtxtStr = kernel.LoopContextManager.CreateLoopContextString();
        }

        /// <summary>
        /// Joins the state id, loop string and call block stack with colons. State P3 with no loop
        /// and no call block gives "P3::".
        /// </summary>
        protected string GetCurrentPageContext()
        {
            return FsmPage.RetState.Id + ":" + loopCtxtStr + ":" + GetCallBlockState();
        }

        /// <summary>
        /// Only questions flagged with the Hidden meta-variable type count as hidden. Any other
        /// visual element gives false.
        /// </summary>
        protected static bool IsHidden(VisualElement element)
        {
            Question question = element as Question;
            return question != null && question.Flag == Question.MetaVariableType.Hidden;
        }

        public string GetGoogleAnalyticsScript(bool includeScriptTags)
        {
            return GetGoogleAnalyticsScript(includeScriptTags, string.Empty, true, string.Empty);
        }

        /// <summary>
        /// Other channels get no script. The account id from configuration is included whenever
        /// set. The survey package's own account is added only in the production and embedded
        /// micro-interview production modes. With no account ids the result is empty.
        /// </summary>
        public string GetGoogleAnalyticsScript(bool includeScriptTags, string url, bool includeScriptReference, string prefix)
        {
            if ((kernel.CurrentSurveyChannel != SurveyChannels.Web &&
                 kernel.CurrentSurveyChannel !=
                 SurveyChannels.EmbeddedMicrointerview))
                return string.Empty;

            List<string> accountIds = new List<string>();

            if (!string.IsNullOrEmpty(LormeniaCfgSettings.GoogleAnalyticsExternalAccountId))
                accountIds.Add(LormeniaCfgSettings.GoogleAnalyticsExternalAccountId);

            if ((RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Production ||
                RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.EmbeddedMicroInterviewProduction) &&
                !string.IsNullOrEmpty(surveyPackageCacheEntry.SurveyPackage.CustomerGoogleAnalyticsAccountId))
                accountIds.Add(surveyPackageCacheEntry.SurveyPackage.CustomerGoogleAnalyticsAccountId);

            return accountIds.Count > 0 ? GoogleAnalytics.GetGoogleAnalyticsScript(accountIds, includeScriptTags, url, includeScriptReference, prefix) : string.Empty;
        }

        /// <summary>
        /// Negative sizes are sentinels: -1 selects the open defaults, -2 the multi-open defaults
        /// and -3 the other defaults. An Other context forces 1 row and 15 columns first. Password
        /// inputs then get 1 row, and KeyinNumeric, applied last, forces 1 row and 1 column. For
        /// example, cols -2 and rows -1 give 30 columns and 5 rows.
        /// </summary>
        public virtual void OpenInputProcess(OpenInput openInput)
        {
            // Note special cases
            if (openInput.OpenContext == OpenType.Other)
            {
                openInput.rows = 1;
                openInput.cols = DEFAULT_OTHER_COLS;
            }

            switch (openInput.cols)
            {
                case -1:
                    openInput.cols = DEFAULT_OPEN_COLS;
                    break;
                case -2:
                    openInput.cols = DEFAULT_MULTIOPEN_COLS;
                    break;
                case -3:
                    openInput.cols = DEFAULT_OTHER_COLS;
                    break;
            }

            switch (openInput.rows)
            {
                case -1:
                    openInput.rows = DEFAULT_OPEN_ROWS;
                    break;
                case -2:
                    openInput.rows = DEFAULT_MULTIOPEN_ROWS;
                    break;
                case -3:
                    openInput.rows = DEFAULT_OTHER_ROWS;
                    break;
            }

            if (openInput.passwd) 
                openInput.rows = 1;

            if (openInput.OpenContext == OpenType.KeyinNumeric)
            {
                openInput.rows = 1;
                openInput.cols = 1;// chosen to not override width:more% style (in IE autosize would be 20)
            }
        }

        /// <summary>
        /// Does nothing here. Renderers that support video capture override it.
        /// </summary>
        public virtual void VideoCaptureInputProcess(VideoCaptureInput input)
        {
        }

        /// <summary>
        /// Does nothing here. Renderers that support audio capture override it.
        /// </summary>
        public virtual void AudioCaptureInputProcess(AudioCaptureInput input)
        {
        }

        /// <summary>
        /// Resolved from the service locator on every access rather than cached.
        /// </summary>
        protected static IRendererPaths RendererPaths
        {
            get { return ServiceLocator.Locator.GetService<IRendererPaths>(""); }
        }

        /// <summary>
        /// Computed on first read of RespondentLanguage and reused afterwards. A later change to
        /// the respondent language is not reflected.
        /// </summary>
        string _language;
        protected string RespondentLanguage
        {
            get
            {
                if (_language == null)
                    _language = EncodingManager.GetSpecificCultureId(Kernel.RespondentLanguageId);
                return _language;
            }
        }

        /// <summary>
        /// In preview execution mode, a new empty set is returned on each access, so no question is
        /// treated as dynamic. Otherwise the survey package's set is returned.
        /// </summary>
        protected Set<string> DynamicQuestions
        {
            get
            {
                if (RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Preview)
                    return new Set<string>();
                return surveyPackageCacheEntry.SurveyPackage.DynamicQuestions;
            }
        }

        /// <summary>
        /// A null trigger map in the package gives a new empty dictionary, so callers need no null
        /// check.
        /// </summary>
        protected Dictionary<string, Set<string>> DynamicQuestionTriggers
        {
            get { return surveyPackageCacheEntry.SurveyPackage.DynamicQuestionTriggers ?? new Dictionary<string, Set<string>>(); }
        }

        /// <summary>
        /// True only when the survey asks for first-control focus, the channel is Web and this is
        /// not a preview.
        /// </summary>
        protected internal bool SetFirstControlFocus
        {
            get { return Kernel.SurveyInfo.SetFirstControlFocus && (Kernel.CurrentSurveyChannel == SurveyChannels.Web) && !IsPreview; }
        }

        /// <summary>
        /// Every command writes commandType with its id set. Dialout adds the language, the number
        /// (the overridden one when present, else the respondent's) and the dialing text, which is
        /// HTML-encoded here. Shutdown adds allowDialing and Transfer adds the transfer resource.
        /// Any other command type throws ArgumentException.
        /// </summary>
        protected void AddTelephoneHiddenFields(Telephone telephone, StringBuffer text)
        {
            switch (telephone.TelephoneCommandType)
            {
                case Authoring.Schema.Telephony.TelephoneCommandType.Hangup:
                    AddHiddenInput(text, "commandType", Authoring.Schema.Telephony.TelephoneCommandType.Hangup.ToString(), true);
                    break;

                case Authoring.Schema.Telephony.TelephoneCommandType.Dialout:
                    AddHiddenInput(text, "commandType", Authoring.Schema.Telephony.TelephoneCommandType.Dialout.ToString(), true);
                    AddHiddenInput(text, "language", runtimeCtxt.RespondentLangId, true, true);
                    AddHiddenInput(text, "telephone", telephone.OverridenTelephone != null ? telephone.OverridenTelephone.ToString() : kernel.Respondent.TelephoneNumber, true);
                    AddHiddenInput(text, "dialingText", HttpUtil.HtmlEncode(telephone.Text.get(runtimeCtxt.RespondentLangId)), true);
                    break;

                case Authoring.Schema.Telephony.TelephoneCommandType.Shutdown:
                    AddHiddenInput(text, "commandType", Authoring.Schema.Telephony.TelephoneCommandType.Shutdown.ToString(), true);
                    AddHiddenInput(text, "allowDialing", telephone.AllowDialing.ToString(), true);
                    break;

                case Authoring.Schema.Telephony.TelephoneCommandType.Text:
                    AddHiddenInput(text, "commandType", Authoring.Schema.Telephony.TelephoneCommandType.Text.ToString(), true);
                    break;

                case Authoring.Schema.Telephony.TelephoneCommandType.Transfer:
                    AddHiddenInput(text, "commandType", Authoring.Schema.Telephony.TelephoneCommandType.Transfer.ToString(), true);
                    AddHiddenInput(text, "transferResource", telephone.TransferResource != null ? telephone.TransferResource.ToString() : string.Empty, true);
                    break;

                default:
                    throw new ArgumentException(string.Format("Unsupported command type {0} detected.", telephone.TelephoneCommandType));
            }
        }
    }
}
