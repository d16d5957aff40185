/*
 * Recursive tree node with a caption, selectable and has-children flags, a linked answer and child
 * nodes.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public class HierarchyNodeViewModel
	{
		public string Caption { get; set; }
		public bool IsSelectable { get; set; }
		public bool HasChildren { get; set; }
		public AnswerViewModel Answer { get; set; }
		public IEnumerable<HierarchyNodeViewModel> Children { get; set; }
	}
}
