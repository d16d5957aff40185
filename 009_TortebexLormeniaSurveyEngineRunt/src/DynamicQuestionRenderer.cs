/*
 * Renders only the questions that depend on one dynamic-question trigger and returns them as a
 * JSON payload instead of a full page. PageBegin looks up the trigger's question set. RenderInfo
 * and RenderQuestion then filter on that set, capture each included element's HTML in a fresh
 * question buffer, and append an id and html pair to the questions list. PageEnd gathers
 * deduplicated script links and stylesheets, the bootstrapper's init script and any trigger error,
 * then replaces the page buffer with the serialized object. PageBegin must run before rendering,
 * because the filter set starts out empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public class DynamicQuestionRenderer : Renderer
    {
        #region private members
        /// <summary>
        /// Fixed script URLs in first-seen order. RenderScriptLinks skips duplicates, so each URL
        /// appears once in the payload.
        /// </summary>
        private readonly List<string> scripts = new List<string>();
        /// <summary>
        /// Stylesheet URLs keyed by stylesheet id. The first URL added for an id wins, and later
        /// ones for the same id are ignored.
        /// </summary>
        private readonly Dictionary<string, string> styleSheets = new Dictionary<string, string>();


        /// <summary>
        /// HTML of the trigger question's error, captured at most once per renderer. It is sent as
        /// errorhtml and stays null when no error was captured.
        /// </summary>
        private string questionError;

        private IScriptBootstrapper _scriptBootstrapper;

        /// <summary>
        /// Ids of the questions that depend on the current trigger. PageBegin replaces this set and
        /// IncludeQuestion reads it.
        /// </summary>
        private Framework.Collections.Set<string> triggeredQuestions = new Framework.Collections.Set<string>();


        /// <summary>
        /// Anonymous id and html objects, one per included element, which PageEnd serializes in
        /// render order.
        /// </summary>
        private List<object> questions = new List<object>();
        #endregion

        protected override IScriptBootstrapper ScriptBootstrapper
        {
            get
            {
                // Created lazily on first access, so it uses the Kernel, page master and form name
                // current at that moment, and it is reused afterwards.
                return _scriptBootstrapper ?? (_scriptBootstrapper = new DynamicScriptBootstrapper(Kernel, RendererPaths, RenderingFacade, CurrentPageMaster, DisplayDummyErrorMessages, FormName));
            }
        }

        public DynamicQuestionRenderer()
        {
            RendererType = RendererType.Dynamic;
        }

        /// <summary>
        /// Reads the trigger id from the current form info and loads the set of questions that
        /// depend on it. An id missing from DynamicQuestionTriggers stops rendering with a
        /// SurveyEngineException.
        /// </summary>
        public override void PageBegin()
        {
            string trigger = FormInfoProvider.CurrentFormInfo.DynamicQuestionTrigger;
            
            if (DynamicQuestionTriggers.ContainsKey(trigger))
            {
                triggeredQuestions = DynamicQuestionTriggers[trigger];
            }
            else
            {
                throw new SurveyEngineException("Unknown trigger question " + trigger);
            }
        }

        public override void PageEnd()
        {
            CheckBehaviors();
            RenderScriptLinks();
            RenderStyleSheets();
            // The init script is taken after script links and stylesheets are gathered and before
            // the page buffer is cleared.
            string initScript = ScriptBootstrapper.GetInitScript();

            // Everything already rendered into the page buffer is discarded. The response holds
            // only the optional prefix and the JSON object.
            PageAreaBuffer.clear();

            // Inline survey callbacks get the JSON prefixed with a JavaScript assignment. The
            // connection-manager request kind is the exception and receives the bare JSON.
            if (RequestInfo.IsInlineSurveyCallback && !RequestInfo.IsYahooConnectionManagerRequest)
            {
                PageAreaBuffer.append("YUI.Lormenia.DynamicQuestionResponse = ");
            }

            // success is the inverse of the error manager's flag, so a page with validation errors
            // still returns its questions, with success set to false.
            PageAreaBuffer.append(ToJson(new
            {
                questions,
                scripts = scripts.ToArray(),
                stylesheets = styleSheets.Values.ToArray(),
                initscript = initScript,
                errorhtml = questionError,
                success = !Kernel.ErrorManager.ErrorFlag
            }));
        }

        protected override void RenderDynamicQuestionErrorPlaceholder(string id, StringBuilder errorBuilder)
        {
            // do nothing extra
        }

        protected override void DynamicPlaceholderBegin(string id)
        {
            // do nothing extra
        }

        protected override void DynamicPlaceholderEnd(string id)
        {
            // do nothing extra
        }

        /// <summary>
        /// Each link goes through FixUrl before the duplicate check, so two raw links that fix to
        /// the same URL are sent only once.
        /// </summary>
        protected override void RenderScriptLinks()
        {
            foreach (string link in RenderingFacade.ScriptLinksContainer.ScriptLinks)
            {
                string fixedLink = FixUrl(link);

                if (!scripts.Contains(fixedLink))
                {
                    scripts.Add(fixedLink);
                }
            }
        }

        /// <summary>
        /// Only records the fixed URL and writes nothing to the output buffer, because stylesheets
        /// travel in the JSON payload.
        /// </summary>
        protected override void AddStyleSheetReference(StringBuffer output, string styleSheetId, string styleSheetName)
        {
            styleSheetName = FixUrl(styleSheetName);

            if (!styleSheets.ContainsKey(styleSheetId))
            {
                styleSheets.Add(styleSheetId, styleSheetName);
            }
        }

        protected override void PrepareNavigation()
        {
            // do nothing extra
        }

        protected override void PrepareSurveyLayout()
        {
            // do nothing extra
        }

        /// <summary>
        /// An info element is rendered only when it belongs to the trigger's set. A masked element
        /// still gets an entry, and its html comes from a question buffer that nothing was rendered
        /// into.
        /// </summary>
        public override void RenderInfo(Common.DataCarriers.VisualElements.Info info)
        {
            if (IncludeQuestion(info.Id))
            {
                questionBegin();

                if (!currentIsMasked)
                {
                    base.RenderInfo(info);
                }

                questionEnd(info.Id);
            }
        }

        public override void RenderQuestion(Common.DataCarriers.VisualElements.Question question)
        {
            // The trigger question's error is captured only when four conditions hold: the error
            // flag is set, this question is the trigger itself, the trigger's value has changed,
            // and no error has been captured yet.
            if (Kernel.ErrorManager.ErrorFlag 
                && RequestInfo.DynamicQuestionTrigger == question.Id 
                && string.IsNullOrEmpty(questionError)
                && RequestInfo.TriggerHasUpdated)
            {
                QuestionError(Kernel.ErrorManager.GetQuestionErrorMessageDictionary(question), question.Id);
                // QuestionError fills in the current question layout's error, and its text is kept
                // for the errorhtml field.
                questionError = CurrentQuestionLayout.Error.Text;
            }

            if (IncludeQuestion(question.Id))
            {
                questionBegin();

                if (!currentIsMasked)
                {
                    base.RenderQuestion(question);
                }

                questionEnd(question.Id);
            }
        }

        /// <summary>
        /// A legacy dynamic list search includes only the trigger question itself. Every other
        /// request includes the questions that depend on the trigger.
        /// </summary>
        private bool IncludeQuestion(string id)
        {
            if (RequestInfo.IsLegacyDynamicListSearchRequest)
            {
                return RequestInfo.DynamicQuestionTrigger == id;
            }
            return triggeredQuestions.Contains(id);
        }

        /// <summary>
        /// A masked dynamic question still gets a question area, built from the elements rendered
        /// so far.
        /// </summary>
        protected override void PrepareMaskedDynamicQuestionArea(VisualElement element, ArrayList visualElementsRendered)
        {
            CreateQuestionArea(visualElementsRendered, element);
        }
        
        /// <summary>
        /// Starts a new question buffer so each element's HTML is captured separately instead of
        /// piling up.
        /// </summary>
        private void questionBegin()
        {
            QuestionAreaBuffer = new StringBuffer();
        }

        private void questionEnd(string id)
        {
            // The id goes through the buffer manager's safe-name conversion, so the payload
            // carries the same element name the buffer manager produces.
            questions.Add(new
            {
                id = Kernel.BufferManager.GetSafeElementName(id),
                html = QuestionAreaBuffer.ToString()
            });
        }
    }
}
