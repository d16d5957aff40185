/*
 * Builds the 3D grid view model. The rows come from the 3D answers builder, and the inner
 * questions are ordered by the masking helper and each built into its own view model. Answers with
 * a non-blank other text are gathered by code. Validation keeps only the other-text rule for the
 * grid itself and collects the inner questions' messages from the view model.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	/// <summary>
	/// Builds a 3D grid: the shared rows come from the 3D answers builder and each inner question
	/// becomes a column through the builder of its own kind, with its own validation. The inner
	/// questions' messages are then reworded for the 3D layout.
	/// </summary>
	public class Grid3DViewModelBuilder : QuestionWithAnswersViewModelBuilder<Grid3DViewModel, Grid3DQuestionModel>
	{
		public Grid3DViewModelBuilder(Grid3DQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
			// Assigned in the constructor, so this 3D builder is the one in place before any build
			// step runs. It takes the page language, the answer-code display flag and the masking
			// helper.
			AnswersAndGroupsBuilder = new Grid3DAnswersAndGroupsBuilder(PageContext.LanguageId, ResponseReader, PageContext.DisplayAnswerCodes, QuestionContext.MaskingHelper);
		}

		protected override void BuildContent()
		{
			// Runs first so that ViewModel.Answers is filled before the other-values dictionary
			// below reads it.
			base.BuildContent();
			ViewModel.Carousel = Model.Carousel;
			ViewModel.MapMaxDiff(Model);
			ViewModel.BottomHeaders = Model.BottomHeaders;
			ViewModel.RepeatHeaders = Model.RepeatHeaders;
			ViewModel.RepeatHeadersFrequency = Model.HeaderFrequency;
			// Each inner builder gets the same page context, question context and readers. A kind
			// with no case below builds to null and is dropped here, so Questions can be shorter
			// than the model's list.
			ViewModel.Questions = QuestionContext.MaskingHelper.ApplyQuestionOrder(Model).Select(BuildInnerQuestion).Where(question => question != null).ToList();
			// Other may be null, and blank or whitespace texts are skipped. Example: answer A with
			// other "x" and answer B with " " give {A: "x"}. ToDictionary throws if two kept
			// answers share a code.
			ViewModel.OtherValues = ViewModel.Answers
				.Where(answer => !string.IsNullOrWhiteSpace(answer.Other?.Value))
				.ToDictionary(answer => answer.Code, answer => answer.Other.Value);
		}

		private QuestionWithAnswersViewModel BuildInnerQuestion(QuestionWithAnswersModel question)
		{
			// Cases are matched by runtime type in order, and the first matching case wins.
			switch (question)
			{
				case SingleQuestionModel single:
					return new SingleViewModelBuilder(single, PageContext, QuestionContext, ResponseReader, ResourceReader).Build();
				case MultiQuestionModel multi:
					return new MultiViewModelBuilder(multi, PageContext, QuestionContext, ResponseReader, ResourceReader).Build();
				case OpenTextListQuestionModel openTextList:
					return new OpenTextListViewModelBuilder(openTextList, PageContext, QuestionContext, ResponseReader, ResourceReader).Build();
				case NumericListQuestionModel numericList:
					return new NumericListViewModelBuilder(numericList, PageContext, QuestionContext, ResponseReader, ResourceReader).Build();
				case GridQuestionModel grid:
					return new GridViewModelBuilderV2(grid, PageContext, QuestionContext, ResponseReader, ResourceReader).Build();
				case RankingQuestionModel ranking:
					return new RankingViewModelBuilder(ranking, PageContext, QuestionContext, ResponseReader, ResourceReader).Build();
			}

			// Any other kind ends up here and is filtered out by the caller.
			return null;
		}

		protected override void BuildNodeType()
		{
			ViewModel.NodeType = QuestionnaireNodeType.Grid3DQuestion.ToString();
		}

		protected override void BuildValidation()
		{
			// The grid's own rules cover only other texts; each inner view model got its rules
			// from its own builder's Build.
			ViewModel.ValidationRules = ValidationBuilder.ValidateOther(ViewModel).Build();
			// ToList computes the messages once here rather than each time the list is enumerated.
			ViewModel.ValidationMessagesForInnerQuestions = new InnerQuestionValidationMessagesBuilder().Build(ViewModel).ToList();
		}
	}
}
