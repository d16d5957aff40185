/*
 * Writes the closing part of a survey page and the markup for individual questions into the
 * renderer's HTML buffers. PageEnd drives the page close: PrepareFormEnd adds hidden fields, the
 * powered-by link and default/refused scripting, then closes the form. The Check methods then
 * register script components on ScriptBootstrapper, and RenderScriptLinks, RenderStartupScripts
 * and RenderBehaviors read that state back out as script tags. RenderQuestion and RenderInfo pick
 * a question layout, fill its placeholders and append its body to QuestionAreaBuffer.
 * RenderQuestion also queues DefaultRefusedInfo entries that PrepareFormEnd later passes on, so
 * questions have to be rendered before PageEnd runs. Geolocation questions bypass the normal
 * question path and render their visible markup into a scratch buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DefaultAndRefused;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Framework;
using VisualElements = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public partial class Renderer : RendererBase, IRendererInit, VisualElements.ILegacyLayoutRenderer, VisualElements.ISurveyPageRenderer, VisualElements.IVisualElementRenderer
    {
        /// <summary>
        /// The style string is appended directly after the tag name, so it must be a complete
        /// attribute fragment with its own leading space, such as a GetStyleClass result. The text
        /// and URL are encoded before use, and the element is closed with the same resolved tag
        /// name it was opened with.
        /// </summary>
        private string CreateHyperLink(string style, string text, string url, string tagName, string defaultTagName, string tooltip)
        {
            bool isStrictXhtml = CurrentPageMaster.DocumentType == Tortebex.Lormenia.DocumentType.Xhtml11Strict;
            string link = "<" + ToTagNameString(tagName, defaultTagName) + style + ">";

            // The tooltip variable is reused to hold the finished title attribute. When it is null
            // or empty, concatenating it adds nothing, so the link gets no title.
            if (!string.IsNullOrEmpty(tooltip))
                tooltip = string.Format(" title=\"{0}\"", HttpUtil.HtmlEncode(tooltip));

            url = HtmlHelper.HtmlAttributeEncodeIfEnabled(url);
            text = HtmlHelper.HtmlEncodeIfEnabled(text);

            // XHTML 1.1 Strict does not allow the target attribute. In that mode a span that calls
            // window.open on click stands in for the anchor.
            if (isStrictXhtml)
                link += "<span" + tooltip + " style=\"cursor:pointer;\" onclick=\"window.open('" + url + "')\">" + text + "</span>";
            else
                link += "<a" + tooltip + " href=\"" + url + "\" target=\"_blank\">" + text + "</a>";

            link += "</" + ToTagNameString(tagName, defaultTagName) + ">\n";
            return link;
        }

        #region Event handling
        /// <summary>
        /// The order of steps sets the order of output. The form is closed first, then script
        /// components are registered, then the scripts are written, and the body and html tags come
        /// last.
        /// </summary>
        public virtual void PageEnd()
        {
            InvokeOnRenderingPageEnd(new RendererEventArgs(PageAreaBuffer));

            // a number of objects (hidden inputs, powered by link, etc.)
            // is added onto the form at the end so that their order is specified.
            PrepareFormEnd();

            // These run before the render calls below because those calls read the components and
            // the HideInputs flag that these set on ScriptBootstrapper.
            CheckBehaviors();
            CheckGridErrors();

            // add hidden images
            if (HiddenImages.Any())
            {
                PageAreaBuffer.append("<div class=\"lormenia-hidden\">\n");
                // Each URL becomes an img with an empty alt inside a hidden div. SelfClosingTag
                // ends the tag so that it suits the current document type.
                foreach (var url in HiddenImages)
                    PageAreaBuffer.append("<img alt=\"\" src=\"" + url + "\"" + SelfClosingTag + "\n");
                PageAreaBuffer.append("</div>\n");
            }

            if (IncludeStylesheetLibrary)
                ScriptBootstrapper.IncludeStylesheetLibrary();

            RenderScriptLinks();
            RenderStartupScripts();
            RenderBehaviors();
            RenderEasyLayoutBottomLogo();

            // On a login page the bottom script receives "__useriD" as its noTimeStamp argument;
            // on any other page it receives an empty string.
            if (FrameBreaker.UseFrameBreaker(runtimeCtxt.SurveyInfo, RequestInfo))
            {
                var noTimeStamp = this.IsLoginPage() ? "__useriD" : string.Empty;
                PageAreaBuffer.append(FrameBreaker.GetBottomScript(noTimeStamp));
            }

            // close page
            PageAreaBuffer.append("</body>\n</html>\n");
        }

        /// <summary>
        /// Both conditions must hold: the survey has login enabled, and the kernel's current state
        /// is one of the login states.
        /// </summary>
        private bool IsLoginPage()
        {
            return runtimeCtxt.SurveyInfo.Login && States.IsLoginState(kernel.State);
        }

        /// <summary>
        /// Registers the single-punch, auto-other and answer-image components for this page. When
        /// first-control focus is requested, it also adds the focus module, which depends on "wix".
        /// </summary>
        protected void CheckBehaviors()
        {
            CheckSinglePunchFields();
            CheckAutoOtherFields();
            CheckAnswerImages();

            if (SetFirstControlFocus)
                AddWixModule("wix-focus-first", "wix-focus-first-min.js", new List<string> { "wix" });
        }

        protected void RenderStartupScripts()
        {
            // The event fires before GetStartupScript so that handlers can still add scripts to
            // the bootstrapper. A script tag and its noscript fallback are written only when the
            // combined script is non-empty.
            InvokeOnRenderingStartupScripts(new RenderingStartupScriptsEventArgs(ScriptBootstrapper));
            var script = ScriptBootstrapper.GetStartupScript();
            if (!string.IsNullOrEmpty(script))
            {
                PageAreaBuffer.append("<script type=\"text/javascript\">\n");
                PageAreaBuffer.append(script);
                PageAreaBuffer.append("</script>" + HtmlHelper.GetNoScript(DocumentType));
            }
        }

        /// <summary>
        /// Only applies to easy layouts. In preview the block is always written, hidden with
        /// display:none when there is no logo URL. For example, preview with no URL gives class
        /// "lormenia_logo lormenia_logo_bottom", a hidden style and an empty img. A live page with
        /// a URL gives class "lormenia_logo" and an img pointing at that URL.
        /// </summary>
        private void RenderEasyLayoutBottomLogo()
        {
            if (SurveyLayout.IsEasyLayout && (!string.IsNullOrEmpty(SurveyLayout.LogoUrlBottom) || IsPreview))
            {
                var style = string.IsNullOrEmpty(SurveyLayout.LogoUrlBottom) ? "style=\"display:none\"" : "";

                PageAreaBuffer.append(string.Format("<div class=\"lormenia_logo{0}\" {1}>", IsPreview ? " lormenia_logo_bottom" : "", style));
                if (!string.IsNullOrEmpty(SurveyLayout.LogoUrlBottom))
                    PageAreaBuffer.append(string.Format("<img src=\"{0}\"/>", SurveyLayout.LogoUrlBottom));
                else
                    PageAreaBuffer.append("<img />"); // there should always be an image, we provide empty one in preview in case logo has been removed.

                PageAreaBuffer.append("</div>\n");
            }
        }

        /// <summary>
        /// This property tells the server to include the stylesheet library inline with the page, as requested by the query string.
        /// </summary>
        protected bool IncludeStylesheetLibrary
        {
            get
            {
                // The query string is lowercased and searched as a plain substring. For example,
                // "?x=2&__IncludeStylesheetLibrary=1" yields true. A null or empty query string
                // yields false without searching.
                return !string.IsNullOrEmpty(RequestInfo.QueryString) && RequestInfo.QueryString.ToLowerInvariant().Contains("__includestylesheetlibrary=1");
            }
        }

        protected bool DisplayDummyErrorMessages
        {
            get
            {
                // Same substring test as above, but it also requires preview mode, so live pages
                // never see dummy errors.
                return IsPreview && !string.IsNullOrEmpty(RequestInfo.QueryString) && RequestInfo.QueryString.ToLowerInvariant().Contains("__includedummyerrors=1");
            }
        }

        protected virtual void PrepareFormEnd()
        {
            // form-unique fields
            if ((!LangDefined) || (HasDynamicQuestions || (kernel.CurrentSurveyChannel == SurveyChannels.Cati)))
            {
                PageAreaBuffer.append("<div>\n");

                if (!LangDefined)
                {
                    // When the page did not define a language, the respondent's language id goes
                    // into a hidden "l" field.
                    AddHiddenInput(PageAreaBuffer, "l", runtimeCtxt.RespondentLangId, false, IsXhtml);
                }

                if (HasDynamicQuestions)
                {
                    // The "__hasdq" flag is written first. AddHiddenInput is then passed as a
                    // callback so the facade can write its own dynamic-question fields into the
                    // same place.
                    AddHiddenInput(PageAreaBuffer, "__hasdq", "1", true, IsXhtml);
                    RenderingFacade.HandleDynamicQuestion(AddHiddenInput, SelfClosingTag);
                }

                // telephone feedback scripting assumes such a field exists; this is legacy, this logic probably should be something else
                if (kernel.CurrentSurveyChannel == SurveyChannels.Cati)
                {
                    string its, status;
                    string telephoneInterviewDuration = null;

                    if (kernel.ResponseSet != null)
                    {
                        // The duration is measured to InterviewEnd, or to the current time while
                        // the interview is still open. If InterviewStart is null, the duration
                        // stays null and the field carries no value.
                        DateTime punchDate = kernel.InterviewEnd ?? DateTime.Now;
                        its = kernel.Its?.ToString();
                        status = kernel.Status;

                        if (kernel.InterviewStart != null)
                        {
                            var timeSpan = punchDate.ToUniversalTime() - kernel.InterviewStart.Value.ToUniversalTime();   // to cope with DST changes
                            // Casting to int drops fractional seconds. For example, a start of
                            // 10:00:00.0 and an end of 10:05:30.9 give 330.9 seconds, written as
                            // "330".
                            telephoneInterviewDuration = ((int)timeSpan.TotalSeconds).ToString();
                        }
                    }
                    else
                    {
                        // test mode and/or cati error
                        its = LormeniaConstants.ITS.Error.ToString("d");
                        // Without a response set, all three fields get fixed values: the error ITS
                        // code, the status "error" and a duration of "0".
                        status = "error";
                        telephoneInterviewDuration = "0";
                    }

                    // In the CATI channel these three fields are written on every page, whichever
                    // branch above supplied their values.
                    AddHiddenInput(PageAreaBuffer, "__statusFinal", status, false, IsXhtml);
                    AddHiddenInput(PageAreaBuffer, "__itsFinal", its, false, IsXhtml);
                    AddHiddenInput(PageAreaBuffer, "__interviewDurationFinal", telephoneInterviewDuration, false, IsXhtml);
                }

                PageAreaBuffer.append("</div>\n");
            }

            // answer image fields are rendered if the survey has image buttons
            if (ScriptBootstrapper.Behaviors.HasImageButtonExclusiveField)
            {
                // The three survey-level radio-button images are written only when a field on the
                // page uses image-button exclusive answers.
                OutputImage(kernel.SurveyInfo.AnswerImageDefaultRadioButton);
                OutputImage(kernel.SurveyInfo.AnswerImageOverRadioButton);
                OutputImage(kernel.SurveyInfo.AnswerImageSelectedRadioButton);
            }

            // powered by
            if ((RequestInfo.SurveyPageRenderingMode != LormeniaConstants.SurveyPageRenderingMode.CustomerReport) && !CurrentPageMaster.HasPoweredByOverride)
                PageAreaBuffer.append(CreateHyperLink(GetStyleClass(CurrentPageMaster.DefaultPoweredByStyleName), PoweredByText, PoweredByUrl, "div", "div", PoweredByTooltip));

            // default and refused scripting
            RenderingFacade.HandleDefaultAndRefused(_defaultAndRefusedInfoList, DocumentType);

            //CATI Sound file embedding
            if ((kernel.CurrentSurveyChannel == SurveyChannels.Cati) && !string.IsNullOrEmpty(runtimeCtxt.CatiSoundFile))
            {
                AddHiddenInput(PageAreaBuffer, "__soundFileName", runtimeCtxt.CatiSoundFile, false, IsXhtml);
                AddHiddenInput(PageAreaBuffer, "__autoStartPlaying", runtimeCtxt.CatiAutoStartPlaying ? "true" : "false", false, IsXhtml);
            }

            //Digital feedback context
            if (RequestInfo.IsDigitalFeedbackRequest)
            {
                AddHiddenInput(PageAreaBuffer, "__digital_feedback_ctx", RequestInfo.DigitalFeedbackContext, false, IsXhtml);
            }

            // close form
            PageAreaBuffer.append("</" + FormTagName + ">\n");
        }

        private string PoweredByTooltip
        {
            get
            {
                // Returns null outside accessible rendering, which makes CreateHyperLink leave out
                // the title attribute. Otherwise it looks up the resource text in the respondent's
                // language.
                if (!RequestInfo.UseAccessibleRendering)
                {
                    return null;
                }

                return this.Kernel.GetResource("WI_POWEREDBY_TOOLTIP").get(this.Kernel.Respondent.LanguageId);
            }
        }

        protected virtual void RenderScriptLinks()
        {
            // The event is raised before Render so that subscribers can still change the
            // container's links.
            InvokeOnRenderingScriptLinks(new RenderingScriptLinksEventArgs(RenderingFacade.ScriptLinksContainer));
            RenderingFacade.ScriptLinksContainer.Render();
        }

        protected string RenderStyleSheets()
        {
            // Unlike the other render methods, this builds a separate string rather than writing
            // to PageAreaBuffer. Each key in StyleSheets produces one reference, using its mapped
            // value.
            var styleSheetsBuffer = new StringBuffer();
            foreach (var styleSheet in StyleSheets.Keys)
            {
                AddStyleSheetReference(styleSheetsBuffer, styleSheet, StyleSheets[styleSheet]);
            }
            return styleSheetsBuffer.ToString();
        }

        protected void CheckGridErrors()
        {
            // Runs only when the survey enables grid error highlighting and at least one grid
            // error was recorded. In that case it adds the highlight component and sets HideInputs
            // on the bootstrapper.
            if ((kernel.SurveyInfo.GridErrorHighlight) && GridErrors.Keys.Any())
            {
                ScriptBootstrapper.AddGridHighlightComponent(GridErrorCellStyle, GridErrors, GridCellBackgroundColors);
                ScriptBootstrapper.HideInputs = true;
            }
        }

        // legacy javascript and HTML controls require a separate field in JavaScript including a list of possible fields in the answer images skin framework
        protected void CheckAnswerImages()
        {
            if (!AnswerImages.Any()) return;
            
            // Adds one answer-images component per row id, carrying that row's skin configuration
            // as the select array.
            foreach (var rowid in AnswerImages.Keys)
            {
                var imageSkinConfiguration = AnswerImages[rowid];
                AddWixComponent(
                    "wix-answer-images", 
                    "answer-images-min.js", 
                    new {
                        Type="AnswerImages",
                        AnswerImages=rowid,
                        selectArray=imageSkinConfiguration
                    }, 
                    null);
            }
        }

        protected void CheckAutoOtherFields()
        {
            if (AutoOtherFields.Any())
            {
                foreach (var rowid in AutoOtherFields.Keys)
                {
                    // The first element of each list is the index of the other option, and
                    // RemoveAt takes it out of the stored list itself. For example, [3, 1, 2]
                    // gives OtherIndex 3 and AutoOtherArray [1, 2]. A second call would read 1 as
                    // the index, so this must run once per page.
                    var autoOtherArray = AutoOtherFields[rowid];
                    var otherIndex = autoOtherArray[0];
                    autoOtherArray.RemoveAt(0);

                    AddWixComponent(
                        "wix-auto-other",
                        "auto-other-min.js", 
                        new { 
                            Type = "AutoOther",
                            AutoOther = rowid,
                            OtherIndex = otherIndex, 
                            AutoOtherArray = autoOtherArray 
                        },
                        null);
                }
            }
        }

        protected void CheckSinglePunchFields()
        {
            if(SinglePunchFields.Any())
            {
                foreach (var rowid in SinglePunchFields.Keys)
                {
                    var varNames = SinglePunchFields[rowid];
                    // The 3D-grid flag is set by whether the row id is also in SinglePunch3DGrids.
                    bool is3DGrid = SinglePunch3DGrids.Contains(rowid);

                    AddWixComponent(
                        "wix-single-punch", 
                        "single-punch-min.js", 
                        new
                        {
                            Type = "SinglePunch",
                            SinglePunch = rowid,
                            VarNames = varNames,
                            Is3DGrid = is3DGrid
                        }, 
                        null);
                }
            }
        }

        protected virtual void RenderBehaviors()
        {
            // Without advanced features, only the Google Analytics script is written, and the
            // bootstrapper init script is skipped entirely.
            if (!RequestInfo.AdvancedWIFeaturesEnabled)
            {
                // add google analytics for not advanced features enabled mode
                var googleAnalyticsScript = GetGoogleAnalyticsScript(true);
                if (!string.IsNullOrEmpty(googleAnalyticsScript))
                {
                    PageAreaBuffer.append(googleAnalyticsScript);
                }
                return;
            }

            string wixInitScript = ScriptBootstrapper.GetInitScript();
            // The analytics script is appended to the init script so both share one script tag.
            wixInitScript += GetGoogleAnalyticsScript(false);

            if (!string.IsNullOrEmpty(wixInitScript))
            {
                // In XHTML the script is wrapped in a commented CDATA section so that characters
                // like < and & are not parsed as markup.
                if (IsXhtml)
                    wixInitScript = "//<![CDATA[//><!--\n" + wixInitScript + "\n//--><!]]>";

                PageAreaBuffer.append("<script type=\"text/javascript\">\n" + wixInitScript);
                PageAreaBuffer.append("</script>" + HtmlHelper.GetNoScript(DocumentType));
            }
        }
        #endregion

        /// <summary>
        /// Builds the error text into the current question layout's Error placeholder. The
        /// dynamic-question wrapper must be added before the text is copied into the placeholder,
        /// or it would be lost.
        /// </summary>
        internal void QuestionError(ErrorMessageDictionary errorMessageDict, string id)
        {
            var questionErrorPlaceholder = CurrentQuestionLayout.Error;
            var errorText = GenericError(errorMessageDict, id, questionErrorPlaceholder);
            RenderDynamicQuestionErrorPlaceholder(id, errorText);
            questionErrorPlaceholder.Text = errorText.ToString();
        }

        protected virtual void RenderDynamicQuestionErrorPlaceholder(string id, StringBuilder errorBuilder)
        {
            if (DynamicQuestionTriggers.ContainsKey(id))
            {
                // For a question that triggers dynamic content, the error is wrapped so scripts
                // can find it by id. For example, id "q1" gets classes "lormenia-dynamic-error
                // q1-error".
                errorBuilder.Insert(0, "<div class=\"lormenia-dynamic-error " + id + "-error\">\n");
                errorBuilder.Append("</div>\n");
            }
        }

        public virtual void RenderInfo(VisualElements.Info info)
        {
            RenderingMonitor.LogQuestionUsage(info);

            var eventArgs = new VisualElementRenderingEventArgs(info, QuestionAreaBuffer);
            InvokeOnRenderingVisualElement(eventArgs);
            if (eventArgs.Cancel)
                return;

            // we don't need to output question info and chart when doing archive
            var hasChart = info.Chart > 0;
            // An info with a chart renders nothing in archive mode, not even its title or text.
            if (RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Archive && hasChart)
            {
                return;
            }

            // The layout is chosen with hasChart passed as the isQuestion flag and
            // QuestionType.Single as the type. The layout's own startup script is registered
            // before the info's own script.
            CurrentQuestionLayoutName = GetCurrentQuestionLayoutName(info.QuestionLayoutName, hasChart, QuestionType.Single);
            CurrentQuestionLayout.Id.Text = info.Id;
            AddQuestionSkinStartupScript(info.Id);
            if (info.StartupScript != null)
            {
                string script = info.StartupScript.ToString();
                ScriptBootstrapper.AddQuestionStartupScript(info.Id, script);
            }

            // output question structure
            Title(info.Title, info.Id);
            Text(info.Text, info.Id, false);
            // A chart takes the place of the comment. Without a chart, the Inputs placeholder is
            // cleared so that no leftover content from an earlier question shows up.
            if (hasChart)
            {
                Chart(info);
            }
            else
            {
                Comment(info.Comment, info.Id);
                // inputs zone unused for most question skins
                CurrentQuestionLayout.Inputs.Text = null;
            }

            // The opening layout tag comes from HandleKeyboardSupport via QuestionLayoutBegin. The
            // closing tag below must use the same ToTagNameString resolution so the two match.
            DynamicPlaceholderBegin(info.Id);
            HandleKeyboardSupport(info);
            QuestionAreaBuffer.append(CurrentQuestionLayout.Body.ToString());
            QuestionAreaBuffer.append("</" + ToTagNameString(CurrentQuestionLayout.TagName, "div") + ">\r\n");
            DynamicPlaceholderEnd(info.Id);
        }

        private void HandleKeyboardSupport(VisualElements.VisualElement question)
        {
            // When the question style class is non-empty, the keyboard-support markup goes before
            // the layout's opening tag. Otherwise it goes inside, just after the opening tag.
            if (!string.IsNullOrEmpty(GetStyleClass(CurrentQuestionLayout.QuestionStyleName)))
            {
                RenderingFacade.HandleKeyboardSupport(QuestionAreaBuffer, question, SelfClosingTag);
                QuestionLayoutBegin();
            }
            else
            {
                QuestionLayoutBegin();
                RenderingFacade.HandleKeyboardSupport(QuestionAreaBuffer, question, SelfClosingTag);
            }
        }

        protected string GetCurrentQuestionLayoutName(XlatStr questionLayoutName, bool isQuestion, QuestionType questionType)
        {
            // For in-memory generated surveys with an override name, that name is used as is and
            // the best-layout search is skipped.
            if (RequestInfo.IsInMemoryGeneratedSurvey && !string.IsNullOrEmpty(RequestInfo.OverrideQuestionLayoutName))
            {
                return RequestInfo.OverrideQuestionLayoutName;
            }

            return FindBestQuestionLayoutName(questionLayoutName != null ? questionLayoutName.ToString() : null, isQuestion, questionType);
        }

        public virtual void RenderQuestion(VisualElements.Question question)
        {
            RenderingMonitor.LogQuestionUsage(question);

            // Resets the read-only flag so that it does not carry over from the previous question.
            _currentQuestionReadOnly = false;

            var statement = (question.VisualStmt as QuestionStmt);
            // Geolocation questions return before the rendering event, the layout push and the
            // default/refused bookkeeping below.
            if ((statement != null) && (statement.NodeType == QuestionnaireNodeType.GeolocationQuestion))
            {
                if (RequestInfo.SurveyExecutionMode != LormeniaConstants.SurveyExecutionMode.Archive)
                {
                    RenderGeolocation(question);
                }
                else // render question in info format as hidden input should not be rendered
                {
                    // In archive mode the hidden field is not written. Instead, the question is
                    // added to the page form as an open question.
                    PageForm.AddQuestion(new OpenQuestion(question.Id));
                }

                return;
            }

            var eventArgs = new VisualElementRenderingEventArgs(question, QuestionAreaBuffer);
            InvokeOnRenderingVisualElement(eventArgs);

            // When a handler cancels rendering, the question still gets its error placeholder
            // filled, but no question markup is written.
            if (eventArgs.Cancel)
            {
                QuestionError(kernel.ErrorManager.GetQuestionErrorMessageDictionary(question), question.Id);
                return;
            }

            if (statement != null)
            {
                CurrentQuestionIsGrid = statement.QuestionType == QuestionType.Grid;
                CurrentQuestionType = statement.NodeType;
            }

            QuestionType questionType = (statement != null) ? statement.QuestionType : QuestionType.Unknown;
            CurrentQuestionLayoutName = GetCurrentQuestionLayoutName(question.QuestionLayoutName, true, questionType);
            AddQuestionSkinStartupScript(question.Id);
            if (question.StartupScript != null)
            {
                string script = question.StartupScript.ToString();
                ScriptBootstrapper.AddQuestionStartupScript(question.Id, script);
            }

            // The push is matched by the Pop at the end. The early returns above all happen before
            // the push, so the layout stack stays balanced.
            runtimeCtxt.CurrentLayouts.Push(question.InputLayout);

            DynamicPlaceholderBegin(question.Id);
            QuestionBegin(question);
            // In list-search mode the title, text and comment are left out, but the question and
            // input-area wrappers are still written.
            if (!IsListSearch)
            {
                Title(question.Title, question.Id);
                Text(question.Text, question.Id, question.NeedLabelFor);
                Comment(question.Comment, question.Id);
            }
            InputAreaBegin(question);

            // by default call ILayoutRenderer; classic implementations rely on their layout renderers, however EasyLayouts need access to the question VisualElement (!)
            question.InputLayout.Traverse(this);
            InputAreaEnd(question);
            QuestionEnd(question);
            DynamicPlaceholderEnd(question.Id);

            // set-up info for scripting of default and refused to use on the next page
            if (statement != null)
            {
                if (statement.QuestionType == QuestionType.Single || statement.QuestionType == QuestionType.Multi)
                {
                    // only single and multi questions supported for now
                    var info = new DefaultRefusedInfo
                    {
                        QuestionId = question.Id,
                        DefaultAnswerPrecode = statement.DefaultAnswerPrecode,
                        RefusedAnswerPrecode = statement.RefusedAnswerPrecode
                    };
                    _defaultAndRefusedInfoList.Add(info);
                }
            }

            runtimeCtxt.CurrentLayouts.Pop();
            // Set the currentquestion type to unknown, since we are between software questions
            // in some constructions.
            CurrentQuestionType = QuestionnaireNodeType.NoQuestionType;
        }

        /// <summary>
        /// Registers the layout's own startup script under the question id. Callers do this before
        /// adding the question's own StartupScript.
        /// </summary>
        private void AddQuestionSkinStartupScript(string questionId)
        {
            var questionStartupScript = CurrentQuestionLayout.GetStartupScript();
            ScriptBootstrapper.AddQuestionStartupScript(questionId, questionStartupScript);
        }

        private void RenderGeolocation(VisualElements.Question geolocationQuestion)
        {
            // The question id is converted to a safe element name, which is used both as the
            // hidden field's name and in the geolocation script.
            string fieldName = kernel.BufferManager.GetSafeElementName(geolocationQuestion.Id);

            ScriptBootstrapper.AddStartupScript(_renderingFacade.GetGeolocationScript(fieldName));

            CurrentQuestionLayoutName = GetCurrentQuestionLayoutName(geolocationQuestion.QuestionLayoutName, false, QuestionType.Single);
            CurrentQuestionLayout.Id.Text = geolocationQuestion.Id;
            string visiblePart = GetGeolocationVisiblePart(geolocationQuestion);
            var declarator = ((QuestionStmt)geolocationQuestion.VisualStmt).Declarators.First;
            var displayValue = GetDisplayValue(declarator);
            // The display value is attribute-encoded. A null value becomes an empty attribute.
            AddHiddenInput(QuestionAreaBuffer, fieldName, displayValue != null ? HttpUtil.HtmlAttributeEncode(displayValue) : string.Empty, true);
            // The choice between the visible markup and an empty string is wrapped in a lambda
            // rather than made here. The count it checks is therefore the one at the time the
            // element is evaluated, and the markup appears only when exactly one question was
            // rendered.
            QuestionAreaBuffer.append(new DeferredBufferElement(() => NumberOfQuestionsRendered == 1 ? visiblePart : string.Empty));
        }

        private string GetGeolocationVisiblePart(VisualElements.Question geolocationQuestion)
        {
            // QuestionAreaBuffer is swapped for a scratch buffer so that Title, Text, Comment and
            // the placeholder methods write into it. The original buffer is restored before the
            // captured markup is returned.
            var tmpQuestionAreaBuffer = QuestionAreaBuffer;
            QuestionAreaBuffer = new StringBuffer();

            Title(geolocationQuestion.Title, geolocationQuestion.Id);
            Text(geolocationQuestion.Text, geolocationQuestion.Id, false);
            Comment(geolocationQuestion.Comment, geolocationQuestion.Id);

            DynamicPlaceholderBegin(geolocationQuestion.Id);

            QuestionAreaBuffer.append("<" + ToTagNameString(CurrentQuestionLayout.TagName, "div") +
                                  GetStyleClass(CurrentQuestionLayout.QuestionStyleName) +
                                  ">\r\n");

            QuestionAreaBuffer.append(CurrentQuestionLayout.Body.ToString());
            QuestionAreaBuffer.append("</" + ToTagNameString(CurrentQuestionLayout.TagName, "div") + ">\r\n");

            DynamicPlaceholderEnd(geolocationQuestion.Id);

            string result = QuestionAreaBuffer.ToString();
            QuestionAreaBuffer = tmpQuestionAreaBuffer;

            return result;
        }

        /// <summary>
        /// Returns null when the runtime context has no display value. RenderGeolocation turns that
        /// null into an empty field.
        /// </summary>
        protected string GetDisplayValue(Declarator decl)
        {
            var result = runtimeCtxt.GetDispValue(decl);
            
            //Add &#94; instead of ^
            if (result != null)
            {
                // A literal caret is written as the numeric entity &#94; so the value never
                // carries a raw "^" into the page.
                result = result.Replace("^", "&#94;");
            }
            
            return result;
        }

        public void RenderTelephone(VisualElements.Telephone telephone)
        {
            // The telephone fields are collected in their own buffer inside a hidden div with the
            // fixed id telephoneCommandsDiv. The whole block is then appended to the question area
            // in one call.
            var telephoneBuffer = new StringBuffer();
            telephoneBuffer.append("<div class=\"lormenia-hidden\" id=\"telephoneCommandsDiv\">");
            AddTelephoneHiddenFields(telephone, telephoneBuffer);
            telephoneBuffer.append("</div>");

            QuestionAreaBuffer.append(telephoneBuffer);
        }
    }
}
