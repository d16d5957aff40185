/*
 * Renders a survey page for embedding in a host page. The form is a div, navigation goes through a
 * client-side script object, and the page result is a JSON object rather than a standalone HTML
 * document. PageBegin prepares stylesheets and the form start. PageEnd either emits an End call
 * for a terminated interview, or snapshots the rendered HTML, gathers scripts, stylesheets and
 * init scripts, and replaces the page buffer with a deferred JSON payload. FixUrl and FixImageUrl
 * rewrite URLs, and root-relative image sources in the HTML are prefixed with BaseUrl.
 */
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public class InlineSurveyRenderer : RendererWai
    {
        #region private members
        /// <summary>
        /// Fixed script URLs in first-seen order, with no duplicates.
        /// </summary>
        private readonly List<string> scripts = new List<string>();
        /// <summary>
        /// Fixed stylesheet URLs in first-seen order. Duplicates are detected by URL, not by
        /// stylesheet id.
        /// </summary>
        private readonly List<string> styleSheets = new List<string>();

        private IScriptBootstrapper _scriptBootstrapper;
        private IStyleSheetUrlBuilder _styleSheetUrlBuilder;

        /// <summary>
        /// Matches a src attribute, with or without a quote, whose value starts with /isa/. The
        /// replacement keeps the before group and puts BaseUrl in front of /isa/, so
        /// src="/isa/x.png" becomes src=" followed by BaseUrl and /isa/x.png.
        /// </summary>
        public static Regex absoluteImageRefs = new Regex("(?<before>src\\s*=\\s*(?<quote>[\"']?))(?<url>/isa/)",
                                                          RegexOptions.Multiline
                                                          | RegexOptions.CultureInvariant
                                                          | RegexOptions.Compiled
                                                          | RegexOptions.IgnoreCase);

        #endregion

        protected override IScriptBootstrapper ScriptBootstrapper
        {
            get
            {
                // Built lazily, once per renderer, and reused for the rest of the page.
                return _scriptBootstrapper ?? (_scriptBootstrapper = new InlineScriptBootstrapper(Kernel, RendererPaths, RenderingFacade, CurrentPageMaster, DisplayDummyErrorMessages, FormName));
            }
        }

        protected override IStyleSheetUrlBuilder StyleSheetUrlBuilder
        {
            get
            {
                // The stylesheet URL builder is created lazily from RendererPaths and then reused.
                return _styleSheetUrlBuilder ?? (_styleSheetUrlBuilder = new InlineStyleSheetUrlBuilder(RendererPaths));
            }
        }

        public InlineSurveyRenderer()
        {
            RendererType = RendererType.Inline;
        }

        public InlineSurveyRenderer(ISsoService internalSecurityFacade, RendererAccesibilityChecker accesibilityChecker) : base(internalSecurityFacade, accesibilityChecker)
        {
            RendererType = RendererType.Inline;
        }

        public override void PageBegin()
        {
            PrepareStylesheets();
            PrepareFormStart();
            CheckAutoSubmitAndEnterKeyEmulation();
        }

        protected override bool OverrideBrowserBack
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Emits nothing, so images passed to this method are not written to the page.
        /// </summary>
        protected override void OutputImage(string image)
        {
        }

        protected override string CLinkNavigateUrl
        {
            // Produces a javascript: link that asks the client object to navigate to the fixed
            // CLink, with an ampersand and __inline_survey=1 appended.
            get { return string.Format("javascript:{0}.Navigate('{1}&{2}=1');", InlineSurveyClientObjectId, FixUrl(kernel.CLink), "__inline_survey"); }
        }

        public override void SetAccessibilityBypass(bool bypass)
        {
            AccessibilityBypass = bypass;
        }

        protected override string RequestUrl
        {
            get
            {
                return FixUrl(base.RequestUrl);
            }
        }

        protected override string FormTagName
        {
            get { return "div"; }
        }

        /// <summary>
        /// A hidden input carrying the respondent URL is added first, ahead of the base state bag
        /// inputs. This happens only for a live-mode respondent who has an id and is not an
        /// initial-request respondent, and the input's name is the project id followed by
        /// __respident__.
        /// </summary>
        protected override string GetStateBag(bool xhtml)
        {
            var respondentLink = new StringBuffer();
            if (kernel.RespondentId > -1 && kernel.RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.LiveMode &&
                !(kernel.Respondent is IInitialRequestRespondent))
            {
                string url = ServiceLocator.Locator.GetService<ISurveyLinkService>().GetRespondentUrl(kernel.RequestInfo.ProjectId,
                    LormeniaConstants.DatabaseType.Registration, string.Empty, kernel.RespondentId, kernel.Respondent.Sid, LormeniaConstants.SurveyExecutionMode.LiveMode, null);
                AddHiddenInput(respondentLink, kernel.RequestInfo.ProjectId + "__respident__", url, true, xhtml);
            }

            respondentLink.append(base.GetStateBag(xhtml));
            return respondentLink.ToString();
        }

        public override void PageEnd()
        {
            // A terminated interview replaces the whole page with a call to the client object's
            // End method.
            if (kernel.State == States.TERMINATED)
            {
                PageAreaBuffer.clear();
                PageAreaBuffer.append(InlineSurveyClientObjectId + ".End();");
            }
            else
            {
                PrepareFormEnd();

                // The HTML is copied before the buffer is cleared below, so the payload's html
                // field still holds the rendered form.
                StringBuffer bufferForHtml = PageAreaBuffer.Clone();

                CheckBehaviors();
                CheckGridErrors();
                RenderScriptLinks();
                RenderStyleSheets();

                String initScript = ScriptBootstrapper.GetInitScript();
                // Adds a BlockRepeatIf call when the respondent has reached a stop status.
                // Appending null leaves the script unchanged.
                initScript += GetBlockRepeatRespondentInitScript();

                PageAreaBuffer.clear();

                // Except for the connection-manager request kind, the JSON is assigned to the
                // client object's Response property.
                if (!RequestInfo.IsYahooConnectionManagerRequest)
                {
                    PageAreaBuffer.append(string.Format("{0}.Response = ", InlineSurveyClientObjectId));
                }

                // The JSON comes from a deferred element, so its fields, including the analytics
                // script and module list, are computed when that element is evaluated and not at
                // this point. The html field wraps the snapshot in a div that carries the page
                // master's body style class, if there is one, and then rewrites /isa/ image
                // sources.
                PageAreaBuffer.append(new DeferredBufferElement(() => ToJson(
                        new
                        {
                            title = CurrentPageMaster.Title.ToString(),
                            initscript = initScript,
                            ganalytics = GetGoogleAnalyticsScript(false, RequestUrl, kernel.IsFromStartState, "a."),
                            scripts,
                            stylesheets = styleSheets,
                            FormName,
                            modules = ToJson(ScriptBootstrapper.WixModules),
                            modulesinuse = ScriptBootstrapper.ModulesInUse,
                            html =
                                absoluteImageRefs.Replace(
                                    string.Format(@"<div{0}>{1}</div>", string.IsNullOrEmpty(CurrentPageMaster.BodyStyleName) ? "" : @" class=""" + CurrentPageMaster.BodyStyleName + @"""", bufferForHtml),
                                    "${before}" + BaseUrl + "/isa/")
                        })));
            }
        }

        private string GetBlockRepeatRespondentInitScript()
        {
            // The block-repeat script is returned only for a respondent with an id, a response
            // set, and a status listed in StopStates. Otherwise the method returns null.
            if (kernel.Respondent.RespondentId.HasValue && kernel.ResponseSet != null &&
                kernel.Status != null && StopStates.Contains(kernel.Status))
            {
                return string.Format("if(typeof {0}.BlockRepeatIf === 'function') {{{0}.BlockRepeatIf();}}", InlineSurveyClientObjectId);
            }

            return null;
        }

        protected override void PrepareScriptChecker()
        {
            // Adds script__enabled__=1 without any condition, in line with UseScriptNavigation
            // always returning true here.
            AddHiddenInput(PageAreaBuffer, "script__enabled__", "1", true, IsXhtml);
        }

        protected internal override bool UseScriptNavigation
        {
            get
            {
                return true;
            }
        }

        protected override void RenderDynamicQuestionErrorPlaceholder(string id, StringBuilder errorBuilder)
        {
            // do nothing extra
        }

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
        /// Only URLs that start, ignoring case, with /ISA or with the default client-util path are
        /// passed through FixUrl. Empty, null and all other URLs are returned unchanged.
        /// </summary>
        protected override string FixImageUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            string urlUC = url.ToUpperInvariant();
            if (urlUC.StartsWith("/ISA") || urlUC.StartsWith(RendererPaths.DefaultClientUtil.ToUpperInvariant()))
            {
                return FixUrl(url);
            }

            return url;
        }

        protected override void AddStyleSheetReference(StringBuffer output, string styleSheetId, string styleSheetUrl)
        {
            // In quick test the URL gets a /confirm prefix before fixing, so the duplicate check
            // below compares the prefixed URLs.
            if (IsQuickTest)
            {
                styleSheetUrl = "/confirm" + styleSheetUrl;
            }

            styleSheetUrl = FixUrl(styleSheetUrl);

            if (!styleSheets.Contains(styleSheetUrl))
            {
                styleSheets.Add(styleSheetUrl);
            }
        }
    }
}
