/*
 * Writes the opening part of a survey page into PageAreaBuffer. This covers the doctype, the html
 * element, the whole head (meta tags, title, scripts, stylesheets, external files, frame breaker)
 * and the start of the body. The body start includes the smart banner, the top logo, the form tag
 * and a div of hidden system fields. PageBegin fixes the order: PageDocType, PageHtmlTag,
 * PageHeadTag inside head tags, then PageBodyTag, which calls RenderSmartBanner,
 * RenderEasyLayoutTopLogo and PrepareFormStart in turn. Because every step appends to the same
 * buffer, changing the call order changes the order of the markup, and the body and form are left
 * open. PreparePageError and PrepareProgressbar fill the error and progress-bar placeholders of
 * CurrentPageMaster and CurrentPageLayout by rendering once with temporary tokens and then
 * swapping in each placeholder's own style parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Xsl;

using Newtonsoft.Json;

using Lormenia.Configuration;
using Tortebex.Lormenia;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.SelfCompletion;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Framework.Node;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web {
    /// <summary>
    /// Renderer object. Used to render an individual page at survey run-time.
    /// </summary>
    public partial class Renderer : RendererBase, IRendererInit, ILegacyLayoutRenderer, ISurveyPageRenderer, IVisualElementRenderer
    {
        /// <summary>
        /// Returns instance 0 of the first navigation placeholder that has any instances, checking
        /// Navigation, then NavigationNext, then NavigationBack. For example, if Navigation has
        /// none and NavigationBack has two, NavigationBack instance 0 is returned; a null container
        /// or no instances gives null.
        /// </summary>
        private SurveyLayoutPlaceholderInstance GetNavigationInstance(INavigationContainer container)
        {
            if (container == null) return null;

            if (container.Navigation.InstanceCount > 0) return container.Navigation.GetInstance(0);
            if (container.NavigationNext.InstanceCount > 0) return container.NavigationNext.GetInstance(0);
            if (container.NavigationBack.InstanceCount > 0) return container.NavigationBack.GetInstance(0);

            return null;
        }

        /// <summary>
        /// Returns the first progress-bar placeholder instance, or null for a null container or a
        /// placeholder with no instances.
        /// </summary>
        private SurveyLayoutPlaceholderInstance GetProgressbarInstance(IProgressbarContainer container)
        {
            if (container == null) return null;

            return container.Progressbar.InstanceCount > 0 ? container.Progressbar.GetInstance(0) : null;
        }

        /// <summary>
        /// Turns the value into a string, quotes it as a JSON string literal with single quotes so
        /// it is a valid script string, then HTML-attribute-encodes it so it can sit inside a
        /// double-quoted onclick attribute.
        /// </summary>
        private static string ToScriptStringAttributeValue(object value)
        {
            return HttpUtil.HtmlAttributeEncode(JsonConvert.ToString(Convert.ToString(value), '\''));
        }

        private string FastForwardButtonHtml
        {
            get
            {
                // The doubled braces escape string.Format, so the output contains literal braces
                // around the wix.back call. The call is guarded by window.wix so the button does
                // nothing when that object is absent.
                string buttonType = UseScriptNavigation ? string.Format("type=\"button\" onclick=\"if(window.wix){{wix.back(event, {0});}}\"", ToScriptStringAttributeValue(base.RequestInfo.ProjectId)) : "type=\"submit\"";

                // The input is hidden with display:None!important and carries tabindex 9996. When
                // it submits, it posts the name __fafwd with the value fastforward; SelfClosingTag
                // ends the element as the document type needs.
                return string.Format("<input {0} value=\"fastforward\" tabindex=\"9996\" id=\"{1}\" name=\"{2}\" style=\"display:None!important\" {3}", buttonType, "forwardbutton", "__fafwd", SelfClosingTag);
            }
        }

        private string ExitButtonHtml
        {
            get
            {
                // Same choice as the fast-forward button: a script button calling wix.back under
                // script navigation, otherwise a plain submit input.
                string buttonType = UseScriptNavigation ? string.Format("type=\"button\" onclick=\"if(window.wix){{wix.back(event, {0});}}\"", ToScriptStringAttributeValue(base.RequestInfo.ProjectId)) : "type=\"submit\"";

                // Hidden exit input posting __btnexit with the value exit, placed at tabindex 9997
                // right after the fast-forward button.
                return string.Format("<input {0} value=\"exit\" tabindex=\"9997\" id=\"exitbutton\" name=\"__btnexit\" style=\"display:None!important\" {1}", buttonType, SelfClosingTag);
            }
        }

        private void AddCatiNavigation()
        {
            // Because && binds tighter than ||, the buttons are added when the channel is CATI and
            // the page is last in flow, or when the page is an exit point on any channel. The only
            // caller shown is already inside the CATI branch of PrepareFormStart.
            if (this.kernel.CurrentSurveyChannel == SurveyChannels.Cati && this.FsmPage.NavType == (int)PageNavType.LastPageInFlow || this.FsmPage.NavType == (int)PageNavType.ExitPoint)
            {
                PageAreaBuffer.append(FastForwardButtonHtml);
                PageAreaBuffer.append(ExitButtonHtml);
            }
        }

        /// <summary>
        /// Sets the Error text of the page master and, if present, the page layout. Polls always
        /// get empty text. Otherwise the text is a rendered error when there is an error or dummy
        /// messages are on, a non-breaking space when the survey reserves an error area, and null
        /// in every other case.
        /// </summary>
        private void PreparePageError()
        {
            if (IsPoll)
            {
                CurrentPageMaster.Error.Text = String.Empty;
                if (CurrentPageLayout != null)
                    CurrentPageLayout.Error.Text = String.Empty;
            }
            else
            {
                string masterText = null;
                string layoutText = null;
                
                if (this.kernel.ErrorManager.ErrorFlag || this.DisplayDummyErrorMessages)
                {
                    var descriptor = CurrentPageMaster.Error.GetParameter(1);
                    // The generic error is rendered once with TemporaryErrorStyle as a token.
                    // Parameter 1 of the master's Error placeholder is passed as the descriptor.
                    masterText = GenericError(kernel.ErrorManager.ErrorMessageDictionary, "globalerror", TemporaryErrorStyle, descriptor, "div").ToString();
                    // The layout copy is taken before the token is replaced, so the layout still
                    // holds the token and can get its own style class below.
                    layoutText = masterText;

                    var styleClass = GetStyleClass(CurrentPageMaster.Error.GetParameter(0));
                    if (DisplayDummyErrorMessages)
                    {
                        // Dummy messages are rendered in full but hidden, so the markup is present
                        // without being visible.
                        styleClass += " style=\"display:none\"";
                    }
                    masterText = masterText.Replace(TemporaryErrorStyle, styleClass);

                    if (CurrentPageLayout != null)
                    {
                        var layoutErrorClassStyle = GetStyleClass(CurrentPageLayout.Error.GetParameter(0));
                        if (DisplayDummyErrorMessages)
                        {
                            layoutErrorClassStyle += " style=\"display:none\"";
                        }
                        layoutText = layoutText.Replace(TemporaryErrorStyle, layoutErrorClassStyle);
                    }
                }
                else if (this.runtimeCtxt.SurveyInfo.ErrorArea)
                {
                    // A non-breaking space keeps the error area in the page when there is no error
                    // to show.
                    masterText = "&nbsp;";
                    layoutText = masterText;
                }

                CurrentPageMaster.Error.Text = masterText;
                if (CurrentPageLayout != null)
                    CurrentPageLayout.Error.Text = layoutText;
            }
        }

        private void PrepareProgressbar()
        {
            // The preview fraction is set before the instance check, so it applies even when the
            // page has no progress bar.
            if (this.IsPreview)
            {
                this.FsmPage.ProgressFraction = PreviewProgressbarFraction;
            }

            // With no progress-bar instance the method returns without touching the placeholder
            // texts.
            if (ProgressbarInstance == null) return;

            string masterText = null;
            string layoutText = null;

            // When the bar is not visible, both texts stay null and are assigned below, which
            // clears any earlier progress-bar text.
            if (base.progressManager.IsProgressBarVisible(this.FsmPage, kernel.CallBlockState))
            {
                var plhDefinition = CurrentPageMaster.Progressbar;
                var progressbarStyle = ProgressbarInstance.GetParameter(4);
                // Parameter 4 of the instance must be empty or an exact SurveyLayoutRenderingMode
                // name; Enum.Parse throws for any other text.
                var progressbarMode = String.IsNullOrEmpty(progressbarStyle) ? SurveyLayoutRenderingMode.Default : (SurveyLayoutRenderingMode)Enum.Parse(typeof(SurveyLayoutRenderingMode), progressbarStyle);

                var progressBar = new ProgressBar(
                    this.progressManager.GetProgressFraction(this.FsmPage, kernel.LoopContext),
                    null, null, null, true, progressbarMode);

                // A newline is added, and the result is copied for the layout before any token is
                // replaced, as in PreparePageError.
                masterText = RenderProgressBar(progressBar) + "\n";
                layoutText = masterText;

                // Parameter 0 is joined with the accessibility block style before it becomes a
                // class attribute. Parameter 2 is joined the same way with the accessibility
                // background style, while parameter 1 is used alone.
                masterText =
                    masterText.Replace(
                        TemporaryProgressBarBlockStyle,
                        GetStyleClass(plhDefinition.GetParameter(0) +
                                                 AccessibilityProgressbarBlockStyle));
                masterText = masterText.Replace(TemporaryProgressBarBackgroundStyle,
                                                GetStyleClass(plhDefinition.GetParameter(2) +
                                                 AccessibilityProgressBarBackgroundStyle));
                masterText = masterText.Replace(TemporaryProgressBarStyle,
                                                GetStyleClass(plhDefinition.GetParameter(1)));
                // The tag name from parameter 3 replaces its token as raw text, without
                // GetStyleClass, and parameter 5 gives the class of the progress text.
                masterText = masterText.Replace(TemporaryTagName, plhDefinition.GetParameter(3));
                masterText = masterText.Replace(TemporaryProgressTextStyleName, GetStyleClass(plhDefinition.GetParameter(5)));
                if (CurrentPageLayout != null)
                {
                    // The layout applies the same token substitutions using its own Progressbar
                    // placeholder parameters, so master and layout can be styled differently from
                    // one shared render.
                    var lyPlhDefinition = CurrentPageLayout.Progressbar;

                    layoutText =
                        layoutText.Replace(
                            TemporaryProgressBarBlockStyle,
                            GetStyleClass(lyPlhDefinition.GetParameter(0) +
                                                     AccessibilityProgressbarBlockStyle));

                    layoutText = layoutText.Replace(TemporaryProgressBarBackgroundStyle,
                                                    GetStyleClass(lyPlhDefinition.GetParameter(2) +
                                                    AccessibilityProgressBarBackgroundStyle));
                    layoutText = layoutText.Replace(TemporaryProgressBarStyle,
                                                    GetStyleClass(lyPlhDefinition.GetParameter(1)));
                    layoutText = layoutText.Replace(TemporaryTagName, lyPlhDefinition.GetParameter(3));
                    layoutText = layoutText.Replace(TemporaryProgressTextStyleName, GetStyleClass(lyPlhDefinition.GetParameter(5)));
                }
            }

            CurrentPageMaster.Progressbar.Text = masterText;

            if (CurrentPageLayout != null)
                CurrentPageLayout.Progressbar.Text = layoutText;

        }

        /// <summary>
        /// IsXhtml is derived from the renderer's DocumentType, while IsHtml5 reads the current
        /// page master's document type.
        /// </summary>
        protected bool IsXhtml => HtmlHelper.IsXhtml(this.DocumentType);

        private bool IsHtml5 => CurrentPageMaster.DocumentType == DocumentType.Html5;

        /// <summary>
        /// Begins the page output.
        /// </summary>
        public virtual void PageBegin()
        {
            // The flag only ever turns on here: once the kernel or any page sets ForceDesktop, it
            // stays true.
            kernel.ForceDesktop = kernel.ForceDesktop || FsmPage.ForceDesktop;

            // Doctype, html element, head and body opening must be appended in this order because
            // they all go into the same buffer.
            PageDocType();
            PageHtmlTag();

            PageAreaBuffer.append("<head>\n");
            PageHeadTag();
            PageAreaBuffer.append("</head>\n");

            PageBodyTag();
        }

        private void PageBodyTag()
        {
            // Body attributes are appended as raw text, and the style name gains extra classes
            // before it becomes the class attribute.
            string bodyAttributes = CurrentPageMaster.BodyAttributes;
            string bodyStyle = CurrentPageMaster.BodyStyleName;
            
            // Classes are added space-separated. For example, "page" with accessible rendering and
            // RTL both on becomes "page lormenia-accessible lormenia-rtl".
            bodyStyle = addConditionalBodyStyle(RequestInfo.UseAccessibleRendering, "lormenia-accessible", bodyStyle);
            bodyStyle = addConditionalBodyStyle(base.IsRtl , "lormenia-rtl", bodyStyle);
            
            // The attribute text and the class attribute are each added only when non-empty, so a
            // master with neither produces a bare <body>.
            PageAreaBuffer.append("<body"
                + (!string.IsNullOrEmpty(bodyAttributes) ? " " + bodyAttributes : "")
                + (!string.IsNullOrEmpty(bodyStyle) ? GetStyleClass(bodyStyle) : "")
                + ">\n");

            // Banner, top logo and form start follow the body tag in this order, so banner and
            // logo markup come before the form.
            RenderSmartBanner();
            RenderEasyLayoutTopLogo();
            PrepareFormStart();
        }

        private void RenderSmartBanner()
        {
            // The provider decides from the request, respondent, available channels and the
            // survey's self-completion app settings whether a banner is wanted.
            var smartBannerProvider = new SmartBannerProvider(RequestInfo, kernel.Respondent, kernel.AvailableSurveyChannels,
                                                              runtimeCtxt.SurveyInfo.SelfCompletionApp, runtimeCtxt.SurveyInfo.SelfCompletionMultiCompletes);

            if (smartBannerProvider.ShouldRenderSmartBanner)
            {
                // The doubled braces in the interpolated string emit a literal {callback} in the
                // URL. FixUrl adds BaseUrl for inline survey callbacks, and the patch number is
                // passed as the v parameter.
                string resourceBaseUrl = FixUrl($"{ResourceRoot}get_resource.aspx?r={(int)WixResource.SmartBanner}&callback={{callback}}&v={LormeniaConfiguration.Patch}");
                string versionUrl = FixUrl($"{ResourceRoot}get_resource.aspx?r={(int)WixResource.AppVersion}&callback={{callback}}&v={LormeniaConfiguration.Patch}");
                ScriptBootstrapper.AddSmartBannerComponent(smartBannerProvider, resourceBaseUrl, versionUrl);
            }
        }

        internal virtual void PageHeadTag()
        {
            // The head is written in this order: meta tags, title, head scripts, script modules,
            // stylesheets, master stylesheets, custom CSS, external scripts, then the frame
            // breaker.
            RenderMetaTags();

            // GetPageTitle returns an empty string when the survey hides its name, which gives an
            // empty title element.
            PageAreaBuffer.append("<title>"
                + HtmlEncodeIfEnabled(GetPageTitle())
                + "</title>\n");

            RenderHeadScriptContent();

            CheckAutoSubmitAndEnterKeyEmulation();

            PrepareStylesheets();

            // A comma-separated list gets one stylesheet per non-empty entry, with the entry's
            // position as the id suffix. For example, "a.css,,b.css" gives ids ss__es__0 and
            // ss__es__2, and a single value gets the id ss__es.
            string headStyleSheet = CurrentPageMaster.ExternalStyleSheet.ToString();
            if (!string.IsNullOrEmpty(headStyleSheet))
            {
                if (headStyleSheet.Contains(','))
                {
                    string[] sheets = headStyleSheet.Split(',');
                    for (int i = 0; i < sheets.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(sheets[i]))
                        {
                            OutputStyleSheet("ss__es__" + i, sheets[i]);
                        }
                    }
                }
                else
                {
                    OutputStyleSheet("ss__es", headStyleSheet);
                }
            }

            if (!string.IsNullOrEmpty(CurrentPageMaster.CustomCSS))
            {
                // The custom CSS is inserted as-is inside a style element with the id
                // ss__custom_theme__.
                PageAreaBuffer.append(string.Format("<style id=\"ss__custom_theme__\">\n{0}\n</style>\n", CurrentPageMaster.CustomCSS));
            }

            string headFile = CurrentPageMaster.ExternalFile.ToString();
            if (!string.IsNullOrEmpty(headFile))
            {
                if (headFile.Contains(','))
                {
                    // Empty entries are dropped here, and OutputExternalFile also skips
                    // whitespace-only entries and trims the rest.
                    foreach (var file in headFile.Split(',').Where(t => !string.IsNullOrEmpty(t)))
                    {
                        OutputExternalFile(file);
                    }
                }
                else
                {
                    OutputExternalFile(headFile);
                }
            }

            // When the frame breaker applies, it both sets a response header and adds its script
            // to the head.
            if (FrameBreaker.UseFrameBreaker(runtimeCtxt.SurveyInfo, base.RequestInfo))
            {
                FrameBreaker.SetResponseHeader();
                PageAreaBuffer.append(FrameBreaker.GetHeaderScript());
            }
        }

        protected void CheckAutoSubmitAndEnterKeyEmulation()
        {
            // Both modules depend on the "wix" module and are added only when advanced features
            // are enabled. Auto-submit is also left out in preview.
            if (kernel.ScriptSupportManager.AdvancedWIFeaturesEnabled)
            {
                if (runtimeCtxt.SurveyInfo.AutoNext && !IsPreview)
                    AddWixModule("wix-auto-submit", "auto-submit-min.js", new List<string> { "wix" });

                if (runtimeCtxt.SurveyInfo.TabOnEnterKey)
                    AddWixModule("wix-emulate-enterkey", "emulate-enterkey-min.js", new List<string> { "wix" });
            }
        }

        private void RenderHeadScriptContent()
        {
            // Without script support no head script content is written at all.
            if (!RequestInfo.IsScriptSupported)
            {
                return;
            }

            // The first question's entity id and the page master name (null-safe) are passed so
            // the provider can build the head script for this page.
            string headScriptContent = HeaderScriptProvider.GetHeadScriptContent(IsPreview, IsQuickTest, IsTest, GetFirstQuestionEnityId(), CurrentPageMaster?.Name);
            PageAreaBuffer.append(headScriptContent);
        }

        private void RenderMetaTags()
        {
            // Every page is marked noindex before any other meta tag.
            AppendXhtmlTag(PageAreaBuffer, "meta", "name=\"robots\" content=\"noindex\"");

            // UTF-8 is used when the survey enforces Unicode or the request is CAPI; otherwise the
            // encoding comes from the respondent's language. A null encoding falls back to the
            // charset name utf-8.
            Encoding encoding = surveyPackageCacheEntry.SurveyPackage.SurveyInfo.EnforceUnicodeEncoding || IsCapi ? Encoding.UTF8 : EncodingManager.GetEncoding(kernel.RespondentLanguageId);
            string language = encoding?.BodyName ?? "utf-8";
            AppendXhtmlTag(PageAreaBuffer, "meta", "http-equiv=\"Content-Type\" content=\"text/html;charset=" + language + "\"");
            AppendXhtmlTag(PageAreaBuffer, "meta", "name=\"viewport\" content=\"width=device-width, initial-scale=1.0\"");

            // Because && binds tighter than ||, EmulateIE7 is sent for IE 8 or later, or for the
            // online editor mode, provided NewestVersionOfIE is false.
            if ((RequestInfo.IsIE && RequestInfo.BrowserMajorVersion >= 8 || this.RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.ProductOnlineEditor) && !NewestVersionOfIE)
            {
                AppendXhtmlTag(PageAreaBuffer, "meta", "http-equiv=\"X-UA-Compatible\" content=\"IE=EmulateIE7\"");
            }
            else if(this.RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Test
                 || this.RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Checks
                 || RequestInfo.IsIE)
            {
                // In test or checks mode, or for IE, IE=edge is sent only when NewestVersionOfIE
                // is true.
                if (NewestVersionOfIE) AppendXhtmlTag(PageAreaBuffer, "meta", "http-equiv=\"X-UA-Compatible\" content=\"IE=edge\"");
            }

            // Content-Language is written only for document types other than HTML5.
            if (!IsHtml5)
            {
                AppendXhtmlTag(PageAreaBuffer, "meta", "http-equiv=\"Content-Language\" content=\"" + RespondentLanguage + "\"");
            }

            if (CurrentPageMaster.MetaTags != null)
            {
                foreach (PageMetaTag metaTag in CurrentPageMaster.MetaTags)
                {
                    // A meta tag with a TagName is written with name=; otherwise it uses its
                    // HttpEquiv value. Tag values are inserted without encoding.
                    AppendXhtmlTag(PageAreaBuffer, "meta", (!string.IsNullOrEmpty(metaTag.TagName) ? "name=\"" + metaTag.TagName : "http-equiv=\"" + metaTag.HttpEquiv) + "\" content=\"" + metaTag.TagValue + "\"");
                }
            }
        }

        /// <summary>
        /// Builds the html element's attributes from the respondent's EncodingDir, the master's raw
        /// HtmlAttributes, an XHTML namespace for both XHTML types, and a lang attribute for every
        /// type except XHTML 1.1 Strict. For example, XHTML 1.0 Transitional with no extra
        /// attributes gives xmlns, xml:lang="en" and lang set to the respondent language; xml:lang
        /// is always the literal en.
        /// </summary>
        private void PageHtmlTag()
        {
            var stringBuilder = new StringBuilder();
            if (!String.IsNullOrEmpty(kernel.Respondent.EncodingDir))
            {
                stringBuilder.Append(" " + kernel.Respondent.EncodingDir);
            }
            if (!String.IsNullOrEmpty(CurrentPageMaster.HtmlAttributes))
            {
                stringBuilder.Append(" " + CurrentPageMaster.HtmlAttributes);
            }
            if (CurrentPageMaster.DocumentType == DocumentType.Xhtml10Transitional
                || CurrentPageMaster.DocumentType == DocumentType.Xhtml11Strict)
            {
                stringBuilder.Append(" xmlns=\"http://www.w3.org/1999/xhtml\" xml:lang=\"en\"");
            }

            if (CurrentPageMaster.DocumentType != DocumentType.Xhtml11Strict)
            {
                stringBuilder.Append(" lang=\"" + RespondentLanguage + "\"");
            }

            PageAreaBuffer.append("<html" + stringBuilder + ">\n");
        }

        private void PageDocType()
        {
            // A custom doctype is written exactly as stored in the master; other types use their
            // own tag string.
            if (CurrentPageMaster.DocumentType == DocumentType.Custom)
            {
                PageAreaBuffer.append(CurrentPageMaster.CustomDocumentType);
            }
            else
            {
                PageAreaBuffer.append(CurrentPageMaster.DocumentType.GetTagString());
            }
            PageAreaBuffer.append("\n");
        }

        /// <summary>
        /// Appends a class when the condition holds, space-separated and treating null as empty.
        /// For example, null plus lormenia-accessible gives "lormenia-accessible". When the
        /// condition is false the input is returned unchanged, including null.
        /// </summary>
        private string addConditionalBodyStyle(bool condition, string bodyStyleToAdd, string bodyStyle)
        {
            if (condition)
            {
                bodyStyle = bodyStyle ?? string.Empty;

                if (bodyStyle.Length > 0)
                    bodyStyle += " ";
                bodyStyle += bodyStyleToAdd;
            }
            return bodyStyle;
        }

        private void OutputExternalFile(string externalFile)
        {
            // Null, empty or whitespace-only names produce no script tag; other names are trimmed
            // and inserted into src without encoding.
            if (string.IsNullOrWhiteSpace(externalFile)) return;

            PageAreaBuffer.append("<script type=\"text/javascript\" src=\"" + externalFile.Trim() + "\"></script>\n");
        }

        private void RenderEasyLayoutTopLogo()
        {
            // The logo is written only for easy layouts. In preview the container is written even
            // with no top logo URL; it is then hidden and holds an img with no src.
            if (SurveyLayout.IsEasyLayout)
            {
                if (!string.IsNullOrEmpty(SurveyLayout.LogoUrlTop) || IsPreview)
                {
                    string style = string.IsNullOrEmpty(SurveyLayout.LogoUrlTop) ? "style=\"display:none\"" : "";
                    // Preview adds the lormenia_logo_top class next to lormenia_logo.
                    PageAreaBuffer.append(string.Format("<div class=\"lormenia_logo{0}\" {1}>", IsPreview ? " lormenia_logo_top" : "", style));
                    
                    if(!string.IsNullOrEmpty(SurveyLayout.LogoUrlTop))
                        PageAreaBuffer.append(string.Format("<img src=\"{0}\"/>", SurveyLayout.LogoUrlTop));                        
                    else
                        PageAreaBuffer.append("<img/>");
                    
                    PageAreaBuffer.append("</div>\n");
                }
            }
        }

        protected virtual string GetPageTitle()
        {
            if (this.runtimeCtxt.SurveyInfo.DontShowSurveyNameInBrowserTitle)
            {
                return string.Empty;
            }
            return CurrentPageMaster.Title.ToString();
        }

        /// <summary>
        /// Finds the entity id of the page's first visual element by scanning the package's
        /// identifier-to-statement map for the entry whose value is that same statement object. It
        /// returns null when the page has no visual elements or no entry matches, and the scan is
        /// linear in the size of the map.
        /// </summary>
        private EntityId GetFirstQuestionEnityId()
        {
            if (FsmPage.VisualElements.Count > 0)
            {
                IVisualStmt firstVisualElementStatement = FsmPage.VisualElements[0].VisualStmt;
                foreach(System.Collections.DictionaryEntry entry in surveyPackageCacheEntry.SurveyPackage.UniqueIdentStatementMap) {
                    if(entry.Value == firstVisualElementStatement) {
                        return new LegacyId(entry.Key as string).EntityId;
                    }
                }
            }
            return null;
        }

        protected virtual string RequestUrl => base.RequestInfo.Url;

        /// <summary>
        /// Both the form element name and the request URL are overridable, and the form markup is
        /// built from them.
        /// </summary>
        protected virtual string FormTagName => "form";

        protected string FormName
        {
            get
            {
                // Inline survey callbacks get a form name tied to the project, for example form_
                // plus the ProjectId, while other requests always use ctlform.
                if (this.RequestInfo.IsInlineSurveyCallback)
                {
                    return "form_" + this.RequestInfo.ProjectId;
                }
                return "ctlform";
            }
        }

        private string FormAction
        {
            get
            {
                // Starts from the request URL, or empty if it is null. At most one of the login,
                // in-memory or external-test-key branches adds to it.
                var returnVal = RequestUrl ?? string.Empty;
                if ((kernel.State == States.LOGIN || States.IsLoginFailedOrTooManyAttempts(kernel.State)) && RequestInfo.QueryString != null)
                {
                    // On login and failed-login pages the request's query string is appended after
                    // HTML-attribute encoding.
                    returnVal += HttpUtil.HtmlAttributeEncode(RequestInfo.QueryString);
                }
                else if (RequestInfo.IsInMemoryGeneratedSurvey)
                {
                    //attach in-memory generated parameters
                    returnVal += "?__inmemorytest=1";

                    if (IsPreview && !string.IsNullOrEmpty(RequestInfo.PoetId))
                    {
                        // The poet id is added only in preview and only for in-memory generated
                        // surveys.
                        returnVal += $"&__poetid={HttpUtil.HtmlAttributeEncode(RequestInfo.PoetId)}";
                    }
                }
                else if (!string.IsNullOrEmpty(RequestInfo.ExternalTestKey))
                {
                    returnVal += $"?__etk={HttpUtil.HtmlAttributeEncode(RequestInfo.ExternalTestKey)}";
                }

                if (this.RequestInfo.IsInlineSurveyCallback)
                {
                    // The separator depends on whether a question mark is already present. For
                    // example, "s.aspx?__inmemorytest=1" becomes
                    // "s.aspx?__inmemorytest=1&__inline_survey=1", while "s.aspx" becomes
                    // "s.aspx?__inline_survey=1".
                    returnVal = returnVal + (returnVal.Contains("?") ? "&" : "?") + "__inline_survey=1";
                }

                // disable caching of form - so that resizing the browser doesn't cause error message
                if (RequestInfo.UseAccessibleRendering)
                {
                    // The token is the hash code of a new GUID, so it differs on each render and
                    // may be negative.
                    returnVal = returnVal + (returnVal.Contains("?") ? "&" : "?") + "__acctoken=" + System.Guid.NewGuid().GetHashCode();
                }
                return returnVal;
            }
        }

        protected void PrepareFormStart()
        {
            // The form tag is opened first, and the hidden fields that follow are wrapped in a div
            // that is closed at the end of this method; the form itself stays open.
            RenderFormTag();
            PageAreaBuffer.append("<div>\n");
            // The browser-back override module is added only outside preview and outside the CATI
            // channel.
            if (OverrideBrowserBack && !RequestInfo.IsPreview && this.kernel.CurrentSurveyChannel != SurveyChannels.Cati)
            {
                AddWixModule("wix-override-browserback", "override-browserback-min.js", new List<string> { "wix", "history" });
            }
            if (IsQuickTest && !string.IsNullOrEmpty(RequestInfo.OverridePageMasterName))
            {
                AddHiddenInput(PageAreaBuffer, "__pagemastername", RequestInfo.OverridePageMasterName, false, IsXhtml);
            }
            if (IsQuickTest && !string.IsNullOrEmpty(RequestInfo.OverrideQuestionLayoutName))
            {
                AddHiddenInput(PageAreaBuffer, "__questionlayoutname", RequestInfo.OverrideQuestionLayoutName, false, IsXhtml);
            }

            // Common system fields are written before the request-specific ones below.
            RendererCommonSystemFields(IsXhtml);
            if (RequestInfo.RedirectCount != null)
            {
                AddHiddenInput(PageAreaBuffer, "__rc", RequestInfo.RedirectCount, false, IsXhtml);
            }
            if (RequestInfo.IsAccessibleRenderingSet)
            {
                AddHiddenInput(PageAreaBuffer, "__acc", RequestInfo.UseAccessibleRendering ? "1" : "0", false, IsXhtml);
                // The override theme is HTML-encoded before it is passed to AddHiddenInput.
                AddHiddenInput(PageAreaBuffer, "__accoverride", HttpUtil.HtmlEncode(RequestInfo.AccessibilityOverrideTheme), false, IsXhtml);
            }

            if (this.executor.CurrentPageMaster != null)
            {
                // Page master id and name are URL-encoded into their hidden fields.
                AddHiddenInput(PageAreaBuffer, "__pagemasterid", HttpUtil.UrlEncode(this.executor.CurrentPageMaster.EntityId), false, IsXhtml);
                AddHiddenInput(PageAreaBuffer, "__theme", HttpUtil.UrlEncode(this.executor.CurrentPageMaster.Name), false, IsXhtml);
            }

            if (this.kernel.PanelManager.IsSampleOnlyPanelist)
            {
                // The "d" format writes the sample-only state as its decimal number.
                AddHiddenInput(PageAreaBuffer, "__sampleonlystate", this.kernel.PanelManager.SampleOnlyState.ToString("d"), false, IsXhtml);
            }

            if (!String.IsNullOrEmpty(RequestInfo.GetString("__panelistid")))
            {
                // The panelist id from the request is carried forward into the next post.
                AddHiddenInput(PageAreaBuffer, "__panelistid", RequestInfo.GetString("__panelistid"), false, IsXhtml);
            }

            PrepareScriptChecker();

            if (this.kernel.CurrentSurveyChannel == SurveyChannels.Cati)
            {
                // Both CATI fields are passed with a null value.
                AddHiddenInput(PageAreaBuffer, "__its", default(int?), false, IsXhtml);
                AddHiddenInput(PageAreaBuffer, "__dialstatus", default(int?), false, IsXhtml);

                if (RequestInfo.IsConsoleExit)
                {
                    AddHiddenInput(this.PageAreaBuffer, "__consoleExit", "1", false, this.IsXhtml);
                }
                // CATI navigation inputs are added inside the form's hidden-field div, after the
                // channel-specific fields above.
                this.AddCatiNavigation();

                if (!String.IsNullOrEmpty(this.runtimeCtxt.QuestionToRedo))
                {
                    this.AddHiddenInput(this.PageAreaBuffer, "__redoing", this.runtimeCtxt.QuestionToRedo, false, this.IsXhtml);
                }

                this.AddHiddenInput(this.PageAreaBuffer, "__channel", "cati", false, this.IsXhtml);

                var helper = new DomainOverrideHelper(this.RequestInfo);
                if (helper.UseDomainOverride)
                {
                    this.ScriptBootstrapper.AddStartupScript(helper.DomainOverrideScript);
                }

                // Forced appointment, call transfer settings and screen recording fields are
                // written only when the kernel is moving forward.
                if (this.kernel.Forward)
                {
                    if (this.kernel.RenderForcedAppointmentFlag)
                    {
                        this.AddHiddenInput(this.PageAreaBuffer, "__forceappointment", "true", false, this.IsXhtml);
                    }

                    if (kernel.CatiCallTransferConfiguration != null)
                    {
                        // The call transfer configuration is serialized to JSON and stored in a
                        // hidden field.
                        this.AddHiddenInput(this.PageAreaBuffer, "__catiCallTransferConfiguration", ToJson(this.kernel.CatiCallTransferConfiguration), false, this.IsXhtml);
                    }

                    if (this.kernel.CatiScreenRecordingEnabled)
                    {
                        AddHiddenInput(this.PageAreaBuffer, "__catiScreenRecordingEnabled", "true", false, this.IsXhtml);
                    }
                }

                if (this.kernel.IsInEndBlock)
                {
                    this.AddHiddenInput(this.PageAreaBuffer, "__isInEndBlock", "true", false, this.IsXhtml);
                }
            }

            if (runtimeCtxt.ReviewingManager.IsInReviewingMode)
            {
                AddHiddenInput(PageAreaBuffer, "__reviewing", "1", false, IsXhtml);
            }

            PageAreaBuffer.append("</div>\n");
        }

        private void RenderFormTag()
        {
            // The defaults are post, novalidate, class ctlform, the computed action and the
            // encoded form name as id. A name attribute is added only for XHTML 1.0 Transitional.
            var attributes = new Dictionary<string, string>
            {
                {"action", FormAction},
                {"method", "post"},
                {"novalidate", "novalidate"},
                {"class", "ctlform" },
                { "id", HttpUtil.HtmlAttributeEncode(FormName)}
            };

            if(CurrentPageMaster.DocumentType == DocumentType.Xhtml10Transitional)
                attributes.Add("name", HttpUtil.HtmlAttributeEncode(FormName));

            if (IsPreview)
            {
                // In preview, onsubmit returns false, so the form cannot be submitted.
                attributes.Add("onsubmit", "return false;");
            }

            if (this.RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.ProductOnlineEditor)
            {
                // In online editor mode the form is hidden at interview end, or when the page's
                // only visual element is a Telephone.
                if (kernel.State == States.INTERVIEW_END
                    || FsmPage.VisualElements.Count == 1 && FsmPage.VisualElements[0] is Telephone) {
                    attributes.Add("style", "display:none;");
                }
            }

            PageAreaBuffer.append("<" + FormTagName);
            foreach (var @override in RenderingFacade.GetHtmlFormAttributeOverrides())
            {
                // Overrides use the indexer, so they replace a default attribute or add a new one
                // without throwing on a duplicate key.
                attributes[@override.Key] = @override.Value;
            }

            foreach (var attribute in attributes)
            {
                // Attribute values are written inside double quotes without further encoding here.
                PageAreaBuffer.append(string.Format(" {0}=\"{1}\"", attribute.Key, attribute.Value));
            }
            PageAreaBuffer.append(">\n");
        }

        protected virtual void PrepareScriptChecker()
        {
            if (RequestInfo.IsScriptSupported)
            {
                // The hidden field starts at "0", and the inline script sets it to "1" when
                // document.getElementById exists, so the posted value shows whether scripts ran. A
                // noscript element for the document type follows.
                AddHiddenInput(PageAreaBuffer, "script__enabled__", "0", true, IsXhtml);
    			PageAreaBuffer.append("<script type=\"text/javascript\">\nif(document.getElementById) {\n" +
    				"\tdocument.getElementById(\"script__enabled__\").value=\"1\";\n}\n</script>\n" + HtmlHelper.GetNoScript(this.DocumentType));
            }
        }

        protected virtual void PrepareStylesheets()
        {
            // The deferred element wraps the RenderStyleSheets delegate rather than its result, so
            // that method is not called here. Stylesheets from the rendering facade are then
            // written directly.
            PageAreaBuffer.append(new DeferredBufferElement(RenderStyleSheets));
            foreach(KeyValuePair<string, string> style in RenderingFacade.GetStyleSheets(RequestInfo, surveyPackageCacheEntry))
            {
                OutputStyleSheet(style.Key, style.Value);
            }
        }

        protected internal string FixUrl(string url)
        {
            // URLs change only for inline survey callbacks, where a non-empty URL gets BaseUrl
            // prefixed. For example, get_resource.aspx?r=1 becomes BaseUrl followed by that text;
            // null or empty stays as it is.
            if (!RequestInfo.IsInlineSurveyCallback)
            {
                return url;
            }
            if (!string.IsNullOrEmpty(url))
            {
                url = BaseUrl + url;
            }
            return url;
        }

        protected virtual string FixImageUrl(string url)
        {
            // Returns the URL unchanged; subclasses can override it.
            return url;
        }

        private bool IsTest => SurveyExecutionModeFunctions.IsTest(RequestInfo.SurveyExecutionMode);

         internal void AppendXhtmlTag(StringBuffer buffer, string tagName, string tagContent)
        {
            // Tag content is inserted raw, and SelfClosingTag closes the element in the form the
            // document type needs, followed by a newline.
            buffer.append("<" + tagName + " " + tagContent);
            buffer.append(SelfClosingTag + "\n");
        }
    }
}
