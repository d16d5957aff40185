/*
 * Base for builders that turn a question model into its view model within a page and question
 * context. Build runs BuildContent and then the subclass's BuildValidation, and returns the
 * ViewModel that both have filled. After the base content step, BuildContent copies the Required
 * and ReadOnly flags. The constructor creates a ValidationBuilder from the page's language, its
 * validation settings and the resource reader, ready for subclasses to use in BuildValidation.
 */
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public abstract class QuestionViewModelBuilder<TViewModel, TModel> :
		ViewModelBuilderBase<TViewModel, TModel> where TViewModel : QuestionViewModel, new() where TModel : QuestionModel
	{
		protected IResponseReader ResponseReader { get; }
		protected IResourceMessageReader ResourceReader { get; }
		protected ValidationBuilder ValidationBuilder { get; }

		protected QuestionViewModelBuilder(TModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext)
		{
			ResponseReader = responseReader;
			ResourceReader = resourceReader;
			ValidationBuilder = new ValidationBuilder(pageContext.LanguageId, pageContext.ValidationSettings, resourceReader);
		}

		public override TViewModel Build()
		{
			BuildContent();
			BuildValidation();
			return ViewModel;
		}

		protected override void BuildContent()
		{
			base.BuildContent();
			ViewModel.Required = Model.Required;
			ViewModel.ReadOnly = Model.ReadOnly;
		}

		protected abstract void BuildValidation();
	}
}
