/*
 * Builds the HTML for list-style question layouts in the web renderer: a searchable multi-choice
 * lookup, list tables with their lines and cells, labels, and checkbox or radio inputs. Most
 * markup is appended to the shared boxbuf. A list layout needs calls in this order:
 * ListLayoutBegin, then for each line ListLineBegin, the cell and input calls and ListLineEnd, and
 * finally ListLayoutEnd, which writes the collected lines into inpbuf. CheckInputProcess and
 * RankInputProcess store the answer's precode in _lastUsedPrecode; the next LabelProcess passes it
 * to the rendering facade and then clears it. Exclusive fields and answer images are collected per
 * fieldset, and client behavior is configured through the script bootstrapper.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.ExtensionMethods;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public partial class Renderer : RendererBase
    {
        internal int NumberOfQuestionsRendered {get; private set; }

        /// <summary>
        /// True once CheckInputProcess has registered at least one exclusive field under the
        /// current fieldset id; ListLayoutEnd reads it to decide on the image-button exclusive
        /// flag.
        /// </summary>
        private bool CurrentContainsExclusiveFields
        {
            get { return SinglePunchFields.ContainsKey(currentFieldsetId); }
        }

        /// <summary>
        /// Writes the lookup widget: the filter box, the current result items, the other and
        /// exclusive sections, the selection list, and a client template. For a legacy dynamic list
        /// search request, only the result items and the optional load-more element are written,
        /// with none of the surrounding containers.
        /// </summary>
        public virtual void RenderSearchableMulti(SearchableMulti sm, List<SearchableListItem> searchElements, List<SearchableListItem> otherNonExclusiveElements, List<SearchableListItem> exclusiveElements, List<SearchableListItem> selectedElements, bool hasMoreHits, int pageSize)
        {
            // Both flags tell the script bootstrapper to load the dynamic list behavior for this
            // page.
            this.HasDynamicQuestions = true;
            this.ScriptBootstrapper.Behaviors.HasHierarchyOrList = true;
            string maxHeight = this.CurrentQuestionLayout.Inputs.GetParameter(24);
            string maxWidth = this.CurrentQuestionLayout.Inputs.GetParameter(25);

            // Empty layout parameters fall back to fixed em sizes, so the style strings below
            // always hold a value.
            if (string.IsNullOrEmpty(maxHeight))
            {
                maxHeight = "40em";
            }
            if (string.IsNullOrEmpty(maxWidth))
            {
                maxWidth = "20em";
            }

            string style = "width:" + maxHeight + ";";
            string style2 = "height:" + maxWidth + ";";

            // The safe element name is used for element ids, while the filter input's name
            // attribute below uses the raw question id.
            string formName = this.kernel.BufferManager.GetSafeElementName(this.runtimeCtxt.CurrentQuestionId);

            if (!RequestInfo.IsLegacyDynamicListSearchRequest)
            {
                boxbuf.append("\n<div class=\"lormenia-lookup-container\" style=\"" + style + "\">\n");
                boxbuf.append("<div>\n");
                // Despite its name, this variable holds the class attribute value; the watermark
                // class is appended to it when no filter text exists.
                var filterInputId = "lormenia-lookup-search";                           
                // The value is read back from the request, so the text the respondent typed
                // survives a postback.
                var visibleFilterInputValue = GetSearchableMultiFilterValue(this.runtimeCtxt.CurrentQuestionId);
                if (string.IsNullOrEmpty(visibleFilterInputValue))
                {
                    // With no filter text, the watermark text is shown as the value, and the extra
                    // class lets the client script treat it as a placeholder.
                    visibleFilterInputValue = SearchWatermark.Get();
                    filterInputId += " lormenia-watermark";
                }                

                boxbuf.append("<input" + this.TabIndexAttr + " class=\"" + filterInputId + "\" type=\"text\" name=\"" + this.runtimeCtxt.CurrentQuestionId + "-filter\" id=\"" + formName + "-filter\" value=\"" +
                        HttpUtil.HtmlEncode(visibleFilterInputValue) + "\"" +
                        this.SelfClosingTag +
                        "\n");
                boxbuf.append("</div>\n");
                boxbuf.append("<div class=\"lormenia-lookup-progress\" id=\"" + formName + "_progress\"><img src=\"" +
                        FixUrl(RendererPaths.DefaultImagesWeb + "indicator_large.gif") +
                        "\" alt=\"loading\" /></div>\n");
                boxbuf.append("<div style=\"" + style2 + "\" id=\"lookup_" + formName + "\" class=\"lormenia-lookup\">\n");
            }
            // Result items come first in the lookup container, each as a checkbox with no other
            // box.
            searchElements.ForEach(delegate(SearchableListItem elem)
            {
                string fieldName = this.kernel.BufferManager.GetSafeElementName(elem.FieldName);
                RenderSearchableInput(elem, fieldName, string.Empty, false);
            });
            // The load-more element appears only when the caller reports more hits than the ones
            // passed in.
            if (hasMoreHits)
            {
                RenderLoadMore();
            }
            if (!RequestInfo.IsLegacyDynamicListSearchRequest)
            {
                boxbuf.append("</div>\n");
                string otherStyle = GetStyleClass(CurrentQuestionLayout.Inputs.GetParameter(7));
                // Each non-exclusive element gets a checkbox plus an other text box built from
                // layout parameter 7's style class.
                if (otherNonExclusiveElements.Any())
                {
                    boxbuf.append("<div id=\"other_" + formName + "\" class=\"lormenia-lookup-other\">\n");
                    otherNonExclusiveElements.ForEach(delegate(SearchableListItem elem)
                    {
                        string fieldName = this.kernel.BufferManager.GetSafeElementName(elem.FieldName);
                        string otherHtml = RenderSearchableOther(fieldName, otherStyle);
                        RenderSearchableInput(elem, fieldName, otherHtml, false);
                    });
                    boxbuf.append("</div>\n");
                }
                // Exclusive elements render as radio buttons; an other text box is added only when
                // the element's OTHER specifier bit is set.
                if (exclusiveElements.Any())
                {
                    boxbuf.append("<div id=\"exclusive_" + formName + "\" class=\"lormenia-lookup-exclusive\">\n");
                    exclusiveElements.ForEach(delegate(SearchableListItem elem)
                    {
                        string fieldName = this.kernel.BufferManager.GetSafeElementName(elem.FieldName);
                        string otherHtml = ((elem.Specifiers & DeclSpecifiers.OTHER) != 0) ? RenderSearchableOther(fieldName, otherStyle) : string.Empty;
                        RenderSearchableInput(elem, fieldName, otherHtml, true);
                    });
                    boxbuf.append("</div>\n");
                }
                boxbuf.append("<div id=\"selection_" + formName + "\" class=\"lormenia-lookup-selection\">\n");
                // Each already selected element becomes a hidden input named after the field with
                // value 1, plus a span holding the element's label, so the selection is posted
                // even if it is not in the current result page.
                selectedElements.ForEach(delegate(SearchableListItem elem)
                {
                    string fieldName = this.kernel.BufferManager.GetSafeElementName(elem.FieldName);
                    boxbuf.append(string.Format("<div class=\"lormenia-lookup-selected\"><a href=\"#\"></a><span>{1}</span><input type=\"hidden\" id=\"{0}__\" name=\"{0}\" value=\"1\" {2}<div class=\"clear_b\"></div></div>\n",
                            fieldName, elem.Label, this.SelfClosingTag));
                });
                boxbuf.append("</div>\n");
                // The clear link text comes from the WI_SL_CLEAR resource in the respondent's
                // language.
                boxbuf.append(string.Format("<div>\n<a style=\"float:right\" href=\"#\" class=\"lormenia-lookup-clear\" id=\"clear_{0}\">{1}</a><div class=\"clear_b\"></div></div>\n", formName, kernel.GetResource("WI_SL_CLEAR").get(kernel.Respondent.LanguageId)));
                boxbuf.append("</div>\n");
                // The template is built with null data, so it holds {Key}, {Text} and {Checked}
                // tokens for the client script to fill in for new items.
                boxbuf.append(string.Format("<script id=\"{0}_answer_template\" type=\"text/x-template\">{1}</script>", this.runtimeCtxt.CurrentQuestionId, RenderSearchableInputPlaceholder()));
            }
            // Every element in the combined other and exclusive lists has its _other field
            // registered with PopulateAutoOtherFields.
            if (sm.AutoCheckOther)
            {
                List<SearchableListItem> allElements = new List<SearchableListItem>(otherNonExclusiveElements);
                allElements.AddRange(exclusiveElements);
                allElements.ForEach(delegate(SearchableListItem elem)
                {
                    string fieldName = this.kernel.BufferManager.GetSafeElementName(elem.FieldName) + "_other";
                    this.PopulateAutoOtherFields(fieldName, sm.AutoCheckOther, "searchablemulti", OpenType.TextBox);
                });
            }
            // The base module is registered before the component, which names it as a dependency
            // in its last argument.
            ScriptBootstrapper.AddWixModule("autocompletelist-base", new { fullpath = RenderingFacade.HandleScriptVersion(FixUrl(RendererPaths.DefaultScriptsWeb + "autocompletelist-base-min.js")) });
            // The anonymous object becomes the widget's client configuration; IsAjaxRequest
            // mirrors the legacy search flag, so the script can tell a full render from a
            // results-only response.
            AddWixComponent(
                "wix-searchable-multi",
                "searchable-multi-min.js",
                new
                {
                    WidgetClass = "SearchableMulti",
                    FieldsetId = this.currentFieldsetId,
                    ContainerId = formName,
                    HasMoreHits = hasMoreHits,
                    IsAjaxRequest = RequestInfo.IsLegacyDynamicListSearchRequest,
                    MaxElements = SurveyInfo.MaxAnswersInDynamicAnswerLists,
                    LoadMoreEnabled = RenderingFacade.RenderingOptions.SearchableMultiLoadMoreEnabled,
                    ExclusiveWarningMessage = base.Kernel.GetResource("WI_SEARCHABLEMULTI_EXLUSIVE_WARNING").get(base.Kernel.Respondent.LanguageId),
                    Classes = 
                    new 
                    {
                        Hover = "lormenia-lookup-hover",
                        Selected = "lormenia-lookup-selected",
                        WaterMark = "lormenia-watermark",
                        Current = "lormenia-lookup-current"
                    }
                }, new List<string> { "autocompletelist-base" });
        }

        /// <summary>
        /// The parameter receives the question id. The hidden input named with "_filter" takes
        /// priority, and the visible "-filter" input is used only when the hidden one is empty or
        /// missing.
        /// </summary>
        private string GetSearchableMultiFilterValue(string formName)
        {
            // if there is a scrol, js will copy value of visible input, to hidden one, and send to server        
            string hiddenFilterInputName = formName + "_filter";
            string visibleFilterInputName = formName + "-filter";

            string dataFilterValue = RequestInfo.GetString(hiddenFilterInputName);
            string visibleFilterValue = RequestInfo.GetString(visibleFilterInputName);

            if (string.IsNullOrEmpty(dataFilterValue))
            {
                return visibleFilterValue; //there was no srcol, so no need to sync visible and invisible                
            }

            return dataFilterValue;            
        }

        private void RenderSearchableInput(SearchableListItem elem, string fieldName, string otherHtml, bool isExclusive)
        {
            boxbuf.append(ComposeSearchableInput(elem, fieldName, otherHtml, isExclusive));
        }

        /// <summary>
        /// Builds one answer row: a checkbox or radio named fieldName + "-", with id fieldName +
        /// "_" and a label with id fieldName + "__label". A null elem yields template tokens
        /// instead of a label and a checked state. Example: fieldName "q1_3", selected, not
        /// exclusive gives a checked checkbox with name "q1_3-" and id "q1_3_".
        /// </summary>
        private string ComposeSearchableInput(SearchableListItem elem, string fieldName, string otherHtml, bool isExclusive)
        {
            return string.Format("<div><input type=\"{5}\" name=\"{0}-\" id=\"{0}_\" value=\"1\" {2} {3}<label for=\"{0}_\" id=\"{0}__label\">{1}</label>{4}</div>\n",
                    fieldName,
                    elem == null ? "{Text}" : elem.Label,                    
                    elem == null ? "{Checked}" : elem.IsSelected ? " checked=\"checked\"" : "",                                  
                    this.SelfClosingTag,
                    otherHtml,
                    isExclusive ? "radio" : "checkbox");
        }

        /// <summary>
        /// Uses {Key} as the field name so the template's name and id attributes carry the token as
        /// well.
        /// </summary>
        private string RenderSearchableInputPlaceholder()
        {
            return ComposeSearchableInput(null, "{Key}", "", false);
        }

        private void RenderLoadMore()
        {
            boxbuf.append(string.Format("<div class=\"lormenia-load-more\">{0}</div>", kernel.GetResource("WI_SEARCHABLEMULTI_LOADMORE").get(kernel.Respondent.LanguageId)));
        }

        /// <summary>
        /// The text box is named fieldName + "_other". It is prefilled with the respondent's stored
        /// response for that name, attribute-encoded, with a fixed size of 15.
        /// </summary>
        private string RenderSearchableOther(string fieldName, string style)
        {
            string otherFieldName = fieldName + "_other";
            string otherFieldValue = kernel.RuntimeContext.GetResponse(otherFieldName);
            return string.Format("<input {0} type=\"text\" {1} name=\"{2}\" id=\"{2}\" value=\"{3}\" size=\"{4}\"/>",
                    this.TabIndexAttr, style, otherFieldName, HttpUtil.HtmlAttributeEncode(otherFieldValue), 15);
        }

        /// <summary>
        /// Creates the ListStruct that collects the rendered lines of this layout; it must run
        /// before any ListLineEnd call, because that call adds to this instance.
        /// </summary>
        public void ListLayoutBegin(ListLayout ll, int lines)
        {
            listStruct = new ListStruct(SurveyLayout.GridColor, lines, ll.maxRows, ll.maxCols,
                ll.AutoSum, ll.rankedOrder, ll.labelClick,
                ll.answerImageEnabled, ll.AnswerImageDefault, ll.AnswerImageSelect, ll.AnswerImageSelected,
                    ll.precision, ll.scale, ll.questionType, ll.singleSlider,
                    ll.SlidebarColor, ll.AnswerImageWidth, ll.AnswerImageHeight,
                    ll.multiItemsSelectedEqual, ll.multiItemsSelectedMaximum,
                    ll.RightLabel, ll.NumericSlider, ll.NumericSliderSize, ll.NumericVerticalSlider,
                    ll.LowerLimit, ll.UpperLimit, ll.RealLowerLimit, ll.RealUpperLimit, ll.SearchableMulti, ll.CaptureOrder,
                    ll.UseAnswerButtons, ll.RankByClick, ll.HorizontalRatingScale, ll.HorizontalRatingScaleExcludeNonScored, ll.NonScoredAnswerIndexes, ll.AnswerCount);
        }

        /// <summary>
        /// Writes the whole list into inpbuf using the script support flags, then drops listStruct,
        /// so another list layout has to start with ListLayoutBegin again.
        /// </summary>
        public void ListLayoutEnd(ListLayout ll)
        {
            inpbuf.append(listStruct.ToString(this, kernel.ScriptSupportManager.AdvancedWIFeaturesEnabled, RequestInfo.ScriptEnabled));

            //Cleanup
            listStruct = null;

            // this flag is used to generate js params, used by image button javascript to stop submit on exclusive field click
            if (CurrentContainsExclusiveFields && ll.AnswerImageEnabled)
            {
                // Set only when the current fieldset has exclusive fields and answer images are
                // enabled for the layout.
                ScriptBootstrapper.Behaviors.HasImageButtonExclusiveField = true;
            }
        }

        /// <summary>
        /// Clearing boxbuf here makes it hold exactly one line's markup, which ListLineEnd then
        /// hands to listStruct.
        /// </summary>
        public void ListLineBegin(ListLayout ll, int lineNo)
        {
            boxbuf.clear();
        }

        public void ListLineEnd(ListLayout ll)
        {
            listStruct.addLine(boxbuf.ToString());
        }

        /// <summary>
        /// Opens a table cell, choosing two class names: classStyle for the cell itself and
        /// classStyle2 for a group header, a question column or the second column of a label row. A
        /// non-empty box style wins for both and skips every fallback.
        /// </summary>
        public virtual void ListCellBegin(LayoutBox box, int cellNo, int rowNumber)
        {
            string classStyle = string.Empty;
            string classStyle2 = string.Empty;
            bool isListBoxGroupHeader = (box.ElementType == LayoutType.ListBoxGroupHeader);

            if (box.StyleName != null)
            {
                var inlineStyle = box.StyleName.ToString();
                if (!string.IsNullOrEmpty(inlineStyle))
                {
                    classStyle = inlineStyle;
                    classStyle2 = classStyle;
                }
            }

            // Fallback order when no box style exists. For a Cell on an alternating row,
            // classStyle2 tries parameter 41, then 14, and classStyle tries 42, then 19. Any
            // alternating row still empty then tries 4, and 75 or 18 depending on cellNo. Last
            // come the defaults: 0, and 10 or 1. Example: a Cell on an alternating row where
            // parameters 42 and 19 are empty takes parameter 4 for classStyle.
            if (string.IsNullOrEmpty(classStyle))
            {
                if (isListBoxGroupHeader)
                {
                    classStyle2 = "lormenia-group-header " + CurrentQuestionLayout.Inputs.GetParameter(2);
                }
                // RenderCell
                else if (box.ElementType == LayoutType.Cell)
                {
                    if (IsAlternatingNumber(rowNumber) && string.IsNullOrEmpty(classStyle2))
                    {
                        classStyle2 = CurrentQuestionLayout.Inputs.GetParameter(41);
                    }
                    if (string.IsNullOrEmpty(classStyle2))
                    {
                        classStyle2 = CurrentQuestionLayout.Inputs.GetParameter(14);
                    }

                    if (IsAlternatingNumber(rowNumber) && string.IsNullOrEmpty(classStyle))
                    {
                        // Alternating style defined
                        classStyle = CurrentQuestionLayout.Inputs.GetParameter(42);
                    }
                    if (string.IsNullOrEmpty(classStyle))
                    {
                        classStyle = CurrentQuestionLayout.Inputs.GetParameter(19);
                    }
                }

                if (IsAlternatingNumber(rowNumber))
                {
                    // Default alternateCss param
                    if (String.IsNullOrEmpty(classStyle))
                    {
                        classStyle = CurrentQuestionLayout.Inputs.GetParameter(4);
                    }
                    if (string.IsNullOrEmpty(classStyle2))
                    {
                        classStyle2 = (cellNo == 2) ? CurrentQuestionLayout.Inputs.GetParameter(75) : CurrentQuestionLayout.Inputs.GetParameter(18);
                    }
                }

                // Default values
                if (string.IsNullOrEmpty(classStyle))
                {
                    classStyle = CurrentQuestionLayout.Inputs.GetParameter(0);
                }
                if (string.IsNullOrEmpty(classStyle2))
                {
                    classStyle2 = (cellNo == 2) ? CurrentQuestionLayout.Inputs.GetParameter(10) : CurrentQuestionLayout.Inputs.GetParameter(1);
                }
            }

            // Background color and width become inline CSS. Width is box.width followed by the
            // unit's Description(), and each part is added only when set.
            string inlineStyles =
                (box.BgColor.Length > 0 ? "background-color: " + box.BgColor + ";" : "") +
                (box.width > 0 ? "width: " + box.width + box.widthunit.Description() : "");

            string inlineStyleAttribute = string.Empty;

            if (inlineStyles.Length > 0)
            {
                inlineStyleAttribute = " style=\"" + inlineStyles + "\"";
            }

            // Colspan and rowspan are written only when they differ from 1; a list box group
            // header always adds colspan 2.
            string cellatts =
                (box.colspan != 1 ? " colspan=\"" + box.colspan + "\"" : "") +
                (box.rowspan != 1 ? " rowspan=\"" + box.rowspan + "\"" : "") +
                (isListBoxGroupHeader ? " colspan=\"2\"" : "");

            string HTML = "    <td" + cellatts + inlineStyleAttribute + GetStyleClass(isListBoxGroupHeader ? classStyle2 : classStyle) + ">";

            // For a label column, the opening tag of the second cell is stored for
            // ColumnSeparator, using classStyle2 and no inline style.
            if (box.ColumnType == LayoutBoxColumnType.Label)  // O
            {
                SecondColumnTag = "    <td" + cellatts + GetStyleClass(classStyle2) + ">";
            }

            else if (box.ColumnType == LayoutBoxColumnType.Question) // Q
            {
                // A question column replaces the default tag and uses classStyle2 instead of
                // classStyle.
                HTML = "   <td" + inlineStyleAttribute + cellatts + GetStyleClass(classStyle2) + ">";
            }
            boxbuf.append(HTML);
        }

        /// <summary>
        /// Closes the current cell, then opens the second column with the tag stored by the last
        /// label-column ListCellBegin, if any.
        /// </summary>
        public void ColumnSeparator()
        {
            ListCellEnd(null); // Here we end the normal cell to properly end its contents
            if (!string.IsNullOrEmpty(SecondColumnTag))
            {
                boxbuf.append(SecondColumnTag);
            }
        }

        public virtual void ListCellEnd(LayoutBox box)
        {
            boxbuf.append("</td>\n");
        }

        /// <summary>
        /// Writes a label's text, wrapped in a label element only when LabelFor maps to a non-empty
        /// safe id. Display precodes for the last rendered input are emitted first.
        /// </summary>
        public virtual void LabelProcess(Label label)
        {
            bool renderLabelAsImage = label.RenderAsImage && kernel.ScriptSupportManager.AdvancedWIFeaturesEnabled;
            string labelPrefixHtml = "";
            string labelSuffixHtml = "";

            // Accessible rendering of the internal login question gets a fixed inline-block width
            // added to the label's inline style.
            if (runtimeCtxt.RequestInfo.UseAccessibleRendering && runtimeCtxt.CurrentQuestionId == "Internal_Login")
            {
                label.InlineStyle = label.InlineStyle + " display:inline-block;width: 14em !important;min-width:auto;";
            }
            var labelForId = kernel.BufferManager.GetSafeElementName(label.LabelFor);
            if (!string.IsNullOrEmpty(labelForId))
            {
                labelPrefixHtml = $"<label for=\"{labelForId}\"";

                // Labels styled "ilabel", or shown as images, are kept for screen readers but
                // moved off screen; right-to-left pages use the "-rtl" variant of the class.
                if (label.style == "ilabel" || renderLabelAsImage)
                {
                    labelPrefixHtml += $" class=\"lormenia-offscreen{(base.IsRtl ? "-rtl\"" : "\"")}";
                }
                else if (label.style != "vlabel")
                {   
                    // A style starting with "vlabel" drops its first 7 characters before becoming
                    // the class, e.g. "vlabel wide" becomes "wide". A style of exactly "vlabel"
                    // gets no class at all.
                    string w = label.style;
                    if (w.StartsWith("vlabel")) {
                        w = w.Remove(0, 7);
                    }
                    labelPrefixHtml += string.Format(" class=\"{0}\"", w);
                }
                
                labelPrefixHtml = labelPrefixHtml + $" id=\"{labelForId}_label\"";
                if (!string.IsNullOrEmpty(label.InlineStyle))
                {
                    labelPrefixHtml = labelPrefixHtml + $" style=\"{label.InlineStyle.Trim()}\"";
                }

                labelPrefixHtml += ">";
                labelSuffixHtml = "</label>";
            }
            // _lastUsedPrecode is set by CheckInputProcess or RankInputProcess and is cleared
            // after use, so each precode is shown only once.
            RenderingFacade.HandleDisplayPrecodes(boxbuf, this.runtimeCtxt.SurveyInfo, this._lastUsedPrecode);
            this.boxbuf.append(labelPrefixHtml + HtmlEncodeIfEnabled(label.text.get(kernel.Respondent.LanguageId)) + labelSuffixHtml);
            this._lastUsedPrecode = null;
        }

        /// <summary>
        /// Writes a radio button (coded declaration) or a checkbox. It registers exclusive fields
        /// and answer images for the current fieldset, and for grids also writes row and column
        /// labels.
        /// </summary>
        public virtual void CheckInputProcess(CheckInput ci)
        {
            // Read-only state is kept in a field, so it also stays in effect after this method
            // returns.
            this._currentQuestionReadOnly = ci.IsDisabled();

            bool renderInputAsImage = ci.RenderAsImage && kernel.ScriptSupportManager.AdvancedWIFeaturesEnabled;

            // Any input rendered as an image switches the whole current layout to answer images,
            // which affects the registration step further down.
            if (renderInputAsImage && !runtimeCtxt.CurrentLayout.UseAnswerImages)
            {
                runtimeCtxt.CurrentLayout.UseAnswerImages = true;
            }

            string idAttr = string.Empty;
            string id = ci.Id;
            if (!string.IsNullOrEmpty(id))
            {
                id = this.kernel.BufferManager.GetSafeElementName(id);
                idAttr = " id=\"" + id + "\"";
            }

            // The precode is the part after the last underscore, e.g. id "q7_12" gives "12".
            if (id != null)
            {
                this._lastUsedPrecode = id.Split('_').Last();
            }

            // In a grid row the precode is emitted right here, before the input, instead of
            // waiting for a label.
            if (this.ProcessingGridRow)
            {
                RenderingFacade.HandleDisplayPrecodes(boxbuf, this.runtimeCtxt.SurveyInfo, this._lastUsedPrecode);
            }

            // Image inputs get no tabindex here; their anchor takes one below, so focus lands on
            // the clickable image.
            boxbuf.append("<input" + (renderInputAsImage ? "" : this.TabIndexAttr) + " type=");
            boxbuf.append(ci.Decl.IsCoded() ? "\"radio\"" : "\"checkbox\"");

            var modifiedIdent = this.kernel.BufferManager.GetSafeElementName(ci.Decl.Ident);

            boxbuf.append(" name=\"" + modifiedIdent + "\"" + idAttr);
            // Reviewing mode disables the input but does not count as read-only, so images and
            // labels are still rendered.
            if (this._currentQuestionReadOnly || runtimeCtxt.ReviewingManager.IsInReviewingMode)
            {
                boxbuf.append(" disabled=\"disabled\"");
            }
            if (renderInputAsImage)
            {
                boxbuf.append(" class=\"lormenia-hidden\"");
            }
            else if (!string.IsNullOrEmpty(ci.Style))
            {
                boxbuf.append(string.Format(" class=\"{0}\"", ci.Style));
            }

            // Only exclusive checkboxes are tracked, and only when advanced features are enabled.
            // The first one in a fieldset creates its list and, in a 3D grid, also records the
            // fieldset in SinglePunch3DGrids.
            if (ci.Decl.IsExclusive() && !ci.Decl.IsCoded() && kernel.ScriptSupportManager.AdvancedWIFeaturesEnabled)
            {
                if (!CurrentContainsExclusiveFields)
                {
                    SinglePunchFields.Add(currentFieldsetId, new List<string>());
                    if (CurrentGridIs3DGrid && !SinglePunch3DGrids.Contains(currentFieldsetId))
                    {
                        SinglePunch3DGrids.Add(currentFieldsetId);
                    }
                }
                SinglePunchFields[currentFieldsetId].Add(id); //save id of all single punch fields (single options from multi and all radio options     )
            }

            bool hasBeenAnswered;
            // With an explicit value, the input is checked when that value equals the stored
            // response; otherwise the value is 1 and it is checked when the response is "1".
            if (ci.Value != null)
            {
                hasBeenAnswered = ci.Value.Equals(runtimeCtxt.GetResponse(ci.Decl));
                this.boxbuf.append(" value=\"" + ci.Value + "\"" + (hasBeenAnswered ? " checked=\"checked\"" : "") + this.SelfClosingTag);
            }
            else
            {
                hasBeenAnswered = runtimeCtxt.GetResponse(ci.Decl) == "1";
                this.boxbuf.append(" value=\"1\"" + (hasBeenAnswered ? " checked=\"checked\"" : "") + this.SelfClosingTag);
            }

            // Read-only inputs stop here, without image links, answer image entries or grid
            // labels.
            if (this._currentQuestionReadOnly)
            {
                return;
            }

            if (renderInputAsImage)
            {
                string linkId = id + "_link";
                string imgId = id + "_image";
                // The auto-link class is used only when neither a selected nor a hover image
                // exists. The image shows the selected image when the answer is set and one is
                // given; otherwise it shows the default image.
                string className = (string.IsNullOrEmpty(ci.SelectedImageUrl) && string.IsNullOrEmpty(ci.HoverImageUrl)) ? " class=\"lormenia-iia-link\"" : string.Empty;
                boxbuf.append(
                    $"<a{className}{this.TabIndexAttr} id=\"{linkId}\" href=\"#\"><img class=\"lormenia-answer-image\" id=\"{imgId}\" src=\"{(hasBeenAnswered && !string.IsNullOrEmpty(ci.SelectedImageUrl) ? (FixImageUrl(ci.SelectedImageUrl)) : FixImageUrl(ci.DefaultImageUrl))}\"{(!string.IsNullOrEmpty(ci.ImageWidth) ? " width=\"" + ci.ImageWidth + "\"" : "")}{(!string.IsNullOrEmpty(ci.ImageHeight) ? " height=\"" + ci.ImageHeight + "\"" : "")} alt=\"\"{this.SelfClosingTag}</a>");
                // Default image
                if (!string.IsNullOrEmpty(ci.DefaultImageUrl))
                {
                    // OutputImage is called for each image URL that is not empty.
                    OutputImage(ci.DefaultImageUrl);
                }
                if (!string.IsNullOrEmpty(ci.HoverImageUrl))
                {
                    OutputImage(ci.HoverImageUrl);
                }
                if (!string.IsNullOrEmpty(ci.SelectedImageUrl))
                {
                    OutputImage(ci.SelectedImageUrl);
                }
            }

            if (runtimeCtxt.CurrentLayout.UseAnswerImages)
            {
                // Multi questions group images under the question id, and other question types
                // under the declaration ident.
                string name = runtimeCtxt.CurrentLayout.questionType == "multi" ? runtimeCtxt.CurrentQuestionId : ci.Decl.Ident;

                // For non-coded 3D grid inputs the last underscore segment is removed, e.g.
                // "q3_2_1" becomes "q3_2".
                if (CurrentGridIs3DGrid && !ci.Decl.IsCoded())
                {
                    name = name.Substring(0, name.LastIndexOf("_"));
                }

                if (!AnswerImages.ContainsKey(currentFieldsetId))
                {
                    AnswerImages.Add(currentFieldsetId, new List<object>());
                }
                AnswerImages[currentFieldsetId].Add(new
                {
                    FieldName = kernel.BufferManager.GetSafeElementName(name),
                    Id = id,
                    DefaultSrc = FixImageUrl(ci.DefaultImageUrl),
                    HoverSrc = FixImageUrl(ci.HoverImageUrl),
                    SelectedSrc = FixImageUrl(ci.SelectedImageUrl)
                });

                // With no selected or hover image, the automatic answer image stylesheet is added
                // under the id "ss__aai".
                if (ci.RenderAsImage && string.IsNullOrEmpty(ci.SelectedImageUrl) && string.IsNullOrEmpty(ci.HoverImageUrl))
                {
                    string ssHref = RenderingFacade.HandleCssVersion(String.Format("{0}auto-answer-images.css", RendererPaths.Behaviors));
                    OutputStyleSheet("ss__aai", ssHref);
                }
            }

            // Ser render av kolonne-labels osv her

            if (ColLabel != null)
            {
                // In grids the labels are wrapped in a hidden div, so they are present for
                // assistive technology but not shown.
                bool is3DGrid = CurrentQuestionIsGrid || CurrentGridIs3DGrid;
                boxbuf.append(is3DGrid ? "<div class=\"lormenia-hidden\">" : "");

                // The row label is written once and then cleared, so only the first input of the
                // row carries it.
                if (RowLabel != null) // 3D
                {
                    boxbuf.append(string.Format("<span>{0}</span>", HtmlEncodeIfEnabled(RowLabel.get(kernel.Respondent.LanguageId))));
                    RowLabel = null;
                }

                // a row containing radio shuold be grouped in a div so it remains visible if hidden
                this.boxbuf.append((renderInputAsImage ? "<label id=\"" + id + "_label\" for=\"" + id + "\">" : "<label for=\"" + id + "\">") +
                    HtmlEncodeIfEnabled(ColLabel.get(kernel.Respondent.LanguageId)) + "</label>" + (is3DGrid ? "</div>" : ""));
            }

            // An input whose declaration ident is "l" sets LangDefined.
            if (ci.Decl.Ident == "l")
                LangDefined = true;

        }

        /// <summary>
        /// Each read returns a new tabindex and increments the counter, so reading the property
        /// twice for one element uses up two numbers. Example: with Tabindex at 5 it returns "
        /// tabindex=\"5\"" and leaves 6.
        /// </summary>
        public virtual string TabIndexAttr
        {
            get
            {
                //Tabindex won't be rendered at in read only renderingMode
                if (this.NavigationRenderMode == SurveyLayoutRenderingMode.ReadOnly) return string.Empty;

                // In read-only navigation mode the counter is not advanced.
                return " tabindex=\"" + (Tabindex++) + "\"";
            }
        }

        /// <summary>
        /// Passes a new RankInput built from the same declaration, id and rank-by-click setting to
        /// OpenInputProcess, then stores the id's last underscore segment as the precode for the
        /// next label.
        /// </summary>
        public void RankInputProcess(RankInput ri)
        {
            OpenInputProcess(new RankInput(ri.Decl, ri.Id, ri.RankByClick));

            _lastUsedPrecode = ri.Id.Split('_').Last();
        }
    }
}
