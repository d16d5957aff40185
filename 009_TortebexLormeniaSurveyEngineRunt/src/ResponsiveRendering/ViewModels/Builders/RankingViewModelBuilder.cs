/*
 * Builds the view model for a ranking question. After the shared answer building in the base
 * class, it reads each answer's stored rank and any "other" text from the response. It then copies
 * display settings from the question model and assembles the required, other, count and ranking
 * validation rules. BuildValues runs after base.BuildContent and reads ViewModel.Answers.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class RankingViewModelBuilder : QuestionWithAnswersViewModelBuilder<RankingViewModel, RankingQuestionModel>
	{
		#region Constructors

		public RankingViewModelBuilder(
			RankingQuestionModel model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		public RankingViewModelBuilder(
			RankingQuestionModel model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader,
			IAnswersAndGroupsBuilder<RankingQuestionModel> answersAndGroupsBuilder) :
			base(model, pageContext, questionContext, responseReader, resourceReader, answersAndGroupsBuilder)
		{
		}

		#endregion

		#region Protected Methods
		protected override void BuildContent()
		{
			base.BuildContent();

			BuildValues();

			ViewModel.MapMultiCount(Model);
			ViewModel.MapMultiColumns(Model);
			ViewModel.CaptureOrder = Model.CaptureOrder;
			ViewModel.AnswerButtons = Model.AnswerButtons;
			// The two flags are set independently from RankingMode, so a mode matching neither
			// constant leaves both false.
			ViewModel.RankByNumber = Model.RankingMode == LormeniaConstants.RankingMode.EnterNumbers;
			ViewModel.RankByDrag = Model.RankingMode == LormeniaConstants.RankingMode.DrangAndDrop;
		}

		private void BuildValues()
		{
			// Only answers whose stored display value parses as an int get an entry, keyed by
			// answer code; for example, stored values "2", "" and "x" give one entry with value 2.
			// A repeated answer code would make ToDictionary throw.
			ViewModel.Values = ViewModel.Answers
				.Where(answer => IsInteger(ResponseReader.GetDisplayValue(answer.FieldName)))
				.ToDictionary(answer => answer.Code,
					answer => int.Parse(ResponseReader.GetDisplayValue(answer.FieldName)));
				
			// Keeps the "other" text of each answer whose Other value is not null, empty or
			// whitespace, keyed by answer code.
			ViewModel.OtherValues = ViewModel.Answers
				.Where(answer => !string.IsNullOrWhiteSpace(answer.Other?.Value))
				.ToDictionary(answer => answer.Code, answer => answer.Other.Value);
		}

		public bool IsInteger(string input)
		{
			return !string.IsNullOrWhiteSpace(input) && int.TryParse(input, out var value);
		}

		protected override void BuildValidation()
		{
			ViewModel.ValidationRules = ValidationBuilder.ValidateRequired(ViewModel)
				.ValidateOther(ViewModel)
				.ValidateMultiCount(ViewModel)
				.ValidateRanking(ViewModel)
				.Build();
		}
		#endregion
	}
}
