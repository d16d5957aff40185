/*
 * Orders and filters answers, scales and Grid3D inner questions for elements whose models lack
 * usable calculated orders. The constructor fills the row and column orders once, from one of two
 * sources. The first is a dropdown grid model with both directories. Failing that, it uses the
 * question's InputLayout, either a grid layout or a simple layout with an optional dropdown. The
 * Apply methods then read these fields, together with the multigrid and Grid3D flags derived from
 * the model. A null order makes them return items in model order.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using System.Collections.Generic;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
	public class MaskingHelperLegacy : IMaskingHelper
	{
		private readonly VisualElement _visualElement;
		/// <summary>
		/// Row and column orders hold codes set only in the constructor; either may stay null when
		/// its source is absent.
		/// </summary>
		private string[] _rowOrder;
		private string[] _columnOrder;
		/// <summary>
		/// One flag per grid banner, true when that column is visible; it is set only from a
		/// GridLayout.
		/// </summary>
		private readonly bool[] _grid3DColumnsVisibility;

		/// <summary>
		/// True only for a Grid3D model that is not a multigrid; IsMultiGrid covers the other
		/// Grid3D case.
		/// </summary>
		private bool IsGrid3D
		{
			get
			{
				var grid3DModel = _visualElement?.Model as Grid3DQuestionModel;

				if (grid3DModel == null)
					return false;

				return !grid3DModel.MultiGrid;
			}
		}

		private bool IsMultiGrid
		{
			get
			{
				var grid3DModel = _visualElement?.Model as Grid3DQuestionModel;

				if (grid3DModel == null)
					return false;

				return grid3DModel.MultiGrid;
			}
		}

		public IReadOnlyCollection<AnswerModel> ApplyAnswerOrder(QuestionWithAnswersModel model)
		{
			// In a multigrid, answers run across the columns, so the column order applies;
			// otherwise they follow the rows.
			var answerOrder = IsMultiGrid ? _columnOrder : _rowOrder;

			if (answerOrder == null)
				return model.Answers.ToArray();

			return answerOrder
				.Join(model.Answers, answerCode => answerCode.ToLowerInvariant(), answer => answer.Code.ToLowerInvariant(), (answerCode, answer) => answer)
				.ToArray();
		}

		public IReadOnlyCollection<ScaleModel> ApplyScaleOrder(GridQuestionModel model)
		{
			// Grid3D takes scales from the model's own ScalesDir order; other grids use the column
			// order.
			var scaleOrder = IsGrid3D ? model.ScalesDir.CalculatedOrder.MaskIds() : _columnOrder;

			if (scaleOrder == null)
				return model.Scales.ToArray();

			return scaleOrder
				.Join(model.Scales, scaleCode => scaleCode.ToLowerInvariant(), scale => scale.Code.ToLowerInvariant(),
					(scaleCode, scale) => scale)
				.ToArray();
		}

		/// <summary>
		/// In the Grid3D path, the position of each order entry selects a visibility flag, while
		/// its Index selects the question. For example, flags [true, false, true] with indexes 4,
		/// 1, 0 return Questions[4], then Questions[0].
		/// </summary>
		public IReadOnlyCollection<QuestionWithAnswersModel> ApplyQuestionOrder(Grid3DQuestionModel model)
		{
			if (IsMultiGrid)
			{
				// Row codes are compared to each inner question's multigrid code exactly, without
				// the case folding used for answers and scales.
				return
					_rowOrder
						.Join(model.Questions, questionCode => questionCode,
							innerQuestion => model.MultiGridQuestionCodes[innerQuestion.Id],
							(questionCode, innerQuestion) => innerQuestion)
						.ToArray();
			}

			// Handle the Grid3D case - questions may be masked
			return
				model.QuestionsDir.CalculatedOrder.OfType<DirEnt>()
					.Select((x, i) => new
					{
						questionIndex = x.Index,
						columnIndex = i
					})
					.Where(entry => _grid3DColumnsVisibility[entry.columnIndex])
					.Select(entry => model.Questions.ElementAt(entry.questionIndex))
					.ToArray();
		}

		public MaskingHelperLegacy(VisualElement visualElement)
		{
			_visualElement = visualElement;

			// A dropdown grid model with both directories takes precedence, and the layout is then
			// not consulted.
			if (TryGetOrderingFromModel(visualElement?.Model))
			{
				return;
			}

			// handle old components with respects of masked elements
			var inputLayout = (visualElement as Question)?.InputLayout;

			if (inputLayout is GridLayout gridLayout)
			{
				_rowOrder = gridLayout.RowOrder.MaskIds();
				_columnOrder = gridLayout.ColumnOrder.MaskIds();

				// The banners map one-to-one, by position, to the entries that ApplyQuestionOrder
				// walks.
				_grid3DColumnsVisibility =
					gridLayout.GetBanners().OfType<Banner>().Select(b => !b.IsColumnMasked).ToArray();

				return;
			}

			if (inputLayout != null)
			{
				// compatible with "old" checkboxes/radios
				var dropdown = GetDropDown(inputLayout);
				// A dropdown in the first cell supplies its domain's calculated order; otherwise
				// the layout's row order is used. The column order stays null here, so scales keep
				// model order unless the question is Grid3D.
				DirEntCollection dirEntCollection = dropdown != null ? dropdown.Decl.Domain.Dir.CalculatedOrder : inputLayout.RowOrder;
				_rowOrder = dirEntCollection.MaskIds();
			}
		}

		private bool TryGetOrderingFromModel(QuestionModelBase model)
		{
			var gridModel = model as GridQuestionModel;
			// Comparing against true rejects both a non-grid model (null) and a grid whose
			// Dropdown is false.
			if (gridModel?.Dropdown != true || gridModel.AnswersDir == null || gridModel.ScalesDir == null)
				return false;

			_rowOrder = gridModel.AnswersDir.CalculatedOrder.MaskIds();
			_columnOrder = gridModel.ScalesDir.CalculatedOrder.MaskIds();
			return true;
		}

		private static DropDown GetDropDown(InputLayout inputLayout)
		{
			// An empty layout or an empty first row has no first cell, so there is no dropdown to
			// find.
			if (inputLayout.GetRowCount() == 0 || inputLayout.GetColumnCount(0) == 0)
			{
				return null;
			}

			return inputLayout.GetContent(0, 0)?.Parts[0] as DropDown;
		}
	}
}
