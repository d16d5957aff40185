/*
 * Writes the HTML table for a grid question into the shared inpbuf buffer as a layout walk calls
 * begin and end methods on this renderer. Banner methods emit header rows, and the first header
 * set also opens thead. GridRowBegin closes thead and opens tbody at row 0. Each cell is assembled
 * in boxbuf between GridCellBegin and GridCellEnd and then copied into inpbuf. GridLayoutEnd
 * registers client scripts, closes the markup and resets per-grid state such as GridBars,
 * Colnum-driven header ids and NonScoredScaleItems, which banner methods fill and the script setup
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public partial class Renderer : RendererBase
    {
        #region Grid

        /// <summary>
        /// Wraps the stored setting in brackets so a comma-separated run of JSON arrays parses as
        /// one list of lists. The first item of each inner list, passed through GetSafeElementName,
        /// becomes the key, and the second item is split on ';'. For example, ["a","x;y"],["b","z"]
        /// gives safe(a) mapped to [x, y] and safe(b) mapped to [z]. Returns null when the setting
        /// is empty. A repeated key makes Dictionary.Add throw, and an inner list with fewer than
        /// two items throws on the index.
        /// </summary>
        private Dictionary<string, List<string>> Convert3DGridImages(GridLayout gl)
        {
            Dictionary<string, List<string>> images = null;

            if (!string.IsNullOrEmpty(gl.Grid3DAnswerImages))
            {
                var json = $"[{gl.Grid3DAnswerImages}]";
                images = new Dictionary<string, List<string>>();
                ParseJson<List<List<string>>>(json).ForEach(ib => images.Add(kernel.BufferManager.GetSafeElementName(ib[0]), ib[1].Split(';').ToList()));
            }

            return images;
        }

        /// <summary>
        /// Scripts are registered before the closing tags are written, and the grid flags are reset
        /// last so each later question starts without this grid's state.
        /// </summary>
        public virtual void GridLayoutEnd(GridLayout gl)
        {
            if (GridBars)
            {
                // Star rating leaves the "empty" style blank, and the other styles come straight
                // from input parameters.
                var styles = new
                {
                    empty = StarRating ? string.Empty : CurrentQuestionLayout.Inputs.GetParameter(43),
                    hover = CurrentQuestionLayout.Inputs.GetParameter(44),
                    down = CurrentQuestionLayout.Inputs.GetParameter(45),
                    select = CurrentQuestionLayout.Inputs.GetParameter(46),
                    skip = CurrentQuestionLayout.Inputs.GetParameter(47),
                    list = CurrentQuestionLayout.Inputs.GetParameter(62),
                    hint = CurrentQuestionLayout.Inputs.GetParameter(63)
                };

                AddWixComponent("wix-grid-bars", "grid-bars-min.js",
                                new
                                {
                                    facade = "GridBars",
                                    qId = currentFieldsetId,
                                    styles = styles,
                                    hideScores = gl.GridBarsExcludeWeighted,
                                    excludedScaleItems = gl.GridBarsExcludeWeighted ? NonScoredScaleItems : new List<int>(),
                                    oneOutOfMany = StarRating
                                },
                                new List<string> { "array-extras", "event-touch" });
            }

            if (Carousel)
            {
                // The carousel stylesheet path goes through HandleCssVersion before it is output,
                // so the emitted link carries the current version.
                var cssPathAtCurrentVersion = RenderingFacade.HandleCssVersion($"{RendererPaths.Behaviors}carousel-grid.css");
                OutputStyleSheet("wix-carousel-grid", cssPathAtCurrentVersion);

                AddWixComponent("wix-carousel-grid",
                                "carousel-grid-min.js",
                                new
                                {
                                    facade = "CarouselGrid",
                                    qId = currentFieldsetId,
                                    urlJsonPattern = FixUrl($"{ResourceRoot}get_resource.aspx?r={1}&callback={{callback}}&v={LormeniaCfgSettings.Build}"),
                                    build = LormeniaCfgSettings.Build,
                                    registerToMandatory = IsQuestionRequired(kernel.CurrentFormId),
                                    registerEvent = GridBars ? "gridbarsReady" : "answerbuttonsReady"
                                },
                                new List<string> { "handlebars", "jsonp", "array-extras", "selector-css3", "event-hover" });
            }

            // The horizontal rating scale component is skipped for read-only questions.
            if (gl.HorizontalRatingScale && !_currentQuestionReadOnly)
            {
                var urlPattern = FixUrl($"{ResourceRoot}get_resource.aspx?r={4}&callback={{callback}}&v={LormeniaCfgSettings.Build}");
                ScriptBootstrapper.AddHorizontalRatingScaleGridComponent(CurrentQuestionLayout.Inputs, currentFieldsetId, gl.HorizontalRatingScaleExcludeNonScored, NonScoredScaleItems.ToArray(), urlPattern);
            }

            // Closes the tbody opened by GridRowBegin at row 0, then the table and the fieldset.
            inpbuf.append("  </tbody>\n");
            inpbuf.append("</table>\n");
            inpbuf.append("</fieldset>\n");

            NestedBanners = false;
            CurrentGridIs3DGrid = false;
            CurrentQuestionIsGrid = false;
            FieldsetNesting = false;
            ColLabel = null;
            RowLabel = null;

            GridBars = false;
            GridBarsExcludeWeighted = false;
            // Replaced with a new list rather than cleared, so the next grid collects its own
            // non-scored items.
            NonScoredScaleItems = new List<int>();

            // Checked after the resets because it reads CurrentContainsExclusiveFields and the
            // layout, not the flags cleared above.
            if (CurrentContainsExclusiveFields && gl.AnswerImageEnabled)
            {
                ScriptBootstrapper.Behaviors.HasImageButtonExclusiveField = true;
            }
        }

        public void GridBannersBegin(GridLayout gl)
        {
            GridBannersBegin(gl, 0);
        }

        /// <summary>
        /// When scale bars are shown without scale groups, only a row is opened: plain for the
        /// first set, or with an empty corner th for a repeated set (number above 0). Otherwise
        /// Colnum restarts at 0 and a corner header with id "&lt;question&gt;_header0" is written,
        /// so the banner headers that follow get ids 1, 2, and so on.
        /// </summary>
        public virtual void GridBannersBegin(GridLayout gl, int number)
        {
            if (!gl.UseScaleGroups && gl.ShowScaleBars)
            {
                // first banner bar
                inpbuf.append(number == 0 ? "<tr>\n" : "  <tr>\n        <th></th>\n");
            }
            else
            {
                Colnum = 0;

                var th = runtimeCtxt.CurrentQuestionId + "_header" + Colnum++;
                string htag = "";
                if (number == 0)
                {
                    // Only the first header set opens thead, and repeated header sets instead get
                    // a "_<number>" suffix to keep ids unique.
                    htag = "<thead>\n";
                }
                else
                {
                    th += "_" + number.ToString(CultureInfo.InvariantCulture);
                }

                // Nested banners with scale bars give a rowspan of 3 on the first set and 2 on
                // repeats, either flag alone gives 2, and neither gives no rowspan attribute.
                var rowspan = 0;
                if (NestedBanners && ShowScaleBars)
                {
                    rowspan = number > 0 ? 2 : 3;
                }
                else if (NestedBanners || ShowScaleBars)
                {
                    rowspan = 2;
                }

                inpbuf.append(htag + "<tr>\n<th id=\"" + th + "\"" + (rowspan > 0 ? " rowspan=\"" + rowspan + "\" " : " ") + GetStyleClass(null) + "></th>\n");
            }
        }

        public void GridBannersEnd(GridLayout gl)
        {
            GridBannersEnd(gl, 0);
        }

        /// <summary>
        /// Closes the banner row the same way for every set number.
        /// </summary>
        public virtual void GridBannersEnd(GridLayout gridLayout, int number)
        {
            inpbuf.append("  </tr>\n");
        }

        public void NestedBannerMain(NestedBanner nb)
        {
            NestedBannerMain(nb, 0);
        }

        /// <summary>
        /// The class falls back from parameter 21 (only with scale groups) to 3 to 15. The main
        /// cell spans GetNoOfElements() columns and takes no id from Colnum, so sub-banner ids stay
        /// aligned with the data columns.
        /// </summary>
        public void NestedBannerMain(NestedBanner nb, int number)
        {
            string cc = string.Empty;

            if (UseScaleGroups)
            {
                cc = CurrentQuestionLayout.Inputs.GetParameter(21); // "scalegroupbannermaincellclass");
            }

            if (string.IsNullOrEmpty(cc))
            {
                cc = CurrentQuestionLayout.Inputs.GetParameter(3); // "bannermaincellclass");
            }

            if (string.IsNullOrEmpty(cc))
            {
                cc = CurrentQuestionLayout.Inputs.GetParameter(15); // ""cellclass");
            }

            var num = nb.GetNoOfElements();
            inpbuf.append("    <th colspan=\"" + num + "\"" + GetStyleClass(cc) + ">" + nb.main.get(kernel.Respondent.LanguageId) + "</th>\n");
        }

        public virtual void GridSubBannersBegin(GridLayout gl)
        {
            inpbuf.append("  <tr>\n");
        }

        public virtual void GridSubBannersEnd(GridLayout gl)
        {
            inpbuf.append("  </tr>\n");
        }

        public void NestedBannerSubsBegin(NestedBanner nb)
        {
        }

        public void NestedBannerSubsEnd()
        {
        }

        public void NestedBanner(SimpleBanner sb)
        {
            NestedBanner(sb, 0);
        }

        /// <summary>
        /// The class falls back from parameter 22 (only with scale groups) to 3 to 15.
        /// </summary>
        public void NestedBanner(SimpleBanner sb, int number)
        {
            string cc = null;

            if (UseScaleGroups)
            {
                cc = CurrentQuestionLayout.Inputs.GetParameter(22); //scalegroupbannercellclass");
            }

            if (string.IsNullOrEmpty(cc))
            {
                cc = CurrentQuestionLayout.Inputs.GetParameter(3); // bannercellclass"
            }

            if (string.IsNullOrEmpty(cc))
            {
                cc = CurrentQuestionLayout.Inputs.GetParameter(15); // "cellclass");
            }

            // Non-weighted left-side banners record their cindex, and GridLayoutEnd later passes
            // these to grid bars and the horizontal rating scale.
            if (!sb.RightBanner && !sb.IsWeighted) NonScoredScaleItems.Add(sb.cindex);

            // Uses the current Colnum then advances it, continuing the numbering from the corner
            // header's 0.
            var th = runtimeCtxt.CurrentQuestionId + "_header" + Colnum++;
            if (number > 0)
            {
                th += "_" + number.ToString(CultureInfo.InvariantCulture);
            }

            var width = "";
            // A width is only written when positive, and the invariant culture keeps the number
            // format independent of the server locale.
            if (sb.width > 0)
            {
                width = " style=\"width:" + sb.width.ToString(CultureInfo.InvariantCulture) + "px\"";
            }

            inpbuf.append("    <th id=\"" + th + "\"" + GetStyleClass(cc) + width + ">" + sb.text.get(kernel.Respondent.LanguageId) + "</th>\n");
        }

        public void GridBarBannersBegin(GridLayout gl)
        {
            GridBarBannersBegin(gl, 0);
        }

        /// <summary>
        /// Mirrors GridBannersBegin, except that with scale groups it only opens a row, and nested
        /// banners with scale bars give a rowspan of 3 on every set.
        /// </summary>
        public virtual void GridBarBannersBegin(GridLayout gl, int number)
        {
            if (gl.UseScaleGroups)
            {
                inpbuf.append("  <tr>\n");
            }
            else
            {
                Colnum = 0;

                var th = runtimeCtxt.CurrentQuestionId + "_header" + Colnum++;

                string htag = "";
                if (number == 0)
                {
                    htag = "<thead>\n";
                }
                else
                {
                    th += "_" + number.ToString(CultureInfo.InvariantCulture);
                }

                var rowspan = 0;
                if (NestedBanners && ShowScaleBars)
                {
                    rowspan = 3;
                }
                else if (NestedBanners || ShowScaleBars)
                {
                    rowspan = 2;
                }

                inpbuf.append($"{htag}<tr>\n<th id=\"{th}\"{(rowspan > 0 ? $" rowspan=\"{rowspan}\" " : " ")}{GetStyleClass(null)}></th>\n");
            }
        }

        public virtual void GridBarBannersEnd(GridLayout gl)
        {
            inpbuf.append("  </tr>\n");
        }

        /// <summary>
        /// The class falls back from parameter 23 to 3 to 15. A positive barHeight draws a
        /// bottom-aligned div of exactly that many pixels (40 gives height: 40px). Zero or negative
        /// gives an empty cell.
        /// </summary>
        public void BarBanner(SimpleBanner sb, int barHeight)
        {
            var cc = CurrentQuestionLayout.Inputs.GetParameter(23); // "barbannercellclass");

            if (string.IsNullOrEmpty(cc))
            {
                cc = CurrentQuestionLayout.Inputs.GetParameter(3); //bannercellclass"
            }

            if (string.IsNullOrEmpty(cc))
            {
                cc = CurrentQuestionLayout.Inputs.GetParameter(15); //cellclass");
            }

            if (barHeight > 0)
            {
                inpbuf.append("    <td style=\"vertical-align:bottom;padding:0px;\">\n ");
                inpbuf.append("<div " + GetStyleClass(cc) + " style=\"overflow:hidden;height: " + (barHeight) + "px;\"></div>\n");
                inpbuf.append("    </td>\n");
            }
            else
            {
                inpbuf.append("   <td></td>\n");
            }
        }

        public void SimpleBanner(SimpleBanner sb)
        {
            SimpleBanner(sb, 0);
        }

        /// <summary>
        /// Right banners get no class and are never recorded as non-scored, while left banners use
        /// parameter 3 then 15.
        /// </summary>
        public virtual void SimpleBanner(SimpleBanner sb, int number)
        {
            string cc = null;

            if (!sb.RightBanner)
            {
                cc = CurrentQuestionLayout.Inputs.GetParameter(3); // bannercellclass"

                if (string.IsNullOrEmpty(cc))
                {
                    cc = CurrentQuestionLayout.Inputs.GetParameter(15); // cellclass"
                }

                if (!sb.IsWeighted) NonScoredScaleItems.Add(sb.cindex);
            }

            var th = runtimeCtxt.CurrentQuestionId + "_header" + Colnum++;

            if (number > 0)
            {
                th += "_" + number.ToString(CultureInfo.InvariantCulture);
            }

            var width = "";
            if (sb.width > 0)
            {
                width = " style=\"width:" + sb.width.ToString(CultureInfo.InvariantCulture) + "px\"";
            }

            // Nested banners with scale bars give a rowspan of 3 only to scale-group banners.
            // Otherwise either flag gives 2 on the first set and 0 on repeats, but a 3D grid with
            // repeated or bottom headers keeps 2 on repeats.
            var rowspan = 0;
            if (NestedBanners && ShowScaleBars && sb.isScaleGroup)
            {
                rowspan = 3;
            }
            else if (NestedBanners || ShowScaleBars)
            {
                var noSpan = CurrentGridIs3DGrid && (RepeatHeaders || BottomHeaders);
                rowspan = number > 0 && !noSpan ? 0 : 2;
            }

            // rowspan is written only when NestedBanners is set, so ShowScaleBars alone computes 2
            // but emits nothing. For example, nested banners on a repeat set of a plain grid give
            // 0 and no attribute. The banner text is HTML-encoded when that setting is enabled.
            inpbuf.append("    <th id=\"" + th + "\"" + (NestedBanners && rowspan > 0 ? " rowspan=\"" + rowspan + "\"" : "") + GetStyleClass(cc) + width + ">" + HtmlEncodeIfEnabled(sb.text.get(runtimeCtxt.RespondentLangId)));
            // Embedded content is rendered only on the first header set. boxbuf is cleared before
            // and after so that only this traversal's output is copied into the header cell.
            if (sb.Content != null && number == 0)
            {
                boxbuf.clear();
                sb.Content.Traverse((ILegacyLayoutRenderer)this);
                inpbuf.append(boxbuf.ToString());
                boxbuf.clear();
            }

            inpbuf.append("</th>\n");
        }

        /// <summary>
        /// Always writes one empty data cell, and rowNum does not change the output.
        /// </summary>
        public void EmptyCell(int rowNum)
        {
            inpbuf.append("    <td></td>\n");
        }

        /// <summary>
        /// _lastUsedPrecode is reset for every row, and ProcessingGridRow stays true until
        /// GridRowEnd.
        /// </summary>
        public virtual void GridRowBegin(GridLayout gl, int rowNum)
        {
            _lastUsedPrecode = null;
            ProcessingGridRow = true;

            // Row 0 ends the header section, so the banner methods must have run before the first
            // row.
            if (rowNum == 0)
            {
                inpbuf.append("  </thead>\n");
                inpbuf.append("  <tbody>\n");
            }

            inpbuf.append("  <tr>\n");
        }

        public virtual void GridRowEnd(GridLayout gl)
        {
            inpbuf.append("  </tr>\n");
            ProcessingGridRow = false;
        }

        /// <summary>
        /// Statement cells pass column -1, so they render as th, get no headers attribute, can set
        /// RowLabel, and use row -1.
        /// </summary>
        public void GridStmtBegin(LayoutBox box)
        {
            GridCellBegin(box, null, -1, -1, false);
        }

        public void GridStmtEnd(LayoutBox box)
        {
            GridCellEnd(box);
        }

        /// <summary>
        /// Derived renderers can override this to turn off error highlighting even when the survey
        /// enables it.
        /// </summary>
        protected virtual bool GridErrorHighlightEnabled => true;
        /// <summary>
        /// Cached in _GridErrorCellStyle the first time it is read with highlighting on, using
        /// parameter 39 or else "lormenia-cellerror". It stays null while GridErrorHighlight is
        /// off.
        /// </summary>
        private string GridErrorCellStyle
        {
            get
            {
                if (_GridErrorCellStyle == null && kernel.SurveyInfo.GridErrorHighlight)
                {
                    _GridErrorCellStyle = CurrentQuestionLayout.Inputs.GetParameter(39); // "grid_error_cellclass");
                    if (string.IsNullOrEmpty(_GridErrorCellStyle))
                        _GridErrorCellStyle = "lormenia-cellerror";
                }

                return _GridErrorCellStyle;
            }
        }

        /// <summary>
        /// True only for exactly "true", because the invariant comparison is case-sensitive and so
        /// "True" yields false.
        /// </summary>
        protected bool QuestionTextInLegend
        {
            get
            {
                var ql = CurrentQuestionLayout;
                string rd = ql.Inputs.GetParameter(40); // "question_in_legend");
                return !string.IsNullOrEmpty(rd) && (string.Compare(rd, "true", StringComparison.InvariantCulture) == 0);
            }
        }

        protected virtual bool QuestionInstructionInLegend
        {
            get
            {
                var ql = CurrentQuestionLayout;
                string rd = ql.Inputs.GetParameter(60);
                return !string.IsNullOrEmpty(rd) && (string.Compare(rd, "true", StringComparison.InvariantCulture) == 0);
            }
        }

        protected virtual bool QuestionTitleInLegend
        {
            get
            {
                var ql = CurrentQuestionLayout;
                string rd = ql.Inputs.GetParameter(59);
                return !string.IsNullOrEmpty(rd) && (string.Compare(rd, "true", StringComparison.InvariantCulture) == 0);
            }
        }

        /// <summary>
        /// Created on first use, this maps safe element names to the original background color of
        /// highlighted error cells.
        /// </summary>
        private Dictionary<string, string> GridCellBackgroundColors => _GridCellBackgroundColors ?? (_GridCellBackgroundColors = new Dictionary<string, string>());

        /// <summary>
        /// A negative columnNumber marks a label cell, which gets a th tag and whose first Label
        /// text becomes RowLabel. A data cell references header "_header(columnNumber+1)" because
        /// header 0 is the corner, so column 2 gives headers="&lt;question&gt;_header3". ColLabel
        /// is set for every cell, including null.
        /// </summary>
        public virtual void GridCellBegin(LayoutBox box, LangObj cl, int columnNumber, int rowNumber, bool isGridIn3DGrid)
        {
            if (box == null) return;

            var isLabel = columnNumber < 0;

            ColLabel = cl;

            string th = String.Empty;
            if (isLabel)
            {
                // row labels
                var label = box.Parts.OfType<Label>().FirstOrDefault();
                if (label != null) RowLabel = label.text;
            }
            else
            {
                th = " headers=\"" + runtimeCtxt.CurrentQuestionId + "_header" + (columnNumber + 1) + "\"";
            }

            // Grid bars with star rating force the hover class. Otherwise the box style is used,
            // and without grid bars GetGridCellStyle fills it in when empty.
            string cssCl = string.Empty;
            if (GridBars && StarRating)
            {
                cssCl = "lormenia-star-hover";
            }
            else if (box.StyleName != null)
            {
                var boxStyle = box.StyleName.ToString();

                if (!string.IsNullOrEmpty(boxStyle))
                {
                    cssCl = boxStyle;
                }
            }

            if (!GridBars)
            {
                cssCl = GetGridCellStyle(box, columnNumber, rowNumber, isLabel, cssCl);
            }

            string id = null;
            var gridErrorLabelElement = false;

            // Only the box's first part is checked, and only check, dropdown and open inputs can
            // mark a cell as errored.
            if (!GridBars && kernel.SurveyInfo.GridErrorHighlight && GridErrorHighlightEnabled)
            {
                if (box.Parts.Count > 0)
                {
                    var input = box.Parts[0] as Input;

                    if (input != null && (input is CheckInput || input is DropDown || input is OpenInput))
                    {
                        id = input.Id;

                        // fix for single precode columns
                        gridErrorLabelElement = ShowGridCellErrorStyle(input);

                        // fix for mark only columns
                        if (!gridErrorLabelElement && (input is CheckInput) && InvalidPrecodes.Contains(input.Id)) gridErrorLabelElement = true;

                        // The error class is appended to any existing class, separated by a space.
                        if (gridErrorLabelElement) cssCl += (String.IsNullOrEmpty(cssCl) ? "" : " ") + GridErrorCellStyle;
                    }
                }
            }

            // colspan and rowspan are written only when not 1. origColor keeps the box color on
            // errored cells, which is why the inline background below is left out for them so the
            // error class can show.
            var attributes = (box.colspan != 1 ? " colspan=\"" + box.colspan + "\"" : "")
                             + (box.rowspan != 1 ? " rowspan=\"" + box.rowspan + "\"" : "")
                             + (box.BgColor.Length > 0 && !StarRating & gridErrorLabelElement ? " origColor=\"" + box.BgColor + "\" " : "")
                             + GetStyleClass(cssCl);

            string colStyle = (box.BgColor.Length > 0 && !gridErrorLabelElement && !StarRating ? "background-color: " + box.BgColor + ";" : "")
                              + (box.width > 0 ? "width: " + box.width + box.widthunit.Description() : "");

            string style = string.Empty;
            if (colStyle.Length > 0)
            {
                style = " style=\"" + colStyle + "\"";
            }

            // Records the original color of errored inputs by safe element name. A second cell
            // with the same input id makes Add throw.
            if (box.BgColor.Length > 0 & gridErrorLabelElement && !string.IsNullOrEmpty(id))
                GridCellBackgroundColors.Add(kernel.BufferManager.GetSafeElementName(id), box.BgColor);

            CurrentCellTag = "td";
            if (columnNumber < 0) CurrentCellTag = "th";

            // boxbuf is cleared and given only the opening tag, so whatever is appended before
            // GridCellEnd ends up inside the cell.
            boxbuf.clear();
            boxbuf.append("    <" + CurrentCellTag + th + style + attributes + ">");
        }

        /// <summary>
        /// Besides returning whether the input's declaration is invalid, this registers the input
        /// through AddGridErrorInput.
        /// </summary>
        bool ShowGridCellErrorStyle(Input input)
        {
            if (InvalidQuestionIds.Contains(input.Decl.Ident))
            {
                AddGridErrorInput(input.Decl.Ident, input.Id);

                return true;
            }

            return false;
        }

        /// <summary>
        /// A class already chosen passes through unchanged. Otherwise label columns -3, -2 and -4
        /// try their own parameters, with alternate-row variants first for -2 and -4. Banner-type
        /// data cells try 42 then 19. Any remaining gap falls back to the alternate-row class
        /// (label 18, data 4), then 1 or 0, then 15. For example, a banner data cell on an
        /// alternate row with 42 and 19 empty tries 4, then 0, then 15.
        /// </summary>
        private string GetGridCellStyle(LayoutBox box, int columnNumber, int rowNumber, bool isLabel, string style)
        {
            if (string.IsNullOrEmpty(style))
            {
                if (isLabel)
                {
                    if (columnNumber == -3)
                    {
                        style = CurrentQuestionLayout.Inputs.GetParameter(2); //rightbannercellclass
                    }
                    else if (columnNumber == -2)
                    {
                        if (IsAlternatingNumber(rowNumber))
                        {
                            style = CurrentQuestionLayout.Inputs.GetParameter(75); //mainbanneralternatecellclass
                        }

                        if (string.IsNullOrEmpty(style))
                        {
                            style = CurrentQuestionLayout.Inputs.GetParameter(10); //mainbannercellclass
                        }
                    }
                    else if (columnNumber == -4)
                    {
                        if (IsAlternatingNumber(rowNumber))
                        {
                            style = CurrentQuestionLayout.Inputs.GetParameter(41); //leftbanneralternatecellclass
                        }

                        if (string.IsNullOrEmpty(style))
                        {
                            style = CurrentQuestionLayout.Inputs.GetParameter(14); //leftbannercellclass
                        }
                    }
                }
                else if (box.ElementType == LayoutType.Banner)
                {
                    if (IsAlternatingNumber(rowNumber))
                    {
                        style = CurrentQuestionLayout.Inputs.GetParameter(42); // bannersubalternatecellclass
                    }

                    if (String.IsNullOrEmpty(style))
                    {
                        style = CurrentQuestionLayout.Inputs.GetParameter(19); // bannersubcellclass
                    }
                }
            }

            if (string.IsNullOrEmpty(style) && IsAlternatingNumber(rowNumber))
            {
                style = isLabel ? CurrentQuestionLayout.Inputs.GetParameter(18) : CurrentQuestionLayout.Inputs.GetParameter(4);
            }

            if (string.IsNullOrEmpty(style))
            {
                style = isLabel ? CurrentQuestionLayout.Inputs.GetParameter(1) : CurrentQuestionLayout.Inputs.GetParameter(0);
            }

            if (string.IsNullOrEmpty(style))
            {
                style = CurrentQuestionLayout.Inputs.GetParameter(15); //cellclass
            }

            return style;
        }

        /// <summary>
        /// Closes the tag opened in GridCellBegin, using the stored CurrentCellTag so label cells
        /// end with th, then copies the whole cell into inpbuf.
        /// </summary>
        public virtual void GridCellEnd(LayoutBox box)
        {
            boxbuf.append("</" + CurrentCellTag + ">\n");
            inpbuf.append(boxbuf.ToString());
        }

        #endregion
    }
}
