/*
 * Renderer that collects each rendered, masked or placeholder element, together with its question
 * buffer, into a list of rendered elements and serializes them as JSON for responsive pages.
 * Script links and stylesheets are not written to the output, and RenderNavigation emits nothing.
 * RenderPage combines the elements with the bootstrapper's init script, and RequestUrl removes an
 * lng parameter from the base request URL.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
using System;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public class ResponsiveRenderer : RendererWai
    {
        #region private members
        private IScriptBootstrapper _scriptBootstrapper;
        private IStyleSheetUrlBuilder _styleSheetUrlBuilder;

        protected override IScriptBootstrapper ScriptBootstrapper
        {
            get
            {
                return _scriptBootstrapper ?? (_scriptBootstrapper = new ResponsiveScriptBootstrapper(Kernel, RendererPaths, RenderingFacade, CurrentPageMaster, DisplayDummyErrorMessages, FormName));
            }
        }

        protected override IStyleSheetUrlBuilder StyleSheetUrlBuilder
        {
            get
            {
                return _styleSheetUrlBuilder ?? (_styleSheetUrlBuilder = new ResponsiveStyleSheetUrlBuilder(RendererPaths));
            }
        }
        #endregion

        public ResponsiveRenderer()
        {
            RendererType = RendererType.Responsive;
        }

        public override void PageBegin()
        {
            PrepareStylesheets();
            PrepareFormStart();
            CheckAutoSubmitAndEnterKeyEmulation();
        }

        public override void PageEnd()
        {
            PrepareFormEnd();

            // When the kernel state equals SaveProjectID, the page buffer is cleared after the
            // form end has been prepared.
            if (Kernel.State == SaveProjectID)
            {
                PageAreaBuffer.clear();
            }

            CheckBehaviors();
            CheckGridErrors();
            RenderStyleSheets();
        }

        public override void RenderInfo(Common.DataCarriers.VisualElements.Info info)
        {
            RenderPage(info);
        }

        public override void RenderQuestion(Common.DataCarriers.VisualElements.Question question)
        {
            RenderPage(question);
        }

        protected override bool OverrideBrowserBack
        {
            get { return false; }
        }

        protected override void OutputImage(string image)
        {
        }

        protected override string CLinkNavigateUrl
        {
            get
            {
                return FixUrl(kernel.CLink);
            }
        }

        public override void RenderNavigation()
        {

        }

        /// <summary>
        /// The masked element is added to the list after base rendering, so masked questions still
        /// appear among the rendered elements.
        /// </summary>
        protected override void RenderMaskedQuestion(VisualElement element)
        {
            base.RenderMaskedQuestion(element);
            _renderedVisualElements.Add(new RenderedVisualElement{ Id = element.Id, Question = base.QuestionAreaBuffer});
        }

        /// <summary>
        /// Each visible element is recorded together with the current question buffer.
        /// </summary>
        protected override void AddToScreen(VisualElement element)
        {
            _renderedVisualElements.Add(new RenderedVisualElement { Id = element.Id, Question = base.QuestionAreaBuffer});
        }

        /// <summary>
        /// Placeholders are recorded with the placeholder flag set, and RenderPage sends that flag
        /// as placeholder.
        /// </summary>
        protected override void AddPlaceholderToScreen(VisualElement element)
        {
            _renderedVisualElements.Add(new RenderedVisualElement { Id = element.Id, IsPlaceholder = true, Question = base.QuestionAreaBuffer });
        }


        /// <summary>
        /// Dynamic placeholders start with a new question buffer, so their content does not mix
        /// with the previous element's.
        /// </summary>
        protected override void DynamicPlaceholderBegin(string id)
        {
            QuestionAreaBuffer = new Common.DataCarriers.Common.StringBuffer();
        }

        protected override void DynamicPlaceholderEnd(string id)
        {
            // do nothing extra
        }

        protected override void RenderScriptLinks()
        {
            // do nothing extra
        }

        protected override void AddStyleSheetReference(Common.DataCarriers.Common.StringBuffer output, string styleSheetId, string styleSheetName)
        {
            // do nothing extra
        }

        public override void SetAccessibilityBypass(bool bypass)
        {
            // need to do nothing extra
        }

        protected override string RequestUrl
        {
            get
            {
                return FixResponsiveRequestUrl(base.RequestUrl);
            }
        }

        protected override string FormTagName
        {
            get { return "div"; }
        }

        /// <summary>
        /// Creates the watch data and renders it straight away.
        /// </summary>
        public override void PrepareDetailsForWatching()
        {
            DetailsForWatching = new ResponsiveDataForWatching();
            ((ResponsiveDataForWatching)DetailsForWatching).Render();
        }

        protected override bool MustAssignInfoId
        {
            get { return true; }
        }

        protected internal override bool UseScriptNavigation
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Before serialization, doubled backslashes in the init script are reduced to single ones.
        /// After serialization, each sequence of slash, two backslashes and slash in the JSON
        /// becomes two backslashes. lisa is always true.
        /// </summary>
        protected virtual string RenderPage(FSM_Page fsmPage, RenderedVisualElement[] renderedVisualElements)
        {
            return ResponsiveJsonHelper.ToJson(
                new
                {
                    elements =
                        from x in renderedVisualElements
                        select new
                        {
                            // Ids go through the buffer manager's safe-name conversion.
                            id = Kernel.BufferManager.GetSafeElementName(x.Id),
                            placeholder = x.IsPlaceholder,
                            html = x.Question.Html,
                            model = ResponsiveJsonHelper.ToJson(x.Question.Model)
                        },
                    initscript = ScriptBootstrapper.GetInitScript().Replace(@"\\", @"\"),
                    lisa = true
                }).Replace(@"/\\/", @"\\");
        }

        protected override void RenderDynamicQuestionErrorPlaceholder(string id, System.Text.StringBuilder errorBuilder)
        {
            // do nothing extra
        }
        
        /// <summary>
        /// Throws on null. Otherwise it removes an lng parameter that has a numeric value and is
        /// followed by another parameter, keeping the ? or &amp; that preceded it. For example,
        /// page?lng=3&amp;x=1 becomes page?x=1, while a trailing lng=3 with nothing after it is
        /// left in place.
        /// </summary>
        private string FixResponsiveRequestUrl(string url)
        {
            if (url == null)
            {
                throw new ArgumentNullException("url");
            }

            return System.Text.RegularExpressions.Regex.Replace(url, @"(\?|&)(lng=\d+&)", "$1");
        }
    }
}
