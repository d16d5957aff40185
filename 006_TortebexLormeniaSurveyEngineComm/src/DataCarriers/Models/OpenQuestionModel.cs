/*
 * Free-text question model with a rows-by-columns box size, a password flag and an optional
 * maximum length exposed through IMaxLengthModel.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using System;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

    [Serializable]
    public class OpenQuestionModel : QuestionModel, IMaxLengthModel
    {
        public OpenQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }

        public int Rows { get; set; }

        public int Columns { get; set; }

        public bool Password { get; set; }

        /// <summary>
        /// Nullable, so an unset limit can be told apart from a limit of 0; the class itself
        /// enforces no length.
        /// </summary>
        public int? MaxLength { get; set; }
    }
}
