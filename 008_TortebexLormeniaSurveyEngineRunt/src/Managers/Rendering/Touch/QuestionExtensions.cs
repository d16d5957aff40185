/*
 * Turns survey question models into HTML for a touch layout, written line by line to an
 * IndentedTextWriter. Each public Render overload picks the markup for one kind of question.
 * Shared helpers build the pieces they have in common: RenderOpen writes text inputs,
 * RenderAnswersWithHeaders writes answer lists grouped under headers, and RenderOther writes the
 * follow-up "other" boxes. A grid row is drawn by building a temporary SingleQuestion from the
 * grid's scales and passing it to the single-question renderers. Several methods change the
 * question they are given (Cols, Rows, answer Text, Selected) before writing. Indent is raised and
 * lowered around nested elements.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using System.CodeDom.Compiler;
using Tortebex.Lormenia.Core.Common;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch
{
    /// <summary>
    /// Stateless extension methods. The only state is the question objects themselves, which some
    /// renderers change as they write.
    /// </summary>
    public static class QuestionExtensions
    {

        /// <summary>
        /// Returns true only for a plain grid with at least two answer rows. Grid bars, a
        /// horizontal rating scale, star rating, slider or dropdown each keep the grid together.
        /// For example, a plain grid with three rows gives true, and the same grid with Slider set
        /// gives false. A plain grid with a single row also gives false.
        /// </summary>
        public static bool SplitAcrossPages(this GridQuestion grid)
        {
            return !grid.GridBars && !grid.HorizontalRatingScale && !grid.StarRating && !grid.Slider && !grid.DropDown &&
                 grid.Answers.Count > 1;
        }

        /// <summary>
        /// Writes nothing, so an info question gets no input element from this method.
        /// </summary>
        public static void Render(this InfoQuestion info, IndentedTextWriter w)
        {
        }
        
        /// <summary>
        /// Writes only a hidden field, named and id'd by QuestionId, with no value attribute, one
        /// level deeper than the caller.
        /// </summary>
        public static void Render(this GeolocationQuestion geo, IndentedTextWriter w)
        {
            w.Indent += 1;
            w.WriteLine("<input type=\"hidden\" name=\"{0}\" id=\"{0}\" />", geo.QuestionId);
            w.Indent -= 1;
        }

        /// <summary>
        /// Uses the question's own Rows, so Rows of 1 gives a single input and a larger value gives
        /// a textarea. See RenderOpen for how rows and cols are normalized.
        /// </summary>
        public static void Render(this OpenQuestion open, IndentedTextWriter w)
        {
            RenderOpen(w, open.Value, "text", open.Rows, open.Cols, open.Key, open.ReadOnly, open.MaxLength, null);
        }
        
        /// <summary>
        /// Needs both interfaces. A question that implements ISlider with Slider set but is not an
        /// INumericQuestion gives false.
        /// </summary>
        public static bool IsNumericSlider(this Question question)
        {
            return question is INumericQuestion && (question as ISlider) != null && (question as ISlider).Slider;
        }

        public static void Render(this NumericQuestion numeric, IndentedTextWriter w)
        {
            // The slider block is written in addition to the numeric input below, not instead of
            // it.
            if (numeric.IsNumericSlider())
            {
                // A null Value becomes an empty label, so EncodeValue never gets null here.
                RenderNumericSlider(w, numeric.Value ?? string.Empty);
            }

            // Values outside 0..20 are written back to the question as 50, which RenderOpen treats
            // as full width. For example, Cols 30 becomes 50 and the input gets the "fluid" class
            // with no size attribute. Cols 0 passes this check but is turned into 50 inside
            // RenderOpen.
            if (numeric.Cols < 0 || numeric.Cols > 20)
            {
                numeric.Cols = 50;
            }

            // Rows is fixed at 1, so this is always a single input. A Scale above zero passes step
            // "any", letting the browser accept decimals. Otherwise a null step leaves the step
            // attribute out.
            RenderOpen(w, numeric.Value, "number", 1, numeric.Cols, numeric.Key, numeric.ReadOnly, numeric.MaxLength, null, numeric.Scale > 0 ? "any" : null);
        }

        public static void Render(this PasswordQuestion password, IndentedTextWriter w)
        {
            // Passes an empty value on purpose, so a stored password is never written into the
            // page. RenderOpen omits the value attribute for empty strings.
            RenderOpen(w, string.Empty, "password", 1, password.Cols, password.Key, password.ReadOnly, password.MaxLength, null);
        }

        /// <summary>
        /// Same as the full overload with an empty step, which means no step attribute is written.
        /// </summary>
        public static void RenderOpen(IndentedTextWriter w, string value, string type, int rows, int cols, string key, bool readOnly, int? maxLength, List<string> classNames)
        {
            RenderOpen(w, value, type, rows, cols, key, readOnly, maxLength, classNames, "");
        }

        /// <summary>
        /// Chooses between a textarea and a single-line input from the row count, then normalizes
        /// sizes. A cols value of 50 means full width: it adds the "fluid" class and leaves out
        /// cols or size.
        /// </summary>
        public static void RenderOpen(IndentedTextWriter w, string value, string type, int rows, int cols, string key, bool readOnly, int? maxLength, List<string> classNames, string step)
        {
            // Zero or negative rows fall back to 5, which also turns the field into a textarea.
            // For example, rows 0 becomes 5 and isMulti is true.
            if (rows < 1) rows = 5;
            // isMulti is decided before the cap below, so capping never changes which element is
            // written.
            bool isMulti = rows > 1;
            // Textarea height is capped at 5. For example, rows 8 becomes 5.
            if (rows > 1 && rows > 5) rows = 5;
            // Out-of-range widths collapse to the full-width value. For example, cols 0 or 80 both
            // become 50.
            if (cols < 1 || cols > 50) cols = 50;

            if (cols == 50)
            {
                // When the caller passed a list, "fluid" is inserted into that same list, so the
                // caller's list is changed in place.
                classNames = classNames ?? new List<string>();
                classNames.Insert(0, "fluid");
            }

            // A class attribute is written only when at least one name is present. For example,
            // ["fluid","other-input"] becomes class="fluid other-input".
            string sClass = (classNames != null && classNames.Count > 0) ? " class=\"" + String.Join(" ", classNames.ToArray()) + "\"" : String.Empty;

            w.Indent++;
            if (isMulti)
            {

                // The value is HTML-encoded as element content. No cols attribute is written at
                // full width.
                w.WriteLine("<textarea id=\"{0}\" name=\"{0}\"{1} rows=\"{2}\"{3}{4}>{5}</textarea>", key, (readOnly ? "readonly=\"readonly\" disabled=\"disabled\"" : String.Empty), rows, (cols == 50 ? String.Empty : " cols=\"" + cols + "\""), sClass, EncodeValue(value));
            }
            else
            {
                // Each optional attribute appears only when it has content: value when non-empty,
                // maxlength when given, size when cols is not 50, step when non-empty. For
                // example, value "7", type "number", cols 10 and step "any" give value="7"
                // size="10" step="any".
                w.WriteLine("<input id=\"{0}\" name=\"{0}\" type=\"{1}\"{2}{3}{4}{5}{6}{7} />", key, type, (String.IsNullOrEmpty(value) ? String.Empty : " value=\"" + EncodeValue(value) + "\""), (maxLength == null ? "" : " maxlength=\"" + maxLength.Value + "\""), (readOnly ? " readonly=\"readonly\" disabled=\"disabled\"" : String.Empty), (cols == 50 ? String.Empty : " size=\"" + cols + "\""), sClass, (string.IsNullOrEmpty(step) ? string.Empty : " step=\"" + step + "\""));
            }
            w.Indent--;
        }

        /// <summary>
        /// Null and empty strings come back unchanged, so callers can still receive null. The
        /// ranking renderer adds ?? String.Empty for this reason.
        /// </summary>
        private static string EncodeValue(string value)
        {
            return string.IsNullOrEmpty(value) ? value : HttpUtil.HtmlEncode(value);
        }

        /// <summary>
        /// Writes a wrapper holding three date-part fields in the page culture's order, then a
        /// hidden input under date.Key that carries the raw value. The visible parts have ids but
        /// no name attributes. Under HTML form rules, only the hidden field is submitted.
        /// </summary>
        public static void Render(this DateQuestion date, IndentedTextWriter w, Page currentPage)
        {
            w.Indent += 1;
            w.WriteLine("<div class=\"date-question\">");

            // MinValue is only a placeholder. Every field checks dateOk before using selectedDate.
            var selectedDate = DateTime.MinValue;
            var dateString = date.Value;

            CultureInfo currentInfo = null;
            bool dateOk = false;

            // CreateSpecificCulture throws for an unknown culture name. The empty catch then
            // leaves currentInfo null and dateOk false, so the month and day selects get no
            // options and the year stays blank.
            try
            {
                currentInfo = CultureInfo.CreateSpecificCulture(currentPage.Culture);

                if (!String.IsNullOrEmpty(dateString))
                {
                    // Parses with the page culture, so a string like "03/04/2020" is read in that
                    // culture's day/month order.
                    dateOk = DateTime.TryParse(dateString, currentInfo, DateTimeStyles.None, out selectedDate);
                }
            }
            catch { } // Exception when specific culture doesn't exist, then it have own culture.

            w.Indent++;
            RenderDateFields(date, w, selectedDate, currentInfo, dateOk);
            w.WriteLine("<div></div>");
            w.Indent--;

            // The hidden field keeps the original string, HTML-encoded, not a reformatted date. It
            // also copies the read-only state.
            w.WriteLine(
                "<input type=\"hidden\" id=\"{0}\" name=\"{0}\" value=\"{1}\"{2} />",
                date.Key, EncodeValue(dateString), (date.ReadOnly ? " readonly=\"readonly\" disabled=\"disabled\"" : String.Empty));
            
            w.WriteLine("</div>");
            w.Indent -= 1;
        }

        /// <summary>
        /// When the HtmlEncode setting is on, the text is returned unchanged. Otherwise it is
        /// HTML-decoded. Used both as an extension and as a plain call throughout.
        /// </summary>
        public static string HtmlDecodeIfNeeded(this string str)
        {
            return LormeniaCfgSettings.HtmlEncode ? str : HttpUtil.HtmlDecode(str);
        }

        /// <summary>
        /// Defaults to month, day, year. When the culture's short date pattern gives a clear order,
        /// each slot is replaced so the fields follow that order.
        /// </summary>
        private static void RenderDateFields(DateQuestion date, IndentedTextWriter w, DateTime selectedDate, CultureInfo currentInfo, bool dateOk)
        {
            var actions = new List<Action<DateQuestion, IndentedTextWriter, DateTime, CultureInfo, bool>>
                              {
                                  RenderMonth,
                                  RenderDay,
                                  RenderYear
                              };

            if (currentInfo != null)
            {
                // Splits the pattern on the culture's own separator. For example, "dd.MM.yyyy"
                // with "." gives ["dd","MM","yyyy"].
                var datePattern = currentInfo.DateTimeFormat.ShortDatePattern.Split(new[] { currentInfo.DateTimeFormat.DateSeparator }, StringSplitOptions.None).ToList();

                // Only patterns with exactly three parts are used. Any other shape keeps the
                // default order.
                if (datePattern.Count == 3)
                {
                    // Each position is the index of the first part containing that letter,
                    // ignoring case. When no part matches, Find returns null and IndexOf gives -1.
                    // For ["dd","MM","yyyy"]: year 2, month 1, day 0.
                    var yearPos = datePattern.IndexOf(datePattern.Find(p => p.ToLowerInvariant().IndexOf("y", StringComparison.Ordinal) > -1));
                    var monthPos = datePattern.IndexOf(datePattern.Find(p => p.ToLowerInvariant().IndexOf("m", StringComparison.Ordinal) > -1));
                    var dayPos = datePattern.IndexOf(datePattern.Find(p => p.ToLowerInvariant().IndexOf("d", StringComparison.Ordinal) > -1));

                    var uniquePositions = new List<int> { yearPos, monthPos, dayPos };

                    // All three must be found at different positions, or the default order stays.
                    // In the example above, the actions become Day, Month, Year.
                    if (yearPos > -1 && monthPos > -1 && dayPos > -1 && uniquePositions.Distinct().Count() == 3)
                    {
                        actions[yearPos] = RenderYear;
                        actions[monthPos] = RenderMonth;
                        actions[dayPos] = RenderDay;
                    }
                }
            }

            actions.ForEach(a => a.Invoke(date, w, selectedDate, currentInfo, dateOk));
        }

        /// <summary>
        /// The year field shows the parsed year in the culture's number format only when parsing
        /// succeeded.
        /// </summary>
        private static void RenderYear(DateQuestion date, IndentedTextWriter w, DateTime selectedDate, CultureInfo currentInfo, bool dateOk)
        {
            w.WriteLine(
                "<input id=\"{0}_year\" maxlength=\"4\" type=\"number\" value=\"{1}\"{2} />",
                date.QuestionId, dateOk ? selectedDate.Year.ToString(currentInfo) : string.Empty, date.ReadOnly ? " readonly=\"readonly\" disabled=\"disabled\"" : string.Empty);
        }

        /// <summary>
        /// Month select; its options come from RenderMonths.
        /// </summary>
        private static void RenderMonth(DateQuestion date, IndentedTextWriter w, DateTime selectedDate, CultureInfo currentInfo, bool dateOk)
        {
            w.WriteLine("<select id=\"{0}_month\"{1}>", date.QuestionId, date.ReadOnly ? " readonly=\"readonly\" disabled=\"disabled\"" : string.Empty);
            RenderMonths(w, currentInfo, selectedDate, dateOk);
            w.WriteLine("</select>");
        }

        private static void RenderDay(DateQuestion date, IndentedTextWriter w, DateTime selectedDate, CultureInfo currentInfo, bool dateOk)
        {
            w.WriteLine("<select id=\"{0}_day\"{1}>", date.QuestionId, date.ReadOnly ? " readonly=\"readonly\" disabled=\"disabled\"" : string.Empty);
            RenderDays(w, currentInfo, selectedDate, dateOk);
            w.WriteLine("</select>");
        }

        /// <summary>
        /// Writes an empty option first, then one option per non-empty month name. Values are
        /// zero-based: January is 0. The selection compares i + 1 with the parsed Month, so March
        /// (Month 3) selects i = 2.
        /// </summary>
        private static void RenderMonths(IndentedTextWriter w, CultureInfo currentInfo, DateTime selectedDate, bool dateOk)
        {
            if (currentInfo != null)
            {
                int i = 0;

                w.Indent++;
                w.WriteLine("<option></option>");

                // .NET MonthNames has a 13th entry that is empty in 12-month calendars. Skipping
                // empty names keeps i counting only real months.
                foreach (string name in currentInfo.DateTimeFormat.MonthNames)
                {
                    if (!String.IsNullOrEmpty(name))
                    {
                        w.WriteLine(
                            "<option value=\"{0}\"{1}>{2}</option>",
                            i, dateOk ? ((i + 1) == selectedDate.Month) ? " selected=\"selected\"" : String.Empty : string.Empty, name);
                        i++;
                    }
                }

                w.Indent--;
            }
        }

        /// <summary>
        /// Always lists days 1 to 31 whatever the month. Unlike months, these values are one-based
        /// and match DateTime.Day directly.
        /// </summary>
        private static void RenderDays(IndentedTextWriter w, CultureInfo currentInfo, DateTime selectedDate, bool dateOk)
        {
            if (currentInfo != null)
            {
                w.Indent++;
                w.WriteLine("<option></option>");

                for (int i = 1; i < 32; i++)
                {
                    w.WriteLine("<option value=\"{0}\"{1}>{0}</option>",
                                i, dateOk ? (i == selectedDate.Day) ? " selected=\"selected\"" : String.Empty : string.Empty);
                }

                w.Indent--;
            }
        }

        /// <summary>
        /// Three layouts chosen by flags. DropDown is checked first, so it wins over Slider; radios
        /// are the fallback.
        /// </summary>
        public static void Render(this SingleQuestion single, IndentedTextWriter w, TouchRenderingContext context)
        {
            w.Indent += 1;

            if (single.DropDown)
            {
                // The select is named by QuestionId, while the radio layout names its inputs by
                // Key.
                w.WriteLine("<select name=\"{0}\" id=\"{0}\" class=\"single-dropdown\"{1}>", single.QuestionId, (single.ReadOnly ? " readonly=\"readonly\" disabled=\"disabled\"" : string.Empty));
                // The leading option has an empty value, so leaving the prompt selected posts an
                // empty answer.
                w.WriteLine("<option value=\"\">{0}</option>", single.DropDownSelectPrompt);
                // The "option" type makes header answers open optgroup elements.
                // RenderAnswerGroupEnd closes them.
                RenderAnswersWithHeaders(w, single, "option", context, (writer, question, answer, extraClasses, renderingHelper) =>
                        {
                            w.WriteLine("<option class=\"{2}\"" + (answer.Selected ? " selected=\"selected\"" : string.Empty) + " value=\"{0}\">{1}</option>", answer.Code, HtmlDecodeIfNeeded(answer.Text), extraClasses);
                        });
                w.WriteLine("</select>");
            }
            else if (single.Slider)
            {
                // Strips HTML from the answers' Text on the question itself before the slider
                // labels are written.
                RemoveHtmlFromLabels(single);
                RenderSingleSlider(single, w, context);
            }
            else
            {
                RenderSingleRadios(w, single, context);
            }
            w.Indent--;
        }

        /// <summary>
        /// Writes a label for the current choice, a loader, a container, a two-row table with two
        /// empty cells per answer, end labels from the first and last answers, any other boxes, and
        /// a hidden field holding the chosen code.
        /// </summary>
        private static void RenderSingleSlider(SingleQuestion single, IndentedTextWriter w, TouchRenderingContext context)
        {
            // Takes the first selected answer. With none selected, both the label and the hidden
            // value are empty.
            var selectedAnswer = single.Answers.Find(answer => answer.Selected);

            w.WriteLine("<div class='slider'>");
            w.Indent++;
            RenderSliderLabel(w, selectedAnswer != null ? selectedAnswer.Text : string.Empty, null);
            RenderSliderLoader(w);
            w.WriteLine("<div class='slider-container'></div>");
            w.WriteLine("<table cellpadding='0' cellspacing='0'>");
            w.Indent++;

            // Two rows of cells sized by the answer count. For example, 5 answers give 2 rows of
            // 10 cells.
            for (int x = 0; x < 2; x++)
            {
                w.WriteLine("<tr>");
                w.Indent++;

                single.Answers.ForEach(answer =>
                {
                    w.WriteLine("<td>&nbsp;</td>");
                    w.WriteLine("<td>&nbsp;</td>");
                });

                w.Indent--;
                w.WriteLine("</tr>");
            }

            w.Indent--;
            w.WriteLine("</table>");
            w.WriteLine("<div class='slider-labels'>");
            w.Indent++;
            // Expects at least one answer: First() and Last() throw InvalidOperationException on
            // an empty list.
            w.WriteLine("<div>{0}</div>", single.Answers.First().Text);
            w.WriteLine("<div>{0}</div>", single.Answers.Last().Text);
            w.WriteLine("<span></span>");
            w.Indent--;
            w.WriteLine("</div>");

            // Other boxes for the slider go in their own list after the labels.
            var others = single.Answers.FindAll(answer => answer.Other != null);

            if (others.Any())
            {
                w.WriteLine("<ul class='single-slider-others'>");
                w.Indent++;

                others.ForEach(answer => RenderOther(w, single, answer, context));

                w.Indent--;
                w.WriteLine("</ul>");
            }
            // The hidden field is named by QuestionId. Inside a grid, this is the row-level id set
            // by the grid renderer.
            w.WriteLine("<input type='hidden' name='{0}' id='{0}' value='{1}' />", single.QuestionId, selectedAnswer != null ? selectedAnswer.Code : string.Empty);
            w.Indent--;
            w.WriteLine("</div>");
        }

        /// <summary>
        /// Changes each non-empty answer Text in place, so later uses of the question see the
        /// stripped text.
        /// </summary>
        private static void RemoveHtmlFromLabels(SingleQuestion single)
        {
            single.Answers.ForEach(answer =>
            {
                if (!String.IsNullOrEmpty(answer.Text))
                {
                    answer.Text = RemoveHtml(answer.Text);
                }
            });
        }

        /// <summary>
        /// Decodes first when the setting calls for it, then strips markup.
        /// </summary>
        private static string RemoveHtml(string text)
        {
            return StringLib.RemoveHtml(HtmlDecodeIfNeeded(text));
        }

        /// <summary>
        /// Walks the grid's answer rows. Header rows open or close group wrappers. Every other row
        /// gets a label and a synthetic SingleQuestion built from the scales, rendered as star
        /// rating, grid bars, slider or single question.
        /// </summary>
        public static void Render(this GridQuestion grid, IndentedTextWriter w, TouchRenderingContext context)
        {
            // For a SplitGridQuestion, header answers are not treated as groups, each row with
            // HasHeader gets its own wrapper from splitGrid.Header, and row ids are not suffixed.
            var splitGrid = grid as SplitGridQuestion;
            var isSplitGrid = splitGrid != null;
            var headerText = string.Empty;
            var previousAnswerIsInGroup = false;
            var needsHeaderEnd = false;

            w.Indent++;

            grid.Answers.ForEach(answer =>
            {
                // Tracks group boundaries. For example, non-split rows [H, a, b, c], with a and b
                // having HasHeader and H not: H opens a group, a and b stay inside, and c closes
                // it because the previous row was in a group and c is not. In a split grid
                // previousAnswerIsInGroup is always false, so nothing is closed here.
                var isGroup = !isSplitGrid && answer is HeaderAnswer;
                var lastGroupIsEnded = (!isSplitGrid && previousAnswerIsInGroup && isGroup) || (previousAnswerIsInGroup && !answer.HasHeader);
                var isNewSplitGroup = answer.HasHeader && isSplitGrid;
                previousAnswerIsInGroup = !isSplitGrid && answer.HasHeader;

                // Closes the wrapper opened by the earlier header before anything for this row is
                // written.
                if (lastGroupIsEnded)
                {
                    needsHeaderEnd = false;
                    RenderGridAnswerGroupEnd(w);
                }
                // Opens a wrapper. In split grids the text comes from the grid-wide Header, and
                // the wrapper is closed right after the row (see below).
                if (isGroup || isNewSplitGroup)
                {
                    needsHeaderEnd = true;
                    headerText = isSplitGrid ? splitGrid.Header.Text : answer.Text;

                    RenderGridAnswerGroupStart(w, headerText);
                }
                // Non-split header rows stop here. All other rows, and every row of a split grid,
                // get a label and a control.
                if (!isGroup || isSplitGrid)
                {
                    // The label id is QuestionId_Code_serie. SetOtherClass may add a class that
                    // links it to a 3D-grid other input.
                    w.WriteLine("<div class=\"listheader grid-answer-label{2}\" id=\"{0}\">{1}</div>", grid.QuestionId + "_" + answer.Code + "_serie", HtmlDecodeIfNeeded(answer.Text), SetOtherClass(context, answer, false));

                    
                    // The row's stored value is matched against each scale code to decide which
                    // synthetic answer is selected.
                    string selectedValue = answer.Value;
                    string questionId = grid.QuestionId;
                    // Non-split rows get their own field id. For example, grid "Q1", row code "3"
                    // gives "Q1_3". Split grids keep the grid's QuestionId.
                    if (!isSplitGrid)
                    {
                        questionId = questionId + "_" + answer.Code;
                    }

                    // The synthetic question copies the grid's display flags. Key equals
                    // QuestionId, so the row's posted name follows that id.
                    var single = new SingleQuestion()
                                     {
                                         QuestionId = questionId,
                                         Key = questionId,
                                         QuestionType = QuestionType.Single,
                                         Slider = grid.Slider,
                                         DropDownSelectPrompt = grid.DropDownSelectPrompt,
                                         DropDown = grid.DropDown,
                                         ReadOnly = grid.ReadOnly,
                                         UseImagesInAnswers = grid.UseImagesInAnswers
                            ,
                                         AnswerImagesSettings = grid.AnswerImagesSettings
                                     };

                    // Scales become answers in scale order, so answer i matches scale i.
                    // RenderGridBars relies on this to look up scale data by index.
                    grid.Scales.ForEach(scale =>
                    {
                        // In slider mode, scale texts on the grid's shared scale objects are
                        // stripped in place, so later rows see the already-stripped text.
                        if (grid.Slider && !string.IsNullOrEmpty(scale.Text))
                        {
                            scale.Text = RemoveHtml(scale.Text);
                        }

                        // A HeaderScale becomes a HeaderAnswer, so RenderAnswersWithHeaders turns
                        // it into a group heading, an optgroup or a heading list item.
                        if (scale is HeaderScale)
                        {
                            TransformScale<HeaderAnswer>(single, scale, selectedValue);
                        }
                        else
                        {
                            TransformScale<Answer>(single, scale, selectedValue);
                        }
                    });

                    w.WriteLine("<div id=\"{0}\" class=\"grid-single{1}\">", single.QuestionId + "_container", (answer.Other != null ? " other" : String.Empty));
                    
                    // Star rating is checked before grid bars, then slider. Otherwise the single
                    // question's own Render picks dropdown or radios.
                    if (grid.StarRating)
                    {
                        RenderGridBars(single, w, context, grid.Scales, true, grid.GridBarsExcludeNonWeighted);
                    }
                    else if (grid.GridBars)
                    {
                        RenderGridBars(single, w, context, grid.Scales, false, grid.GridBarsExcludeNonWeighted);
                    }
                    else if (grid.Slider)
                    {
                        RenderSingleSlider(single, w, context);
                    }
                    else
                    {
                        single.Render(w, context);
                    }
                    
                    w.Indent++;
                    // The row's own other box comes after its control. It is a div because the
                    // question is a grid.
                    RenderOther(w, grid, answer, context);
                    w.Indent--;

                    w.WriteLine("</div>");

                    if (isNewSplitGroup)
                    {
                        needsHeaderEnd = false;
                        RenderGridAnswerGroupEnd(w);
                    }
                }
            });

            // Closes a group that was still open when the rows ran out.
            if (needsHeaderEnd)
            {
                RenderGridAnswerGroupEnd(w);
            }


            w.Indent--;
        }

        /// <summary>
        /// Copies code, text, header flag and images from the scale into a new answer of type T.
        /// The answer is selected when its code equals the row's value.
        /// </summary>
        private static void TransformScale<T>(SingleQuestion single, Scale scale, string selectedValue) where T : Answer, new()
        {
            var answers = single.Answers;

            var answerToAdd = new T
            { Code = scale.Code, Text = scale.Text, Selected = selectedValue == scale.Code, HasHeader = scale.HasHeader,
                DefaultImage = scale.DefaultImage, HoverImage = scale.HoverImage, SelectedImage = scale.SelectedImage};

            answers.Add(answerToAdd);
        }

        /// <summary>
        /// Appends the star-rating class only in star mode. For example, ("gb-wrapper", "star",
        /// true) gives "gb-wrapper star".
        /// </summary>
        private static string getGridBarClass(string gridBarClass, string starRatingClass, bool isStarRating)
        {
            if (isStarRating)
            {
                gridBarClass += " " + starRatingClass;
            }

            return gridBarClass;
        }

        /// <summary>
        /// Empty when not selected. When selected in star mode it gives " gb-selected
        /// star-selected".
        /// </summary>
        private static string GetExtraGridBarClass(bool isSelected, bool isStarRating)
        {
            return isSelected ? getGridBarClass(" gb-selected", "star-selected", isStarRating) : string.Empty;
        }

        /// <summary>
        /// Writes one wrapper per answer. extraClass starts filled when any answer is selected and
        /// is cleared after the selected one passes. So every bar up to and including the selected
        /// one gets the selected classes. For example, 5 bars with the third selected marks bars 1
        /// to 3.
        /// </summary>
        private static void RenderGridBars(SingleQuestion single, IndentedTextWriter w, TouchRenderingContext context, List<Scale> scales, bool isStarRating, bool excludeNonWeighted)
        {
            var selectedAnswer = single.Answers.Find(answer => answer.Selected);
           
            var selectedAnswerIsWeighted = false;

            if (selectedAnswer != null)
            {
                // The selected answer's index is used to read the matching scale, which relies on
                // answers and scales having the same order.
                var idx = single.Answers.IndexOf(selectedAnswer);
                selectedAnswerIsWeighted = scales[idx].IsWeighted;
            }

            var extraClass = GetExtraGridBarClass(selectedAnswer != null, isStarRating);

            var numOfAnswers = single.Answers.Count();
            var idx2 = 0;
            var scaleLabels = new string[numOfAnswers];

            w.WriteLine("<div class='{0}{1}'>", getGridBarClass("grid-bars", "star-rating", isStarRating), (excludeNonWeighted ? " gb-exclude-non-weighted" : ""));
            w.Indent++;
            
            single.Answers.ForEach(answer =>
            {
                var scale = scales[idx2];

                // When non-weighted answers are excluded and the chosen one is non-weighted, only
                // that bar is marked, not the bars before it.
                if (selectedAnswer != null && excludeNonWeighted && !selectedAnswerIsWeighted)
                {
                    extraClass = GetExtraGridBarClass(answer.Selected, isStarRating);
                }

                // Text like "1 - Poor" is split at the first " - ". The bar keeps "1" (answer.Text
                // is changed) and "Poor" is stored as its scale label.
                if (answer.Text != null && answer.Text.Contains(" - ")) 
                {
                    string txt = answer.Text ?? string.Empty;
                    int pos = txt.IndexOf(" - ", StringComparison.OrdinalIgnoreCase);
                    answer.Text = txt.Substring(0, pos);
                    scaleLabels[idx2] = HttpUtil.HtmlDecode(txt.Substring(pos + " - ".Length));
                }
                

                // Data attributes carry code, index, the encoded background color and the
                // weighting flag in lower case ("true" or "false") for client-side use.
                w.WriteLine("<div class='{0}{1}' data-code='{2}' data-index='{3}' data-bgcolor='{4}' data-isweighted='{5}' >", getGridBarClass("gb-wrapper", "star", isStarRating), extraClass, answer.Code, idx2, HttpUtil.HtmlEncode(scale.BgColor), scale.IsWeighted.ToString(CultureInfo.InvariantCulture).ToLower());
                w.Indent++;
                w.WriteLine("<div class='{0}'></div>", getGridBarClass("gb-cell", "star-rating-cell", isStarRating));
                w.WriteLine("<div class='{0}'>{1}</div>", getGridBarClass("gb-scale", "star-rating-scale star-rating-label", isStarRating), HttpUtil.HtmlDecode(answer.Text));
                // In exclude mode each bar carries its own label. Otherwise labels are gathered
                // below.
                if (excludeNonWeighted)
                {
                    w.WriteLine("<div class='gb-scale-label'>{0}</div>", scaleLabels[idx2]);
                }
                w.Indent--;
                w.WriteLine("</div>");

                if (answer.Selected)
                {
                    extraClass = string.Empty;
                }
                idx2++;
            });

            w.Indent--;
            w.WriteLine("</div>");

            // Without exclude mode, labels are shown only for the first and last bars, and only
            // when any label exists. For example, ["Poor", null, null, "Great"] gives two label
            // divs.
            if (!excludeNonWeighted)
            {
                if (scaleLabels.Any(s => !string.IsNullOrEmpty(s)))
                {
                    w.WriteLine("<div class='{0}'>", getGridBarClass("gb-scale-labels", "star-rating-labels", isStarRating));
                    w.Indent++;
                    idx2 = 0;

                    single.Answers.ForEach(answer =>
                    {
                        var cssClass = getGridBarClass("gb-scale-label", "star-scale-label", isStarRating);

                        // With a single answer, index 0 is both first and last but gets only the
                        // first-label class.
                        if (idx2 == 0)
                        {
                            cssClass += " star-rating-first-label";
                        }
                        else if (idx2 == numOfAnswers - 1)
                        {
                            cssClass += " star-rating-last-label";
                        }

                        if (idx2 == 0 || idx2 == numOfAnswers - 1)
                        {
                            w.WriteLine("<div class='{0}'>{1}</div>", cssClass, scaleLabels[idx2]);
                        }

                        idx2++;
                    });

                    w.WriteLine("<span></span>");
                    w.Indent--;
                    w.WriteLine("</div>");
                }
            }

            var others = single.Answers.FindAll(answer => answer.Other != null);

            if (others.Any())
            {
                w.WriteLine("<ul class='{0}'>", getGridBarClass("gb-others", "star-rating-others", isStarRating));
                w.Indent++;
                others.ForEach(answer => RenderOther(w, single, answer, context));
                w.Indent--;
                w.WriteLine("</ul>");
            }

            // The hidden field carries the chosen scale code, or an empty string when nothing is
            // selected.
            w.WriteLine("<input type='hidden' name='{0}' id='{0}' value='{1}' />", single.QuestionId, selectedAnswer != null ? selectedAnswer.Code : string.Empty);
      }

        /// <summary>
        /// Returns a class only for answers the context lists among 3D-grid other answers that have
        /// no Other of their own. The name joins the grid id and the answer code; for example, grid
        /// "G7" and code "2" give "other-3dgrid-labelG72". Depending on the flag, the result is a
        /// full class attribute or a space-prefixed fragment.
        /// </summary>
        private static string SetOtherClass(TouchRenderingContext context, Answer answer, bool withClassAttribute)
        {
            var classNameValue =
                context.OtherAnswersIn3DGrid.Contains(answer) && answer.Other == null
                    ? String.Format("other-3dgrid-label{0}{1}", context.CurrentGrid3DId, answer.Code)
                    : String.Empty;

            if (!string.IsNullOrEmpty(classNameValue))
            {
                classNameValue = withClassAttribute ? " class=\"" + classNameValue + "\"" : " " + classNameValue;
            }

            return classNameValue;
        }

        /// <summary>
        /// True when any answer has an Other box or is exclusive. It decides whether the searchable
        /// layout writes its others/exclusives block.
        /// </summary>
        public static bool HasOtherOrExclusive(this SearchableMultiQuestion searchable)
        {
            return searchable.Answers.Exists(a => a.Other != null || a.Exclusive);
        }

        /// <summary>
        /// Wraps the image with a checkmark element. Used when only a default image exists.
        /// </summary>
        public static void showImageInAnswer(IndentedTextWriter w, Answer answer, bool hasSelectedImage)
        {
            w.WriteLine("<div class=\"lormenia-iia-wrapper\">");
            w.Indent++;

            w.WriteLine("<div class=\"lormenia-iia-checkmark\"></div>");
            w.WriteLine("<div class=\"lormenia-iia-image-wrapper\">");
            w.Indent++;

            showImage(w, answer, hasSelectedImage);

            w.Indent--;
            w.WriteLine("</div>");
            w.Indent--;
            w.WriteLine("</div>");
        }

        /// <summary>
        /// With a selected image, src shows the image for the current state and both URLs go into
        /// data attributes so the page can swap them.
        /// </summary>
        public static void showImage(IndentedTextWriter w, Answer answer, bool hasSelectedImage)
        {
            if (hasSelectedImage)
            {
                w.WriteLine("<img src=\"{0}\" data-default-image=\"{1}\" data-selected-image=\"{2}\"/>",
                    answer.Selected ? answer.SelectedImage : answer.DefaultImage,
                    answer.DefaultImage, answer.SelectedImage);
            }
            else
            {
                w.WriteLine("<img src=\"{0}\"/>", answer.DefaultImage);
            }
        }

        /// <summary>
        /// Writes a radio list. Every radio shares single.Key as its name and has id Key_Code. Each
        /// answer's other box follows as a sibling item.
        /// </summary>
        public static void RenderSingleRadios(IndentedTextWriter w, SingleQuestion single, TouchRenderingContext context)
        {
            w.WriteLine("<ul class=\"answerlist\">");
            w.Indent++;
            RenderAnswersWithHeaders(w, single, "li", context, (writer, question, answer, extraClasses, renderingHelper) =>
                    {
                        var decodedText = HtmlDecodeIfNeeded(answer.Text);
                        var preparedKey = single.Key + "_" + answer.Code;

                        var hasDefaultImage = question.UseImagesInAnswers && !string.IsNullOrEmpty(answer.DefaultImage);
                        var hasSelectedImage = question.UseImagesInAnswers && !string.IsNullOrEmpty(answer.SelectedImage);

                        w.WriteLine("<li class=\"single-answer{0}{1}{2}{3}{4}\">", new object[]{(answer.Other != null ? " other" : String.Empty),
                       (answer.Selected ? " highlight" : String.Empty),
                       hasDefaultImage ? " has-answer-image" : string.Empty,
                       single.ReadOnly ? " answer-disabled" : string.Empty,
                       extraClasses});
                        w.Indent++;

                        w.WriteLine("<input type=\"radio\" name=\"{0}\" id=\"{1}\" value=\"{2}\"{3}{4} />", new object[]{single.Key,
                                preparedKey, answer.Code, (answer.Selected ? " checked=\"checked\"" : String.Empty),
                                single.ReadOnly ? " readonly=\"readonly\" disabled=\"disabled\"" : string.Empty});

                        // When answer images are on, the text label is replaced. A default image
                        // alone gets the checkmark wrapper. Default and selected images together
                        // give a bare image. A selected image without a default writes nothing.
                        if (!question.UseImagesInAnswers)
                        {
                            w.WriteLine("<label id=\"{0}_label\"{1}>{2}</label>", preparedKey, SetOtherClass(context, answer, true), decodedText);
                        }
                        else
                        {
                            if (hasDefaultImage && !hasSelectedImage)
                            {
                                showImageInAnswer(w, answer, hasSelectedImage);
                            }
                            else if (hasDefaultImage && hasSelectedImage)
                            {
                                showImage(w, answer, hasSelectedImage);
                            }
                        }

                        w.Indent--;
                        w.WriteLine("</li>");

                        RenderOther(w, single, answer, context);
                    });

            w.Indent--;
            w.WriteLine("</ul>");
        }

        /// <summary>
        /// Default other box content: a text field built by RenderOtherInput.
        /// </summary>
        private static void RenderOther(IndentedTextWriter w, QuestionWithAnswers question, Answer answer, TouchRenderingContext context)
        {
            RenderOther(w, question, answer, context, q => RenderOtherInput(w, answer, context));
        }

        /// <summary>
        /// Writes nothing for answers without Other. The box is a div in grids and an li elsewhere.
        /// It starts visible when the answer is selected or already has other text.
        /// </summary>
        private static void RenderOther(IndentedTextWriter w, QuestionWithAnswers question, Answer answer, TouchRenderingContext context, Action<Question> action)
        {
            if (answer.Other == null) return;

            var tagName = question is GridQuestion ? "div" : "li";
            var classes = String.Format("other-box {0}", (answer.Selected || !String.IsNullOrEmpty(answer.Other.Value)) ? "other-visible" : "other-hidden");

            w.WriteLine("<{0} id=\"{1}\" class=\"{2}\">", tagName, answer.Other.Key + "_c", classes);
            action.Invoke(question);
            w.WriteLine("</{0}>", tagName);
        }

        /// <summary>
        /// Auto-sum keeps the other text in a hidden field. The visible editing happens through the
        /// edit button written by RenderAutoSumOtherButton.
        /// </summary>
        private static void RenderOtherInputForAutoSum(IndentedTextWriter w, Answer answer)
        {
            var inputClasses = new List<string>() { "other-input" };

            if (answer.Other.Required)
            {
                inputClasses.Add("other-required");
            }

            var sClass = (inputClasses != null && inputClasses.Count > 0) ? " class=\"" + String.Join(" ", inputClasses.ToArray()) + "\"" : String.Empty;

            w.WriteLine(
                "<input type=\"hidden\" name=\"{0}\" id=\"{0}\" value=\"{1}\" {2} />",
                answer.Other.Key, EncodeValue(answer.Other.Value), sClass);
        }

        /// <summary>
        /// Builds the other text field. 3D-grid answers get the grid id and the answer code as
        /// separate classes so the page can link them to the label class from SetOtherClass.
        /// </summary>
        private static void RenderOtherInput(IndentedTextWriter w, Answer answer, TouchRenderingContext context)
        {
            var inputClasses = new List<string>() { "other-input" };

            if (answer.Other.Required)
            {
                inputClasses.Add("other-required");
            }

            if (context.OtherAnswersIn3DGrid.Contains(answer))
            {
                inputClasses.Add("other-3dgrid-input");
                inputClasses.Add(context.CurrentGrid3DId);
                inputClasses.Add(answer.Code);
            }

            // A width of 15 is mapped to 50, making the field full width. Other widths go through
            // RenderOpen's normalization. The field is never read-only and has no maxlength.
            RenderOpen(w, answer.Other.Value, "text", answer.Other.Rows, answer.Other.Cols == 15 ? 50 : answer.Other.Cols, answer.Other.Key, false, null, inputClasses);
        }

        /// <summary>
        /// Walks the answers, opening a group at each HeaderAnswer and closing it when the run of
        /// HasHeader answers ends. Each non-header answer goes to the callback. Only "option"
        /// groups need a closing tag; "li" headings are self-contained items.
        /// </summary>
        private static void RenderAnswersWithHeaders(IndentedTextWriter w, QuestionWithAnswers question, string type, TouchRenderingContext context, Action<IndentedTextWriter, QuestionWithAnswers, Answer, string, TouchRenderingContext> renderAnswer)
        {
            var previousAnswerIsInGroup = false;

            question.Answers.ForEach(answer =>
            {
                var isGroup = answer is HeaderAnswer;

                // For example, [H1, a, b, H2, c], with a, b and c having HasHeader: at H2 the
                // previous answer was in a group and H2 is a header, so the first optgroup closes
                // before the second opens.
                var lastGroupIsEnded = (previousAnswerIsInGroup && isGroup) || (previousAnswerIsInGroup && !answer.HasHeader);

                previousAnswerIsInGroup = answer.HasHeader;

                if (lastGroupIsEnded)
                {
                    RenderAnswerGroupEnd(w, type);
                }

                if (isGroup)
                {
                    RenderAnswerGroupStart(w, answer, type);
                }
                else
                {
                    var groupClass = string.Empty;
                    // List items get a within-group or not-within-group class. Dropdown options
                    // get none.
                    if (type == "li")
                    {
                        groupClass = answer.HasHeader
                                    ? " lormenia-within-group"
                                    : " lormenia-not-within-group";
                    }
                    renderAnswer(w, question, answer, groupClass, context);

                }
            });
        }

        private static void RenderAnswerGroupStart(IndentedTextWriter w, Answer answer, string type)
        {
            if (type == "li")
            {
                w.WriteLine("<li class='lormenia-group-heading'>{0}</li>", HtmlDecodeIfNeeded(answer.Text));
            }
            else if (type == "option")
            {
                // optgroup labels are attributes, so HTML is stripped from the heading text.
                w.WriteLine("<optgroup class='lormenia-group-heading' label='{0}'>", RemoveHtml(answer.Text));
            }
        }

        private static void RenderAnswerGroupEnd(IndentedTextWriter w, string type)
        {
            // li headings are single closed items, so only optgroups need a closing tag.
            if (type == "option")
            {
                w.WriteLine("</optgroup>");
            }
        }

        /// <summary>
        /// Opens a wrapper div that RenderGridAnswerGroupEnd must close.
        /// </summary>
        private static void RenderGridAnswerGroupStart(IndentedTextWriter w, string headerText)
        {
            w.WriteLine("<div class=\"lormenia-group-heading-wrapper\">");
            w.WriteLine("<div class=\"lormenia-group-heading\">{0}</div>", HtmlDecodeIfNeeded(headerText));
        }

        private static void RenderGridAnswerGroupEnd(IndentedTextWriter w)
        {
            w.WriteLine("</div>");
        }

        /// <summary>
        /// Renders a checkbox list. Exclusive answers get the "single-answer" class and the others
        /// "multi-answer".
        /// </summary>
        public static void Render(this MultiQuestion multi, IndentedTextWriter w, TouchRenderingContext context)
        {
            // With CaptureOrder, any answer holding a value is marked selected on the model before
            // rendering.
            if (multi.CaptureOrder)
            {
                multi.Answers.ForEach(a => { if (a.Value != null) a.Selected = true; });
            }


            w.Indent++;
            w.WriteLine("<ul class=\"answerlist multi-question\">");
            w.Indent++;

            RenderAnswersWithHeaders(w, multi, "li", context, (writer, question, answer, extraClasses, renderingHelper) =>
                    {
                        var decodedText = HtmlDecodeIfNeeded(answer.Text);
                        var hasDefaultImage = question.UseImagesInAnswers && !string.IsNullOrEmpty(answer.DefaultImage);
                        var hasSelectedImage = question.UseImagesInAnswers && !string.IsNullOrEmpty(answer.SelectedImage);

                        w.WriteLine("<li class=\"{0}{1}{2}{3}{4}{5}\">", answer.Exclusive ? "single-answer" : "multi-answer", answer.Other != null ? " other" : string.Empty, answer.Selected ? " highlight" : String.Empty,
                             hasDefaultImage ? " has-answer-image" : string.Empty,
                            multi.ReadOnly ? " answer-disabled" : string.Empty, extraClasses);
                        w.Indent++;

                        // Each checkbox is named and id'd by the answer's own Key and posts "1"
                        // when checked.
                        w.WriteLine("<input type=\"checkbox\" name=\"{0}\" id=\"{0}\" value=\"{1}\"{2}{3} />",
                            answer.Key, "1",
                            (answer.Selected ? " checked=\"checked\"" : String.Empty),
                            multi.ReadOnly ? " readonly=\"readonly\" disabled=\"disabled\"" : string.Empty);

                        if (!question.UseImagesInAnswers)
                        {
                            w.WriteLine("<label id=\"{0}_label\"{1}>{2}</label>", answer.Key, SetOtherClass(context, answer, true), decodedText);
                        }
                        else
                        {
                            if (hasDefaultImage && !hasSelectedImage)
                            {
                                showImageInAnswer(w, answer, hasSelectedImage);
                            }
                            else if (hasDefaultImage && hasSelectedImage)
                            {
                                showImage(w, answer, hasSelectedImage);
                            }
                        }

                        w.Indent--;
                        w.WriteLine("</li>");

                        // The callback's writer and renderingHelper are the w and context that
                        // were passed to RenderAnswersWithHeaders.
                        RenderOther(writer, question, answer, renderingHelper);
                    });

            w.Indent--;
            w.WriteLine("</ul>");
            w.Indent--;
        }

        /// <summary>
        /// Renders one labelled input per answer. In auto-sum mode the list starts hidden by inline
        /// style and gets top and bottom end items plus a totals footer.
        /// </summary>
        public static void Render(this OpenTextListQuestion multiOpen, IndentedTextWriter w, TouchRenderingContext context, string type)
        {
            // Auto-sum needs both the IMultiSum interface and its AutoSum flag.
            var isAutoSum = multiOpen is IMultiSum && (multiOpen as IMultiSum).AutoSum;

            var isNumericSlider = multiOpen.IsNumericSlider();

            w.Indent++;
            w.WriteLine("<ul class=\"{0}\"{1}>", isAutoSum ? "autosum" : "answerlist", isAutoSum ? " style=\"visibility:hidden\"" : string.Empty);
            w.Indent++;

            if (isAutoSum)
            {
                w.WriteLine("<li class=\"as-list-end as-list-end-top\"></li>");
            }

            RenderAnswersWithHeaders(w, multiOpen, "li", context, (writer, question, answer, extraClasses, renderingHelper) =>
                    {
                        // Builds the item classes from slider, auto-sum and other state; see
                        // SetOpenTextListItemCssClasses for an example.
                        extraClasses = SetOpenTextListItemCssClasses(isNumericSlider, isAutoSum, answer, extraClasses);

                        w.WriteLine("<li class=\"{0}{1}\">", isAutoSum ? "" : "multi-open-answer", extraClasses);

                        if (isAutoSum)
                        {
                            RenderAutoSumItemStart(w);
                        }

                        w.WriteLine("<label for=\"{0}\" id=\"{0}_label\"{1}>{2}</label>", answer.Key, SetOtherClass(context, answer, true), HtmlDecodeIfNeeded(answer.Text));
                        if (isAutoSum && answer.Other != null)
                        {
                            RenderAutoSumOtherButton(w, answer);
                        }
                        if (isNumericSlider)
                        {
                            RenderNumericSlider(w, answer.Value ?? string.Empty);
                        }
                        // Plain answers, and auto-sum answers with an Other, get the list input
                        // here. A non-auto-sum answer with an Other gets the other text field
                        // inside its item instead.
                        if (answer.Other == null || (isAutoSum && answer.Other != null))
                        {
                            RenderOpenTextListInput(multiOpen, w, type, answer);
                        }
                        else if (answer.Other != null && !isAutoSum)
                        {
                            RenderOtherInput(w, answer, context);
                        }

                        if (isAutoSum)
                        {
                            RenderAutoSumItemEnd(w, context, answer);
                        }

                        w.Write("</li>");

                        // For non-auto-sum answers that have an Other, the following box holds the
                        // answer's own value input, not the other text.
                        if (!isAutoSum)
                        {
                            RenderOther(w, multiOpen, answer, context, q => RenderOpenTextListInput(multiOpen, w, type, answer));
                        }
                    });

            if (isAutoSum)
            {
                RenderAutoSumValueFooter(multiOpen, w, multiOpen as IMultiSum, context);
            }

            w.Indent--;
            w.WriteLine("</ul>");
            w.Indent--;
        }

        /// <summary>
        /// Appends classes in a fixed order. For example, an other answer in an auto-sum slider
        /// list gives " other not-prompted numeric-slider as-item".
        /// </summary>
        private static string SetOpenTextListItemCssClasses(bool slider, bool autoSum, Answer answer, string extraClasses)
        {
            if (answer.Other != null)
            {
                extraClasses += " other";
                if (autoSum)
                {
                    extraClasses += " not-prompted";
                }
            }

            if (slider)
            {
                extraClasses += " numeric-slider";
            }

            if (autoSum)
            {
                extraClasses += " as-item";
            }

            return extraClasses;
        }

        /// <summary>
        /// Raises Indent; RenderAutoSumItemEnd lowers it again, so the two must be called in pairs.
        /// </summary>
        private static void RenderAutoSumItemStart(IndentedTextWriter w)
        {
            w.WriteLine("<div class=\"as-inverted-corner-top\"></div>");
            w.WriteLine("<div class=\"as-content\">");
            w.Indent++;
        }

        private static void RenderAutoSumOtherButton(IndentedTextWriter w, Answer answer)
        {
            // The answer text goes into a data attribute for the client-side edit prompt.
            w.WriteLine("<span class=\"as-other-edit\" data-editmessage=\"{0}\"><img src='/cf_clientutil/mobile/images/as-other-edit.png' /></span>", HtmlDecodeIfNeeded(answer.Text));
        }

        /// <summary>
        /// Closes the content div from RenderAutoSumItemStart, then adds the hidden other field
        /// when the answer has one.
        /// </summary>
        private static void RenderAutoSumItemEnd(IndentedTextWriter w, TouchRenderingContext context, Answer answer)
        {
            w.Indent--;
            w.WriteLine("</div>");
            w.WriteLine("<div class=\"as-inverted-corner-bottom\"></div>");

            if (answer.Other != null)
            {
                RenderOtherInputForAutoSum(w, answer);
            }
        }

        /// <summary>
        /// Writes the bottom end item and a total row. The user's running total starts at "0". A
        /// target value is added when MultiSumEqual is set.
        /// </summary>
        private static void RenderAutoSumValueFooter(OpenTextListQuestion multiOpen, IndentedTextWriter w, IMultiSum multiSum, TouchRenderingContext context)
        {
            w.WriteLine("<li class=\"as-list-end as-list-end-bottom\"></li>");
            w.WriteLine("<li class=\"as-total\">");
            w.Indent++;
            w.WriteLine("<div class=\"as-total-inner\">");
            w.Indent++;

            // Uses the question's own equals text when given, or else a localized resource in the
            // respondent's language.
            w.WriteLine("<label>{0}</label>", string.IsNullOrEmpty(multiSum.EqualsRepresentation) ? context.Kernel.GetResource("WI_AUTOSUM_EQUALS").get(context.Kernel.Respondent.LanguageId) : multiSum.EqualsRepresentation);
            w.WriteLine("<div class=\"as-total-value-wrapper\">");
            w.Indent++;
            w.WriteLine("<div class=\"as-total-value-user-wrapper\"><div class=\"as-total-prefix\">{0}</div><div class=\"as-total-value-user\">0</div><div class=\"as-total-suffix\">{1}</div></div>", HtmlDecodeIfNeeded(multiOpen.InputPrefix), HtmlDecodeIfNeeded(multiOpen.InputSuffix));

            // Without a required sum, only the running total is shown, with no divider or maximum.
            if (multiSum.MultiSumEqual.HasValue)
            {
                w.WriteLine("<div class=\"as-total-value-divider\">/</div>");
                w.WriteLine("<div class=\"as-total-value-max-wrapper\"><div class=\"as-total-prefix\">{0}</div><div class=\"as-total-value-max\">{2}</div><div class=\"as-total-suffix\">{1}</div></div>", HtmlDecodeIfNeeded(multiOpen.InputPrefix), HtmlDecodeIfNeeded(multiOpen.InputSuffix), multiSum.MultiSumEqual);
            }
            
            w.Indent--;
            w.WriteLine("</div>");
            w.Indent--;
            w.WriteLine("</div>");
            w.Indent--;
            w.WriteLine("</li>");
        }

        /// <summary>
        /// Writes the value input, wrapped with prefix and suffix elements when either is set or
        /// the list is an auto-sum numeric list.
        /// </summary>
        private static void RenderOpenTextListInput(OpenTextListQuestion multiOpen, IndentedTextWriter w, string type, Answer answer)
        {
            var decodedPrefix = HtmlDecodeIfNeeded(multiOpen.InputPrefix);
            var decodedSuffix = HtmlDecodeIfNeeded(multiOpen.InputSuffix);

            bool hasPrefixOrSuffix = !String.IsNullOrEmpty(multiOpen.InputPrefix) || !String.IsNullOrEmpty(multiOpen.InputSuffix) || (multiOpen is NumericListQuestion && (multiOpen as NumericListQuestion).AutoSum);

            if (hasPrefixOrSuffix)
            {
                w.WriteLine("<div class=\"pre-suf-input-wrapper\">");
                w.Indent++;
                if (!String.IsNullOrEmpty(multiOpen.InputPrefix))
                {
                    w.Write("<div class=\"input-prefix\">{0}</div>", decodedPrefix);
                }
            }

            // A width of 30 is mapped to 50, the full-width value. Step "any" is always passed and
            // only affects number inputs.
            RenderOpen(w, answer.Value, type, multiOpen.Rows,
                       multiOpen.Cols == 30 ? 50 : multiOpen.Cols,
                       answer.Key, multiOpen.ReadOnly, multiOpen.MaxLength, null, "any");

            if (hasPrefixOrSuffix)
            {
                if (!String.IsNullOrEmpty(multiOpen.InputSuffix))
                {
                    w.WriteLine("<div class=\"input-suffix\">{0}</div>", decodedSuffix);
                }
                w.Indent--;
                w.WriteLine("</div>");
            }
        }

        /// <summary>
        /// Writes the slider block for numeric sliders. The current value is HTML-encoded before it
        /// goes into the label.
        /// </summary>
        private static void RenderNumericSlider(IndentedTextWriter w, string answerText)
        {
            w.WriteLine("<div class='slider'>");
            w.Indent++;
            RenderSliderLoader(w);
            RenderSliderLabel(w, EncodeValue(answerText), " numeric-slider-label");
            w.Indent--;
            w.WriteLine("</div>");
        }

        /// <summary>
        /// The value is written as given; callers encode it when needed.
        /// </summary>
        private static void RenderSliderLabel(IndentedTextWriter w, string selectedValue, string extraClassName)
        {
            w.WriteLine("<div class='slider-current-label{0}'><span>{1}</span></div>", extraClassName ?? string.Empty, selectedValue);
        }

        private static void RenderSliderLoader(IndentedTextWriter w)
        {
            w.WriteLine("<div class='slider-loading'><img src='/cf_clientutil/images/indicator_small.gif' /></div>");
        }

        /// <summary>
        /// Forces single-line inputs and gives slider lists a width of 10, then renders as a list
        /// with type "number". Both settings are stored on the question.
        /// </summary>
        public static void Render(this NumericListQuestion multiNumeric, IndentedTextWriter w, TouchRenderingContext context)
        {
            multiNumeric.Rows = 1;

            if (multiNumeric.IsNumericSlider())
            {
                multiNumeric.Cols = 10;
            }

            multiNumeric.Render(w, context, "number");
        }

        /// <summary>
        /// Each answer gets a number input for its rank with its label. EncodeValue can return
        /// null, hence the ?? String.Empty.
        /// </summary>
        public static void Render(this RankingQuestion ranking, IndentedTextWriter w, TouchRenderingContext context)
        {
            w.Indent++;
            w.WriteLine("<ul class=\"answerlist\">");
            w.Indent++;
            RenderAnswersWithHeaders(w, ranking, "li", context, (writer, question, answer, extraClasses, renderingHelper) =>
                    {
                        w.WriteLine("<li class=\"ranking-answer{4}{5}{7}\"><input name=\"{0}\" id=\"{0}\" type=\"number\" value=\"{3}\"{6} /><span></span><label id=\"{0}_label\" for=\"{0}\"{1}>{2}</label><div></div><div></div></li>", answer.Key, SetOtherClass(context, answer, true), HtmlDecodeIfNeeded(answer.Text), EncodeValue(answer.Value) ?? String.Empty, answer.Other != null ? " other" : "", ranking.ReadOnly ? " answer-disabled" : string.Empty, ranking.ReadOnly ? " readonly=\"readonly\" disabled=\"disabled\"" : string.Empty, extraClasses);
                        RenderOther(w, ranking, answer, context);
                    });
            w.Indent--;
            w.WriteLine("</ul>");
            w.Indent--;
        }

        /// <summary>
        /// Writes the search bar: a search box with a localized placeholder, a clear link and a
        /// counter showing how many answers are selected.
        /// </summary>
        public static void RenderSearch(this SearchableMultiQuestion searchable, IndentedTextWriter w, TouchRenderingContext context)
        {
            w.Indent++;
            w.WriteLine("<div class=\"search-menu\">");
            w.Indent++;

            w.WriteLine("<div class=\"search-container\">");
            w.Indent++;

            w.WriteLine("<input type=\"search\" placeholder=\"{1}\" id=\"{0}__search\" />", searchable.QuestionId, SearchWatermark.Get());
            w.WriteLine("<a class=\"search-clear\" id=\"{0}_clearQuery\" href=\"#\"></a><span></span>", searchable.QuestionId);

            w.Indent--;
            w.WriteLine("</div>");

            w.Write("<a class=\"sm-total\">{0}</a>", searchable.AllSelectedAnswers.Count);
            w.Write("<a class=\"sm-start-search\"></a>");
            
            w.WriteLine("<div class=\"clear\"></div>");
            w.Indent--;
            w.WriteLine("</div>");
            w.Indent--;
        }

        /// <summary>
        /// Writes plain answers first. Other and exclusive answers are collected and written later
        /// in their own block. Three client templates with {Key} and {Text} placeholders follow, so
        /// the page can add items from search results.
        /// </summary>
        public static void Render(this SearchableMultiQuestion searchableMulti, IndentedTextWriter w, TouchRenderingContext context)
        {
            w.Indent++;

            w.WriteLine("<ul class=\"answerlist\">");
            w.Indent++;

            var exclusiveAnswers = new List<Answer>();
            var otherAnswers = new List<Answer>();
            
            searchableMulti.Answers.ForEach(answer =>
            {
                if (answer.Exclusive)
                {
                    exclusiveAnswers.Add(answer);
                }
                else if (answer.Other != null)
                {
                    otherAnswers.Add(answer);
                }
                else
                {
                    // Plain answers are written in list order as they are met.
                    RenderOneSearchableMultiItem(w, answer.Key, answer.Text, answer.Selected, false, false);
                }
            });

            w.Indent--;
            w.WriteLine("</ul>");

            if (searchableMulti.HasMoreHits)
            {
                w.WriteLine("<div class=\"sm-more-results\">{0}</div>",
                            context.Kernel.GetResource("WI_SEARCHABLEMULTI_LOADMORE").get(
                                context.Kernel.Respondent.LanguageId));
            }

            if (searchableMulti.HasOtherOrExclusive())
            {
                w.WriteLine("<div id=\"{0}_others_exclusives\" class=\"sm-others-exclusives\">",
                                searchableMulti.QuestionId);
                w.Indent++;
                if (otherAnswers.Count > 0)
                {
                    w.WriteLine("<div class=\"listheader other-answers\" id=\"{0}_others\"></div>",
                                    searchableMulti.QuestionId);
                    w.WriteLine("<ul class=\"answerlist\">");
                    w.Indent++;
                    otherAnswers.ForEach(
                            answer =>
                                {
                                    RenderOneSearchableMultiItem(w, answer.Key, answer.Text, answer.Selected, false, true);
                                    // Other fields in this layout are forced to one full-width
                                    // line before the box is written; the change is kept on the
                                    // model.
                                    answer.Other.Cols = 50;
                                    answer.Other.Rows = 1;
                                    RenderOther(w, searchableMulti, answer, context);
                                    
                                });
                    w.Indent--;
                    w.WriteLine("</ul>");
                }
                if (exclusiveAnswers.Count > 0)
                {
                    w.WriteLine("<div class=\"listheader exclusive-answers\" id=\"{0}_exclusives\"></div>",
                                    searchableMulti.QuestionId);
                    w.WriteLine("<ul class=\"answerlist\">");
                    w.Indent++;
                    exclusiveAnswers.ForEach(
                            answer =>
                                {
                                    // An exclusive answer that also has an Other is styled as
                                    // both.
                                    RenderOneSearchableMultiItem(w, answer.Key, answer.Text, answer.Selected, true, answer.Other != null);
                                    if (answer.Other != null)
                                    {
                                        answer.Other.Cols = 50;
                                        answer.Other.Rows = 1;
                                    }
                                    RenderOther(w, searchableMulti, answer, context);
                                    
                                });
                    w.Indent--;
                    w.WriteLine("</ul>");
                }
                w.Indent--;
                w.WriteLine("</div>");
            }

            // Template variants: unchecked, checked, and checked exclusive.
            w.WriteLine("<script id=\"{0}_answer_template\" type=\"text/x-template\">", searchableMulti.QuestionId);
            w.Indent++;
            RenderOneSearchableMultiItem(w, "{Key}", "{Text}", false, false, false);
            w.Indent--;
            w.WriteLine("</script>");

            w.WriteLine("<script id=\"{0}_selected_answer_template\" type=\"text/x-template\">", searchableMulti.QuestionId);
            w.Indent++;
            RenderOneSearchableMultiItem(w, "{Key}", "{Text}", true, false, false);
            w.Indent--;
            w.WriteLine("</script>");

            w.WriteLine("<script id=\"{0}_selected_exclusive_answer_template\" type=\"text/x-template\">", searchableMulti.QuestionId);
            w.Indent++;
            RenderOneSearchableMultiItem(w, "{Key}", "{Text}", true, true, false);
            w.Indent--;
            w.WriteLine("</script>");

            w.Indent--;
        }

        private static void RenderOneSearchableMultiItem(IndentedTextWriter w, string answerKey, string answerText, bool isChecked, bool isExclusive, bool isOther)
        {
            // The class comes from the flags. For example, exclusive and checked give
            // "single-answer highlight". Each checkbox posts "1" under the answer key.
            w.WriteLine("<li class=\"" + (isExclusive ? "single" : "multi") + "-answer" + (isOther ? " other" : "") + (isChecked ? " highlight" : "") + "\"><input type=\"checkbox\" name=\"{0}\" id=\"{0}\" value=\"1\"{2} /><label id=\"{0}_label\">{1}</label></li>", answerKey, HtmlDecodeIfNeeded(answerText), isChecked ? " checked=\"checked\"" : "");
        }

        /// <summary>
        /// Hierarchy answers are kept only in a hidden field named by QuestionId.
        /// </summary>
        public static void Render(this HierarchyQuestion hierarchy, IndentedTextWriter w)
        {
            w.Indent++;
            w.WriteLine("<input type=\"hidden\" name=\"{0}\" id=\"{0}\" value=\"{1}\" />", hierarchy.QuestionId, EncodeValue(hierarchy.Value));
            w.Indent--;
        }

        /// <summary>
        /// Writes one container per dataset. Each data point gets a label with percent and count,
        /// and a bar whose width uses the percent in invariant format, so 12.5 becomes width:12.5%.
        /// </summary>
        public static void Render(this Chart chart, IndentedTextWriter w)
        {
            int serieNumber = 0;
            chart.DataSets.ForEach(serie =>
            {
                w.WriteLine("<div class=\"chart-container\" id=\"{0}\">", chart.QuestionId + "_container");
                w.Indent++;

                if (!String.IsNullOrEmpty(serie.Label))
                {
                    w.WriteLine("<div class=\"listheader chart-series-label\" id=\"{0}\">{1}</div>", chart.QuestionId + "_serie_" + serieNumber, HtmlDecodeIfNeeded(serie.Label));
                }

                w.Indent++;
                serie.DataPoints.ForEach(answer =>
                                       {
                                           w.WriteLine("<div class=\"chart-label\">{0} <span>{1}% ({2})</span></div>", HtmlDecodeIfNeeded(answer.Label), answer.Percent, answer.Count);
                                           w.WriteLine("<div class=\"chart-bar\" id=\"{0}\">", chart.QuestionId + "_bar_" + serieNumber);

                                           w.Indent++;
                                           w.WriteLine("<div class=\"chart-progress\" id=\"{0}\" style=\"width:{1}%;\">&nbsp;</div>", chart.QuestionId + "_progress_" + serieNumber, answer.Percent.ToString(CultureInfo.InvariantCulture));
                                           w.Indent--;

                                           w.WriteLine("</div>");
                                       });

                // Series numbering starts at 0 and increments after each dataset.
                serieNumber++;
                w.Indent--;
                w.Indent--;
                w.WriteLine("</div>");
                
            });

            // The total label is followed by the overall count.
            w.WriteLine("<div class=\"{1}\">{2} {0}</div>", chart.TotalCount, "chart-total", HtmlDecodeIfNeeded(chart.TotalLabel));
        }

        /// <summary>
        /// Writes the user id title and field, then the password and language parts only when
        /// present, each with its own title.
        /// </summary>
        public static void Render(this LogOn logon, QuestionRenderer questionRenderer, IndentedTextWriter w, TouchRenderingContext context)
        {
            questionRenderer.RenderTitle(logon.UserId, w, "login-title", false);
            logon.UserId.Render(w);

            if (logon.Password != null)
            {
                questionRenderer.RenderTitle(logon.Password, w, "login-title", false);
                logon.Password.Render(w);
            }

            if (logon.Language != null)
            {
                questionRenderer.RenderTitle(logon.Language, w, "login-title", false);
                logon.Language.Render(w, context);
            }
        }
    }
}
