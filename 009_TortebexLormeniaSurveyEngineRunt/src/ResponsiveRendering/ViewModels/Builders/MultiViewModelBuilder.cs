/*
 * Builds a multi-choice question's view model. The shared multi builder base supplies the content,
 * and this class adds the answer-button and multi-column layout settings.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class MultiViewModelBuilder : MultiViewModelBuilderBase<MultiViewModel>
	{
		public MultiViewModelBuilder(MultiQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		/// <summary>
		/// This overload accepts an answers builder; MultiGridViewModelBuilder uses it to give each
		/// inner question its own builder.
		/// </summary>
		public MultiViewModelBuilder(MultiQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader,
			IAnswersAndGroupsBuilder<MultiQuestionModel> answersAndGroupsBuilder)
			: base(model, pageContext, questionContext, responseReader, resourceReader, answersAndGroupsBuilder)
		{
		}

		protected override void BuildContent()
		{
			base.BuildContent();
			ViewModel.AnswerButtons = Model.AnswerButtons;
			// The column layout is copied after the base content, so it is applied to answers that
			// the base has already built.
			ViewModel.MapMultiColumns(Model);
		}
	}
}
