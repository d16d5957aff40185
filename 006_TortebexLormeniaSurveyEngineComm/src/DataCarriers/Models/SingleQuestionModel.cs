/*
 * Holds the settings of a single-choice question as a serializable data carrier, with answer
 * handling inherited from QuestionWithAnswersModel. It can be built from an explicit id, title,
 * text and instruction, which always sets the node type to Single. It can also be built from a
 * VisualElement with whatever node type the caller passes. Every setting is a plain auto-property
 * with no checks or links between them, so unset flags stay false, unset strings stay null and
 * LookupTableId stays zero.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
	[Serializable]
	public class SingleQuestionModel : QuestionWithAnswersModel,
		IDropdownModel,
		IAnswerButtonsModel,
		IHorizontalRatingScaleModel,
		IMultiColumnsModel,
		ISliderModel,
		ISearchableAnswerList
	{
		/// <summary>
		/// The node type is fixed to Single here, unlike in the other constructor.
		/// </summary>
		public SingleQuestionModel(String id,
								   LangObj title,
								   LangObj text,
								   LangObj instruction,
								   CustomNodeTypeData customNodeTypeData)
			: base(id, title, text, instruction, QuestionnaireNodeType.Single, customNodeTypeData)
		{
		}

		/// <summary>
		/// Passes nodeType on unchecked, so a caller may build this model with a node type other
		/// than Single.
		/// </summary>
		public SingleQuestionModel(VisualElement visualElement,
								   QuestionnaireNodeType nodeType,
								   CustomNodeTypeData customNodeTypeData)
			: base(visualElement, nodeType, customNodeTypeData)
		{
		}


        public bool Dropdown { get; set; }

		public Boolean UseTitleTnDropdown { get; set; }

		public Boolean AutoCheckOther { get; set; }

		public Boolean AnswerButtons { get; set; }

		public bool SearchableAnswerList { get; set; }

		public Boolean HorizontalRatingScale { get; set; }

		public Boolean HorizontalRatingScaleExcludeNonScored { get; set; }

		public Boolean GridBars { get; set; }

		public Boolean GridBarsExcludeNonScored { get; set; }

		public Boolean StarRating { get; set; }

		public Boolean StarRatingExcludeNonScored { get; set; }

		public String FieldName { get; set; }

		public String DefaultValue { get; set; }

		public String RefusedValue { get; set; }

		public Int32 LookupTableId { get; set; }

		public ExternalLookupType LookupType { get; set; }

		public Boolean HierarchyForceLowestLevel { get; set; }

		public Boolean Slider { get; set; }

		public Boolean SliderIsVertical { get; set; }
	}
}
