/*
 * Abstract layer between QuestionModelBase and the concrete question models that adds only the
 * ReadOnly and Required flags. Both protected constructors pass every argument unchanged to the
 * base, so derived classes choose between building from explicit text parts with a node type or
 * from a visual element.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using System;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

    [Serializable]
    public abstract class QuestionModel : QuestionModelBase
    {
        protected QuestionModel(string id, LangObj title, LangObj text, LangObj instruction, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(id, title, text, instruction, nodeType, customNodeTypeData)
        {
        }

        protected QuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }

        public bool ReadOnly { get; set; }

        public bool Required { get; set; }
    }
}
