/*
 * Builds the view model for a searchable multi-choice question that shows its answer list one page
 * at a time. BuildAnswers takes the first page from the searchable answer list and builds view
 * models for the exclusive, other, locked and selected answers. It then merges all of them into
 * Answers without repeating a code. BuildContent afterwards drops the question's own id from its
 * triggered questions.
 */
using System.Linq;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class SearchableMultiViewModelBuilder : MultiViewModelBuilderBase<SearchableMultiViewModel>
	{
		private readonly ISearchableAnswerListProvider _searchableAnswerListProvider;
		private readonly AnswerViewModelBuilder _answerBuilder;

		public SearchableMultiViewModelBuilder(
			MultiQuestionModel model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader,
			ISearchableAnswerListProvider searchableAnswerListProvider)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
			_searchableAnswerListProvider = searchableAnswerListProvider;
			_answerBuilder = new AnswerViewModelBuilder(ResponseReader, PageContext.LanguageId, false);
		}

		protected override void BuildContent()
		{
			base.BuildContent();
			RemoveDynamicQuestionTrigger();
		}

		protected override void BuildNodeType()
		{
			ViewModel.NodeType = "SearchableMulti";
		}

		protected override void BuildAnswers()
		{
			var searchableAnswerList = _searchableAnswerListProvider.GetSearchableAnswerList(Model, PageContext.LanguageId);
			// Asks for 11 answers from the start with an empty search text, one more than the page
			// size of 10, so that an eleventh answer shows there are more. For example, 11
			// returned sets HasMoreAnswers and keeps the first 10, while 7 returned keeps all 7.
			var provided = searchableAnswerList.Search(string.Empty, 0, 11).ToArray();
			var answerComparer = new InlineComparer<AnswerViewModel>((a1, a2) => a1.Code == a2.Code, a => a.Code.GetHashCode());

			ViewModel.AnswersPerPage = 10;
			ViewModel.HasMoreAnswers = provided.Length > 10;
			ViewModel.FilteredAnswers = (ViewModel.HasMoreAnswers ? provided.Take(provided.Length - 1) : provided).Select(BuildAnswer).ToArray();
			ViewModel.ExclusiveAnswers = searchableAnswerList.ExclusiveAnswers.Select(BuildAnswer).ToArray();
			ViewModel.OtherAnswers = searchableAnswerList.OtherAnswers.Select(BuildAnswer).ToArray();
			ViewModel.LockedAnswers = searchableAnswerList.LockedAnswers.Select(BuildAnswer).ToArray();
			// An answer counts as selected when the stored display value of its field is exactly
			// "1".
			ViewModel.SelectedAnswers = searchableAnswerList.FilterAnswers(answer => ResponseReader.GetDisplayValue(answer.FieldName) == "1").Select(BuildAnswer).ToArray();
			// Union keeps the first answer seen for each code in the order page, locked, other,
			// exclusive, then selected, so a selected answer already on the page is not added
			// again.
			ViewModel.Answers = ViewModel.FilteredAnswers
				.Union(ViewModel.LockedAnswers, answerComparer)
				.Union(ViewModel.OtherAnswers, answerComparer)
				.Union(ViewModel.ExclusiveAnswers, answerComparer)
				.Union(ViewModel.SelectedAnswers, answerComparer);
		}

		private AnswerViewModel BuildAnswer(AnswerModel answer)
		{
			return _answerBuilder.Build(ViewModel.QuestionId, answer, null);
		}

		private void RemoveDynamicQuestionTrigger()
		{
			var triggeredQuestions = ViewModel.TriggeredQuestions.ToList();
			// List.Remove drops only the first matching entry and does nothing if the id is
			// absent; ToList needs TriggeredQuestions to be non-null.
			triggeredQuestions.Remove(ViewModel.QuestionId);
			ViewModel.TriggeredQuestions = triggeredQuestions.ToArray();
		}
	}
}
