/*
 * Optional view model features for grids and scales: a min/max label panel, right-side answer text
 * and max-diff with an answer text position. IGridViewModel adds scales, scale groups and
 * string-keyed dictionaries of values and "other" values on top of the answer list; rating scales
 * split their items into scale and non-scale lists.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface ILabelPanel
	{
		bool HasLabelPanel { get; set; }
		string MinLabel { get; set; }
		string MaxLabel { get; set; }
	}

	public interface IRightText
	{
		bool AnswersHaveRightText { get; set; }
	}

	public enum AnswerTextPosition
	{
		Left,
		Center,
		Right
	}

	public interface IMaxDiffViewModel
	{
		bool MaxDiff { get; set; }
		AnswerTextPosition AnswerTextPosition { get; set; }
	}

	public interface IGridViewModel : IAnswerListViewModel
	{
		IEnumerable<AnswerViewModel> Scales { get; set; }
		IEnumerable<AnswerGroupViewModel> ScaleGroups { get; set; }
		IDictionary<string, string> Values { get; set; }
		IDictionary<string, string> OtherValues { get; set; }
	}

	public interface IRatingScaleViewModel
	{
		List<string> ScaleItems { get; set; }
		List<string> NonScaleItems { get; set; }
	}
}
