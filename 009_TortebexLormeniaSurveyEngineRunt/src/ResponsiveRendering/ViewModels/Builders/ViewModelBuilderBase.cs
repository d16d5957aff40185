/*
 * Base for question view model builders. The constructor creates the view model at once from page
 * and layout settings. Build runs BuildContent, which fills texts, error messages, node type,
 * triggered questions and custom settings in that order, and then returns that same instance.
 */
using System.Linq;
using Tortebex.Framework.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
    public abstract class ViewModelBuilderBase<TViewModel, TModel>
        where TViewModel : QuestionViewModelBase, new()
        where TModel : QuestionModelBase
    {
        protected ViewModelBuilderBase(TModel model, PageContext pageContext, QuestionContext questionContext)
        {
            Model = model;
            PageContext = pageContext;
            QuestionContext = questionContext;
            
            // The view model exists before Build runs, so derived constructors and overrides can
            // write to it. CustomRendering follows the layout's DisableRendering flag.
            var viewModel = new TViewModel {CustomRendering = questionContext.QuestionLayout.DisableRendering};
            viewModel.IsRtl = pageContext.IsRtl;
            viewModel.IsAccessible = pageContext.IsAccessible;
            ViewModel = viewModel;
        }

        protected TViewModel ViewModel { get; }
        protected TModel Model { get; }
        protected PageContext PageContext { get; }
        public QuestionContext QuestionContext { get; }

        /// <summary>
        /// Each call returns the same instance, and a second call runs every step on it again.
        /// </summary>
        public virtual TViewModel Build()
        {
            BuildContent();

            return ViewModel;
        }

        protected virtual void BuildContent()
        {
            BuildTexts();
            BuildErrorMessages();
            BuildNodeType();
            BuildTriggeredQuestions();
            BuildCustomViewSettings();
        }

        protected virtual void BuildNodeType()
        {
            ViewModel.NodeType = Model.NodeType.ToString();
        }

        private void BuildTexts()
        {
            ViewModel.QuestionId = Model.Id;
            ViewModel.Title = Model.Title?.get(PageContext.LanguageId);
            ViewModel.Text = Model.Text?.get(PageContext.LanguageId);
            ViewModel.Instruction = Model.Instruction?.get(PageContext.LanguageId);
        }

        private void BuildErrorMessages()
        {
            // Joins the messages of all errors in order. For example, errors with one and two
            // messages give an array of three.
            ViewModel.ErrorMessages = QuestionContext.QuestionErrors.SelectMany(error => error.Messages).ToArray();
        }
        
        private void BuildTriggeredQuestions()
        {
            PageContext.DynamicQuestionTriggers.TryGetValue(Model.Id, out var questions);
            // When the page has no triggers for this question, TryGetValue leaves questions null,
            // and the empty set turns that into an empty array rather than null.
            ViewModel.TriggeredQuestions = ((Set<string>) questions ?? new Set<string>()).ToArray();
        }

        private void BuildCustomViewSettings()
        {
            // Questions without custom data keep CustomQuestion unset.
            if (Model.CustomNodeTypeData == null)
                return;

            ViewModel.CustomQuestion = CustomQuestionBuilder.Build(Model.CustomNodeTypeData);
        }
    }
}
