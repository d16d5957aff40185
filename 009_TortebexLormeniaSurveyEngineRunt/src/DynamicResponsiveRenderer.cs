/*
 * Responsive-rendering variant that renders only the questions depending on the current
 * dynamic-question trigger and returns them as JSON. Init resolves the trigger's question set
 * after base initialization. ShouldSkipElement drops every element outside that set, and
 * RenderPage serializes each rendered element with its HTML, its model and an init script for that
 * question.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper;
using System.Linq;
using System;
using Tortebex.Framework.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public class DynamicResponsiveRenderer : ResponsiveRenderer
    {
        private Set<string> _triggeredQuestions;

        public override void Init(Kernel k, Executor e)
        {
            base.Init(k, e);

            string trigger = FormInfoProvider.CurrentFormInfo.DynamicQuestionTrigger;

            // An unknown trigger id makes Init throw a SurveyEngineException, so rendering never
            // starts without a question set.
            if (DynamicQuestionTriggers.ContainsKey(trigger))
            {
                _triggeredQuestions = DynamicQuestionTriggers[trigger];
            }
            else
            {
                throw new SurveyEngineException("Unknown trigger question " + trigger);
            }
        }

        protected override bool ShouldSkipElement(VisualElement element)
        {
            // Elements outside the trigger set are skipped before the base rules run. The base
            // rules, such as the channel and media-capture checks, can still skip elements that
            // are in the set.
            return !_triggeredQuestions.Contains(element.Id) || base.ShouldSkipElement(element);
        }

        protected override string RenderPage(FSM_Page fsmPage, RenderedVisualElement[] renderedVisualElements)
        {
            // Each element's model is serialized on its own, so it appears as a JSON string inside
            // that element's entry.
            return ResponsiveJsonHelper.ToJson(
                new
                {
                    elements =
                        from x in renderedVisualElements
                        select new
                        {
                            id = Kernel.BufferManager.GetSafeElementName(x.Id),
                            placeholder = x.IsPlaceholder,
                            html = x.Question.Html,
                            model = ResponsiveJsonHelper.ToJson(x.Question.Model),
                            initscript = ScriptBootstrapper.GetResponsiveInitScriptForDynamicallyLoadedQuestion(x.Id)
                        }
                });
        }
    }
}
