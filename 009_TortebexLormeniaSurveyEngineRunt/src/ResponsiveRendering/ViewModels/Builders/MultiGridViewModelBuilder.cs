/*
 * Builds a 3D grid, where each inner multi-choice question is built into its own MultiViewModel.
 * The outer answers come from a Grid3D answers builder. The outer view model keeps the other-text
 * values and the other-text validation. Those other-text rules are removed from each inner
 * question after it is built.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class MultiGridViewModelBuilder : QuestionWithAnswersViewModelBuilder<Grid3DViewModel, Grid3DQuestionModel>
	{
		public MultiGridViewModelBuilder(Grid3DQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader) 
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
			// The answers builder set by the base constructor is replaced here with the Grid3D
			// variant, which uses DisplayAnswerCodes.
			AnswersAndGroupsBuilder = new Grid3DAnswersAndGroupsBuilder(PageContext.LanguageId, ResponseReader, PageContext.DisplayAnswerCodes, QuestionContext.MaskingHelper);
		}

		protected override void BuildContent()
		{
			base.BuildContent();
			ViewModel.MultiGrid = true;
			ViewModel.Carousel = Model.Carousel;
			BuildInnerQuestions();
			
			// OtherValues is taken from the outer answers; blank or null other texts are skipped,
			// and duplicate answer codes throw.
			BuildOtherValues();
		}

		private void BuildOtherValues()
		{
			ViewModel.OtherValues = ViewModel.Answers
				.Where(answer => !string.IsNullOrWhiteSpace(answer.Other?.Value))
				.ToDictionary(answer => answer.Code, answer => answer.Other.Value);
		}

		private void BuildInnerQuestions()
		{
			// The masking helper orders the inner questions. Any that are not MultiQuestionModel
			// are dropped.
			var multiQuestions = QuestionContext.MaskingHelper.ApplyQuestionOrder(Model).OfType<MultiQuestionModel>();
			ViewModel.Questions = multiQuestions.Select(BuildInnerMulti).ToList();
		}

		private MultiViewModel BuildInnerMulti(MultiQuestionModel question)
		{
			// Each inner question gets its own answers builder, and Build() runs the full inner
			// pipeline, including that question's validation.
			var answersAndGroupsBuilder = new AnswersAndGroupsBuilder<MultiQuestionModel>(PageContext.LanguageId, ResponseReader, PageContext.DisplayAnswerCodes, QuestionContext.MaskingHelper);
			return new MultiViewModelBuilder(question, PageContext, QuestionContext, ResponseReader, ResourceReader, answersAndGroupsBuilder).Build();
		}

		protected override void BuildNodeType()
		{
			ViewModel.NodeType = QuestionnaireNodeType.Grid3DQuestion.ToString();
		}

		protected override void BuildValidation()
		{
			// The outer grid gets only the other-text rule and no required rule.
			ViewModel.ValidationRules = ValidationBuilder.ValidateOther(ViewModel)
				.Build();

			foreach (var question in ViewModel.Questions)
			{
				// This reads ViewModel.Questions, which BuildContent fills. The other-required and
				// required-if-other rules of each inner question are removed, so other-text rules
				// stay only on the outer grid.
				question.ValidationRules = question.ValidationRules
					.Where(rule => rule.Type != ValidationType.OtherRequired && rule.Type != ValidationType.RequiredIfOtherSpecified).ToList();
			}
		}
	}
}
