/*
 * Extends the question builder chain for questions with answer options. BuildContent first runs
 * the base steps, including Required and ReadOnly, then BuildAnswers, so answers and answer groups
 * are set before Build calls BuildValidation. Answers come from an IAnswersAndGroupsBuilder. The
 * first constructor creates one from the page's language, its display-answer-codes flag, the
 * response reader and the question's masking helper, and the second receives one ready-made.
 */
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public abstract class QuestionWithAnswersViewModelBuilder<TViewModel, TModel> :
		QuestionViewModelBuilder<TViewModel, TModel> where TViewModel : QuestionWithAnswersViewModel, new() where TModel : QuestionWithAnswersModel
	{
		/// <summary>
		/// The protected setter lets a subclass replace the builder; it must be set before Build,
		/// because BuildAnswers reads it.
		/// </summary>
		protected IAnswersAndGroupsBuilder<TModel> AnswersAndGroupsBuilder { get; set; }

		protected QuestionWithAnswersViewModelBuilder(TModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
			AnswersAndGroupsBuilder = new AnswersAndGroupsBuilder<TModel>(pageContext.LanguageId, responseReader, pageContext.DisplayAnswerCodes, questionContext.MaskingHelper);
		}
		protected QuestionWithAnswersViewModelBuilder(TModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader, IAnswersAndGroupsBuilder<TModel> answersAndGroupsBuilder) : base(model, pageContext, questionContext, responseReader, resourceReader)
		{
			AnswersAndGroupsBuilder = answersAndGroupsBuilder;
		}

		protected override void BuildContent()
		{
			base.BuildContent();
			BuildAnswers();
		}

		/// <summary>
		/// Virtual so a subclass can change how answers are filled; the base copies the answers and
		/// groups that the builder returns.
		/// </summary>
		protected virtual void BuildAnswers()
		{
			AnswersAndGroups answersAndGroups = AnswersAndGroupsBuilder.Build(Model);
			ViewModel.Answers = answersAndGroups.Answers;
			ViewModel.AnswerGroups = answersAndGroups.Groups;
		}
	}
}
