/*
 * Hierarchy question: the root node, the current value, texts for mandatory and optional levels,
 * and a ForceLowestLevel flag.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public class HierarchyViewModel : QuestionViewModel
	{
		public bool ForceLowestLevel { get; set; }
		public string MandatoryLevelText { get; set; }
		public string OptionalLevelText { get; set; }
		public string Value { get; set; }

		public HierarchyNodeViewModel Hierarchy { get; set; }
	}
}
