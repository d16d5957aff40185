using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using CfR = Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.StarRatingGrid
{
	public class GridTable
	{
		public int ColumnsCount{get;set;}
		public IEnumerable<GridRowGroup> RowGroups{get;set;}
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
		private readonly CfR.ViewModels.GridRatingViewModel _model;

		public TableLayoutViewModelBuilder(CfR.ViewModels.GridRatingViewModel model)
		{
			_model = model;
		}

		public GridTable Build()
		{
			return new GridTable
			{
				ColumnsCount = _model.NonScaleItems.Any() ? 2 : 1,
				RowGroups = BuildRows()
			};
		}

		private IEnumerable<GridRowGroup> BuildRows()
		{
			var rowGroups = new List<GridRowGroup>();

			// No answers yields an empty list of groups.
			if (!_model.Answers.Any())
			{
				return rowGroups;
			}

			GridRowGroup groupViewModel = null;

			foreach (var answerViewModel in _model.Answers)
			{
				// A new group starts whenever the group code changes between consecutive answers,
				// so the same group split by another answer yields two separate groups. Answers
				// must arrive in group order.
				if (groupViewModel == null || groupViewModel.AnswerGroup?.Code != answerViewModel.GroupCode)
				{
					if (answerViewModel.IsInGroup())
					{
						groupViewModel = new GridRowGroup {AnswerGroup = answerViewModel.GetGroup(_model.AnswerGroups)};
					}
					else
					{
						// Ungrouped answers share a group with a null AnswerGroup and get plain
						// rows.
						groupViewModel = new GridRowGroup();		
					}
					rowGroups.Add(groupViewModel);
				}

				GridRow rowViewModel;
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
