/*
 * Collects the client-side pieces a survey page needs while it renders and turns them into one
 * JavaScript init script for the YUI loader. Each Add method does one or more of four things:
 * registers module definitions in _wixModules, marks names in _modulesInUse, queues component
 * configuration objects in _wixComponents, or appends code to _yuiReadyBuilder. Most of them first
 * call EnsureCommonScripts, so the WIX core module is present once any widget is used.
 * GetInitScript must run after all Add calls. With modules in use it wraps the page master and
 * question startup scripts in a YUI check, has PrepareBehaviors write settings into the ready
 * code, and passes modules and ready code to the rendering facade; otherwise it returns only the
 * plain startup scripts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.SelfCompletion;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.TestNavigator;
using Question = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper
{
    public class ScriptBootstrapper : IScriptBootstrapper
    {
        /// <summary>
        /// Module name whose presence in a component's requires list switches on _includeYui2In3,
        /// as the date picker does.
        /// </summary>
        private const string Yui2DomEventModuleName = "yui2-yahoo-dom-event";
        /// <summary>
        /// Version string handed to every SliderSkin built by GetSliderSkin.
        /// </summary>
        private const string YUI3Version = "3.14.1";
        /// <summary>
        /// Module names to load, kept in first-use order with no duplicates by UseModule; a
        /// non-empty list is what makes GetInitScript build the full YUI script.
        /// </summary>
        protected readonly List<string> _modulesInUse = new List<string>();
        /// <summary>
        /// Anonymous configuration objects, one per added widget, each serialized by
        /// PrepareBehaviors into a Y.WixInstance.addComponent call in the order added; any entry
        /// also changes the question startup event to wix:components-ready.
        /// </summary>
        protected readonly List<object> _wixComponents = new List<object>();
        /// <summary>
        /// Module name to definition (path, requires and options); the first definition for a name
        /// wins and later ones are ignored.
        /// </summary>
        protected readonly Dictionary<string, Object> _wixModules = new Dictionary<string, Object>();
        /// <summary>
        /// Per-question scripts, each wrapped by GetQuestionStartupScripts so it runs once after
        /// the page's ready event.
        /// </summary>
        protected readonly List<QuestionStartupScript> _questionStartupScripts = new List<QuestionStartupScript>();
        /// <summary>
        /// Distinct page-level scripts emitted by GetStartupScript.
        /// </summary>
        private readonly List<string> _startupScripts = new List<string>();
        /// <summary>
        /// The outer script that GetInitScript returns; it is only appended to and never reset.
        /// </summary>
        protected readonly StringBuilder _initScriptBuilder = new StringBuilder();
        /// <summary>
        /// Code that runs inside the YUI ready callback; PrepareYuiInitScript reads it once as a
        /// string and passes it to the facade.
        /// </summary>
        protected readonly StringBuilder _yuiReadyBuilder = new StringBuilder();
        private readonly Behaviors _behaviors = new Behaviors();
        private readonly IStartupScript _currentPageMaster;
        private readonly IRendererPaths _rendererPaths;
        private readonly string _resourceRoot;
        private readonly IRuntimeContext _runtimeContext;
        private readonly bool _displayDummyErrorMessages;
        private readonly Kernel _kernel;
        private readonly IRenderingFacade _renderingFacade;
        private readonly string _htmlFormName;
        protected readonly bool _isCapi;
        /// <summary>
        /// Set by AddDateComponent; makes PrepareBehaviors emit the current culture's calendar
        /// settings.
        /// </summary>
        private bool _hasCalendar;
        /// <summary>
        /// Passed to the facade's GetYuiInitScript; set by IncludeStylesheetLibrary or by any
        /// component that requires the YUI 2 dom-event module.
        /// </summary>
        protected bool _includeYui2In3 = false;

        /// <summary>
        /// Set to true by AddWixComponent once any widget is added; nothing in this class resets
        /// it.
        /// </summary>
        public bool HideInputs { get; set; }

        public ScriptBootstrapper(Kernel kernel, IRendererPaths rendererPaths, IRenderingFacade renderingFacade, IStartupScript currentPageMaster, string resourceRoot, bool displayDummyErrorMessages, string htmlFormName, bool isCapi)
        {
            // Only stores dependencies; the runtime context is read from the kernel, so the kernel
            // must not be null.
            _kernel = kernel;
            _rendererPaths = rendererPaths;
            _renderingFacade = renderingFacade;
            _currentPageMaster = currentPageMaster;
            _resourceRoot = resourceRoot;
            _runtimeContext = kernel.RuntimeContext;
            _displayDummyErrorMessages = displayDummyErrorMessages;
            _htmlFormName = htmlFormName;
            _isCapi = isCapi;
        }

        public void AddStartupScript(string script)
        {
            // Even a plain startup script pulls in the WIX core, so _modulesInUse becomes
            // non-empty and GetInitScript takes the YUI path.
            EnsureCommonScripts();

            // Exact duplicates are dropped, and the order of first addition is kept.
            if (!_startupScripts.Contains(script))
            {
                _startupScripts.Add(script);
            }
        }

        public string GetStartupScript()
        {
            // Returns an empty string when nothing was added; otherwise all scripts, joined by
            // newlines, share one immediately invoked function and therefore one local scope.
            var scriptBuilder = new StringBuilder();
            if (_startupScripts.Any())
            {
                scriptBuilder.AppendLine("(function() {");
                scriptBuilder.AppendLine(String.Join("\n", _startupScripts.ToArray()));
                scriptBuilder.AppendLine("})();\n");
            }
            return scriptBuilder.ToString();
        }

        // Date component
        public void AddDateComponent(string questionId, string currentFieldsetId)
        {
            // Marks the page as having a calendar so PrepareBehaviors later writes the culture's
            // date pattern, names and button texts onto Y.DatePicker; the YUI 2 dom-event
            // dependency also turns on _includeYui2In3 inside AddWixComponent.
            _hasCalendar = true;
            EnsureCommonScripts();
            _renderingFacade.RegisterDateScriptReference();

            AddWixComponent(
                "wix-date-picker",
                "date-picker-min.js",
                new { _type = "DatePicker", _fieldsetId = currentFieldsetId,  _qid = questionId },
                new List<string> { Yui2DomEventModuleName, "yui2-calendar", "array-extras" });
        }

        public void AddScriptNavigation()
        {
            // Registers the module and marks it in use but queues no component configuration, so
            // on its own it makes question scripts wait for wix:ready rather than
            // wix:components-ready.
            AddWixModule("wix-script-navigation", "wix-script-navigation-min.js", new List<string> { "wix" });
        }

        /// <summary>
        /// Card Sort component
        /// </summary>
        public void AddCardSortComponent(GridLayout gridLayout, SurveyLayoutPlaceholderDefinition inputs, string currentFieldsetId)
        {
            // Layout texts and limits are read from the placeholder by numeric parameter index and
            // passed through unchanged; the grid layout supplies the increment and direction
            // settings.
            var emptyDestinationText = inputs.GetParameter(26);
            var completeMessage = inputs.GetParameter(27);
            var copyPasteMethod = inputs.GetParameter(64);
            var copyPasteDefaultHeader = inputs.GetParameter(28);

            // srs messages
            var numberOfKeptMaxItems = inputs.GetParameter(29);
            var numberOfKeptMinItems = inputs.GetParameter(30);
            var numberOfDroppebleMaxItems =  inputs.GetParameter(31) ;
            var numberOfDroppebleMinItems = inputs.GetParameter(32);
            var moreTextDestination = inputs.GetParameter(33);
            var lessTextDestination = inputs.GetParameter(34);

            AddWixComponent(
                "wix-card-sort",
                "card-sort-min.js",
                new
                {
                    _type = "CardSort",
                    _fieldsetId = currentFieldsetId,
                    _emptyDestinationText = emptyDestinationText,
                    _completeMessage = completeMessage,
                    _numberOfKeptMaxItems = numberOfKeptMaxItems,
                    _numberOfKeptMinItems = numberOfKeptMinItems,
                    _numberOfDroppableMaxItems = numberOfDroppebleMaxItems,
                    _numberOfDroppableMinItems = numberOfDroppebleMinItems,
                    _moreTextDestination = moreTextDestination,
                    _lessTextDestination = lessTextDestination,
                    _increment = gridLayout.CardSortIncrement,
                    _droppedIncrement = gridLayout.CardSortDroppedIncrement,
                    _verticalDirection = gridLayout.CardSortVerticalDirection,
                    _copyPasteMethod = copyPasteMethod,
                    _copyPasteDefaultHeader = copyPasteDefaultHeader
                },
                new List<string> { "dd-drag", "dd-drop", "anim" });
        }

        public void AddAutoSumComponentForMulti(string currentFieldsetId, Question question, int scale = 1)
        {
            // A null question or a missing prefix or suffix yields empty strings; scale becomes
            // the client-side step, 1 by default.
            AddWixComponent(
                "wix-auto-sum",
                "auto-sum-min.js",
                new { _type = "AutoSum", _fieldsetId = currentFieldsetId, _questionType = "multi", _prefix = question?.InputPrefix?.ToString() ?? "", _suffix = question?.InputSuffix?.ToString() ?? "", _step = scale, _customEquals = GetEqualsRepresentation(question) },
                null);
        }

        public void AddAutoSumComponentFor3DGrid(GridLayout gridLayout, string currentFieldsetId, Question question)
        {
            // The auto-sum map comes from the grid layout's AutoSums text, keyed by safe element
            // name.
            Dictionary<string, string> autoSums = Transform3DGridAutoSums(gridLayout);

           AddWixComponent(
                "wix-auto-sum",
                "auto-sum-min.js",
                  new { _type = "AutoSum", _fieldsetId = currentFieldsetId, _questionType = "grid3D", _grid3DAutoSums = autoSums, _customEquals = GetEqualsRepresentation(question) },
                null);
        }

        Dictionary<string, string> Transform3DGridAutoSums(GridLayout gl)
        {
            // AutoSums holds comma-separated JSON pairs without outer brackets, and wrapping it in
            // brackets makes one JSON array. For example, the text ["a","b"],["c","d"] becomes two
            // pairs, mapping safe(a) to b and safe(c) to d. Null or empty text parses as an empty
            // array and yields an empty dictionary.
            var grid3DAutoSums = new Dictionary<string, string>();
            var rawSumdRows = " [ ";
            if (!string.IsNullOrEmpty(gl.AutoSums))
                rawSumdRows += gl.AutoSums;
            rawSumdRows += " ] ";
            JsonHelper.ParseJson<List<List<string>>>(rawSumdRows).ForEach(el =>
            {
                // Each pair needs at least two entries or the indexing fails; two pairs whose
                // first names map to the same safe name make Dictionary.Add throw.
                grid3DAutoSums.Add(_kernel.BufferManager.GetSafeElementName(el[0]), el[1]);
            });
            return grid3DAutoSums;
        }

        /// <summary>
        /// Falls back to the localized WI_AUTOSUM_EQUALS resource when the question has no equals
        /// text of its own. A null question also falls back to that resource, matching how
        /// AddAutoSumComponentForMulti tolerates a null question for the prefix and suffix.
        /// </summary>
        private string GetEqualsRepresentation(Question question)
        {
            if (question?.EqualsRepresentation == null || String.IsNullOrEmpty(question.EqualsRepresentation.ToString()))
            {
                return _kernel.GetResource("WI_AUTOSUM_EQUALS").get(_kernel.Respondent.LanguageId);
            }
            return question.EqualsRepresentation.ToString();
        }

        public void AddRankedOrderComponent(ListStruct listStruct, string currentFieldsetId, Question question)
        {                                
            // The equal count takes priority, then the maximum, then zero, with a negative value
            // meaning unset: Equal=-1 with Maximum=3 gives 3, and both at -1 give 0.
            int equalsRankedOrders = listStruct.MultiItemsSelectedEqual;

            if (equalsRankedOrders < 0)
            {
                equalsRankedOrders = listStruct.MultiItemsSelectedMaximum;
            }
            
            if (equalsRankedOrders < 0)
            {
                equalsRankedOrders = 0;
            }

            AddWixComponent(
                "wix-ranked-order",
                "ranked-order-min.js",
                new { _type = "RankedOrder", _fieldsetId = currentFieldsetId, _equalsRankedOrders = equalsRankedOrders },
                new List<string> { "event-move" });
        }

        public void AddSingleSliderComponent(SurveyLayoutPlaceholderDefinition inputs, string currentFieldsetId, ListStruct listStruct)
        {
            // Tooltip texts and offsets are read by parameter index; the slider bar image URL is
            // rewritten to the default images location.
            var tooltipTextShow = inputs.GetParameter(35);
            var vertTooltipOffset = inputs.GetParameter(36);
            var horzTooltipOffset = inputs.GetParameter(37);
            var sliderBarUrl = inputs.GetParameter(38);
            sliderBarUrl = NormalizeImageUrlInLayouts(sliderBarUrl);  
            // Only a single-row list is horizontal: Rows=1 gives false, while any other value,
            // including 0, gives a vertical slider.
            bool vertical = listStruct.Rows != 1;

            var skin = GetSliderSkin(vertical, inputs);

            AddWixComponent(
                "wix-single-slider",
                "single-slider-min.js",
                new
                {
                    _type = "SingleSlider",
                    _fieldsetId = currentFieldsetId,
                    _questionName = _kernel.BufferManager.GetSafeElementName(_kernel.RuntimeContext.CurrentQuestionId),
                    _vertical = vertical,
                    _tooltipTextShow = tooltipTextShow,
                    _vertTooltipOffset = vertTooltipOffset,
                    _horzTooltipOffset = horzTooltipOffset,
                    _sliderBarUrl = sliderBarUrl,
                    _sliderBarColor = listStruct.SlidebarColor,
                    _skin = skin
                },
                new List<string> { "wix-slider-base", "array-extras" }
                );
        }

        public void AddHorizontalRatingScaleComponent(SurveyLayoutPlaceholderDefinition inputs, string currentFieldsetId, bool excludeNonScored, int[] nonScoredItems, string template)
        {
            // The configuration has the same shape as the grid variant below, with only the
            // module, file and type names differing; both need template-micro and jsonp on the
            // client.
            AddWixComponent(
                "wix-horizontal-rating-scale",
                "horizontal-rating-scale-min.js",
                new
                {
                    _type = "WixHorizontalRatingScale",
                    _fieldsetId = currentFieldsetId,
                    _questionName = _kernel.BufferManager.GetSafeElementName(_runtimeContext.CurrentQuestionId),
                    _excludeNonScored = excludeNonScored,
                    _nonScoredItems = nonScoredItems,
                    _template = template
                },
                new List<string> { "node", "template-micro", "jsonp", "event-custom" }
                );
        }

        public void AddHorizontalRatingScaleGridComponent(SurveyLayoutPlaceholderDefinition inputs, string currentFieldsetId, bool excludeNonScored, int[] nonScoredItems, string template)
        {
            AddWixComponent(
                "wix-horizontal-rating-scale-grid",
                "horizontal-rating-scale-grid-min.js",
                new
                {
                    _type = "WixHorizontalRatingScaleGrid",
                    _fieldsetId = currentFieldsetId,
                    _questionName = _kernel.BufferManager.GetSafeElementName(_runtimeContext.CurrentQuestionId),
                    _excludeNonScored = excludeNonScored,
                    _nonScoredItems = nonScoredItems,
                    _template = template
                },
                new List<string> { "node", "template-micro", "jsonp", "event-custom" }
            );
        }

        public void AddCaptureOrderComponent(string currentFieldsetId)
        {
            // Uses the current question's safe element name; EnableCaptureOrderExclusive adds
            // per-element exclusive flags to the same client-side CaptureOrder object.
            AddWixComponent(
                "wix-capture-order",
                "capture-order-min.js",
                new
                {
                    _type = "CaptureOrder",
                    _fieldsetId = currentFieldsetId,
                    _questionName = _kernel.BufferManager.GetSafeElementName(_runtimeContext.CurrentQuestionId)
                },
                null);
        }

        public string NormalizeImageUrlInLayouts(string imageUrl)
        {
              // Plain substring replacement of every occurrence of the shared images path; a null
              // imageUrl throws NullReferenceException.
              return imageUrl.Replace("/cf_clientutil/images/", _rendererPaths.DefaultImagesWeb);
        }

        public SliderSkin GetSliderSkin(bool vertical, SurveyLayoutPlaceholderDefinition inputs)
        {
            // An empty or missing parameter picks the default style; any other text must match a
            // SliderSkinStyle member name exactly, because Enum.Parse here is case-sensitive, or
            // ArgumentException is thrown.
            var skinParam = inputs.GetParameter(74);
            var skin = new SliderSkin(
                String.IsNullOrEmpty(skinParam) ? SliderSkinStyle.Default : (SliderSkinStyle) Enum.Parse(typeof (SliderSkinStyle), skinParam),
                vertical,
                YUI3Version);
            return skin;
        }

        public void AddImageButtonsComponent(string currentFieldsetId, ListStruct listStruct, Func<string, string> fixImageUrl)
        {
            // fixImageUrl comes from the caller and is applied to each of the three answer images
            // before serialization.
            AddWixComponent(
                "wix-image-buttons",
                "image-buttons-min.js",
                new
                {
                    _type = "ImageButtons",
                    _fieldsetId = currentFieldsetId,
                    _questionType = listStruct.QuestionType,
                    _imageDefault = fixImageUrl(listStruct.AnswerImageDefault),
                    _imageSelect = fixImageUrl(listStruct.AnswerImageSelect),
                    _imageSelected = fixImageUrl(listStruct.AnswerImageSelected),
                    _imageWidth = listStruct.AnswerImageWidth,
                    _imageHeight = listStruct.AnswerImageHeight
                },
                new List<string> { "array-extras" });
        }

        public void AddLabelClickComponent(string currentFieldsetId)
        {
            AddWixComponent(
                "wix-label-click",
                "label-click-min.js",
                new
                {
                    _type = "LabelClick",
                    _fieldsetId = currentFieldsetId
                },
                null);
        }

        public void AddAnswerButtonsComponent(string currentFieldsetId, ListStruct listStruct, Dictionary<string, string> styles )
        {
            // Image buttons are used when either the current layout or the list itself enables
            // answer images.
            AddWixComponent(
                "wix-answer-buttons",
                "answer-buttons-min.js",
                new
                {
                    _type ="AnswerButtons",
                    _fieldsetId = currentFieldsetId,
                    _useImageButtons = _runtimeContext.CurrentLayout.UseAnswerImages || listStruct.AnswerImageEnabled,
                    _styles = styles
                },
                new List<string> { "array-extras", "event-mouseenter" });
        }

        public void AddRankedOrderClickComponent(string currentFieldsetId , bool useDefaultButtons)
        {
            // Depends on wix-answer-buttons by module name only; the definition for that name is
            // registered by AddAnswerButtonsComponent.
            AddWixComponent(
                "wix-ranked-order-click",
                "ranked-order-click-min.js",
                new
                {
                    _type = "RankedOrderClick",
                    _fieldsetId = currentFieldsetId,
                    _useDefaultButtons = useDefaultButtons
                },
                new List<string> { "wix-answer-buttons", "selector-css3" });
        }

        public virtual string GetInitScript()
        {
            // Chooses between two shapes of output. With any module in use the full YUI bootstrap
            // is built; with none, the page master script and question scripts are returned bare,
            // and each question script then waits for domready on its own YUI instance.
            string initScript = "";

            if (_modulesInUse.Count > 0)
            {
                initScript += GetYuiInitScript();
            }
            else
            {
                initScript += StartupScriptExtension.GetStartupScript(_currentPageMaster);
                initScript += GetQuestionStartupScripts();
            }

            return initScript;
        }
            // Behaviors

        public Behaviors Behaviors
        {
            // Exposes the live Behaviors instance; flags such as HasHierarchyOrList, set on it
            // before GetInitScript, decide which settings PrepareBehaviors writes.
            get { return _behaviors; }
        }

        protected string GetYuiInitScript()
        {
            // Add all WIX components handlers
            InitScriptStart();
            // The page master script is fetched twice and appended, after a blank line, only when
            // non-empty.
            if (!string.IsNullOrEmpty(StartupScriptExtension.GetStartupScript(_currentPageMaster)))
            {
                _initScriptBuilder.AppendLine();
                _initScriptBuilder.AppendLine(StartupScriptExtension.GetStartupScript(_currentPageMaster));
            }
            // Question scripts sit inside the YUI existence check, ahead of the loader code that
            // PrepareBehaviors appends.
            _initScriptBuilder.Append(GetQuestionStartupScripts());

            // always add behaviors, even if empty, to make sure that survey.js is always valid
            PrepareBehaviors();
            // InitScriptStart and InitScriptEnd must stay paired: the first opens the outer
            // function that this call closes.
            InitScriptEnd();
            return _initScriptBuilder.ToString();

        }

        protected virtual void InitScriptStart()
        {
            // Debug runs request the RAW loader filter; otherwise the filter is empty.
            string debugSuffix = new DebugInfo().IsDebug ? "RAW" : string.Empty;

            // Braces are doubled because AppendFormat treats single braces as placeholders. The
            // combo URL is _resourceRoot followed directly by combo.aspx, so a root of /res/ gives
            // /res/combo.aspx?. showFieldsets swaps window.onerror for a handler that swallows
            // errors, makes every hidden fieldset visible, then restores the previous handler.
            _initScriptBuilder.AppendFormat(@"
YUI_config = {{
    allowRollup: false,
    filter: '{0}',
    comboBase: '{1}combo.aspx?',
    combine: true
}};
(function() {{
    var showFieldsets = function() {{
        var y=window.onerror;
        window.onerror=function(){{return true;}};
        var o = document.getElementsByTagName('fieldset');
        for(var i=0, l=o.length; i<l; ++i) {{
            if(o[i].style.visibility==='hidden') {{
                o[i].style.visibility = 'visible';
            }}
        }}
        window.onerror=y;
    }};
", debugSuffix, _resourceRoot);
            // Opens the branch that runs only when a YUI loader with namespace support is present;
            // PrepareBehaviors supplies the matching else branch that falls back to showFieldsets.
            _initScriptBuilder.Append("\n    if(typeof YUI === \"function\" && typeof YUI.namespace === \"function\") {\n");

            if (new DebugInfo().IsDebug)
            {
                // Written before PrepareBehaviors runs, so the debug flag precedes the component
                // registrations in the ready code.
                _yuiReadyBuilder.Append("\n            Y.WixInstance.debug = true;");
            }

        }

        protected virtual void InitScriptEnd()
        {
            _initScriptBuilder.Append(@"
}());
");
        }

        private string GetQuestionStartupScripts()
        {
            // With modules in use the scripts listen on Y.Global, the YUI event target shared
            // across instances; without modules they use their own instance.
            var yuiNamespace = _modulesInUse.Any() ? "Y.Global" : "Y";
            // Any component gives wix:components-ready, modules without components give wix:ready,
            // and nothing at all gives domready. For example, a page with only AddScriptNavigation
            // waits for wix:ready.
            var readyEvent = _wixComponents.Any() ? "wix:components-ready" : (_modulesInUse.Any() ? "wix:ready" : "domready");

            var result = new List<string>();
            foreach (var questionStartupScript in _questionStartupScripts)
            {
                // Each script runs in its own YUI instance, and the handle is detached on first
                // call so the script runs once even if the event fires again.
                result.Add(@"
(function() {
YUI().use('node', 'event', function(Y) {
var handle = " + yuiNamespace + ".after('" + readyEvent + @"', function() {
handle.detach();
" + questionStartupScript.Script + @"
});
});
}());
");
            }
            return string.Join(@"", result);
        }

        // Protected

        protected void PrepareBehaviors()
        {
            // Builds the body of the YUI ready callback in a fixed order: the optional
            // inline-survey wrapper, calendar, languages, image options, components, globals,
            // error handling and the ready event, then hands everything to PrepareYuiInitScript.
            // The order matters because later steps close wrappers that earlier steps opened.
            IFormInfo requestInfo = _runtimeContext.RequestInfo;
            SurveyInfo surveyInfo = _runtimeContext.SurveyInfo;

            // Prepend for Inline Survey + YUI() existence test
            if (requestInfo.IsInlineSurveyCallback)
            {

                // Inline surveys reuse the YUI instance stored under the project id; node and
                // event are only requested when question startup scripts need them.
                var yui1Modules = new List<string> { "node-base" };
                if (_questionStartupScripts.Any())
                {
                    yui1Modules = new List<string> { "node", "event" };
                }

                // Inserted at position 0 so the wrapper encloses everything already appended,
                // including the debug flag; the matching close is appended after the ready event.
                _yuiReadyBuilder.Insert(0, String.Format("Lormenia.InlineSurveys['{0}'].Y.use({1}, function(Y) {{\n", requestInfo.ProjectId, ToJson(yui1Modules)));
            }

            if (_hasCalendar)
            {
                // Date settings follow the thread's current culture, while the OK and Cancel texts
                // come from language resources for the respondent's language.
                CultureInfo calendarCulture = Thread.CurrentThread.CurrentCulture;

                // Arrays and the week rule go through ToJson; pattern and separator are placed
                // between quotes as they are, and the first day of week is sent as its numeric
                // value, Sunday being 0.
                _yuiReadyBuilder.Append("\n            Y.DatePicker.weekRule = " + ToJson(calendarCulture.DateTimeFormat.CalendarWeekRule) + ";");
                _yuiReadyBuilder.Append("\n            Y.DatePicker.datePattern = \"" + calendarCulture.DateTimeFormat.ShortDatePattern + "\";");
                _yuiReadyBuilder.Append("\n            Y.DatePicker.dateSeparator = \"" + calendarCulture.DateTimeFormat.DateSeparator + "\";");
                _yuiReadyBuilder.Append("\n            Y.DatePicker.shortDayNames = " + ToJson(calendarCulture.DateTimeFormat.ShortestDayNames) + ";");
                _yuiReadyBuilder.Append("\n            Y.DatePicker.monthNames = " + ToJson(calendarCulture.DateTimeFormat.MonthNames) + ";");
                _yuiReadyBuilder.Append("\n            Y.DatePicker.weekStartsOn = \"" + ((int)calendarCulture.DateTimeFormat.FirstDayOfWeek).ToString() + "\";");
                // Resource texts pass through XssHelper.Strip and are JSON-encoded before entering
                // the script.
                _yuiReadyBuilder.Append("\n            Y.DatePicker.okText = " + ToJson(XssHelper.Strip(_runtimeContext.GetResource("WI_OK").get(_runtimeContext.Respondent.LanguageId))) + ";");
                _yuiReadyBuilder.Append("\n            Y.DatePicker.cancelText = " + ToJson(XssHelper.Strip(_runtimeContext.GetResource("WI_CANCEL").get(_runtimeContext.Respondent.LanguageId))) + ";");
            }

            // Hierarchy
            // Only include language drop-down and search watermark text if there is one Flisthierarchy or list
            if (_behaviors.HasHierarchyOrList)
            {
                // Language entries are turned into strings with ToString before serialization.
                var langs = new List<string>(surveyInfo.Languages.Count);
                langs.AddRange(surveyInfo.Languages.Cast<object>().Select(t => t.ToString()));
                // ReSharper disable once RedundantStringFormatCall
                _yuiReadyBuilder.AppendFormat("\n            Y.WixInstance.survey.languages = {0};", ToJson(langs));

                _yuiReadyBuilder.Append("\n            Y.WixInstance.searchWatermarkText = \"" + SearchWatermark.Get() + "\";");
            }

            // Image-buttons questions
            if (_behaviors.HasImageButtonExclusiveField)
            {
                // Image defaults are written only when the page has an image-button exclusive
                // field and the survey enables answer images; each value is emitted only when set,
                // with widths and heights of -1 or less treated as unset and 0 still written.
                if (surveyInfo.AnswerImageEnabled)
                {
                    if (!string.IsNullOrEmpty(surveyInfo.AnswerImageDefaultRadioButton))
                    {
                        // A custom default radio image also turns off UsingDefault; the other
                        // overrides leave that flag alone.
                        _yuiReadyBuilder.Append("\n            Y.Wix.ImageOptions.UsingDefault = false;");
                        _yuiReadyBuilder.Append("\n            Y.Wix.ImageOptions.DefaultRadioButton = \"" + surveyInfo.AnswerImageDefaultRadioButton + "\";");
                    }
                    if (!string.IsNullOrEmpty(surveyInfo.AnswerImageOverRadioButton))
                    {
                        _yuiReadyBuilder.Append("\n            Y.Wix.ImageOptions.OverRadioButton = \"" + surveyInfo.AnswerImageOverRadioButton + "\";");
                    }
                    if (!string.IsNullOrEmpty(surveyInfo.AnswerImageSelectedRadioButton))
                    {
                        _yuiReadyBuilder.Append("\n            Y.Wix.ImageOptions.SelectedRadioButton = \"" + surveyInfo.AnswerImageSelectedRadioButton + "\";");
                    }
                    if (surveyInfo.AnswerImageWidthRadioButton > -1)
                    {
                        _yuiReadyBuilder.Append("\n            Y.Wix.ImageOptions.WidthRadioButton = \"" + surveyInfo.AnswerImageWidthRadioButton + "\";");
                    }
                    if (surveyInfo.AnswerImageHeightRadioButton > -1)
                    {
                        _yuiReadyBuilder.Append("\n            Y.Wix.ImageOptions.HeightRadioButton = \"" + surveyInfo.AnswerImageHeightRadioButton + "\";");
                    }
                }
            }

            // WIX Components
            _wixComponents.ForEach(comp =>
            {
            // Components are registered in the order their Add methods were called.
            _yuiReadyBuilder.AppendFormat("\n            Y.WixInstance.addComponent({0});", ToJson(comp));
            });

            // Note that this assignment must be made last. This prevents other pages from changing the
            // inline up during run. The reason is that requests for other pages are in progress in parallel,
            // completed in random order.
            if (!requestInfo.IsInlineSurveyCallback)
            {
                _yuiReadyBuilder.AppendFormat("\n            window.wix = Y.WixInstance;");
                _yuiReadyBuilder.AppendFormat("\n            window.wix.Y = Y;");
            }

            // Add setter of display errors
            if (_displayDummyErrorMessages)
            {
                // Registration made here still reaches the facade, because PrepareYuiInitScript
                // reads the module lists further down.
                EnsureCommonScripts();
                _yuiReadyBuilder.Append(@"
            window.toggleDummyErrors = function(showErrors) { 
                Y.use('node-style', function() {
                var errors = Y.all("".errorpage, .errorquestion"");
                if (showErrors) 
                    errors.show(); 
                else 
                    errors.hide(); 
                });
            };");
            }

            // Register the JS error handler, unless in debug mode or in a dynamic question callback
            if (!requestInfo.IsDynamicQuestionCallback && !new DebugInfo().IsDebug)
            {
                // Installed only outside debug and dynamic question callbacks, so debug sessions
                // keep the browser's default error reporting.
                _yuiReadyBuilder.Append(@"
        window.onerror = Y.WixInstance.handleError;
");
            }

            // Fired after every component, global and handler above is in place.
            _yuiReadyBuilder.Append("\n            Y.WixInstance.fire('ready');");

            // Finish Inline Survey wrapper
            if (requestInfo.IsInlineSurveyCallback)
            {
                // Closes the Y.use wrapper inserted at the start for inline surveys.
                _yuiReadyBuilder.Append("\n});");
            }

            // Test navigator
            if (_runtimeContext.RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Preview
                && !surveyInfo.DisableTestNavigator
                && !requestInfo.IsDynamicQuestionCallback
                && _kernel.SurveyPackageCacheEntry.SurveyPackage.TestNavigatorQuestionStmtMap != null)
                    AddTestNavigatorComponent();

            // Must follow every write to _yuiReadyBuilder and every module registration, since the
            // facade receives a snapshot of both; the test navigator above is added first for that
            // reason.
            PrepareYuiInitScript();

            // End inline survey wrapper
            if (!requestInfo.IsDynamicQuestionCallback && !requestInfo.IsInlineSurveyCallback)
                _initScriptBuilder.Append(@"
    } else {

        showFieldsets();
    }
");
        }

        public virtual void EnsureCommonScripts()
        {
            // Non-IE browsers count as version 9, so only IE below 9 passes true to the YUI
            // reference registration: IE 8 gives true, while IE 11 or any other browser gives
            // false.
            var convertVersionToInt = _runtimeContext.RequestInfo.IsIE ? _runtimeContext.RequestInfo.BrowserMajorVersion : 9;

            // Always include WIX + YUI 2 + YUI 3
            _renderingFacade.RegisterYuiScriptReference(convertVersionToInt < 9);
            // Repeated calls add nothing further to this class's registries, which keep one entry
            // per module name.
            AddWixCore();
        }

        protected void AddWixCore()
        {
            // The core module path goes through minification and then version handling, and the
            // module depends only on node-base.
            _renderingFacade.RegisterWixScriptReference();

            // WIX core module "reference"
            AddWixModule("wix", new { path = _renderingFacade.HandleScriptVersion(_renderingFacade.HandleScriptMinification("wix-min.js")), requires = new[] { "node-base" } });
            UseModule("wix");
        }

        protected virtual void PrepareYuiInitScript()
        {
            // The legacy CAPI console flag sets both isLegacyCapiConsole and hasLocalLibraries in
            // the model sent to the facade.
            bool isLegacyCapiConsole = _renderingFacade.IsLegacyCapiConsole;
            var kernelModel = new { format = _htmlFormName, isDebug = new DebugInfo().IsDebug, isLegacyCapiConsole, hasLocalLibraries = isLegacyCapiConsole, defaultLang = _runtimeContext.SurveyInfo.DefaultLang };

            // yui-later is added to the module list just before the snapshot, so it is requested
            // on every YUI page.
            UseModule("yui-later");
            // The facade gets the module names, the definitions, the model, the ready code as one
            // string and the YUI 2 flag, and returns loader code that is appended inside the YUI
            // existence check.
            var initScript = _renderingFacade.GetYuiInitScript(_modulesInUse, _wixModules, kernelModel, _yuiReadyBuilder.ToString(), _includeYui2In3);
            _initScriptBuilder.Append(initScript);
        }

        public void AddWixModule(string moduleName, object definition)
        {
            // First registration wins: a later call with the same name keeps the earlier
            // definition, even if its path or requires differ.
            if (!_wixModules.ContainsKey(moduleName))
            {
                _wixModules.Add(moduleName, definition);
            }
        }

        public void AddWixModule(string moduleName, string jsPath, List<string> requires)
        {
            // The path is resolved through minification and version handling, the name is marked
            // in use, and the definition stores the requires list as given, possibly null.
            EnsureCommonScripts();
            var resultedPath = _renderingFacade.HandleScriptVersion(_renderingFacade.HandleScriptMinification(jsPath));
            UseModule(moduleName);
            AddWixModule(moduleName, new { path = resultedPath, requires });

            // On the legacy CAPI console every required module is also marked in use directly,
            // which adds those names to the list sent to the facade.
            if (_renderingFacade.IsLegacyCapiConsole && requires != null)
            {
                requires.ForEach(UseModule);
            }
        }

        public void IncludeStylesheetLibrary()
        {
            // Loads the YUI 2 stylesheet utility through YUI 3 and creates window.oStylesheet in
            // the ready code, setting the same YUI 2 flag that dom-event dependent components set.
            EnsureCommonScripts();
            _includeYui2In3 = true;
            UseModule(Yui2DomEventModuleName);
            UseModule("yui2-stylesheet");
            UseModule("wix");
            _yuiReadyBuilder.Append("\n            window.oStylesheet = Y.YUI2.util.StyleSheet('ss__cs');");
        }
        
        // Test Navigator

        public void AddTestNavigatorComponent()
        {
            // Builds the question list from the package's question statement map; the starting
            // question is the first one on the current page, or the current question id when the
            // page lists none.
            var navigator = new TestNavigator.TestNavigator(
                ServiceLocator.Locator.GetService<ISurveyLinkService>(""),
                _kernel.SurveyPackageCacheEntry.SurveyPackage.TestNavigatorQuestionStmtMap,
                _kernel.SurveyInfo, 
                _kernel.RequestInfo,
                _kernel.Respondent
            );
            var allQuestions = navigator.GetQuestions();
            var firstQuestion = _runtimeContext.QuestionsOnCurrentPage.Count > 0
                                    ? (string)_runtimeContext.QuestionsOnCurrentPage[0]
                                    : _runtimeContext.CurrentQuestionId;
            AddWixModule(
                "test-navigator",
                "test-navigator-min.js",
                new List<string> { "node", "array-extras", "event-valuechange", "cookie", "dd-drag", "yui-later", "io-base" }
            );
            // Constructs the navigator inside the ready code from the serialized question list and
            // the starting question in single quotes.
            _yuiReadyBuilder.AppendFormat("\n            new Y.TestNavigator({0}, '{1}')", ToJson(allQuestions.ToArray()), firstQuestion);
        }

        // Grid highlighting

        public void AddGridHighlightComponent(string gridErrorCellStyle, Dictionary<string, List<string>> gridErrors, Dictionary<string, string> gridCellBackgroundColors)
        {
            // The base modules are registered even though no component configuration is queued, so
            // question scripts still wait for wix:ready unless another widget adds a component.
            AddWixComponentsBase();

            AddWixModule(
                "wix-grid-highlight",
                "grid-highlight-min.js",
                new List<string> { "wix", "array-extras" }
            );

            var ghModel = new
            {
                gridErrorCellStyle,
                gridErrors,
                gridCellBackgroundColors
            };

            // The model's property names become the JSON keys sent to Y.GridHighlight, so renaming
            // them changes what the client receives.
            _yuiReadyBuilder.AppendFormat("\n            Y.GridHighlightInstance = new Y.GridHighlight({0});", ToJson(ghModel));
        }

        /// <summary>
        /// Appends a flag to the ready code marking elementId as exclusive in the client-side
        /// CaptureOrder; the capture-order module itself is registered by AddCaptureOrderComponent,
        /// not here.
        /// </summary>
        public void EnableCaptureOrderExclusive(string elementId)
        {
            // ReSharper disable once RedundantStringFormatCall
            _yuiReadyBuilder.AppendFormat("    Y.CaptureOrder.exclusives[\"{0}\"] = true;\n", elementId);
        }

        /// <summary>
        /// Registers the two upload modules with minified but unversioned paths and does not mark
        /// them in use; the facade then writes the control setup into the ready code, using the
        /// request URI.
        /// </summary>
        public void AddImageUploadComponent(string elementId, string currentFieldsetId, bool cameraOnly)
        {
            AddWixModule(
                "load-image",
                new
                {
                    path = _renderingFacade.HandleScriptMinification("/cf_clientutil/fileupload/load-image-min.js"),
                    moduleOnly = false
                });

            AddWixModule(
                "file-uploader",
                new
                {
                    path = _renderingFacade.HandleScriptMinification("/cf_clientutil/fileupload/file-uploader-min.js"),
                    requires = new[] { "load-image" },
                    moduleOnly = false
                });

            _renderingFacade.RenderImageUploadYuiControl(_runtimeContext.RequestInfo.Uri, elementId, currentFieldsetId, _yuiReadyBuilder, cameraOnly);
        }

        /// <summary>
        /// smart-banner lists smart-banner-css among its requirements, and the CSS module
        /// registered next is declared with type css.
        /// </summary>
        public void AddSmartBannerComponent(SmartBannerProvider provider, string androidTemplate, string iosTemplate)
        {
            AddWixModule(
                "smart-banner",
                new
                {
                    path = _renderingFacade.HandleScriptVersion(_renderingFacade.HandleScriptMinification("/cf_clientutil/wix/smart-banner/smart-banner-min.js")),
                    requires = new[] { "smart-banner-css", "jsonp", "template-micro", "node" },
                });

            AddWixModule(
                "smart-banner-css",
                new
                {
                    path = _renderingFacade.HandleScriptVersion(_renderingFacade.HandleScriptVersion("/cf_clientutil/wix/smart-banner/smart-banner.css")),
                    type = "css"
                });

            // Flattens the provider and its view model into one object whose properties are what
            // Y.SmartBanner is constructed with in the snippet below.
            var localSmartBannerProvider = new
            {
                openAppById = provider.OpenAppUrl,
                androidMinVersion = provider.MinAndroidVersion,
                androidTemplate = androidTemplate,
                androidInstallUrl = provider.AndroidInstallUrl,
                iosMinVersion = provider.MinIosVersion,
                iosTemplate = iosTemplate,
                iosInstallUrl = provider.IosInstallUrl,
                appLabel = provider.SmartBannerViewModel.AppLabel,
                companyLabel = provider.SmartBannerViewModel.CompanyLabel,
                appIconUrl = provider.SmartBannerViewModel.AppIconUrl,
                buttonBackgroundColor = provider.SmartBannerViewModel.ButtonBackgroundColor,
                buttonTextColor = provider.SmartBannerViewModel.ButtonTextColor
            };

            // Runs in a fresh YUI instance that loads smart-banner itself, separate from the
            // shared ready instance.
            _yuiReadyBuilder.AppendFormat(@"
YUI().use('smart-banner', function (Y) {{
    new Y.SmartBanner({0}).render();
}});
", ToJson(localSmartBannerProvider));
        }

        public void AddVideoCaptureComponent(string elementId, string currentFieldsetId)
        {
            // Video and audio capture leave all module and script work to the facade, which writes
            // into the ready code.
            _renderingFacade.RenderVideoYuiControl(_runtimeContext.RequestInfo.Uri, elementId, currentFieldsetId, _yuiReadyBuilder);
        }

        public void AddAudioCaptureComponent(string elementId, string currentFieldsetId)
        {
            _renderingFacade.RenderAudioYuiControl(_runtimeContext.RequestInfo.Uri, elementId, currentFieldsetId, _yuiReadyBuilder);
        }
        
        // Startup scripts

        public void AddQuestionStartupScript(string questionId, string script)
        {
            // Null or empty scripts are skipped; unlike AddStartupScript, identical scripts are
            // kept twice and run twice.
            if (!string.IsNullOrEmpty(script))
            {
                _questionStartupScripts.Add(new QuestionStartupScript(questionId, script));
            }
        }

        // WIX

        public void AddWixComponent(string moduleName, string jsPath, object component, List<string> requires)
        {
            // Every widget goes through this path: the base modules, its own module, its queued
            // configuration, and HideInputs set to true.
            AddWixComponentsBase();
            AddWixModule(moduleName, jsPath, requires);

            _wixComponents.Add(component);
            HideInputs = true;

            // Only the YUI 2 dom-event dependency sets the flag; requires is null for several
            // components and is checked first.
            if (requires != null && requires.Contains(Yui2DomEventModuleName))
            {
                _includeYui2In3 = true;
            }
        }

        private void AddWixComponentsBase()
        {
            // wix-components is registered and marked in use, while wix-slider-base below is only
            // defined, not marked in use; the single slider lists it in its requires.
            AddWixModule(
                "wix-components",
                "wix-components-min.js",
                new List<string> { "wix", "selector", "node-base", "node-event-delegate", "node-pluginhost", "node-screen", "node-style", "oop", "plugin", "base", "event-custom-complex" }
                );
            AddWixModule(
                "wix-slider-base",
                new { path = _renderingFacade.HandleScriptMinification("slider-base-min.js"), requires = new[] { "wix", "event-resize" } });
        }

        public IEnumerable<string> ModulesInUse
        {
            // Returns the live list, not a copy, so callers see later additions; WixModules below
            // behaves the same way.
            get { return _modulesInUse; }
        }

        public IDictionary<string, Object> WixModules
        {
            get { return _wixModules; }
        }

        protected void UseModule(string moduleName)
        {
            // The linear search keeps the list ordered by first use.
            if (!_modulesInUse.Contains(moduleName))
            {
                _modulesInUse.Add(moduleName);
            }
        }

        protected static string ToJson(object input)
        {
            return JsonHelper.ToJson(input);
        }
    }
}
