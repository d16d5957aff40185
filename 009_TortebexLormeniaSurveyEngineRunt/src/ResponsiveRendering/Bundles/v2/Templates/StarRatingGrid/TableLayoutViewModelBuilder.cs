/*
 * Turns a grid view model into a table layout: a column count, optional header rows and answer
 * rows split into runs by answer group. The constructor fixes the column count and, for plain
 * grids only, the header; Build then assembles rows on each call. A rating grid leaves Header null
 * and uses two columns when it has non-scale items, one otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using CfR = Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.StarRatingGrid
{
	public class GridTable
	{
		public int ColumnsCount{get;set;}
		public GridTableHeader Header{get;set;}
		public IEnumerable<GridRowGroup> RowGroups{get;set;}
	}

	/// <summary>
	/// Column heads of a plain grid: the scale groups over the scales they span, then one cell per
	/// scale. A cell without a model is an empty one (the answer text and right text columns).
	/// </summary>
	public class GridTableHeader
	{
		public List<GridHeaderCell<CfR.ViewModels.AnswerGroupViewModel>> FirstRow{get;set;} = new List<GridHeaderCell<CfR.ViewModels.AnswerGroupViewModel>>();
		public List<GridHeaderCell<CfR.ViewModels.AnswerViewModel>> SecondRow{get;set;} = new List<GridHeaderCell<CfR.ViewModels.AnswerViewModel>>();
	}

	public class GridHeaderCell<T>
	{
		public T Model{get;set;}
		public int ColumnSpan{get;set;} = 1;
	}

	public class GridRowGroup
	{
		public CfR.ViewModels.AnswerGroupViewModel AnswerGroup{get;set;}
		public ICollection<GridRow> Rows{get;set;} = new List<GridRow>();
	}

	public class GridRow
	{
		public bool IsFirst{get;set;}
		public bool IsFirstInGroup{get;set;}
		public bool IsLastInGroup{get;set;}
		public bool InAnswerGroup{get;set;}
		public CfR.ViewModels.AnswerViewModel Answer{get;set;}
	}

	public class TableLayoutViewModelBuilder
	{
		private readonly CfR.ViewModels.GridViewModelBase _model;
		private readonly int _columnsCount;
		private readonly GridTableHeader _header;

		public TableLayoutViewModelBuilder(CfR.ViewModels.GridRatingViewModel model)
		{
			_model = model;
			// The header is not built here, so Build returns a null Header for rating grids.
			_columnsCount = model.NonScaleItems.Any() ? 2 : 1;
		}

		/// <summary>
		/// A plain grid has a column for the answer text, one per scale and one for the right text
		/// when answers have it.
		/// </summary>
		public TableLayoutViewModelBuilder(CfR.ViewModels.GridViewModel model)
		{
			_model = model;
			// For example, five scales with right text give 1 + 5 + 1 = 7 columns.
			_columnsCount = 1 + model.Scales.Count() + (model.AnswersHaveRightText ? 1 : 0);
			_header = BuildHeader(model);
		}

		public GridTable Build()
		{
			return new GridTable
			{
				ColumnsCount = _columnsCount,
				Header = _header,
				RowGroups = BuildRows()
			};
		}

		private static GridTableHeader BuildHeader(CfR.ViewModels.GridViewModel model)
		{
			var header = new GridTableHeader();
			// This empty cell sits above the answer text column.
			header.SecondRow.Add(new GridHeaderCell<CfR.ViewModels.AnswerViewModel>());
			header.SecondRow.AddRange(model.Scales.Select(scale => new GridHeaderCell<CfR.ViewModels.AnswerViewModel> {Model = scale}));

			// The group row is only there when some scale is in a group; consecutive scales of one
			// group share a cell that spans them.
			if (model.Scales.Any(scale => scale.IsInGroup()))
			{
				// This empty cell keeps the group row aligned with the answer text column.
				header.FirstRow.Add(new GridHeaderCell<CfR.ViewModels.AnswerGroupViewModel>());
				string lastGroupCode = null;
				foreach (var scale in model.Scales)
				{
					// Scales in groups A, A, B, then none give cells: empty, A spanning 2, B, then
					// one with a null model. Ungrouped scales never merge, because IsInGroup is
					// false for them.
					if (scale.IsInGroup() && scale.GroupCode == lastGroupCode)
					{
						header.FirstRow.Last().ColumnSpan++;
						continue;
					}

					lastGroupCode = scale.GroupCode;
					header.FirstRow.Add(new GridHeaderCell<CfR.ViewModels.AnswerGroupViewModel> {Model = scale.IsInGroup() ? scale.GetGroup(model.ScaleGroups) : null});
				}
			}

			if (model.AnswersHaveRightText)
			{
				header.SecondRow.Add(new GridHeaderCell<CfR.ViewModels.AnswerViewModel>());
				// The right text column gets a group-row cell only when the group row exists, so
				// both rows keep the same width.
				if (header.FirstRow.Count > 0)
				{
					header.FirstRow.Add(new GridHeaderCell<CfR.ViewModels.AnswerGroupViewModel>());
				}
			}

			return header;
		}

		/// <summary>
		/// Consecutive answers with the same GroupCode share one GridRowGroup. A new group starts
		/// whenever the code changes, so a group split by other answers appears as two row groups.
		/// </summary>
		private IEnumerable<GridRowGroup> BuildRows()
		{
			var rowGroups = new List<GridRowGroup>();

			// With no answers, Build still returns a table with an empty row list.
			if (!_model.Answers.Any())
			{
				return rowGroups;
			}

			GridRowGroup groupViewModel = null;

			foreach (var answerViewModel in _model.Answers)
			{
				// For an ungrouped run, AnswerGroup is null and ?.Code yields null, so following
				// answers with a null GroupCode stay in that run.
				if (groupViewModel == null || groupViewModel.AnswerGroup?.Code != answerViewModel.GroupCode)
				{
					if (answerViewModel.IsInGroup())
					{
						groupViewModel = new GridRowGroup {AnswerGroup = answerViewModel.GetGroup(_model.AnswerGroups)};
					}
					else
					{
						groupViewModel = new GridRowGroup();		
					}
					rowGroups.Add(groupViewModel);
				}

				GridRow rowViewModel;
				// Rows outside an answer group leave the in-group flags false.
				if (groupViewModel.AnswerGroup == null)
				{
					rowViewModel = new GridRow
					{
						Answer = answerViewModel,
						IsFirst = answerViewModel.IsFirst(_model)
					};
				}
				else
				{
					rowViewModel = new GridRow
					{
						Answer = answerViewModel,
						IsFirst = answerViewModel.IsFirst(_model),
						InAnswerGroup = true,
						IsFirstInGroup = answerViewModel.IsFirstInGroup(_model.AnswerGroups),
						IsLastInGroup = answerViewModel.IsLastInGroup(_model.AnswerGroups)
					};
				}

				groupViewModel.Rows.Add(rowViewModel);
			}

			return rowGroups;
		}
	}
}
