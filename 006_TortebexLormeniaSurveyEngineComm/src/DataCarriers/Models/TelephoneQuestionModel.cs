/*
 * Carries a telephone question as a serializable model that adds no members to QuestionModelBase;
 * its only constructor hands every argument straight to the base.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
	[Serializable]
	public class TelephoneQuestionModel : QuestionModelBase
	{
		public TelephoneQuestionModel(VisualElement visualElement,
									  QuestionnaireNodeType nodeType,
									  CustomNodeTypeData customNodeTypeData)
			: base(visualElement, nodeType, customNodeTypeData)
		{
		}
	}
}
