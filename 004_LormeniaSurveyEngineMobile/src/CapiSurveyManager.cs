/*
 * Wraps a SurveyManager so a mobile caller can run a survey page and then read the outcome. Run
 * stores the project id and publishes the form info before running the engine. It then copies
 * respondent, response, language, navigation and loop values from the current runtime context into
 * properties. The redirect, result and page properties read straight through to the wrapped
 * manager. The redirect checks use the stored project id, so they are meaningful only after Run.
 */
using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

namespace Lormenia.SurveyEngine.Mobile
{
    internal class CapiSurveyManager
    {
        private readonly SurveyManager _surveyManager;
        private string _projectId;
        public int? RespondentId { get; private set; }
        public string RespondentSid { get; private set; }
        public int? ResponseId { get; private set; }
        public int LanguageId { get; private set; }
        public NavigationType NavigationType { get; private set; }

        public string RedirectString { get { return _surveyManager.RedirectString; } }
        public string ResultHtml { get { return _surveyManager.ResultHtml; } }
        public Page Page { get { return _surveyManager.Page; } }
        public string LoopContext { get; private set; }

        public CapiSurveyManager()
        {
            _surveyManager = new SurveyManager();
        }

        public void Run(InprocFormInfo pageForm)
        {
            _projectId = pageForm.ProjectId;
            // This is set before _surveyManager.Run, which takes no arguments, so the page form
            // reaches the engine here.
            FormInfoProvider.SetCurrentFormInfo((IFormInfo) pageForm);
            _surveyManager.Run();
            
            var ctx = RuntimeContextProvider.CurrentContext;
            // Either value may be null. The matching properties are then not reset and keep values
            // from an earlier Run, or stay null.
            if (ctx.Respondent != null)
            {
                RespondentId = ctx.Respondent.RespondentId;
                RespondentSid = ctx.Respondent.Sid;
            }
            if (ctx.ResponseSet != null)
            {
                ResponseId = ctx.ResponseSet.ResponseId;
            }

            LanguageId = _surveyManager.LanguageId;
            NavigationType = ParseNavigationType(ctx.NavigationType);
            LoopContext = ctx.CurrentLoopQualifier;
        }

        /// <summary>
        /// Maps the engine's numeric code: 0 gives OK, 2 gives ForwardOnly and 4 gives
        /// ForwardAndBackward. Any other value, such as 1 or 3, gives None.
        /// </summary>
        private NavigationType ParseNavigationType(int internalNavType)
        {
            switch (internalNavType)
            {
                case 0: return Mobile.NavigationType.OK;
                case 4: return Mobile.NavigationType.ForwardAndBackward;
                case 2: return Mobile.NavigationType.ForwardOnly;
                default: return Mobile.NavigationType.None;
            }
        }

        /// <summary>
        /// Any non-empty redirect that is not internal counts as external.
        /// </summary>
        internal bool IsExternalRedirect
        {
            get { return !string.IsNullOrEmpty(_surveyManager.RedirectString) && (!IsInternalRedirect); }
        }

        /// <summary>
        /// True when the redirect begins with the project id plus .aspx, as with project P1 and
        /// redirect P1.aspx?x=1. StartsWith here is case-sensitive.
        /// </summary>
        internal bool IsInternalRedirect
        {
            get
            {
                return !string.IsNullOrEmpty(_surveyManager.RedirectString) && _surveyManager.RedirectString.StartsWith(_projectId + ".aspx");
            }
        }
        
        internal bool IsExitState
        {
            get { return _surveyManager.SurveyState == States.EXIT; }
        }
        internal bool IsPostponedState
        {
            get { return _surveyManager.SurveyState == States.POSTPONED; }
        }
    }
}
