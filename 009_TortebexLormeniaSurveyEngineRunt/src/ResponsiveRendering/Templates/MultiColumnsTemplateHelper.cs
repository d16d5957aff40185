/*
 * Lays answers out on a CSS grid when the view model asks for a fixed number of rows or columns
 * and has no answer groups. The constructor first sizes the grid and then assigns each answer a
 * cell, in that order because cell assignment wraps at the computed row count. The two Get methods
 * return complete style attributes, one for the container and one per answer, or empty strings
 * when the grid is not used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
    public class MultiColumnsTemplateHelper
    {
        private readonly IMultiColumnsViewModel _viewModel;
        private int _rows;
        private int _columns;
        /// <summary>
        /// Maps answer code to its style attribute; Add throws on a repeated code, so answer codes
        /// must be unique for the constructor to succeed.
        /// </summary>
        private readonly Dictionary<string, string> _answersPositionsInGrid = new Dictionary<string, string>();

        public MultiColumnsTemplateHelper(IMultiColumnsViewModel viewModel)
        {
            _viewModel = viewModel;
            CalculateRowAndColumns();
            BuildStylesForAnswersPositionsInGrid();
        }

        public bool IsMultiColumns
        {
            get
            {
                // Any answer group turns the grid off even when layout rows or columns are set.
                return _viewModel.AnswerGroups.Count() == 0 && ((_viewModel.LayoutColumns > 0) || (_viewModel.LayoutRows > 0));
            }
        }

        public string GetStyleForGridContainer()
        {
            if (!IsMultiColumns)
                return string.Empty;

            var stringBuilder = new StringBuilder();
            stringBuilder.Append("style=\"");
            // Writes both the -ms-grid and the standard grid properties; with 3 columns and 3 rows
            // each direction gets three equal "1fr" tracks.
            stringBuilder.AppendFormat("-ms-grid-columns: (1fr)[{0}];", _columns);
            stringBuilder.AppendFormat("grid-template-columns:  repeat({0}, 1fr);", _columns);
            stringBuilder.AppendFormat("-ms-grid-rows: (1fr)[{0}];", _rows);
            stringBuilder.AppendFormat("grid-template-rows:  repeat({0}, 1fr);", _rows);
            stringBuilder.Append("\"");
            return stringBuilder.ToString();
        }

        public string GetStyleForGridItem(AnswerViewModel answer)
        {
            if (!IsMultiColumns)
                return string.Empty;
            // Throws KeyNotFoundException for an answer whose code was not among the view model's
            // answers at construction.
            return _answersPositionsInGrid[answer.Code];
        }

        /// <summary>
        /// Rows take priority: with 7 items and maxRows 3, rows are 3 and columns Ceiling(7/3) = 3;
        /// adding maxColumns 2 caps columns at 2 and recomputes rows as 4, above maxRows. Only
        /// maxColumns 3 gives 3 by 3, neither limit gives one column of 7, and zero items give 0 by
        /// 0.
        /// </summary>
        public static void CalcualteActualRowsAndColumns(int itemsCount, int maxRows, int maxColumns, out int actualRows, out int actualColumns)
        {
            Func<int, int, int> calculateSecondarySize = (totalCount, primarySize) =>
            {
                return (int)Math.Ceiling(((double)totalCount) / primarySize);
            };

            actualRows = 0;
            actualColumns = 0;

            if (itemsCount == 0)
                return;


            if (maxRows > 0)
            {
                actualRows = Math.Min(itemsCount, maxRows);
                actualColumns = calculateSecondarySize(itemsCount, actualRows);
                if (maxColumns > 0 && actualColumns > maxColumns)
                {
                    actualColumns = maxColumns;
                    actualRows = calculateSecondarySize(itemsCount, actualColumns);
                }
            }
            else if (maxColumns > 0)
            {
                actualColumns = Math.Min(itemsCount, maxColumns);
                actualRows = calculateSecondarySize(itemsCount, actualColumns);
            }
            else
            {
                actualRows = itemsCount;
                actualColumns = 1;
            }
        }

        private void CalculateRowAndColumns()
        {
            if (!IsMultiColumns)
                return;

            CalcualteActualRowsAndColumns(_viewModel.Answers.Count(),
                _viewModel.LayoutRows, _viewModel.LayoutColumns,
                out _rows, out _columns);
        }

        private void BuildStylesForAnswersPositionsInGrid()
        {
            int indexRow = 1;
            int indexColumn = 1;

            foreach (var answer in _viewModel.Answers)
            {
                // Fills cells column by column: with 3 rows, answers land at row 1, 2, 3 of column
                // 1, then row 1 of column 2.
                _answersPositionsInGrid.Add(answer.Code, "style=\"-ms-grid-row: " + indexRow.ToString() + "; -ms-grid-column: " + indexColumn.ToString() + "; \"");
                if (indexRow < _rows)
                {
                    indexRow++;
                }
                else
                {
                    indexRow = 1;
                    indexColumn++;
                }
            }
        }
    }
}
