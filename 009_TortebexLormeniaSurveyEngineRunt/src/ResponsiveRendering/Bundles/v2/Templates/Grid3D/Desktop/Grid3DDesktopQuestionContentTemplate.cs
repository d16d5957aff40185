/*
 * Renders the desktop HTML table for a three-dimensional grid, where each answer of the model is a
 * table row and each inner question adds one or more columns of cells to that row. The constructor
 * builds everything from the Grid3DViewModel once: a two-row header model, a footer row and the
 * answer rows bundled into row groups. Render then runs TransformText, which reads those three
 * structures and writes the wrapper div, the thead, one tbody per row group and an optional tfoot.
 * Each body cell comes from a per-type inner template, chosen by the inner question's NodeType
 * string. The header can be written again between body rows and below the body, depending on model
 * flags.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Desktop
{
    using System.Linq;
    using System.Text;
    using System.Collections.Generic;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
    using System.Web;
    
    
    /// <summary>
    /// Builds its header, footer and row groups once in the constructor, so the model's questions
    /// and answers are read at construction time rather than at render time.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class Grid3DDesktopQuestionContentTemplate : TemplateBase, IHtmlTemplate
    {
/// <summary>
/// The whole 3D grid; its QuestionId prefixes answer element ids, and its Questions and Answers
/// drive columns and rows.
/// </summary>
private Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Grid3DViewModel _model;
/// <summary>
/// Two header rows, filled in question order by BuildHeader and written by renderHeaderRows inside
/// TransformText.
/// </summary>
private Header _header;
/// <summary>
/// Footer cells in question order, filled by BuildFooter; the tfoot row is only written when some
/// cell is non-empty.
/// </summary>
private Footer _footer;
/// <summary>
/// Width used for the colspan of row-group heads, group ends and repeated-header spacers; computed
/// the first time one of those rows is written.
/// </summary>
private Lazy<int> _columnsNumber;

        /// <summary>
        /// Element id for a question's header text, e.g. question id "q2" gives "desktop_q2_text".
        /// </summary>
        private string QuestionTextId(QuestionViewModel question) { return "desktop_" + question.QuestionId + "_text"; }
        /// <summary>
        /// Uses the outer grid's QuestionId, not the inner question's, so one id per answer row:
        /// grid "q1" and answer code "3" give "desktop_q1_3_text".
        /// </summary>
        private string AnswerTextId(AnswerViewModel answer) { return "desktop_" + _model.QuestionId + "_" + answer.Code + "_text"; }
        private string AnswerOtherId(AnswerViewModel answer) { return "desktop_" + _model.QuestionId + "_" + answer.Code + "_other"; }
/// <summary>
/// Consecutive runs of answers, in model order; a run either belongs to one answer group or has no
/// group.
/// </summary>
private ICollection<RowGroup> _rowGroups = new List<RowGroup>();

/// <summary>
/// Create the template
/// </summary>
public Grid3DDesktopQuestionContentTemplate(Grid3DViewModel model)
{
    // Assigned first because all three Build methods and the lazy column count read _model.
    _model = model;

    // Counts one column per scale for a Grid question and one for any other question type, plus
    // one for the row-head column; e.g. a grid with 3 scales and a Single question gives 3 + 1 + 1
    // = 5.
    _columnsNumber = new Lazy<int>(() => _model.Questions.Sum(question => question.NodeType == "Grid" ? ((GridViewModel) question).Scales.Count() : 1) + 1);

    // Order among these three calls is free, since each only reads _model and writes its own
    // field.
    BuildHeader();
    BuildFooter();
    BuildRows();    
}

/// <summary>
/// Returns the complete table markup produced by TransformText from the structures built in the
/// constructor.
/// </summary>
public string Render()
{
	return this.TransformText();
}

/// <summary>
/// Produces the cells for one inner question in one answer row, dispatching on the NodeType string
/// and casting to the matching view model; if the object's type doesn't match its NodeType, the
/// cast throws InvalidCastException.
/// </summary>
private string RenderInnerQuestionAnswer(QuestionWithAnswersViewModel question, AnswerViewModel answer) 
{
	switch (question.NodeType)
	{
            case "Single": return RenderInnerSingleAnswerTemplate((SingleViewModel) question, answer);
            case "Multi": return RenderInnerMultiAnswerTemplate((MultiViewModel) question, answer);
			case "OpenTextList": return new InnerOpenAnswerTemplate((OpenTextListViewModel) question, answer).Render();
			case "NumericList": return new InnerNumericAnswerTemplate((NumericListViewModel) question, answer).Render();
            // The three rating-scale types share GridRatingViewModel and differ only in which
            // inner template renders the cells.
            case "HorizontalRatingScale": return new InnerHorizontalRatingScaleGridAnswerTemplate((GridRatingViewModel) question, answer).Render();
            case "GridBars": return new InnerGridBarsGridAnswerTemplate((GridRatingViewModel)question, answer).Render();
            case "StarRating": return new InnerStarRatingGridAnswerTemplate((GridRatingViewModel)question, answer).Render();
			case "Grid": return RenderInnerGridAnswerTemplate((GridViewModel) question, answer);
			case "Ranking": return RenderInnerRankingAnswerTemplate((RankingViewModel) question, answer);
            default: return question.NodeType;
	}
}

private string RenderInnerSingleAnswerTemplate(SingleViewModel question, AnswerViewModel answer)
{
	return new InnerSingleAnswerTemplate(question, answer).Render();
}

private string RenderInnerMultiAnswerTemplate(MultiViewModel question, AnswerViewModel answer)
{
	return new InnerMultiAnswerTemplate(question, answer).Render();
}

/// <summary>
/// A Grid question renders as a dropdown if Dropdown is set, else as a slider if Slider is set,
/// else as the plain scale cells; Dropdown wins when both flags are true.
/// </summary>
private string RenderInnerGridAnswerTemplate(GridViewModel question, AnswerViewModel answer)
{
	if(question.Dropdown)
	{
		return new InnerDropdownGridAnswerTemplate(question, answer).Render();
	}
	else if(question.Slider)
	{
		return new InnerSliderGridAnswerTemplate(question, answer).Render();
	}
	return new InnerGridAnswerTemplate(question, answer).Render();
}

/// <summary>
/// Only rank-by-number rankings produce markup here; any other ranking mode contributes an empty
/// string to the row.
/// </summary>
private string RenderInnerRankingAnswerTemplate(RankingViewModel question, AnswerViewModel answer)
{
	if(question.RankByNumber)
	{
		return new InnerRankByNumberAnswerTemplate(question, answer).Render();
	}
	return "";
}

/// <summary>
/// Adds, for each question in order, its cells to both header rows, so the column positions of
/// FirstRow and SecondRow line up question by question.
/// </summary>
private void BuildHeader()
{
    _header = new Header();

    foreach(var question in _model.Questions)
    {
        switch (question.NodeType)
        {
        case "Grid":
            BuildGridHeader((GridViewModel) question);
            break;

        case "HorizontalRatingScale":
            BuildHRSGridHeader((GridRatingViewModel) question);
            break;

        case "StarRating":
            BuildSRGridHeader((GridRatingViewModel)question);
            break;

        case "GridBars":
                BuildGBGridHeader((GridRatingViewModel)question);
                break;

            // Questions with no scale columns get their text in the first row and a nameless
            // placeholder in the second, keeping the second row aligned.
            default:
            _header.FirstRow.Add(new HeaderCell(question.Text, QuestionTextId(question)));
            _header.SecondRow.Add(new HeaderCell(null));
            break;
        }
    }

    // When no question put a named cell in the second row, it is dropped entirely so
    // renderHeaderRows writes only one header row; e.g. a grid made only of Single and Multi
    // questions has a single header row.
    if (!_header.SecondRow.Any(item => item.Name != null))
    {
        _header.SecondRow.Clear();
    }
}

private void BuildHRSGridHeader(GridRatingViewModel question)
{
    _header.FirstRow.Add(new HeaderCell(question.Text, QuestionTextId(question)));
    _header.SecondRow.Add(new HeaderCell(null));
}

/// <summary>
/// Grid bars put the question text as a group title above one second-row cell that lists every
/// scale text inside one panel, since the bars occupy a single column.
/// </summary>
private void BuildGBGridHeader(GridRatingViewModel question)
{
    _header.FirstRow.Add(new HeaderCell(question.Text, QuestionTextId(question), isGroupTitle: true));
    _header.SecondRow.Add(new HeaderCell("<div class=\"cf-grid-bars-scale-texts-panel\">" +
                                            String.Join("", question.Scales.Select(scale => "<div class=\"cf-grid-bars-scale-texts-panel__item\">" + scale.Text + "</div>").ToArray()) +
                                         "</div>"));
}

private void BuildSRGridHeader(GridRatingViewModel question)
{
    _header.FirstRow.Add(new HeaderCell(question.Text, QuestionTextId(question)));
    _header.SecondRow.Add(new HeaderCell(null));
}

/// <summary>
/// A Grid header's shape follows the same flag precedence as RenderInnerGridAnswerTemplate:
/// dropdown, then slider, then plain scales.
/// </summary>
private void BuildGridHeader(GridViewModel question)
{
    // A dropdown is a single column, so the question text gets colspan 1 and a nameless second-row
    // cell.
    if (question.Dropdown)
    {
            _header.FirstRow.Add(new HeaderCell(question.Text, QuestionTextId(question)));
            _header.SecondRow.Add(new HeaderCell(null));
    }
    else if (question.AnswerButtons)
    {
            // Answer buttons span one column per scale but show no scale texts, so the second-row
            // cell is nameless with the same span.
            _header.FirstRow.Add(new HeaderCell(question.Text, QuestionTextId(question), question.Scales.Count()));
            _header.SecondRow.Add(new HeaderCell(null, null, question.Scales.Count()));
    }
    else if (question.Slider)
    {
            // The slider adds an extra leading column for its spacer in both rows, so its header
            // is one column wider than its scale count; e.g. 4 scales give 5 cells across.
            _header.FirstRow.Add(new HeaderCell("<div class=\"cf-grid-3d-desktop__slider-no-value-header-spacer\"></div>"));
            _header.FirstRow.Add(new HeaderCell(question.Text, QuestionTextId(question), question.Scales.Count(), isGroupTitle: true));

            _header.SecondRow.Add(new HeaderCell("<div class=\"cf-grid-3d-desktop__slider-no-value-header-spacer\"></div>"));
            foreach (var scale in question.Scales)
            {
                _header.SecondRow.Add(new HeaderCell(scale.Text));
            }
    }
    else
    {
            // A plain grid puts its text over all scale columns and one scale text per column
            // below; e.g. scales "Yes" and "No" give colspan 2 over two cells.
            _header.FirstRow.Add(new HeaderCell(question.Text, QuestionTextId(question), question.Scales.Count(), isGroupTitle: true));
            foreach (var scale in question.Scales)
            {
                _header.SecondRow.Add(new HeaderCell(scale.Text));
            }
        }       
}

/// <summary>
/// Builds the footer row with one cell per column, in the same question order as the header and the
/// body cells.
/// </summary>
private void BuildFooter()
{
    var footer = new Footer();

    foreach (var question in _model.Questions)
    {
        // The as-cast can be used without a null check because NodeType "NumericList" is the same
        // type test RenderInnerQuestionAnswer casts on.
        if (question.NodeType == "NumericList")
        {
            var numericListModel = question as NumericListViewModel;

            // Only AutoSum numeric lists add a sum cell. Every other question adds one empty
            // string per column it spans, so the footer row matches the table columns. HasContent
            // is true only if some cell is non-empty.
            if (numericListModel.AutoSum)
            {
                // With several AutoSum lists each sets the same class, and a later one's label
                // replaces an earlier one's.
                footer.RowClassName = "cf-numeric-list-auto-sum";
                    footer.Row.Add(RenderFooterAutosum(numericListModel));
                    if (!string.IsNullOrEmpty(numericListModel.AutoSumTotalLabel))
                    {
                        // The label is encoded before being placed in the row-head cell of the
                        // footer row.
                        footer.Label = $"<div class='cf-numeric-list-auto-sum__label'>{numericListModel.AutoSumTotalLabel.Encode()}</div>";
                    }

                    // continue skips the empty-cell add below, so that this question contributes
                    // exactly one footer cell.
                    continue;
            }
        }

        // A dropdown grid fills one column and a slider grid one more than its scales, as their rows do.
        var grid = question.NodeType == "Grid" ? (GridViewModel) question : null;
        var emptyCells = grid == null || grid.Dropdown ? 1 : grid.Scales.Count() + (grid.Slider ? 1 : 0);
        for (var i = 0; i < emptyCells; i++)
        {
            footer.Row.Add(string.Empty);
        }
    }

    _footer = footer;
}

/// <summary>
/// Builds the auto-sum cell: an affix decorator holding optional prefix, the current total in an
/// element with id "desktop_{QuestionId}_autosum", and optional suffix.
/// </summary>
private string RenderFooterAutosum(NumericListViewModel numericList)
{
    var writer = new StringBuilder();

    writer.Append($@"<div class=""cf-affix-input-decorator {numericList.RTL("cf-affix-input-decorator")}"">");

    // A prefix that is null, empty or only whitespace is left out, so no empty span is written.
    if (!String.IsNullOrWhiteSpace(numericList.InputAffix.Prefix))
    {
        writer.Append($@"<span class=""cf-affix-input-decorator__input-prefix"">{numericList.InputAffix.Prefix}</span>");
    }

    writer.Append($@"<div class=""cf-affix-input-decorator__input-wrapper"">");

    writer.Append($@"<div id=""desktop_{numericList.QuestionId}_autosum"" class=""cf-grid-3d-desktop__cf-numeric-list-auto-sum {numericList.RTL("cf-grid-3d-desktop__cf-numeric-list-auto-sum")}"">");
    // A null total writes nothing, leaving the sum element empty.
    writer.Append(numericList.GetTotalSum() ?? string.Empty);
        writer.Append($@"</div>");

    writer.Append($@"</div>");

    if (!String.IsNullOrWhiteSpace(numericList.InputAffix.Suffix))
    {
        writer.Append($@"<span class=""cf-affix-input-decorator__input-suffix"">{numericList.InputAffix.Suffix}</span>");
    }

    writer.Append($@"</div>");

    return writer.ToString();
}

/// <summary>
/// Walks answers in model order and starts a new row group whenever the group code changes from the
/// previous row, so only adjacent answers share a group.
/// </summary>
private void BuildRows()
{
    // With no answers there are no row groups, so the table body has no tbody elements.
    if(_model.Answers.Count() == 0)
    {
        return;
    }

    RowGroup rg = null;

    foreach(var row in _model.Answers)
    {
        // For a row group without an answer group, AnswerGroup?.Code is null, so adjacent
        // ungrouped answers (null GroupCode) stay in the same group; a group code that reappears
        // after other rows opens a new RowGroup with the same AnswerGroup.
        if(rg == null || rg.AnswerGroup?.Code != row.GroupCode)
        {
            if(row.IsInGroup())
            {
                rg = new RowGroup()
                {
                    AnswerGroup = row.GetGroup(_model.AnswerGroups)
                };
            }
            else
            {
                rg = new RowGroup();
            }            
            
            // Added to _rowGroups before any rows so groups keep the order in which they first
            // appear.
            _rowGroups.Add(rg);
        }
        // Only rows inside an answer group get the in-group and first/last-in-group flags used for
        // the group row classes.
        if (rg.AnswerGroup == null)
        {
            rg.Rows.Add(new Row()
            {
                Answer = row,
                IsFirst = row.IsFirst(_model),
            });
        }
        else
        {
            rg.Rows.Add(new Row()
            {
                Answer = row,
                IsFirst = row.IsFirst(_model),
                InAnswerGroup = true,
                IsFirstInGroup = row.IsFirstInGroup(_model.AnswerGroups),
                IsLastInGroup = row.IsLastInGroup(_model.AnswerGroups),
            });
        }            
    }    
}

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            // Writes the header as table rows: an empty leading cell over the row-head column,
            // then the FirstRow cells, then the SecondRow cells only if BuildHeader kept that row;
            // headerModifier names the row variant (head, repeat-head or bottom-head).
            void renderHeaderRows(Header header, string headerModifier, bool isInGroup)
            {
                this.Write("     ");
                var inGroupClass = isInGroup ? "cf-table-layout__row--in-group" : "";
                this.Write("\r\n    <tr class=\"cf-table-layout__row cf-table-layout__row--");
                this.Write(this.ToStringHelper.ToStringWithCulture(headerModifier));
                this.Write(" ");
                this.Write(this.ToStringHelper.ToStringWithCulture(inGroupClass));
                this.Write("\">\r\n        <td class=\"cf-table-layout__cell cf-table-layout__cell--empty\"></td>\r\n\r\n            ");
                foreach (var cell in header.FirstRow)
                {
                    this.Write("                <th class=\"cf-table-layout__cell cf-table-layout__cell--column-group cf-table-layout__cell--column-head\" colspan=\"");
                    this.Write(this.ToStringHelper.ToStringWithCulture(cell.ColumnSpan));
                    this.Write("\">\r\n                    <div class=\"cf-table-layout-cell cf-table-layout-cell--column-head\">\r\n                        ");
                    var titleClass = cell.IsGroupTitle ? "cf-grid-3d-desktop__scale-group-text" : "";
                    this.Write("                        ");
                    // Cells created without an id get no id attribute at all rather than an empty
                    // one.
                    var idAttribute = string.IsNullOrEmpty(cell.Id) ? "" : string.Format("id=\"{0}\"", cell.Id);
                    this.Write("                        <div class=\"cf-table-layout-cell__content ");
                    this.Write(this.ToStringHelper.ToStringWithCulture(titleClass));
                    this.Write("\" ");
                    this.Write(this.ToStringHelper.ToStringWithCulture(idAttribute));
                    this.Write(">");
                    this.Write(this.ToStringHelper.ToStringWithCulture(cell.Name));
                    this.Write("</div>\r\n                    </div>\r\n                </th>\r\n                ");
                }
                this.Write("    </tr>\r\n\r\n    ");
                if (header.SecondRow.Count > 0)
                {
                    this.Write("        <tr class=\"cf-table-layout__row cf-table-layout__row--");
                    this.Write(this.ToStringHelper.ToStringWithCulture(headerModifier));
                    this.Write(" ");
                    this.Write(this.ToStringHelper.ToStringWithCulture(inGroupClass));
                    this.Write("\">\r\n            <td class=\"cf-table-layout__cell cf-table-layout__cell--empty\"></td>\r\n\r\n            ");
                    foreach (var cell in header.SecondRow)
                    {
                        this.Write("                <th class=\"cf-table-layout__cell cf-table-layout__cell--column-head\" colspan=\"");
                        this.Write(this.ToStringHelper.ToStringWithCulture(cell.ColumnSpan));
                        this.Write("\">\r\n                    <div class=\"cf-table-layout-cell cf-table-layout-cell--column-head\">\r\n                        <div class=\"cf-table-layout-cell__content\">");
                        this.Write(this.ToStringHelper.ToStringWithCulture(cell.Name));
                        this.Write("</div>\r\n                    </div>\r\n                </th>\r\n            ");
                    }
                    this.Write("        </tr>\r\n    ");
                }
            }

            this.Write("\r\n");
            this.Write("\r\n<div class=\"cf-grid-3d-desktop ");
            this.Write(this.ToStringHelper.ToStringWithCulture(_model.RTL("cf-grid-3d-desktop")));
            this.Write("\">\r\n    <div class=\"cf-grid-3d-desktop__error cf-error-block cf-error-block--bottom cf-error-block--hidden\">\r\n        <ul class=\"cf-error-list\"></ul>\r\n    </div>\r\n    <div class=\"cf-grid-3d-desktop__content\">\r\n\r\n    <table class=\"cf-table-layout ");
            this.Write(this.ToStringHelper.ToStringWithCulture(_model.RTL("cf-table-layout")));
            this.Write("\">\r\n\r\n        <thead class=\"cf-table-layout__head\">\r\n            ");
            // The header is written first inside thead, without the in-group class.
            renderHeaderRows(_header, "head", false);
            this.Write("            <tr class=\"cf-table-layout__head-spacer cf-grid-3d-desktop__head-spacer\" />\r\n        </thead>\r\n\r\n        ");
            // Counts answer rows across all row groups, so header repetition does not restart at
            // each group.
            int rowIndex = 0;
            this.Write("\r\n        ");
            foreach (var rowGroup in _rowGroups)
            {
                this.Write(" \r\n        \r\n        ");
                // A grouped tbody starts with a title row spanning the full column count; an
                // ungrouped tbody has no title row.
                if (rowGroup.AnswerGroup != null)
                {
                    this.Write("        <tbody class=\"cf-table-layout__body cf-table-layout__row-group\">\t\r\n            <tr class=\"cf-table-layout__row cf-table-layout__row-group-start\">\r\n                <th colspan=\"");
                    this.Write(this.ToStringHelper.ToStringWithCulture(_columnsNumber.Value));
                    this.Write("\" class=\"cf-table-layout__row-group-head\"><div class=\"cf-table-layout__row-group-title\">");
                    this.Write(this.ToStringHelper.ToStringWithCulture(rowGroup.AnswerGroup.Title));
                    this.Write("</div></th>\r\n            </tr>\r\n        ");
                }
                else
                {
                    this.Write("        <tbody class=\"cf-table-layout__body\">\r\n        ");
                }
                this.Write("\r\n            ");
                foreach (var row in rowGroup.Rows)
                {
                    this.Write("            ");
                    // Repeats the header before every RepeatHeadersFrequency-th row but never
                    // before the first; with frequency 3, rows 3, 6, 9 get it. The frequency must
                    // be non-zero when RepeatHeaders is set, because the modulo would throw on
                    // zero.
                    bool repeatHeaders = _model.RepeatHeaders && rowIndex % _model.RepeatHeadersFrequency == 0 && rowIndex > 0;
                    this.Write("            ");
                    var rowInGroupClass = row.InAnswerGroup ? "cf-table-layout__row--in-group" : "";
                    this.Write("            ");
                    var firstClass = row.IsFirst ? "cf-table-layout__row--first" : "";
                    this.Write("            ");
                    // When headers repeat before a first-in-group row, the first-in-group class
                    // moves to the spacer above the repeated header instead of the answer row.
                    var firstInGroupClass = row.IsFirstInGroup && !repeatHeaders ? "cf-table-layout__row--first-in-group" : "";
                    this.Write("            ");
                    var lastInGroupClass = row.IsLastInGroup ? "cf-table-layout__row--last-in-group" : "";
                    this.Write("\r\n            ");
                    // A repeated header sits between two full-width spacer rows and carries the
                    // in-group class when its row is inside an answer group.
                    if (repeatHeaders)
                    {
                        this.Write("                ");
                        var spacerFirstInGroupClass = row.IsFirstInGroup ? "cf-table-layout__row--first-in-group" : "";
                        this.Write("                <tr class=\"cf-table-layout__row cf-table-layout__head-spacer cf-desktop-grid__head-spacer ");
                        this.Write(this.ToStringHelper.ToStringWithCulture(rowInGroupClass));
                        this.Write(" ");
                        this.Write(this.ToStringHelper.ToStringWithCulture(spacerFirstInGroupClass));
                        this.Write("\">\r\n                    <td colspan=\"");
                        this.Write(this.ToStringHelper.ToStringWithCulture(_columnsNumber.Value));
                        this.Write("\" class=\"cf-table-layout__cell \"></td>\r\n                </tr>\r\n                ");
                        renderHeaderRows(_header, "repeat-head", row.InAnswerGroup);
                        this.Write("                <tr class=\"cf-table-layout__row cf-table-layout__head-spacer cf-desktop-grid__head-spacer ");
                        this.Write(this.ToStringHelper.ToStringWithCulture(rowInGroupClass));
                        this.Write("\">\r\n                    <td colspan=\"");
                        this.Write(this.ToStringHelper.ToStringWithCulture(_columnsNumber.Value));
                        this.Write("\" class=\"cf-table-layout__cell \"></td>\r\n                </tr>\r\n            ");
                    }
                    this.Write("\r\n            <tr class=\"cf-table-layout__row ");
                    this.Write(this.ToStringHelper.ToStringWithCulture(firstClass));
                    this.Write(" ");
                    this.Write(this.ToStringHelper.ToStringWithCulture(rowInGroupClass));
                    this.Write(" ");
                    this.Write(this.ToStringHelper.ToStringWithCulture(firstInGroupClass));
                    this.Write(" ");
                    this.Write(this.ToStringHelper.ToStringWithCulture(lastInGroupClass));
                    this.Write("\">\n\n                <th class=\"cf-table-layout__cell cf-table-layout__cell--row-head\">\n                    <div class=\"cf-table-layout-cell cf-table-layout-cell--row-head\">\n                        <div class=\"cf-table-layout-cell__content\">\n                        ");
                    // An answer with an Other value renders as an editable text box holding the
                    // encoded value, with the answer text as placeholder; other answers show their
                    // text in a div.
                    if (row.Answer.Other != null)
                    {
                        this.Write("                            <input id=\"");
                        this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(row.Answer)));
                        this.Write("\" type=\"text\" class=\"cf-grid-3d-desktop__answer-other-input cf-text-box ");
                        this.Write(this.ToStringHelper.ToStringWithCulture(_model.RTL("cf-text-box")));
                        this.Write("\" value=\"");
                        this.Write(this.ToStringHelper.ToStringWithCulture(row.Answer.Other.Value.Encode()));
                        this.Write("\" placeholder=\"");
                        this.Write(this.ToStringHelper.ToStringWithCulture(row.Answer.Text.Encode()));
                        this.Write("\" ");
                        // ReadOnly() supplies the attribute text written inside the input tag.
                        this.Write(this.ToStringHelper.ToStringWithCulture(_model.ReadOnly()));
                        this.Write(" />\r\n                        ");
                    }
                    else
                    {
                        this.Write("                            <div class=\"cf-grid-3d-desktop__answer-text\" id=\"");
                        this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(row.Answer)));
                        this.Write("\">");
                        this.Write(this.ToStringHelper.ToStringWithCulture(row.Answer.Text));
                        this.Write("</div>\r\n                        ");
                    }
                    this.Write("                        </div>\r\n                    </div>\r\n                </th>\r\n\r\n                ");
                    // Cells follow the model's question order, the same order used for the header
                    // and footer columns.
                    foreach (var question in _model.Questions)
                    {
                        this.Write("                ");
                        this.Write(this.ToStringHelper.ToStringWithCulture(RenderInnerQuestionAnswer(question, row.Answer)));
                        this.Write("\r\n                ");
                    }
                    this.Write("\r\n            </tr>\r\n\r\n            ");
                    // Incremented after the row is written, so the check above sees zero for the
                    // first row and never repeats before it.
                    rowIndex++;
                    this.Write("\r\n            ");
                }
                this.Write("\r\n            ");
                // Grouped tbodies end with an empty full-width row marking the group end.
                if (rowGroup.AnswerGroup != null)
                {
                    this.Write("            <tr class=\"cf-table-layout__row cf-table-layout__row-group-end\">\r\n                <td colspan=\"");
                    this.Write(this.ToStringHelper.ToStringWithCulture(_columnsNumber.Value));
                    this.Write("\" class=\"cf-table-layout__cell\"></td>\r\n            </tr>\r\n            ");
                }
                this.Write("           \r\n            \r\n        </tbody>\r\n        ");
            }
            this.Write("\r\n        ");
            // The tfoot is written if the footer has a non-empty cell or bottom headers are
            // requested; with neither, the table ends after the last tbody.
            if (_footer.HasContent || _model.BottomHeaders)
            {
                this.Write("        <tfoot class=\"cf-table-layout__footer\">\r\n            ");
                // Bottom headers reuse the header model between two spacer rows, placed above the
                // footer row.
                if (_model.BottomHeaders)
                {
                    this.Write("                <tr class=\"cf-table-layout__head-spacer cf-grid-3d-desktop__head-spacer\" />            \r\n                ");
                    renderHeaderRows(_header, "bottom-head", false);
                    this.Write("                <tr class=\"cf-table-layout__head-spacer cf-grid-3d-desktop__head-spacer\" />\r\n            ");
                }
                this.Write("\r\n            ");
                if (_footer.HasContent)
                {
                    this.Write("            <tr class=\"cf-table-layout__row ");
                    this.Write(this.ToStringHelper.ToStringWithCulture(_footer.RowClassName));
                    this.Write("\">\r\n                <th class=\"cf-table-layout__cell  cf-table-layout__cell--row-head\">");
                    // Label is empty unless an AutoSum list supplied AutoSumTotalLabel, so the
                    // footer's row-head cell is usually empty.
                    this.Write(this.ToStringHelper.ToStringWithCulture(_footer.Label));
                    this.Write("</th>\r\n\r\n                ");
                    foreach (var footerCell in _footer.Row)
                    {
                        this.Write("                    <td class=\"cf-table-layout__cell\">\r\n                        <div class=\"cf-table-layout-cell\">\r\n                            <div class=\"cf-table-layout-cell__content\">");
                        this.Write(this.ToStringHelper.ToStringWithCulture(footerCell));
                        this.Write("</div>\r\n                        </div>\r\n                    </td>\r\n                ");
                    }
                    this.Write("            </tr>\r\n            ");
                }
                this.Write("        </tfoot>\r\n        ");
            }
            this.Write("    </table>\r\n\r\n    </div>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }

/// <summary>
/// A run of adjacent answer rows; AnswerGroup is null for a run of ungrouped answers.
/// </summary>
private class RowGroup
{
    public AnswerGroupViewModel AnswerGroup { get; set; }

    public ICollection<Row> Rows { get; set; } = new List<Row>();
}

/// <summary>
/// One answer row plus the position flags that pick its CSS classes when the row is written.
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
/// Footer model; Row holds one HTML string per table column, excluding the row-head column that
/// Label fills.
/// </summary>
private class Footer
{
    /// <summary>
    /// True only if some cell is a non-empty string, so a row of padding cells alone does not make
    /// the tfoot render.
    /// </summary>
    public bool HasContent => Row.Any(cell => cell.Length > 0);

    public string Label { get; set; } = "";

    public ICollection<string> Row { get; set; } = new List<string>();

    public string RowClassName { get; set; } = "";
}

/// <summary>
/// Two parallel header rows; SecondRow is empty when BuildHeader found no named cell for it.
/// </summary>
private class Header
{
    public ICollection<HeaderCell> FirstRow { get; set; } = new List<HeaderCell>();
    public ICollection<HeaderCell> SecondRow { get; set; } = new List<HeaderCell>();
}

/// <summary>
/// One header cell: Name is written as is into the cell content, Id becomes an id attribute when
/// present, and IsGroupTitle adds the scale-group text class.
/// </summary>
private class HeaderCell
{
    /// <summary>
    /// Defaults give a one-column cell with no id and no group-title styling, which is what most
    /// placeholder and scale cells use.
    /// </summary>
    public HeaderCell(string name, string id = null, int columnSpan = 1, bool isGroupTitle = false)
    {
        this.Id = id;
        this.Name = name;
        this.ColumnSpan = columnSpan;
            this.IsGroupTitle = isGroupTitle;
    }

        public bool IsGroupTitle { get; set; }
        public int ColumnSpan { get; set; }
    public string Name { get; set; }
    public string Id { get; set; }
}
    }
}
