/*
 * Question holding a string Value together with a hierarchy id and a leaf-selection flag, both
 * fixed at construction through private setters.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	public class HierarchyQuestion: QuestionBase, IQuestionWithValue
	{
		public HierarchyQuestion(string questionId, int hierarchyId, bool forceLeafSelection)
			: base(questionId)
		{
			HierarchyId = hierarchyId;
			ForceLeafSelection = forceLeafSelection;
		}

		public int HierarchyId { get ;  private set ; }

		public string Value { get; set; } 

		public bool ForceLeafSelection { get; private set; }
	}
}
