/*
 * Builds the HTML for one survey page from the visual elements of a state machine page. Init must
 * run first, because it binds the page master, the page layout and the survey layout that every
 * later step reads. Display then resets the per-render state and fills the page master
 * placeholders (navigation, page error, progress bar, survey name, powered-by, help, logo and
 * continue link). Next, PrepareQuestionArea renders each visible element into its own buffer and
 * arranges those buffers into the page area. Finally the page master body is appended to the
 * shared page buffer. Several helpers are created lazily and cached on the instance, and only the
 * script bootstrapper is discarded between renders.
 */
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using Tortebex.Framework;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.Services;
using Tortebex.Lormenia.SurveyEngine.Runtime;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DefaultAndRefused;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StrategyFactory;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder;
using Tortebex.Lormenia.SurveyEngine.Runtime.Services;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    /// <summary>
    /// Renders the HTML survey page from the visual elements of a state machine page.
    /// </summary>
    public partial class Renderer : RendererBase, IRendererInit, ILegacyLayoutRenderer, ISurveyPageRenderer, IVisualElementRenderer
    {
        #region Private members

        private const double PreviewProgressbarFraction = 0.36;

        /// <summary>
        /// Default slider rail length for scripted slider elements
        /// </summary>
        internal const int DEFAULT_OPEN_SLIDER_RAIL_LENGTH = 306;

        /// <summary>
        /// Default slider rail length for scripted multislider elements
        /// </summary>
        internal const int DEFAULT_MULTIOPEN_SLIDER_RAIL_LENGTH = 207;

        /// <summary>
        /// Text and target of the powered-by hyperlink that PrepareSurveyLayout builds when the
        /// page master asks for it.
        /// </summary>
        private const string PoweredByText = "Powered by Lormenia";
        private const string PoweredByUrl = "https://www.surveyvendor.example";

        private const string InternalAnswersText = "Answers of ";

        internal const string InternalProgressBarSummary = "Progress Bar";
        internal const string InternalProgressScaleSummary = "Progress Scale";

        internal const string InternalColumnNumber = ". Column number ";

        private const string YUI2_Yahoo_Dom_Event = "yui2-yahoo-dom-event";

        internal const string TemporaryProgressBarStyle = "__TEMP__PROGRESSBAR__";
        internal const string TemporaryProgressBarBackgroundStyle = "__TEMP__PROGRESSBAR__BACKGROUND__";
        internal const string TemporaryProgressBarBlockStyle = "__TEMP__PROGRESSBAR__BLOCK__";

        internal const string TemporaryErrorStyle = "__TEMP__ERROR__";

        internal const string TemporaryProgressTextStyleName = "__TEMP__PBAR__TEXT__";
        internal const string TemporaryTagName = "__TEMP__PBAR__TAGNAME__";

        private List<int> NonScoredScaleItems = new List<int>();

        /// <summary>
        /// Takes the accessibility checker from the caller. Unlike the parameterless constructor,
        /// it leaves RendererType at whatever value it inherits.
        /// </summary>
        public Renderer(RendererAccesibilityChecker accesibilityChecker)
        {
            _accesibilityChecker = accesibilityChecker;
        }

        /// <summary>
        /// Marks this renderer as the web renderer and creates its own accessibility checker.
        /// </summary>
        public Renderer()
        {
            RendererType = RendererType.Web;
            _accesibilityChecker = new RendererAccesibilityChecker();
        }


        /// <summary>
        /// Keeps track of the SurveyLayouts that have been specified in the survey
        /// </summary>
        protected SurveyLayout SurveyLayout;

        /// <summary>
        /// Page master and page layout are copied from the executor in Init; Display and the
        /// prepare steps read them without null checks on the page master.
        /// </summary>
        private PageMaster _currentPageMaster;
        private QuestionLayout _currentQuestionLayout;
        private PageLayout _currentPageLayout;

        private string _lastUsedPrecode;
        private StringBuffer _questionAreaBuffer;
        private string SecondColumnTag;
        private bool LangDefined;
        private bool HasDynamicQuestions;
        private int Colnum;
        
        private ListStruct listStruct;

        private bool NestedBanners;
        private bool ShowScaleBars;
        private bool UseScaleGroups;
        private bool RepeatHeaders;
        private bool BottomHeaders;
        private bool GridBars;
        private bool Carousel;
        private bool StarRating;
        private bool GridBarsExcludeWeighted;
        private int Tabindex;

        private LangObj ColLabel;
        private LangObj RowLabel;

        private string CurrentCellTag;
        internal string currentFieldsetId;

        private bool CurrentGridIs3DGrid;
        private bool CurrentQuestionIsGrid;

        private readonly RendererAccesibilityChecker _accesibilityChecker;
        private IStyleSheetUrlBuilder _styleSheetUrlBuilder;
        private IRenderingFacade _renderingFacade;

        private IScriptBootstrapper _scriptBootstrapper;

        internal QuestionnaireNodeType CurrentQuestionType;

        SurveyLayoutRenderingMode NavigationRenderMode;

        private bool FieldsetNesting;
        private string _ResourceRoot;
        private bool? _UseScriptNavigation;
        protected bool currentIsMasked;
        /// <summary>
        /// Emptied at the start of every Display call, so stylesheet entries never carry over from
        /// one rendered page to the next.
        /// </summary>
        private readonly Dictionary<string, string> StyleSheets = new Dictionary<string, string>();
        private readonly List<string> HiddenImages = new List<string>();
        private readonly Dictionary<string, List<string>> AutoOtherFields = new Dictionary<string, List<string>>();
        private readonly Dictionary<string, List<string>> SinglePunchFields = new Dictionary<string, List<string>>();
        private readonly Dictionary<string, List<object>> AnswerImages = new Dictionary<string, List<object>>();
        private readonly List<string> SinglePunch3DGrids = new List<string>();
        private string _SelfClosingTag;
        private SurveyLayoutPlaceholderInstance _ProgressbarInstance;
        private SurveyLayoutPlaceholderInstance _NavigationInstance;

        /// <summary>
        /// Format string with a single placeholder. Its trailing closing div tag ends a block that
        /// is opened elsewhere.
        /// </summary>
        private const string APPEND_META = "<p class=\"testmodecallout\">({0})</p></div>\n";
        private string _GridErrorCellStyle;
        private Dictionary<string, string> _GridCellBackgroundColors;
        private bool ProcessingGridRow;
        protected bool _currentQuestionReadOnly;

        protected readonly List<IDefaultAndRefusedInfo> _defaultAndRefusedInfoList = new List<IDefaultAndRefusedInfo>();
        private readonly IExternalDatabaseRuntimeService _externalDatabaseService = ServiceLocator.Locator.GetService<IExternalDatabaseRuntimeService>();
        /// <summary>
        /// Created once per renderer from the strategy factory, using the current survey channel,
        /// the page buffer and the stylesheet URL builder. Display does not reset it; it only
        /// clears its script link container. Because PageAreaBuffer creates pagebuf on demand, the
        /// facade and Display write into the same buffer instance.
        /// </summary>
        protected IRenderingFacade RenderingFacade => _renderingFacade ?? (_renderingFacade = ServiceLocator.Locator.GetService<IRenderingStrategyFactory>().CreateDesktop(kernel.CurrentSurveyChannel, PageAreaBuffer, StyleSheetUrlBuilder));
        /// <summary>
        /// The bootstrapper captures the current page master, resource root, form name and similar
        /// values when it is constructed. Display therefore sets the backing field to null so that
        /// each render builds a new one bound to that render's values.
        /// </summary>
        protected virtual IScriptBootstrapper ScriptBootstrapper => _scriptBootstrapper ?? (_scriptBootstrapper = new ScriptBootstrapper(Kernel, RendererPaths, RenderingFacade, CurrentPageMaster, ResourceRoot, DisplayDummyErrorMessages, FormName, IsCapi));
        protected virtual IStyleSheetUrlBuilder StyleSheetUrlBuilder => _styleSheetUrlBuilder ?? (_styleSheetUrlBuilder = new StyleSheetUrlBuilder(RendererPaths));

        #endregion Private members

        #region Properties
        /// <summary>
        /// Both accessibility styles are empty here; a derived renderer can override them to supply
        /// class names.
        /// </summary>
        protected virtual string AccessibilityProgressbarBlockStyle => string.Empty;

        protected virtual string AccessibilityProgressBarBackgroundStyle => string.Empty;

        private bool NewestVersionOfIE => CurrentPageMaster.NewestVersionOfIE;

        /// <summary>
        /// Reads as true only while the current question is a grid. The setter ignores writes
        /// outside grids, and a value set during one grid stays in FieldsetNesting until another
        /// grid writes it.
        /// </summary>
        protected virtual bool NestingFieldsets
        {
            get => FieldsetNesting && CurrentQuestionIsGrid;
            set
            {
                if (CurrentQuestionIsGrid)
                {
                    FieldsetNesting = value;
                }
            }
        }

        // Can be done only during runtime so cant be defined in the RendererPaths
        private string ResourceRoot
        {
            get
            {
                // Computed once and cached. For example, an application path of "/app" gives
                // "/app/". An empty application path still produces "/", so the cache is never
                // empty after the first read.
                if (string.IsNullOrEmpty(_ResourceRoot))
                {
                    _ResourceRoot = RequestInfo.ApplicationPath + "/";
                }
                return _ResourceRoot;
            }
        }

        /// <summary>
        /// Overriding browser back requires both the survey setting and the advanced web features
        /// on the request.
        /// </summary>
        protected virtual bool OverrideBrowserBack => runtimeCtxt.SurveyInfo.OverrideBrowserBack && RequestInfo.AdvancedWIFeaturesEnabled;

        protected internal virtual bool UseScriptNavigation
        {
            get
            {
                // Evaluated on first access and kept for the life of the renderer, so Display does
                // not re-read it. Preview mode always turns script navigation off.
                if (_UseScriptNavigation == null)
                {
                    _UseScriptNavigation = kernel.ScriptSupportManager.AdvancedWIFeaturesEnabled && !IsPreview;
                }
                return (bool)_UseScriptNavigation;
            }
        }

        // Text-Buffers
        protected StringBuffer PageAreaBuffer => pagebuf ?? (pagebuf = new StringBuffer());

        /// <summary>
        /// CreateQuestionArea replaces this buffer for each element, so whatever the element's
        /// traversal writes lands in a separate buffer that is collected afterwards.
        /// </summary>
        protected StringBuffer QuestionAreaBuffer
        {
            get => _questionAreaBuffer ?? (_questionAreaBuffer = new StringBuffer());
            set => _questionAreaBuffer = value;
        }

        /// <summary>
        /// Sets the current question layout by name.
        /// </summary>
        private string CurrentQuestionLayoutName
        {
            // A null or empty name clears the current layout. The CurrentQuestionLayout getter
            // then falls back to the default layout.
            set => _currentQuestionLayout = string.IsNullOrEmpty(value) ? null : SurveyLayout.QuestionLayouts[value];
        }

        /// <summary>
        /// Returns the Page Master associated with this RendererWeb object.
        /// </summary>
        protected internal PageMaster CurrentPageMaster
        {
            get => _currentPageMaster;
            set => _currentPageMaster = value;
        }

        /// <summary>
        /// Returns the QuestionLayout associated with this RendererWeb object.
        /// </summary>
        protected QuestionLayout CurrentQuestionLayout
        {
            get
            {
                // Fallback order: the layout set explicitly, then the layout under the survey's
                // default name, then the first layout in the collection. The result is cached in
                // the backing field.
                if (_currentQuestionLayout == null)
                {
                    _currentQuestionLayout = SurveyLayout.QuestionLayouts[SurveyLayout.DefaultQuestionLayoutName];
                }
                if (_currentQuestionLayout == null && SurveyLayout.QuestionLayouts.Count > 0)
                {
                    _currentQuestionLayout = SurveyLayout.QuestionLayouts.First;
                }
                return _currentQuestionLayout;
            }
        }

        /// <summary>
        /// Returns the PageLayout associated with this RendererWeb object.
        /// </summary>
        internal PageLayout CurrentPageLayout => _currentPageLayout;

        /// <summary>
        /// Resolves a layout name in three steps. It keeps the original name if the survey defines
        /// it. Otherwise it takes the page master's layout for the question type. Otherwise it
        /// returns an empty string, which CurrentQuestionLayoutName turns into the default layout.
        /// </summary>
        private string FindBestQuestionLayoutName(string originalName, bool isQuestion, QuestionType type)
        {
            if (originalName != null && SurveyLayout.QuestionLayouts.ContainsKey(originalName))
            {
                return originalName;
            }

            string layoutNameByType = CurrentPageMaster.FindQuestionLayoutNameByType(isQuestion, type);
            if (!string.IsNullOrEmpty(layoutNameByType))
            {
                return layoutNameByType;
            }

            return string.Empty;
        }
        #endregion Properties

        #region Initialization
        /// <summary>
        /// The page master and page layout are taken from the executor before base.Init runs, and
        /// the survey package cache entry is read only after base.Init. Mobile rendering mode swaps
        /// the package's survey layout for the shared generic mobile layout.
        /// </summary>
        public override void Init(Kernel k, Executor e)
        {
            _currentPageMaster = e.CurrentPageMaster;
            _currentPageLayout = e.CurrentPageLayout;

            base.Init(k, e);
            SurveyPackage surveyPackage = surveyPackageCacheEntry.SurveyPackage;
            SurveyLayout = RequestInfo.SurveyPageRenderingMode == LormeniaConstants.SurveyPageRenderingMode.Mobile
                ? GenericMobileLayoutCacheManager.GenericMobileLayout
                : surveyPackage.SurveyLayout;
        }

        /// <summary>
        /// Renders the Finite State Machine Page object and creates the content property.
        /// </summary>
        /// <param name="fsmPage"></param>
        public virtual StringBuffer Display(FSM_Page fsmPage)
        {
            // clear state for possible multiple rendering
            _scriptBootstrapper = null;
            StateBag.Clear();
            RenderingFacade.ScriptLinksContainer.Clear();
            StyleSheets.Clear();

            // Tab order restarts at 1 on every page.
            FsmPage = fsmPage;

            Tabindex = 1;

            CreateLoopContextString();

            // Navigation, the page error and the progress bar are prepared before the survey
            // layout placeholders are filled.
            PrepareNavigation();
            PreparePageError();
            PrepareProgressbar();
            // done after PrepareNavigation because of ContinueLink.
            PrepareSurveyLayout();

            // The page buffer is emptied only after the prepare steps and before PageBegin, so the
            // returned output starts with PageBegin's content.
            PageAreaBuffer.clear();

            PageBegin();

            PrepareQuestionArea();

            // A dynamic question callback gets only the page area text, not the full page master
            // body with its surrounding placeholders.
            if (RequestInfo.IsDynamicQuestionCallback)
            {
                PageAreaBuffer.append(CurrentPageMaster.PageArea);
            }
            else
            {
                PageAreaBuffer.append(CurrentPageMaster.PageMasterBody);
            }

            // Common scripts are added only with advanced web features. Script navigation has its
            // own flag, which preview mode also turns off.
            if (kernel.ScriptSupportManager.AdvancedWIFeaturesEnabled)
            {
                ScriptBootstrapper.EnsureCommonScripts();
            }

            if (UseScriptNavigation)
            {
                ScriptBootstrapper.AddScriptNavigation();
            }

            // PageEnd is written before the buffer contents are processed. The same pagebuf
            // instance is returned and is cleared and reused by the next Display call.
            PageEnd();
            pagebuf.ProcessBufferContents();

            return pagebuf;
        }

        /// <summary>
        /// The survey title in the respondent's language is used, falling back to the survey's
        /// internal name when the title is empty, and it is encoded before use.
        /// </summary>
        protected virtual void PrepareSurveyLayout()
        {
            //set the survey name
            string tempSurveyName = runtimeCtxt.SurveyInfo.title.get(kernel.Respondent.LanguageId);
            if (string.IsNullOrEmpty(tempSurveyName))
            {
                tempSurveyName = runtimeCtxt.SurveyInfo.Name;
            }
            // sanitize the text
            tempSurveyName = HtmlEncodeIfEnabled(tempSurveyName);

            CurrentPageMaster.StrippedSurveyName.Text = tempSurveyName;

            string tag;
            tag = CurrentPageMaster.SurveyName.GetParameter(1);
            // For the survey name placeholder, parameter 0 is the style class and parameter 1 is
            // the tag name, with div as the default tag.
            CurrentPageMaster.SurveyName.Text = "<" + ToTagNameString(tag, "div") + " " + GetStyleClass(CurrentPageMaster.SurveyName.GetParameter(0)) + ">" +
                tempSurveyName + "</" + ToTagNameString(tag, "div") + ">\n";

            // set the "Powered By"
            if (RequestInfo.SurveyPageRenderingMode != LormeniaConstants.SurveyPageRenderingMode.Mobile && CurrentPageMaster.HasPoweredByOverride == true)
            {
                string poweredByClass = CurrentPageMaster.PoweredBy.GetParameter(0);
                string defaultPoweredByClass = CurrentPageMaster.DefaultPoweredByStyleName;
                if (string.IsNullOrEmpty(poweredByClass) && !string.IsNullOrEmpty(defaultPoweredByClass))
                    poweredByClass = defaultPoweredByClass;

                CurrentPageMaster.PoweredBy.Text = CreateHyperLink(GetStyleClass(poweredByClass), PoweredByText, PoweredByUrl, CurrentPageMaster.PoweredBy.GetParameter(1), "div", PoweredByTooltip);
            }

            // set the "Help" link
            string helpURL = runtimeCtxt.SurveyInfo.HelpLink.get(runtimeCtxt.RespondentLangId);
            // The help link is rendered only when a help URL exists for the respondent's language,
            // and the redirect warning text for that URL is appended after it.
            if (!string.IsNullOrEmpty(helpURL))
            {
                CurrentPageMaster.Help.Text = CreateHyperLink(GetStyleClass(CurrentPageMaster.Help.GetParameter(0)),
                    runtimeCtxt.SurveyInfo.HelpText.get(runtimeCtxt.RespondentLangId), helpURL, CurrentPageMaster.Help.GetParameter(1), "div", null)
                    + NavigationRenderer.GetRedirectWarningText(helpURL);
            }

            // set the Logo file if specified
            string logo = runtimeCtxt.SurveyInfo.Logo;
            if (!string.IsNullOrEmpty(logo))
            {
                // The logo file name is appended to the images logo path to form the image source.
                CurrentPageMaster.Logo.Text = @"<img src=""" + RendererPaths.ImagesLogo + logo + @""" alt=""Logo"">";
            }

            // set the Continue Link
            PrepareCLink();
        }

        /// <summary>
        /// Builds the continue link when the kernel has one. The placeholder text is assigned even
        /// when the link is empty, so it never keeps link text from an earlier render.
        /// </summary>
        private void PrepareCLink()
        {
            string tempString = string.Empty;

            if (kernel.CLink != null)
            {

                string tag = CurrentPageMaster.ContinueLink.GetParameter(1);
                tempString = string.Format("<{0}{1}><a id=\"__continuelink\" href=\"{2}\">{3}</a></{0}>\n",
                    ToTagNameString(tag, "div"), GetStyleClass(CurrentPageMaster.ContinueLink.GetParameter(0)), CLinkNavigateUrl,
                HttpUtil.HtmlEncode(kernel.GetResource("WI_CLINK").get(kernel.Respondent.LanguageId)));
            }
            CurrentPageMaster.ContinueLink.Text = tempString;
        }
        /// <summary>
        /// Encoded on every read; a derived renderer can override this to supply a different URL.
        /// </summary>
        protected virtual string CLinkNavigateUrl
        {
            get => HttpUtil.HtmlEncode(kernel.CLink);
        }

        /// <summary>
        /// For a masked dynamic question, only the dynamic placeholder start and end markers are
        /// emitted, with no question content. The question still counts toward
        /// NumberOfQuestionsRendered, so such a page is not flagged as empty.
        /// </summary>
        protected virtual void PrepareMaskedDynamicQuestionArea(Common.DataCarriers.VisualElements.VisualElement element, ArrayList visualElementsRendered)
        {
            QuestionAreaBuffer = new StringBuffer();
            DynamicPlaceholderBegin(element.Id);
            DynamicPlaceholderEnd(element.Id);
            visualElementsRendered.Add(QuestionAreaBuffer);
            ++NumberOfQuestionsRendered;
        }

        /// <summary>
        /// Walks the page's calculated order and renders every shown element into its own buffer.
        /// It then places those buffers into page layout placeholders, into multiple columns, or
        /// one after another, and stores the result as the page area placeholder text.
        /// </summary>
        private void PrepareQuestionArea()
        {
            InvokeOnPrepareQuestionArea(new RendererEventArgs(PageAreaBuffer));

            DirEntCollection pageOrder = FsmPage.Dir.CalculatedOrder;
            ArrayList visualElementsRendered = new ArrayList();
            NumberOfQuestionsRendered = 0;
            //Loop over the order to get the questions we want to show

            bool hasShownChartOrMessage = false;

            Common.DataCarriers.VisualElements.VisualElement element;

            foreach (DirEnt dirEnt in pageOrder)
            {
                // Reset for each element, so currentIsMasked reflects only the element currently
                // being processed.
                currentIsMasked = false;

                element = FsmPage.VisualElements[dirEnt.Index];

                kernel.CurrentQuestionIdRendered = element.Id;

                //Check if the question should be masked
                if (element.VisualStmt == null || element.VisualStmt.QuestionMaskId == 0
                    || runtimeCtxt.EvalCondition(element.VisualStmt.QuestionMaskId) || RequestInfo.IsLegacyDynamicListSearchRequest)
                {
                    // Becomes true when the first element to be rendered is an Info with a chart,
                    // and stays true. On a poll page or in preview, this means only that chart is
                    // shown. For example, with a chart followed by a question, the chart renders
                    // at count 0 and the question is skipped at count 1.
                    hasShownChartOrMessage = hasShownChartOrMessage || (element is Info && ((Info)element).Chart > 0 && visualElementsRendered.Count == 0);
                    if (!ShouldSkipElement(element)  && (!hasShownChartOrMessage || ((!kernel.SurveyInfo.IsPoll && !IsPreview) || visualElementsRendered.Count <= 0)))
                    {
                        // Records the first element that passes the checks, even if Edit mode
                        // later hides it in CreateQuestionArea.
                        if (FirstQuestionID == null)
                        {
                            FirstQuestionID = element.Id;
                        }

                        CreateQuestionArea(visualElementsRendered, element);

                        if (DynamicQuestions.Contains(element.Id))
                        {
                            HasDynamicQuestions = true;
                        }
                    }
                }
                else
                {
                    // A masked element produces output only if it is a dynamic question; otherwise
                    // it is left out entirely.
                    currentIsMasked = true;

                    if (DynamicQuestions.Contains(element.Id))
                    {
                        HasDynamicQuestions = true;
                        PrepareMaskedDynamicQuestionArea(element, visualElementsRendered);
                    }
                }
            }

            // need to explicitly set it here because a lot of rendering operations are done after this point including on question level even if page will be discarded in the end
            kernel.EmptyPage = (NumberOfQuestionsRendered == 0);

            StringBuffer tempBuffer = new StringBuffer();

            // Both titles are skipped on dynamic callbacks. The page layout title is filled only
            // when a page layout is in use.
            if (FsmPage.Title != null && CurrentPageMaster != null && !RequestInfo.IsDynamicQuestionCallback)
            {
                GetFsmPageTitle(CurrentPageMaster.PageTitle);
            }

            string pageArea, tag;
            if (FsmPage.PageLayoutName != null && CurrentPageLayout != null && !RequestInfo.IsDynamicQuestionCallback)
            {
                GetFsmPageTitle(CurrentPageLayout.PageTitle);

                // Only as many elements as there are placeholders are placed. For example, with 3
                // placeholders and 5 rendered elements, the last 2 do not appear, because only the
                // layout body is appended.
                int plCount = Math.Min(CurrentPageLayout.PlaceholderCount, visualElementsRendered.Count);

                SurveyLayoutPlaceholderDefinition questionPlaceholder = CurrentPageLayout.QuestionPlaceholder;

                // PageLayout supports multiple question placeholders.
                // Each of these placeholders has the same text content as QuestionPlaceholder but different tags.
                for (int i = 0; i < plCount; i++)
                {
                    questionPlaceholder.GetInstance(i).Text = visualElementsRendered[i].ToString();
                }
                tempBuffer.append(CurrentPageLayout.Body);
            }

            //Multiple columns: vertical layout fills each column from top to bottom, otherwise round robin (one row at a time)
            else if (CurrentPageMaster != null && CurrentPageMaster.PageAreaColumns > 1 && visualElementsRendered.Count > 1 && !RequestInfo.IsDynamicQuestionCallback)
            {
                int pos = 0;
                int rem;
                int columns = CurrentPageMaster.PageAreaColumns;
                int vcount = visualElementsRendered.Count;
                // Each column is given 100/columns minus 1 percent of the width. For example, 3
                // columns give 33 - 1 = 32% each.
                int cw = 100 / columns - 1;
                string colbegin = "<div class=\"lormenia-multicolumn\" style=\"width:" + cw.ToString() + "%\">\n";
                if (CurrentPageMaster.PageAreaVerticalDirection == true)
                {
                    // Column height is the element count divided by the column count, rounded up.
                    // The first rem columns take the full height and the rest take one less. For
                    // example, 7 elements in 3 columns give 2 remainder 1, so the heights are 3, 2
                    // and 2. With rem 0, every column takes divq.
                    int divq = Math.DivRem(vcount, columns, out rem);
                    if (rem > 0) ++divq;

                    for (int i = 0; i < columns; i++)
                    {
                        tempBuffer.append(colbegin);
                        for (int j = 0; j < ((i < rem || rem == 0) ? divq : (divq - 1)); j++)
                        {
                            tempBuffer.append(visualElementsRendered[pos++]);
                        }
                        tempBuffer.append("</div>\n");
                    }
                }
                else
                {
                    // Horizontal direction deals elements round robin. For example, 7 elements in
                    // 3 columns put elements 0, 3 and 6 in the first column, 1 and 4 in the
                    // second, and 2 and 5 in the third.
                    StringBuffer[] newBlocks = new StringBuffer[columns];
                    for (int i = 0; i < columns; i++)
                    {
                        newBlocks[i] = new StringBuffer();
                        newBlocks[i].append(colbegin);
                    }
                    int block = 0;
                    while (pos < vcount)
                    {
                        newBlocks[block].append(visualElementsRendered[pos]);
                        pos++;
                        block++;
                        if (block == columns)
                            block = 0;
                    }
                    for (int i = 0; i < columns; i++)
                    {
                        newBlocks[i].append("</div>\n");
                        tempBuffer.append(newBlocks[i].ToString());
                    }
                }
                // Appended after the column divs, which are floated by the multicolumn class, so
                // that later content starts below them.
                tempBuffer.append("<div class=\"lormenia-clearcolumns\"></div>");
            }
            else
            {
                // Used for a single column, a single element or a dynamic callback; the element
                // buffers are concatenated in page order.
                foreach (StringBuffer buffer in visualElementsRendered)
                {
                    tempBuffer.append(buffer.ToString());
                }
            }

            // For the page area placeholder, parameter 0 is used as the style class and parameter
            // 1 as the tag name. The rendered-question id is reset to the first element because
            // the loop left it on the last one.
            tag = CurrentPageMaster.PageArea.GetParameter(0);
            kernel.CurrentQuestionIdRendered = FirstQuestionID;

            string divid = CurrentPageMaster.PageArea.GetParameter(1);

            //wrap pageContent in page tags if needed
            if (string.IsNullOrEmpty(tag) && divid == "default" || RequestInfo.IsDynamicQuestionCallback)
            {
                pageArea = tempBuffer.ToString();
            }
            else
            {
                pageArea = "<" + ToTagNameString(divid, "div") + GetStyleClass(tag) + ">" + tempBuffer + "</" + ToTagNameString(divid, "div") + ">";

            }
            CurrentPageMaster.PageArea.Text = pageArea;
        }

        /// <summary>
        /// Telephone elements are rendered only on the e-commerce channel. Video capture and
        /// signature questions are skipped when the rendering facade reports no media capture
        /// support.
        /// </summary>
        private bool ShouldSkipElement(VisualElement element)
        {
            if (element is Telephone && kernel.CurrentSurveyChannel != SurveyChannels.ECommerce)
            {
                return true;
            }

            if (element.VisualStmt is QuestionStmt question)
            {
                if (question.QuestionType == QuestionType.VideoCapture || question.QuestionType == QuestionType.Signature)
                {
                    if(!RenderingFacade.IsMediaCaptureSupported())
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fills a page title placeholder. Parameter 1 is the tag name, defaulting to
        /// DefaultSurveyPageTitleTagName, and parameter 0 is the class. The title is encoded in the
        /// respondent's language, and an absent title leaves an empty tag.
        /// </summary>
        private void GetFsmPageTitle(SurveyLayoutPlaceholderDefinition pageTitleDef)
        {
            if (pageTitleDef == null)
            {
                return;
            }
            StringBuilder tempBuffer2 = new StringBuilder();
            string tag;
            tag = pageTitleDef.GetParameter(1);
            tempBuffer2.Append("<" + ToTagNameString(tag, DefaultSurveyPageTitleTagName()) + GetStyleClass(pageTitleDef.GetParameter(0)) + ">");
            //use the fsmElem.Title object and the page TitleLayout to construct the page title
            LangObj tempValuePair = FsmPage.Title;
            if (tempValuePair != null)
            {
                tempBuffer2.Append(HtmlEncodeIfEnabled(tempValuePair.get(Kernel.Respondent.LanguageId)));
            }

            // close div/p etc tag
            tempBuffer2.Append("</" + ToTagNameString(tag, DefaultSurveyPageTitleTagName()) + ">\n");

            // set place for page title
            pageTitleDef.Text = tempBuffer2.ToString();
        }

        /// <summary>
        /// In mobile mode, XSS stripping runs before the base class's encoding. Other modes get
        /// only the base behaviour.
        /// </summary>
        protected override string HtmlEncodeIfEnabled(string str)
        {
            if (RequestInfo.SurveyPageRenderingMode == LormeniaConstants.SurveyPageRenderingMode.Mobile)
            {
                str = SecurityServices.StripXSS(str, true, null);
            }
            return base.HtmlEncodeIfEnabled(str);
        }

        /// <summary>
        /// Overridable, so derived renderers can change the default page title tag.
        /// </summary>
        protected virtual string DefaultSurveyPageTitleTagName()
        {
            return "div";
        }

        /// <summary>
        /// In Edit mode, hidden elements are skipped entirely and are not counted. Otherwise the
        /// element is traversed with this renderer, and whatever is written into the fresh
        /// QuestionAreaBuffer is collected as that element's output.
        /// </summary>
        protected void CreateQuestionArea(ArrayList visualElementsRendered, VisualElement element)
        {
            if (RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Edit && IsHidden(element))
            {
                return;
            }

            QuestionAreaBuffer = new StringBuffer();
            element.Traverse(this);

            visualElementsRendered.Add(QuestionAreaBuffer);
            ++NumberOfQuestionsRendered;
        }

        #endregion Initialization

        #region Utility Functions
        internal static string ToTagNameString(string tagName, string defaultName)
        {
            return Common.Utilities.ToTagNameString(tagName, defaultName);
        }

        /// <summary>
        /// Returns the progress bar around the survey with
        /// the percentage that has been completed.
        /// </summary>
        /// <param name="bar"></param>
        /// <returns></returns>
        protected virtual string RenderProgressBar(Common.DataCarriers.VisualElements.ProgressBar bar)
        {
            var progressBarRenderManager = new ProgressBarRenderManager(this);
            if (bar.RenderingMode == SurveyLayoutRenderingMode.Accessible)
            {
                return progressBarRenderManager.RenderAccessibleProgressBar(bar.Percentage, IsRtl);
            }
            return progressBarRenderManager.RenderTableBasedProgressBar(bar.Percentage);
        }

        /// <summary>
        /// Layout tag or Self-closing tag for XHTML.
        /// </summary>
        internal string SelfClosingTag
        {
            // Cached after the first read, so a later change to IsXhtml is not picked up by this
            // renderer.
            get
            {
                if (string.IsNullOrEmpty(_SelfClosingTag))
                {
                    _SelfClosingTag = GetSelfClosingTag(IsXhtml);
                }
                return _SelfClosingTag;
            }
        }

        protected internal string InlineSurveyClientObjectId => Kernel.InlineSurveyClientObjectId;

        /// <summary>
        /// Returns closing tag depended on xhtml or not.
        /// </summary>
        /// <param name="isXhtml"></param>
        private static string GetSelfClosingTag(bool isXhtml)
        {
            return isXhtml ? "/>" : ">";
        }

        #endregion Utility Functions

        #region Newly refactored Navigation

        /// <summary>
        /// The render mode is read from navigation placeholder parameter 5. An empty value means
        /// Legacy; any other value is parsed by enum name, and Enum.Parse throws on unknown names.
        /// When there is no navigation placeholder, the method returns early and
        /// NavigationRenderMode keeps its previous value.
        /// </summary>
        protected virtual void PrepareNavigation()
        {
            if (NavigationInstance == null)
            {
                return;
            }

            string mode = NavigationInstance.GetParameter(5);
            NavigationRenderMode = string.IsNullOrEmpty(mode) ? SurveyLayoutRenderingMode.Legacy : (SurveyLayoutRenderingMode)Enum.Parse(typeof(SurveyLayoutRenderingMode), mode);

            NavigationRenderer navRenderer = NavigationRenderMode == SurveyLayoutRenderingMode.Accessible ? (NavigationRenderer)new NavigationRendererAccessible(this) : new NavigationRendererLegacy(this);
            navRenderer.Render();
        }

        /// <summary>
        /// Looks in the page master first, then in the page layout. A non-null result is cached for
        /// the renderer's lifetime, while a null result is looked up again on every access.
        /// </summary>
        internal SurveyLayoutPlaceholderInstance ProgressbarInstance
        {
            get
            {
                if (_ProgressbarInstance == null)
                {
                    _ProgressbarInstance = GetProgressbarInstance(CurrentPageMaster) ?? GetProgressbarInstance(CurrentPageLayout);
                }
                return _ProgressbarInstance;
            }
        }
        /// <summary>
        /// Resolved and cached the same way as ProgressbarInstance; PrepareNavigation relies on it
        /// to decide whether to render navigation at all.
        /// </summary>
        internal SurveyLayoutPlaceholderInstance NavigationInstance
        {
            get
            {
                if (_NavigationInstance == null)
                {
                    _NavigationInstance = GetNavigationInstance(CurrentPageMaster) ?? GetNavigationInstance(CurrentPageLayout);
                }
                return _NavigationInstance;
            }
        }

        #endregion Newly refactored Navigation
    }
}
