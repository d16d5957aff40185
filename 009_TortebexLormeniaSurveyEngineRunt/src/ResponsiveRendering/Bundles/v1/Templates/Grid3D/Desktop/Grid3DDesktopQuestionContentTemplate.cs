/*
 * Renders the desktop layout of a three-dimensional grid as one HTML table whose rows are the
 * model's answers and whose column blocks are its child questions. The constructor precomputes
 * what the output needs and stores it in private fields: up to two header rows, an optional footer
 * row, and the answer rows split into groups. TransformText then walks those structures. It writes
 * the table head, one tbody per row group and then the footer. For every row and question it hands
 * the cell markup to an inner template chosen from the question's node type and display flags.
 * Header and footer both give a non-dropdown grid one column per scale and every other question
 * one column.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

    internal class Grid3DDesktopQuestionContentTemplate : TemplateBase, IHtmlTemplate
    {
        /// <summary>
        /// Read by every builder and by the render pass; supplies the child questions, the answers
        /// that each question renders a cell for, and the answer groups.
        /// </summary>
        private readonly Grid3DViewModel _model;
        private Header _header;
        private Footer _footer;
        /// <summary>
        /// Deferred so the width is only summed when a grouped row group needs a full-width cell;
        /// after the first read the value is reused.
        /// </summary>
        private Lazy<int> _columnsNumber;

        /// <summary>
        /// Id of a question's header cell, built from that child question's own id, e.g.
        /// "desktop_q2_text".
        /// </summary>
        private string QuestionTextId(QuestionViewModel question)
        {
            return "desktop_" + question.QuestionId + "_text";
        }

        /// <summary>
        /// Answer ids use the parent model's QuestionId rather than a child question's, since one
        /// row label serves every question; answer code 3 under QuestionId q1 gives
        /// "desktop_q1_3_text".
        /// </summary>
        private string AnswerTextId(AnswerViewModel answer)
        {
            return "desktop_" + _model.QuestionId + "_" + answer.Code + "_text";
        }

        /// <summary>
        /// Id of the text input shown instead of the label for an answer that has an Other value;
        /// same scheme with an "_other" suffix.
        /// </summary>
        private string AnswerOtherId(AnswerViewModel answer)
        {
            return "desktop_" + _model.QuestionId + "_" + answer.Code + "_other";
        }

        /// <summary>
        /// Footer row has one cell per table column, in question order. Label goes into the
        /// row-header cell.
        /// </summary>
        private class Footer
        {
            public bool HasContent => Row.Any(cell => cell.Length > 0);
            public string Label { get; set; } = "";
            public string RowClassName { get; set; } = "";
            public ICollection<string> Row { get; set; } = new List<string>();
        }
        /// <summary>
        /// Holds the two header rows; DefaultRowSpan is given to the empty corner cell and to every
        /// first-row cell that has no scale headings beneath it.
        /// </summary>
        private class Header
        {
            public int DefaultRowSpan { get; set; } = 1;
            public ICollection<HeaderCell> FirstRow { get; set; } = new List<HeaderCell>();
            public ICollection<HeaderCell> SecondRow { get; set; } = new List<HeaderCell>();
        }

        /// <summary>
        /// A null or empty Id means the rendered th gets no id attribute; IsGroupTitle adds the
        /// column-group-title class to a grid title that sits above its scale cells.
        /// </summary>
        private class HeaderCell
        {
            public HeaderCell(string name,string id = null, int columnSpan = 1, int rowSpan = 1, bool isGroupTitle = false)
            {
                Id = id;
                Name = name;
                ColumnSpan = columnSpan;
                RowSpan = rowSpan;
                IsGroupTitle = isGroupTitle;
            }

            public bool IsGroupTitle { get; set; } 
            public int ColumnSpan { get; set; }  
            public int RowSpan { get; set; } 
            public string Name { get; set; }
            public string Id { get; set; }
        }

        /// <summary>
        /// A run of consecutive answer rows rendered as one tbody; AnswerGroup stays null for rows
        /// outside any answer group, and then no group title row or closing row is written.
        /// </summary>
        private class RowGroup
        {
            public AnswerGroupViewModel AnswerGroup { get; set; }

            public ICollection<Row> Rows { get; set; } = new List<Row>();
        }

        /// <summary>
        /// Per-row flags that become classes on the tr; IsFirstInGroup and IsLastInGroup are set
        /// only for rows in an answer group and are ignored for the rest.
        /// </summary>
        private class Row
        {
            public bool IsFirst { get; set; }

            public bool IsFirstInGroup { get; set; }

            public bool IsLastInGroup { get; set; }

            public bool InAnswerGroup { get; set; }

            public AnswerViewModel Answer { get; set; }
        }

        /// <summary>
        /// Filled by BuildRows in answer order and read by TransformText; stays empty when the
        /// model has no answers, so no tbody is written.
        /// </summary>
        private ICollection<RowGroup> _rowGroups = new List<RowGroup>();

        public Grid3DDesktopQuestionContentTemplate(Grid3DViewModel model) : base()
        {
            _model = model;

            // Width is one column per scale of each question whose node type is "Grid", one for
            // any other question, plus one for the row-header column; a Single question and a
            // three-scale grid give 1 + 3 + 1 = 5.
            _columnsNumber = new Lazy<int>(() => _model.Questions.Sum(question => question.NodeType == "Grid" ?
            ((GridViewModel)question).Scales.Count() : 1) + 1);

            // The three builders only read _model, so it must be assigned before them; each one
            // fills its own field for TransformText.
            BuildHeader();
            BuildFooter();
            BuildRows();
        }

        /// <summary>
        /// Markup is accumulated through Write into GenerationEnvironment, and TransformText
        /// returns its contents.
        /// </summary>
        public string Render()
        {
            return TransformText();
        }

        /// <summary>
        /// Picks the inner template for one question-answer cell by the node type string. The
        /// as-casts give null if the view model's class does not match its node type. An
        /// unrecognised node type returns the node type name itself, which is then written into the
        /// row as text.
        /// </summary>
        private string RenderInnerQuestionAnswer(QuestionWithAnswersViewModel question, AnswerViewModel answer)
        {
            switch (question.NodeType)
            {
                case "Single":
                    return RenderInnerSingleAnswerTemplate(question as SingleViewModel, answer);
                case "Multi":
                    return RenderInnerMultiAnswerTemplate(question as MultiViewModel, answer);
                case "OpenTextList":
                    return new InnerOpenAnswerTemplate(question as OpenTextListViewModel, answer).Render();
                case "NumericList":
                    return new InnerNumericAnswerTemplate(question as NumericListViewModel, answer).Render();
                case "Grid":
                    return RenderInnerGridAnswerTemplate(question as GridViewModel, answer);
                case "Ranking":
                    return RenderInnerRankingAnswerTemplate(question as RankingViewModel, answer);
            }

            return question.NodeType;
        }

        private string RenderInnerSingleAnswerTemplate(SingleViewModel question, AnswerViewModel answer)
        {
            // AnswerButtons switches a single-choice question from the plain input template to a
            // button template; the same flag does this for Multi below.
            if (question.AnswerButtons)
            {
                return new InnerAnswerButtonsSingleAnswerTemplate(question, answer).Render();
            }

            return new InnerSingleAnswerTemplate(question, answer).Render();
        }
        private string RenderInnerMultiAnswerTemplate(MultiViewModel question, AnswerViewModel answer)
        {
            if (question.AnswerButtons)
            {
                return new InnerAnswerButtonsMultiAnswerTemplate(question, answer).Render();
            }

            return new InnerMultiAnswerTemplate(question, answer).Render();
        }
        
        private string RenderInnerGridAnswerTemplate(GridViewModel question, AnswerViewModel answer)
        {
            // Dropdown is tested before AnswerButtons, so a grid with both flags renders as a
            // dropdown; BuildHeader and BuildFooter also treat that grid as a one-column dropdown.
            if (question.Dropdown)
            {
                return new InnerDropdownGridAnswerTemplate(question, answer).Render();
            }
            else if (question.AnswerButtons)
            {
                return new InnerAnswerButtonGridAnswerTemplate(question, answer).Render();
            }

            return new InnerGridAnswerTemplate(question, answer).Render();
        }

        private string RenderInnerRankingAnswerTemplate(RankingViewModel question, AnswerViewModel answer)
        {
            if (question.RankByNumber)
            {
                return new InnerRankByNumberAnswerTemplate(question, answer).Render();
            }

            // A ranking question not ranked by number produces no markup, so nothing is written
            // for it in that row.
            return "";
        }

        private void BuildHeader()
        {
            var header = new Header();
            // Two head rows are used only when some grid may show scale headings, and
            // single-height cells then span both rows so the head stays rectangular.
            header.DefaultRowSpan = GetDefaultRowSpan();

            foreach (var question in _model.Questions)
            {
                // Non-grid questions and dropdown grids take one column and a title cell of full
                // head height.
                if (!(question is GridViewModel grid) || grid.Dropdown)
                {
                    header.FirstRow.Add(new HeaderCell(question.Text, QuestionTextId(question), 1, header.DefaultRowSpan));
                    continue;
                }

                else if (grid.AnswerButtons)
                {
                    // An answer-button grid spans one column per scale but adds no scale headings,
                    // since each button shows its own scale's text.
                    header.FirstRow.Add(new HeaderCell(grid.Text, QuestionTextId(grid), grid.Scales.Count(), header.DefaultRowSpan));
                    continue;
                }

                // Any other grid gets a one-row title over its scales and one second-row cell per
                // scale, with no id. A Single question plus a three-scale grid gives a first row
                // of a cell with colspan 1 and rowspan 2 and a title with colspan 3 and rowspan 1.
                // Its second row has three scale cells.
                header.FirstRow.Add(new HeaderCell(grid.Text, QuestionTextId(grid), grid.Scales.Count(), 1, true));

                foreach (var scale in grid.Scales)
                {
                    header.SecondRow.Add(new HeaderCell(scale.Text));
                }
            }

            _header = header;
        }
        private void BuildFooter()
        {
            var footer = new Footer();
            foreach (var question in _model.Questions)
            {

                // Only an auto-sum NumericList adds a non-empty cell, so the footer is rendered
                // only when at least one such question exists.
                if (question.NodeType == "NumericList")
                {
                    var numericListViewModel = question as NumericListViewModel;

                    // Each question adds its footer cells once: the sum cell here, or the empty
                    // cells at the end. The continue statements keep an auto-sum question from
                    // adding both.
                    if (numericListViewModel.AutoSum)
                    {
                        // RowClassName and Label belong to the whole row; with several auto-sum
                        // questions the last one processed sets the class, and the last one with a
                        // label sets Label.
                        footer.RowClassName = "cf-numeric-list-auto-sum";
                        // The cell shows the current total from GetTotalSum, inside an element
                        // whose id is built from the question id.
                        footer.Row.Add($"<div id='desktop_{question.QuestionId}_autosum' class='cf-numeric-list-auto-sum__value'>{numericListViewModel.GetTotalSum()}</div></div>");

                        if (string.IsNullOrEmpty(numericListViewModel.AutoSumTotalLabel))
                        {
                            continue;
                        }

                        // The configured label is HTML-encoded before it is wrapped in markup.
                        footer.Label = $"<div class='cf-numeric-list-auto-sum__label'>{numericListViewModel.AutoSumTotalLabel.Encode()}</div>";
                        continue;

                    }
                }

                // A grid other than a dropdown fills one column per scale, as in the header.
                var emptyCells = question is GridViewModel grid && !grid.Dropdown ? grid.Scales.Count() : 1;
                for (var i = 0; i < emptyCells; i++)
                {
                    footer.Row.Add("");
                }
            }

            _footer = footer;
        }

        private int GetDefaultRowSpan()
        {
            // The first test checks node type strings; the second checks the Dropdown flag on the
            // GridViewModel instances. Answer-button grids count as non-dropdown here, so they
            // also give a span of 2, though they add no second-row cells.
            if (_model.Questions.Any(question => question.NodeType == "Grid") == false)
            {
                return 1;
            }

            if (_model.Questions.OfType<GridViewModel>().Any(view => view.Dropdown == false))
            {
                return 2;
            }

            return 1;
        }

        private void BuildRows()
        {
            // With no answers _rowGroups stays empty and the table gets no body.
            if (_model.Answers.Count() == 0)
            {
                return;
            }

            RowGroup currentGroup = null;
            foreach (var answer in _model.Answers)
            {
                // A new RowGroup starts whenever the answer's GroupCode differs from the current
                // group's code; for a RowGroup without an AnswerGroup the compared code is null.
                // Answers of one group that are separated by other answers therefore form separate
                // groups, each with its own title row.
                if (currentGroup == null || currentGroup.AnswerGroup?.Code != answer.GroupCode)
                {
                    if (answer.IsInGroup())
                    {
                        // GetGroup looks the group up in the model's AnswerGroups; if that yields
                        // null, the rows below are added as ungrouped rows.
                        currentGroup = new RowGroup() { AnswerGroup = answer.GetGroup(_model.AnswerGroups) };
                    }
                    else
                    {
                        currentGroup = new RowGroup();
                    }

                    _rowGroups.Add(currentGroup);
                }

                if (currentGroup.AnswerGroup == null)
                {
                    currentGroup.Rows.Add(new Row()
                {
                    Answer = answer,
                    IsFirst = answer.IsFirst(_model)
                });
                }
                else
                {
                    // Grouped rows also record whether they open or close their group, which
                    // TransformText turns into row classes.
                    currentGroup.Rows.Add(new Row()
                    {
                        Answer = answer,
                        IsFirst = answer.IsFirst(_model),
                        InAnswerGroup = true,
                        IsFirstInGroup = answer.IsFirstInGroup(_model.AnswerGroups),
                        IsLastInGroup = answer.IsLastInGroup(_model.AnswerGroups),
                    });
                }
            }
        }

        /// <summary>
        /// Writes the table in document order: wrapper and hidden error block, the head from
        /// _header, one tbody per RowGroup, then the footer. Every dynamic value passes through
        /// ToStringHelper.ToStringWithCulture.
        /// </summary>
        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-grid-3d-desktop ");
            Write(ToStringHelper.ToStringWithCulture(_model.RTL("cf-grid-3d-desktop")));
            Write("\">\r\n\t<div class=\"cf-grid-3d-desktop__error cf-error-block cf-error-block--bottom cf-error-block--hidden\">\r\n\t\t<ul class=\"cf-error-list\"></ul>\r\n\t</div>\r\n\t<div class=\"cf-grid-3d-desktop__content\">\r\n\r\n\t<table class=\"cf-table-layout ");
            Write(ToStringHelper.ToStringWithCulture(_model.RTL("cf-table-layout")));
            Write("\">\r\n\r\n\t\t<thead class=\"cf-table-layout__head\">\r\n\t\t\t<tr class=\"cf-table-layout__row cf-table-layout__row--head\">\r\n\t\t\t\t<td class=\"cf-table-layout__cell cf-table-layout__column-head cf-table-layout__cell--empty\" rowspan=\"");
            // The corner cell above the answer labels spans the same rows as the full-height
            // header cells.
            Write(ToStringHelper.ToStringWithCulture(_header.DefaultRowSpan));
            Write("\"></td>\r\n\r\n\t\t\t\t");

            foreach (var cell in _header.FirstRow)
            {
                Write("\t\t\t\t");
                var groupTitleClass = cell.IsGroupTitle ? "cf-table-layout__column-group-title" : "";
                Write("\t\t\t\t");
                // The id attribute is left out entirely when the cell has no Id.
                var idAttribute = string.IsNullOrEmpty(cell.Id) ? "" : string.Format("id=\"{0}\"", cell.Id);
                Write("\t\t\t\t<th class=\"cf-table-layout__cell cf-table-layout__column-head ");
                Write(ToStringHelper.ToStringWithCulture(groupTitleClass));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(idAttribute));
                Write(" colspan=\"");
                Write(ToStringHelper.ToStringWithCulture(cell.ColumnSpan));
                Write("\" rowspan=\"");
                Write(ToStringHelper.ToStringWithCulture(cell.RowSpan));
                Write("\">");
                Write(ToStringHelper.ToStringWithCulture(cell.Name));
                Write("</th>\r\n\t\t\t\t");
            }

            Write("\t\t\t</tr>\r\n\r\n\t\t\t");

            // The second head row is written only if some grid contributed scale headings.
            if (_header.SecondRow.Count > 0)
            {
                Write("\t\t\t<tr class=\"cf-table-layout__row cf-table-layout__row--head\">\r\n\t\t\t\t");
                foreach (var cell in _header.SecondRow)
                {
                    Write("\t\t\t\t<th class=\"cf-table-layout__cell cf-table-layout__column-head\" colspan=\"");
                    Write(ToStringHelper.ToStringWithCulture(cell.ColumnSpan));
                    Write("\" rowspan=\"");
                    Write(ToStringHelper.ToStringWithCulture(cell.RowSpan));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(cell.Name));
                    Write("</th>\r\n\t\t\t\t");
                }
                Write("\t\t\t</tr>\r\n\t\t\t");
            }

            Write("\t\t</thead>\r\n\r\n\t\t");

            foreach (var rowGroup in _rowGroups)
            {
                Write(" \r\n\t\t\r\n\t\t");
                if (rowGroup.AnswerGroup != null)
                {
                    Write("\t\t<tbody class=\"cf-table-layout__body cf-table-layout__row-group\">\t\r\n\t\t\t<tr class=\"cf-table-layout__row cf-table-layout__row-group-start\">\r\n\t\t\t\t<th colspan=\"");
                    // A grouped tbody opens with a title row spanning the full table width; this
                    // is the first read of _columnsNumber, which runs its sum.
                    Write(ToStringHelper.ToStringWithCulture(_columnsNumber.Value));
                    Write("\" class=\"cf-table-layout__row-group-head\"><div class=\"cf-table-layout__row-group-title\">");
                    Write(ToStringHelper.ToStringWithCulture(rowGroup.AnswerGroup.Title));
                    Write("</div></th>\r\n\t\t\t</tr>\r\n\t\t");
                }
                else
                {
                    Write("\t\t<tbody class=\"cf-table-layout__body\">\r\n\t\t");
                }

                Write("\r\n\t\t\t");

                foreach (var row in rowGroup.Rows)
                {
                    Write(" \r\n\t\t\t");
                    // Each class is an empty string when its flag is false, which leaves extra
                    // spaces in the class attribute.
                    var inGroupClass = row.InAnswerGroup ? "cf-table-layout__row--in-group" : "";
                    Write("\t\t\t");
                    var firstClass = row.IsFirst ? "cf-table-layout__row--first" : "";
                    Write("\t\t\t");
                    var firstInGroupClass = row.InAnswerGroup && row.IsFirstInGroup ? "cf-table-layout__row--first-in-group" : "";
                    Write("\t\t\t");
                    var lastInGroupClass = row.InAnswerGroup && row.IsLastInGroup ? "cf-table-layout__row--last-in-group" : "";
                    Write("\r\n\t\t\t<tr class=\"cf-table-layout__row ");
                    Write(ToStringHelper.ToStringWithCulture(firstClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(inGroupClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(firstInGroupClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(lastInGroupClass));
                    Write("\">\r\n\r\n\t\t\t\t<th class=\"cf-table-layout__cell cf-table-layout__row-head\">\r\n\t\t\t\t\t");

                    // An answer with an Other value shows a text input in the row header instead
                    // of its label. Its value is the encoded stored text and its placeholder is
                    // the encoded answer text. Whatever ReadOnly() returns is written inside the
                    // tag.
                    if (row.Answer.Other != null)
                    {
                        Write("\t\t\t\t\t\t<input id=\"");
                        Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(row.Answer)));
                        Write("\" type=\"text\" class=\"cf-grid-3d-desktop__answer-other-input cf-text-box ");
                        Write(ToStringHelper.ToStringWithCulture(_model.RTL("cf-text-box")));
                        Write("\" value=\"");
                        Write(ToStringHelper.ToStringWithCulture(row.Answer.Other.Value.Encode()));
                        Write("\" placeholder=\"");
                        Write(ToStringHelper.ToStringWithCulture(row.Answer.Text.Encode()));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(_model.ReadOnly()));
                        Write(" />\r\n\t\t\t\t\t");
                    }
                    else
                    {
                        Write("\t\t\t\t\t\t<div class=\"cf-grid-3d-desktop__answer-text\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(AnswerTextId(row.Answer)));
                        Write("\">");
                        Write(ToStringHelper.ToStringWithCulture(row.Answer.Text));
                        Write("</div>\r\n\t\t\t\t\t");
                    }

                    Write("\t\t\t\t</th>\r\n\r\n\t\t\t\t");

                    // Questions are visited in header order so cells line up with their columns;
                    // the shown inner templates each return whole td elements, one per scale for
                    // button grids.
                    foreach (var question in _model.Questions)
                    {
                        Write("\t\t\t\t");
                        Write(ToStringHelper.ToStringWithCulture(RenderInnerQuestionAnswer(question, row.Answer)));
                        Write("\r\n\t\t\t\t");
                    }

                    Write("\r\n\t\t\t</tr>\r\n\r\n\t\t\t");
                }

                Write("\r\n\t\t\t");
                // A grouped body ends with an empty row spanning the full width.
                if (rowGroup.AnswerGroup != null)
                {
                    Write("\t\t\t<tr class=\"cf-table-layout__row cf-table-layout__row-group-end\">\r\n\t\t\t\t<td colspan=\"");
                    Write(ToStringHelper.ToStringWithCulture(_columnsNumber.Value));
                    Write("\" class=\"cf-table-layout__cell\"></td>\r\n\t\t\t</tr>\r\n\t\t\t");
                }
                Write("            \r\n\t\t</tbody>\r\n\t\t");
            }

            Write("\r\n        ");

            // The th holds Label and is followed by one td per footer cell, in question order.
            if (_footer.HasContent)
            {
                Write("        <tfoot class=\"cf-table-layout__footer\">\r\n            <tr class=\"cf-table-layout__row ");
                Write(ToStringHelper.ToStringWithCulture(_footer.RowClassName));
                Write("\">\r\n                <th class=\"cf-table-layout__cell  cf-table-layout__row-head\">");
                Write(ToStringHelper.ToStringWithCulture(_footer.Label));
                Write("</th>\r\n                ");
                foreach (var footerCell in _footer.Row)
                {
                    Write("                   <td class='cf-table-layout__cell'>");
                    Write(ToStringHelper.ToStringWithCulture(footerCell));
                    Write("</td>\r\n                ");
                }
                Write("            </tr>\r\n        </tfoot>\r\n        ");
            }

            Write("\t</table>\r\n\r\n\t</div>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }

}
