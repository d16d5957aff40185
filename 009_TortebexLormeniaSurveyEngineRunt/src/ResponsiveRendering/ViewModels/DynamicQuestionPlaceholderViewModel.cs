/*
 * View model for the placeholder of a dynamically loaded question. It carries the question id and
 * the fixed node type "DynamicQuestionPlaceholder", plus custom question settings when the model
 * has them.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class DynamicQuestionPlaceholderViewModel : QuestionViewModelBase
    {
        public DynamicQuestionPlaceholderViewModel(QuestionModelBase model)
        {
            QuestionId = model.Id;
            NodeType = "DynamicQuestionPlaceholder";

            // CustomQuestion is built only when custom data is present; otherwise it keeps its
            // base-class default.
            if (model.CustomNodeTypeData != null)
            {
                CustomQuestion = CustomQuestionBuilder.Build(model.CustomNodeTypeData);
            }
        }
    }
}
