/*
 * Renders the HTML for survey input controls and appends it to boxbuf: open text, numeric, date,
 * password and photo inputs, video and audio capture widgets, and drop-down selects.
 * OpenInputProcess chooses a layout style class from the OpenType and builds one shared attribute
 * string. It then writes either a textarea or an input and registers client-side components
 * through AddWixComponent and ScriptBootstrapper, keyed by the element id and currentFieldsetId.
 * The numeric path reads precision, scale and slider settings from the OpenInput or from the
 * shared listStruct and relies on _currentQuestionReadOnly set earlier in the same call.
 * DropDownProcess walks domain members in their calculated order and uses a headerWasRendered flag
 * so that each optgroup is closed before the next header, plain element or the closing select tag.
 */
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.ExtensionMethods;
using Tortebex.Lormenia.SurveyEngine.Common.ParseTreeExtension;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public partial class Renderer
    {
        #region Open Input

        public override void OpenInputProcess(OpenInput openInput)
        {
            // The read-only flag is stored in a field before anything is rendered, because the
            // date-picker choice below and InitNumeric both read it later in this call.
            _currentQuestionReadOnly = ((Input)openInput).IsDisabled();
            base.OpenInputProcess(openInput);
            string elementId = kernel.BufferManager.GetSafeElementName(((Input)openInput).Id);
            string name = kernel.BufferManager.GetSafeElementName(((Input)openInput).Decl.Ident);
            string id = " id=\"" + elementId + "\"";
            bool isNumeric = false;
            bool isSlider = false;
            double? lowerLimit = null;
            double? upperLimit = null;
            double? realLowerLimit = null;
            double? realUpperLimit = null;
            int sliderSize = -1;
            bool isVerticalSlider = false;
            string text = string.Empty;
            // The switch picks the layout style class for each input kind. Only the two numeric
            // kinds also collect slider settings and set isNumeric. Photo, and any OpenType not
            // listed, keep the empty class.
            switch (openInput.OpenContext)
            {
                case OpenType.Password:
                    text = CurrentQuestionLayout.Inputs.GetParameter(9);
                    break;
                case OpenType.Numeric:
                case OpenType.Date:
                    text = CurrentQuestionLayout.Inputs.GetParameter(5);
                    break;
                case OpenType.Other:
                    text = CurrentQuestionLayout.Inputs.GetParameter(7);
                    break;
                case OpenType.SliderNumericOpen:
                    text = CurrentQuestionLayout.Inputs.GetParameter(11);
                    isSlider = openInput.Slider;
                    lowerLimit = openInput.LowerLimit;
                    upperLimit = openInput.UpperLimit;
                    realLowerLimit = openInput.RealLowerLimit;
                    realUpperLimit = openInput.RealUpperLimit;
                    sliderSize = openInput.SliderSize;
                    isVerticalSlider = openInput.VerticalSlider;
                    isNumeric = true;
                    break;
                case OpenType.MultiOpen:
                    text = CurrentQuestionLayout.Inputs.GetParameter(6);
                    break;
                case OpenType.MultiNumeric:
                    text = CurrentQuestionLayout.Inputs.GetParameter(12);
                    // MultiNumeric slider settings come from listStruct only when it is set.
                    // Otherwise isSlider stays false and the input is treated as plain numeric.
                    if (listStruct != null)
                    {
                        isSlider = listStruct.NumericSlider;
                        lowerLimit = listStruct.LowerLimit;
                        upperLimit = listStruct.UpperLimit;
                        realLowerLimit = listStruct.RealLowerLimit;
                        realUpperLimit = listStruct.RealUpperLimit;
                        sliderSize = listStruct.NumericSliderSize;
                        isVerticalSlider = listStruct.NumericVerticalSlider;
                    }
                    isNumeric = true;
                    break;
                case OpenType.Open:
                    // The capture-order exclusive script is enabled only when all four conditions
                    // hold: exclusive, capture order, not coded, and advanced features enabled.
                    if (((Input)openInput).Decl.IsExclusive() && ((Input)openInput).Decl.IsCaptureOrder()
                        && !((Input)openInput).Decl.IsCoded() && 
                        kernel.ScriptSupportManager.AdvancedWIFeaturesEnabled)
                    {
                        ScriptBootstrapper.EnableCaptureOrderExclusive(elementId);
                    }
                    text = CurrentQuestionLayout.Inputs.GetParameter(17);
                    break;
                case OpenType.Photo:
                    break;
            }
            // Multi-row inputs get the textarea class put in front of the layout class, so both
            // classes reach GetStyleClass. For example, rows = 3 with layout class "x" gives
            // "lormenia-textarea x".
            if (openInput.rows > 1)
            {
                text = "lormenia-textarea " + text;
            }
            string displayValue = GetDisplayValue(((Input)openInput).Decl);
            StringBuffer commonInputAttributes = new StringBuffer();
            commonInputAttributes.append(TabIndexAttr);
            commonInputAttributes.append(" name=\"" + name + "\"");
            commonInputAttributes.append(GetStyleClass(text));
            // The control is disabled when the declaration or the input is disabled, or when the
            // reviewing manager decides so for this OpenType and the current value.
            commonInputAttributes.append(((((Input)openInput).Decl.Disabled || ((Input)openInput).Disabled) || this.runtimeCtxt.ReviewingManager.DisableDueToReviewingMode(openInput.OpenContext, displayValue))  ? " disabled=\"disabled\" " : "");
            // maxlength is written only for a positive Decl.Size. A size of 0 or less leaves the
            // length unlimited.
            commonInputAttributes.append(((((Input)openInput).Decl.Size > 0) ? (" maxlength=\"" + ((Input)openInput).Decl.Size.ToString() + "\"") : ""));
            commonInputAttributes.append(id);
            // This runs for every open input, but PopulateAutoOtherFields records only Other
            // inputs with auto-check enabled.
            PopulateAutoOtherFields(name, openInput.autocheckother, openInput.questionType, openInput.OpenContext);
            // Any input with more than one row becomes a textarea whatever its OpenType. That
            // branch never reaches the date, photo or numeric initialisation below.
            if (openInput.rows > 1)
            {
                bool plaintext = (openInput.OpenContext == OpenType.MultiOpen);
                boxbuf.append("<textarea");
                boxbuf.append(" cols=\"" + openInput.cols.ToString() 
                    + "\" rows=\"" + openInput.rows.ToString() + "\"");
                boxbuf.append(commonInputAttributes);
                boxbuf.append(">");
                // The current value is HTML-encoded as element content, and a null value gives an
                // empty textarea.
                boxbuf.append((displayValue != null ? HttpUtil.HtmlEncode(displayValue) : "") + "</textarea>\n");

                // The resizable component is added only for a positive ResizableMode with advanced
                // features on. plaintext tells it whether this is a MultiOpen field.
                if (openInput.ResizableMode > 0 && RequestInfo.AdvancedWIFeaturesEnabled)
                {
                    AddWixComponent("wix-resizable-open", "resizable-open-min.js",
                        new
                        {
                            type = "ResizableOpen",
                            id = elementId,
                            fieldsetId = currentFieldsetId,
                            questionId = this.kernel.BufferManager.GetSafeElementName(this.runtimeCtxt.CurrentQuestionId),
                            mode = openInput.ResizableMode,
                            plaintext
                        },
                        new List<string> { "resize" });
                }
            }
            else
            {
                StringBuilder inputHtmlBuffer = new StringBuilder();
                // The date picker is used only outside accessible rendering and for editable
                // questions. Otherwise a date falls through to the plain input below, with type
                // "text".
                if (openInput.OpenContext == OpenType.Date && !RequestInfo.UseAccessibleRendering && !_currentQuestionReadOnly)
                {
                    RenderDateInput(openInput, elementId, displayValue, commonInputAttributes, inputHtmlBuffer);
                }
                else if (openInput.OpenContext == OpenType.Photo)
                {
                    RenderImageUploadInput(elementId, displayValue, inputHtmlBuffer, openInput.CameraOnly);
                }
                else
                {
                    var currentQuestion = GetCurrentQuestion();
                    string prefix = null;
                    string suffix = null;
                    if (currentQuestion != null)
                    {
                        // Prefix and suffix text are read only for MultiOpen and MultiNumeric
                        // inputs. Every other input leaves both null.
                        if (openInput.OpenContext == OpenType.MultiOpen ||
                            openInput.OpenContext == OpenType.MultiNumeric)
                        {
                            prefix = currentQuestion.InputPrefix == null
                                ? null
                                : HtmlEncodeIfEnabled(currentQuestion.InputPrefix.ToString());
                            suffix = currentQuestion.InputSuffix == null
                                ? null
                                : HtmlEncodeIfEnabled(currentQuestion.InputSuffix.ToString());
                        }
                    }

                    // The wrapper div is opened when either side has text. The same flag closes it
                    // after the input, so the markup stays balanced.
                    var hasPrefixSuffix = !string.IsNullOrEmpty(prefix)
                                                           || !string.IsNullOrEmpty(suffix);
                    if (hasPrefixSuffix)
                    {
                        inputHtmlBuffer.Append("<div class=\"lormenia-pre-suf-input-wrapper\">");
                        AddPrefixSuffix(inputHtmlBuffer, "lormenia-input-prefix", prefix);
                    }

                    inputHtmlBuffer.Append("<input size=\"" + openInput.cols.ToString() + "\"");
                    inputHtmlBuffer.Append(commonInputAttributes);
                    inputHtmlBuffer.Append(RenderTypeAndStep(openInput.OpenContext));
                    // Autocomplete is switched off for inputs flagged that way and for password
                    // inputs.
                    inputHtmlBuffer.Append(openInput.autoComplDisabled || openInput.passwd ? " autocomplete=\"off\"" : "");
                    // For non-slider numeric values, "." is replaced with the current culture's
                    // decimal separator. For example, "3.5" under a culture using "," is shown as
                    // "3,5". Slider values keep the stored text unchanged.
                    if (isNumeric && !string.IsNullOrEmpty(displayValue) && !isSlider)
                    {
                        displayValue = displayValue.Replace(".",
                        Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                    }
                    // The value is attribute-encoded, and null becomes an empty value attribute.
                    inputHtmlBuffer.Append(" value=\"" + (displayValue != null ? HttpUtil.HtmlAttributeEncode(displayValue) : "") + "\"" + SelfClosingTag);
                    if (hasPrefixSuffix)
                    {
                        AddPrefixSuffix(inputHtmlBuffer, "lormenia-input-suffix", suffix);
                        inputHtmlBuffer.Append("</div>");
                    }
                }

                boxbuf.append(inputHtmlBuffer.ToString());

                // Numeric script setup runs after the input markup is written, and only in the
                // single-line branch.
                if (isNumeric)
                {
                    InitNumeric(openInput, elementId, isSlider, lowerLimit, upperLimit,
                        realLowerLimit, realUpperLimit, sliderSize, isVerticalSlider);
                }
            }
            // A field whose safe name is exactly "l" sets LangDefined. DropDownProcess does the
            // same check on the declaration ident.
            if ((name != null) && name.Equals("l"))
            {
                this.LangDefined = true;
            }
        }

        /// <summary>
        /// Builds the photo-upload markup into bufferout. A thumbnail URL is requested only when a
        /// stored value exists, so a blank value passes an empty URL. The script component is added
        /// only when RenderingFacade reports it enabled. Respondents that implement
        /// IInitialRequestRespondent are marked as having shown an image-upload question.
        /// </summary>
        private void RenderImageUploadInput(string elementId, string elementValue, 
                                            StringBuilder bufferout, bool cameraOnly)
        {
            var imageThumbUrl = string.Empty;

            if (!string.IsNullOrWhiteSpace(elementValue))
            {
                // The thumbnail URL is built from the project id, the respondent id and sid, the
                // request's "__sid__" value and the request URI.
                imageThumbUrl =
                    ServiceLocator.Locator.GetService<ISurveyImageUrlProvider>()
                                  .GetSecureImageThumbUrl(
                                      base.RequestInfo.ProjectId, elementValue, base.Kernel.Respondent.RespondentId.ToString(), base.Kernel.Respondent.Sid,
                                      base.RequestInfo.GetString("__sid__"), base.RequestInfo.Uri);
            }

            RenderingFacade.RenderImageUploadHtml(elementId, elementValue, imageThumbUrl, bufferout, cameraOnly);

            if (RenderingFacade.IsImageUploadYuiControlEnabled(base.RequestInfo))
            {
                ScriptBootstrapper.AddImageUploadComponent(elementId, currentFieldsetId, cameraOnly);
            }

            if (Kernel.Respondent is IInitialRequestRespondent respondent)
            {
                respondent.IsImageUploadQuestionRendered = true;
            }
        }

        /// <summary>
        /// Builds video-capture markup in a local builder, then appends it to boxbuf. The playback
        /// URL is looked up only when the declaration already holds a stored reference; otherwise
        /// it stays empty. The capture component is registered in every case, with the min and max
        /// durations passed to the HTML renderer.
        /// </summary>
        public override void VideoCaptureInputProcess(VideoCaptureInput input)
        {
            var bufferOutput = new StringBuilder();

            var elementId = kernel.BufferManager.GetSafeElementName(input.Id);
            var inputRef = GetDisplayValue(input.Decl);

            var videoUrl = string.Empty;

            if (!string.IsNullOrWhiteSpace(inputRef))
            {
                videoUrl = ServiceLocator
                            .Locator.GetService<ISurveyMediaCaptureUrlProvider>().
                             GetVideoCaptureUrl(
                                 base.RequestInfo.ProjectId,
                                 inputRef,
                                 base.Kernel.Respondent.RespondentId.ToString(),
                                 base.Kernel.Respondent.Sid,
                                 base.RequestInfo.GetString("__sid__"),
                                 base.RequestInfo.Uri);
            }

            RenderingFacade.RenderVideoCaptureHtml(elementId, inputRef, videoUrl,
                input.MinDurationInSeconds, input.MaxDurationInSeconds, bufferOutput);

            ScriptBootstrapper.AddVideoCaptureComponent(elementId, currentFieldsetId);

            boxbuf.append(bufferOutput.ToString());
        }

        /// <summary>
        /// Follows the same steps as VideoCaptureInputProcess, using the audio URL provider, audio
        /// renderer and audio component.
        /// </summary>
        public override void AudioCaptureInputProcess(AudioCaptureInput input)
        {
            var bufferOutput = new StringBuilder();

            var elementId = kernel.BufferManager.GetSafeElementName(input.Id);
            var inputRef = GetDisplayValue(input.Decl);

            var audioUrl = string.Empty;

            if (!string.IsNullOrWhiteSpace(inputRef))
            {
                audioUrl = ServiceLocator
                            .Locator.GetService<ISurveyMediaCaptureUrlProvider>().
                             GetAudioCaptureUrl(
                                 base.RequestInfo.ProjectId,
                                 inputRef,
                                 base.Kernel.Respondent.RespondentId.ToString(),
                                 base.Kernel.Respondent.Sid,
                                 base.RequestInfo.GetString("__sid__"),
                                 base.RequestInfo.Uri);
            }

            RenderingFacade.RenderAudioCaptureHtml(elementId, inputRef, audioUrl,
                input.MinDurationInSeconds, input.MaxDurationInSeconds, bufferOutput);

            ScriptBootstrapper.AddAudioCaptureComponent(elementId, currentFieldsetId);

            boxbuf.append(bufferOutput.ToString());
        }


        /// <summary>
        /// Writes a div with the given class around text that the caller has already encoded where
        /// enabled. Null or empty text writes nothing.
        /// </summary>
        private void AddPrefixSuffix(StringBuilder bufferout, string className, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                bufferout.AppendFormat("<div class=\"{0}\">{1}</div>",
                    className, text);
            }
        }


        /// <summary>
        /// Looks up the statement for kernel.CurrentFormId in the package's QuestionStmtMap. A null
        /// entry yields a null question, and callers then skip prefix and suffix.
        /// </summary>
        private Question GetCurrentQuestion()
        {
            var currentQuestionStmt = (QuestionStmt)surveyPackageCacheEntry.SurveyPackage.QuestionStmtMap[kernel.CurrentFormId];
            return currentQuestionStmt?.Question;
        }

        /// <summary>
        /// Sets up client scripts for a numeric input. The basic numeric component is always
        /// registered. Read-only inputs stop there. Editable ones add either a slider or, when
        /// FormattingAssistance is set, a masked numeric component.
        /// </summary>
        private void InitNumeric(OpenInput openInput, string elementId, bool isSlider, 
            double? lowerLimit, double? upperLimit, 
            double? realLowerLimit, double? realUpperLimit, int sliderSize, bool isVerticalSlider)
        {
            _currentQuestionReadOnly = ((Input)openInput).IsDisabled();
            int digitsEntered;
            int decimals;
            
            // In a 3D grid, precision and scale come from the input itself. Otherwise they are
            // read from listStruct, which must be set at this point.
            if (this.CurrentGridIs3DGrid)
            {
                digitsEntered = openInput.precision;
                decimals = openInput.scale;
            }
            else
            {
                digitsEntered = this.listStruct.Precision;
                decimals = this.listStruct.Scale;
            }
            // digits is the number of integer-part digits. For example, precision 7 with scale 2
            // gives 5. When precision is not greater than scale, such as 2 and 2, digits stays
            // equal to precision.
            int digits = digitsEntered > decimals ? digitsEntered - decimals : digitsEntered;
            
            // The numeric component is registered before the read-only check, so read-only inputs
            // still get it.
            InitNumericInput(openInput, elementId, digits, decimals);

            if (_currentQuestionReadOnly)
            {
                return;
            }

            // A slider needs all four limits. If any is missing, the input gets formatting
            // assistance instead. In right-to-left rendering a slider input gets neither.
            if (isSlider && lowerLimit.HasValue && upperLimit.HasValue && realLowerLimit.HasValue && realUpperLimit.HasValue)
            {
                if (!IsRtl)
                {
                    // A size of -2 is replaced by the default rail length for the context. Any
                    // other value, including the initial -1, is passed through unchanged.
                    if (sliderSize == -2)
                    {
                        if (openInput.OpenContext == OpenType.SliderNumericOpen)
                        {
                            sliderSize = DEFAULT_OPEN_SLIDER_RAIL_LENGTH;
                        }
                        else if (openInput.OpenContext == OpenType.MultiNumeric)
                        {
                            sliderSize = DEFAULT_MULTIOPEN_SLIDER_RAIL_LENGTH;
                        }
                    }
                    InitNumericSlider(elementId, lowerLimit, upperLimit,
                        realLowerLimit, realUpperLimit, sliderSize, isVerticalSlider);
                }
            }
            else
            {
                if (openInput.FormattingAssistance)
                {
                    InitFormattingAssistance(openInput, elementId, digits, decimals);
                }
            }
        }

        /// <summary>
        /// ScriptBootstrapper.HideInputs is saved before registering the numeric component and
        /// restored after, so any change AddWixComponent makes to it does not outlive this call.
        /// </summary>
        private void InitNumericInput(OpenInput openInput, string elementId, int digits, int decimals)
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            var hideInputs = ScriptBootstrapper.HideInputs;
            // Group and decimal separators come from the current thread culture and are escaped
            // before being handed to the script.
            AddWixComponent("wix-numeric", "numeric-min.js",
                new
                {
                    type = "Numeric",
                    id = elementId,
                    fieldsetId = currentFieldsetId,
                    digits,
                    decimals,
                    groupSeparator = StringLib.Escape(culture.NumberFormat.NumberGroupSeparator),
                    decimalSeparator = StringLib.Escape(culture.NumberFormat.NumberDecimalSeparator)
                },
                null);
            ScriptBootstrapper.HideInputs = hideInputs;
        }

        /// <summary>
        /// Registers the masked numeric component with the same digit and separator settings, and
        /// with a dependency on "event-valuechange".
        /// </summary>
        private void InitFormattingAssistance(OpenInput openInput, string elementId, int digits, int decimals)
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            AddWixComponent("wix-masked-numeric", "masked-numeric-min.js",
                new
                {
                    type = "MaskedNumeric",
                    id = elementId,
                    fieldsetId = currentFieldsetId,
                    digits,
                    decimals,
                    groupSeparator = StringLib.Escape(culture.NumberFormat.NumberGroupSeparator),
                    decimalSeparator = StringLib.Escape(culture.NumberFormat.NumberDecimalSeparator)
                },
                new List<string> { "event-valuechange" });
        }

        /// <summary>
        /// Registers the slider component. Its four state images come from layout parameters, and
        /// the .Value reads rely on InitNumeric having checked HasValue on every limit. The
        /// slider's scale is read from listStruct even for SliderNumericOpen.
        /// </summary>
        private void InitNumericSlider(string elementId, double? lowerLimit, double? upperLimit,
            double? realLowerLimit, double? realUpperLimit, int sliderSize, bool isVerticalSlider)
        {
            var up = CurrentQuestionLayout.Inputs.GetParameter(35);
            var over = CurrentQuestionLayout.Inputs.GetParameter(36);
            var diactive = CurrentQuestionLayout.Inputs.GetParameter(37);
            var down = CurrentQuestionLayout.Inputs.GetParameter(38);
            // All four slider images are passed through layout URL normalization.
            up = ScriptBootstrapper.NormalizeImageUrlInLayouts(up);
            over = ScriptBootstrapper.NormalizeImageUrlInLayouts(over);
            diactive = ScriptBootstrapper.NormalizeImageUrlInLayouts(diactive);
            down = ScriptBootstrapper.NormalizeImageUrlInLayouts(down);
            // The skin is chosen by orientation.
            var sliderSkin = GetSliderSkin(isVerticalSlider);

            AddWixComponent("wix-numeric-slider", "numeric-slider-min.js",
                new
                {
                    type = "NumericSlider",
                    id = elementId,
                    fieldsetId = currentFieldsetId,
                    inputId = elementId,
                    lowerLimit = lowerLimit.Value,
                    upperLimit = upperLimit.Value,
                    realLowerLimit = realLowerLimit.Value,
                    realUpperLimit = realUpperLimit.Value,
                    sliderSize,
                    isVerticalSlider,
                    up,
                    over,
                    diactive,
                    down,
                    scale = listStruct.Scale,
                    skin = sliderSkin
                },
                new List<string> { "wix-slider-base" });
        }

        /// <summary>
        /// Writes a text input for a date. With advanced features on, it is wrapped in a skin div
        /// and followed by a picker image and a calendar div whose ids are elementId plus "_picker"
        /// and "_calendar". The date component is registered only in that case.
        /// </summary>
        private void RenderDateInput(OpenInput openInput, string elementId, string v, StringBuffer commonAttributes,
            StringBuilder bufferout)
        {
            if (base.RequestInfo.AdvancedWIFeaturesEnabled)
            {
                bufferout.Append("\n<div class=\"yui-skin-sam\">\n");
            }
            bufferout.Append("<input size=\"" + openInput.cols.ToString() + "\" type=\"text\"");
            bufferout.Append(commonAttributes);
            bufferout.Append(" value=\"" + (v != null ? HttpUtil.HtmlAttributeEncode(v) : "") + "\"" + SelfClosingTag);
            if (base.RequestInfo.AdvancedWIFeaturesEnabled)
            {
                ScriptBootstrapper.AddDateComponent(elementId, currentFieldsetId);
                bufferout.Append("<img class=\"lormenia-cal-img\" src=\"" + FixUrl(RendererPaths.DefaultImagesWeb + "calendar_16.png")
                    + "\" id=\"" + elementId + "_picker\"" + SelfClosingTag + "\n");
                bufferout.Append(string.Format("<div class=\"lormenia-cal\" id=\"{0}_calendar\"></div>\n",
                    elementId));
                bufferout.Append("</div>\n");
            }
        }
        /// <summary>
        /// Returns the type attribute and an optional step. Password gives "password". The numeric
        /// kinds give "number" with step "any" only for HTML5 on touch devices; everything else
        /// gives "text". For example, MultiNumeric on a touch device returns ` type="number"
        /// step="any"`.
        /// </summary>
        private string RenderTypeAndStep(OpenType openType) {
            var type = "text";
            var step = string.Empty;
            switch (openType) {
                case OpenType.Password:
                    type = "password";
                    break;
                case OpenType.SliderNumericOpen:
                case OpenType.MultiNumeric:
                    if (IsHtml5 && RequestInfo.DeviceInfo.IsTouch) {
                        type = "number";
                        step = " step=\"any\"";
                    }
                    break;
            }
            return " type=\"" + type + "\"" + step;
        }
        /// <summary>
        /// Records auto-check Other fields per fieldset. When a fieldset's list is first created,
        /// questionType is added once as its first entry, and each field name follows. For example,
        /// two Other fields in one fieldset give [questionType, name1, name2].
        /// </summary>
        private void PopulateAutoOtherFields(string elementIdent, bool autoCheckOther, string questionType, OpenType openContext)
        {
            if (autoCheckOther && kernel.ScriptSupportManager.AdvancedWIFeaturesEnabled &&
                openContext == OpenType.Other)
            {
                if (!AutoOtherFields.ContainsKey(currentFieldsetId))
                {
                    AutoOtherFields.Add(currentFieldsetId, new List<string>());
                    AutoOtherFields[currentFieldsetId].Add(questionType);
                }
                AutoOtherFields[currentFieldsetId].Add(elementIdent);
            }
        }

        #endregion

        #region DropDown rendering

        /// <summary>
        /// Writes a select element. It starts with an empty-valued prompt option, then emits
        /// members in the domain's calculated order, grouping them under header members as
        /// optgroups.
        /// </summary>
        public virtual void DropDownProcess(DropDown dd)
        {
            string id = " id=\"" + kernel.BufferManager.GetSafeElementName(((Input)dd).Id) + "\"";

            // The prompt is the override title in the respondent's language, or the
            // WI_SELECT_PROMPT resource when no override exists.
            string overrideTitle = dd.OverrideTitle == null ? 
                kernel.GetResource("WI_SELECT_PROMPT").get(kernel.Respondent.LanguageId) : 
                dd.OverrideTitle.get(kernel.Respondent.LanguageId);
            
            var currentLayoutPlaceholderDefinition = CurrentQuestionLayout.Inputs;

            var selectClass = currentLayoutPlaceholderDefinition.GetParameter(16);
            var groupHeaderDefaultClass = currentLayoutPlaceholderDefinition.GetParameter(2);
            var selectItemDefaultClass = currentLayoutPlaceholderDefinition.GetParameter(14);
            // Unlike open inputs, a drop-down is disabled whenever reviewing mode is active,
            // regardless of its value.
            this.boxbuf.append("<select " + ((((Input) dd).Decl.Disabled || ((Input) dd).Disabled ||
                                             runtimeCtxt.ReviewingManager.IsInReviewingMode)
                ? " disabled=\"disabled\" " 
                : "") + TabIndexAttr +  " name=\"" + kernel.BufferManager.GetSafeElementName(((Input) dd).Decl.Ident) + "\"" + id + " " + GetStyleClass(selectClass) +
                               ">\n  <option value=\"\">" + overrideTitle + "</option>\n");
            // The displayed value is compared with each member ident to mark the selected option.
            string dispValue = runtimeCtxt.GetDispValue(((Input)dd).Decl);
            // Each entry's Index points into Domain.Members, so the calculated order decides the
            // option sequence.
            DirEntCollection dirEntCollection = ((Input)dd).Decl.Domain.Dir.CalculatedOrder;
            bool headerWasRendered = false;

            foreach (DirEnt dirEnt in dirEntCollection)
            {
                DomainMember dm = ((Input)dd).Decl.Domain.Members[dirEnt.Index];
                DropDownElement dropDownElement = dd.GetDropdownElement(dm.Ident);
                string dropDownElementStyle = string.Empty;
                SetDropDownElementStyle(dropDownElement, ref dropDownElementStyle);
                // A member without layout data, or one typed Element, closes any open group first,
                // so it is rendered outside every optgroup.
                if ((dropDownElement == null) || (dropDownElement.ElementType == LayoutType.Element))
                {
                    AppendGroupEnd(headerWasRendered);
                    headerWasRendered = false;
                    AppendElement(dm, dispValue, dropDownElementStyle);
                }
                else if (dropDownElement.ElementType == LayoutType.Header)
                {
                    // A header with no style of its own gets the layout's default group-header
                    // class.
                    if (dropDownElementStyle == string.Empty)
                    {
                        dropDownElementStyle = groupHeaderDefaultClass;
                    }
                    // AppendGroupStart closes the previous group before opening this one, so
                    // groups never nest.
                    AppendGroupStart(dm, dropDownElementStyle, headerWasRendered);
                    headerWasRendered = true;
                }
                else
                {
                    // Any other element type stays inside the current group. Only List elements
                    // receive the default item class when unstyled.
                    if ((dropDownElement.ElementType == LayoutType.List) && (dropDownElementStyle == string.Empty))
                    {
                        dropDownElementStyle = selectItemDefaultClass;
                    }
                    AppendElement(dm, dispValue, dropDownElementStyle);
                }
            }
            // Closes the last group if the final header was never followed by an Element-type
            // member.
            AppendGroupEnd(headerWasRendered);
            this.boxbuf.append("</select>\n");
            if (((Input)dd).Decl.Ident != null && ((Input)dd).Decl.Ident.Equals("l"))
            {
                this.LangDefined = true;
            }
        }

        /// <summary>
        /// Overwrites the ref style only with a non-empty style name. Otherwise it stays as passed
        /// in, which lets the caller's empty-string checks apply the defaults.
        /// </summary>
        private static void SetDropDownElementStyle(DropDownElement dropDownElement, ref string dropDownElementStyle)
        {
            if (dropDownElement == null) return;
            XlatStr xlatStr = dropDownElement.StyleName;
            string dropDownElementStyleName = null;
            if (xlatStr != null)
            {
                dropDownElementStyleName = xlatStr.ToString();
            }
            if (string.IsNullOrEmpty(dropDownElementStyleName) == false)
            {
                dropDownElementStyle = dropDownElementStyleName;
            }
        }

        private void AppendElement(DomainMember dm, string dispValue, string dropDownElementStyle)
        {
            // The option value is the member ident, and the option is selected when that ident
            // equals the displayed value. The label is shown in the respondent's language.
            this.boxbuf.append("  <option value=\"" + dm.Ident + "\"" + GetStyleClass(dropDownElementStyle) + 
                (((dispValue != null) && dispValue.Equals(dm.Ident)) ? " selected=\"selected\"" : "") + ">" +
                               dm.extractLabel().get(runtimeCtxt.RespondentLangId) +
                               "</option>\n");
        }

        /// <summary>
        /// Writes a closing optgroup tag only when a group is currently open.
        /// </summary>
        private void AppendGroupEnd(bool headerWasRendered)
        {
            if (headerWasRendered)
            {
                this.boxbuf.append("  </optgroup>\n");
            }
        }

        /// <summary>
        /// Closes any open group, then opens a new optgroup labelled with the member's label in the
        /// respondent's language.
        /// </summary>
        private void AppendGroupStart(DomainMember dm, string dropDownElementStyle, bool headerWasRendered)
        {
            AppendGroupEnd(headerWasRendered);
            this.boxbuf.append("  <optgroup" + GetStyleClass(dropDownElementStyle) + " label=\"" +
                               dm.extractLabel().get(runtimeCtxt.RespondentLangId) + "\">\n");
        }
        #endregion

        /// <summary>
        /// Returns true for odd numbers. The remainder takes the sign of the dividend, so -3 gives
        /// -1, which is still nonzero and returns true. For example, 4 returns false.
        /// </summary>
        private static bool IsAlternatingNumber(int number)
        {
            Math.DivRem(number, 2, out int remainder);
            return remainder != 0;
        }
    }
}
